/// <summary>
/// Client-side placement kind; PK_MC_LOAD_STORE_FLOOR passes Place where BuildingMgr.Add takes the
/// scale step, so it is the base step 3 (BuildingData.Refresh_Scale: step 3 is scale 1.0).
/// </summary>
public enum eBS_ByClient
{
	Place = 3,
}
