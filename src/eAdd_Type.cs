/// <summary>
/// How BonusBoxMgr adds its box; passed where BuildingMgr.Add takes the scale step, which the bonus box
/// does not use.
/// </summary>
public enum eAdd_Type
{
	Normal,
}
