/// <summary>
/// Where a building being placed came from (BuildingMgr.m_EnterFromWhere).
/// </summary>
public enum eEnterType
{
	Play,
	Shop,
	Inventory,
}
