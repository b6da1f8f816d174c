/// <summary>
/// Coop state of a building; the server sends it as a byte (PK_MC_LOAD_STORE_COOP/MEPA), with the
/// numbers the friend coop list uses: 0 free, 1 requested, 2 refused, 3 accepted, 4 finished.
/// None is the Coop building's name for the free state, Normal the table's.
/// BuildingData.Set_CoopState clamps anything past Without to UnAble.
/// </summary>
public enum eCoopState
{
	Normal = 0,
	None = Normal,
	Request,
	Deny_Wait,
	Accept,
	Without,
	UnAble,
}
