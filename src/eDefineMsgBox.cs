/// <summary>
/// string_common ID of the coop-buy confirmation, which the game's code does not number; the string table
/// must hold this row.
/// </summary>
public enum eDefineMsgBox
{
	_Deco_0_PopMsg = 70000956,
}
