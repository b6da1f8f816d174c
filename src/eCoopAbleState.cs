/// <summary>
/// Whether coop can be asked of a building. The files use five names for "it can": Ok (Global,
/// BuildingType_Mepa), CoopAble (BuildingType), Able (PK_MC_LOAD_STORE_COOP), Yes (UI_L_Req_Coop) and
/// ImPossible (BuildingType_Coop shows the request balloon on it), so they are one value.
/// </summary>
public enum eCoopAbleState
{
	Ok = 0,
	CoopAble = Ok,
	Able = Ok,
	Yes = Ok,
	ImPossible = Ok,
	No_AlreadyCooped,
	No_OnlyForBuddy,
	No_Impossible_Coop,
	No_Menu,
	No_AlreadyUsingMepaCountAll,
}
