/// <summary>
/// Kind of a building as the item table's DB_Type column gives it (BuildingData casts it straight).
/// 0..4 follow the store packets (FLOOR, WALL, NORMAL, COOP, MEPA): 1 and 2 are decoration objects,
/// 3 the harvested interior object and 4 the cooking table (D_item_i_attribute.eGROUP, Buy_Table_Count).
/// The chef store is 10 (ChefData.Checking_Hold_Chef); the other members are the client's own kinds and
/// never come from the table.
/// </summary>
public enum eDbType
{
	_None = -1,
	Floor = 0,
	Wall,
	Normal,
	Coop,
	Mepa,

	Exterior,		// a Normal item on the exterior layer (BuildingData)
	BonusBox,
	EventGuest,
	Manager,
	Character,

	CfStore = 10,
	ChefStore = CfStore,	// C_ui_edit's name for the chef store
	Building,
	Powder_ML,
}
