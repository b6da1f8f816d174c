/// <summary>
/// Item kind compared with the item table's DB_Type (QuestMgr.2): decoration objects are eDbType.Normal.
/// </summary>
public enum enItem_Type
{
	enItem_Deco = (int)eDbType.Normal,
}
