/// <summary>
/// string_common ID of the coop-buy confirmation. Not fixed by the first commit; the string table must
/// hold this row.
/// </summary>
public enum eDefineMsgBox
{
	_Deco_0_PopMsg = 70000956,
}
