/// <summary>
/// What a tile holds (TileMgr) and which layer an item goes on (item table Layer_Type, cast straight).
/// The order carries meaning: an item fits on a tile holding the value just below its own
/// (TileMgr.FillCheck_by_Layer), so a floor (2) goes on bare field (1) and an interior object (3, no
/// name in the code) on a floor; Exterior (4) needs bare field.
/// </summary>
public enum eLayerType
{
	None = -1,
	NoExist = 0,
	Exist = 1,
	Floor = 2,
	Exterior = 4,
}
