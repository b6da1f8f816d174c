/// <summary>
/// Currency icons inside label text: each returns the symbol sequence that the UI font draws as
/// that icon's sprite (NGUI font symbols), to be put in front of an amount.
/// </summary>
public static class FIcon
{
	public static string _CoinIcon()	{ return ":coin:"; }
	public static string _CandyIcon()	{ return ":candy:"; }
	public static string _HeartPoint()	{ return ":heart:"; }
	public static string _MagicPowder()	{ return ":powder:"; }
	public static string _NewMepa()		{ return ":mepa:"; }
	public static string _Cash()		{ return ":cash:"; }
	public static string _Rose()		{ return ":rose:"; }
	public static string _Item()		{ return ":item:"; }
}
