/// <summary>
/// Item kind compared with the item table's DB_Type (QuestMgr_Checking): decoration objects are eDbType.Normal.
/// </summary>
public enum enItem_Type
{
	enItem_Deco = (int)eDbType.Normal,
}
