/// <summary>
/// Text effect shown over a building (GetEffect_Text).
/// </summary>
public enum eBE_Type
{
	_Text,
	_Secret_Recipe,
	_Sweet_Sugar,
	_Buy_Building,
	_Save_Building,
}
