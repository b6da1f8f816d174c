/// <summary>
/// string_common ID of the receipt-check failure popup. Not fixed by the first commit; the string table
/// must hold this row.
/// </summary>
public enum eTextKey_General
{
	Veirf_Receipt_Fail = 70000961,
}
