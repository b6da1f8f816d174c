/// <summary>
/// Item table DB_Type of the chef store building (ChefStoreMgr).
/// </summary>
public enum eItemDBType
{
	ChefBuilding = (int)eDbType.CfStore,
}
