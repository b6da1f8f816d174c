/// <summary>
/// string_common ID of the receipt-check failure popup, which the game's code does not number; the string
/// table must hold this row.
/// </summary>
public enum eTextKey_General
{
	Veirf_Receipt_Fail = 70000961,
}
