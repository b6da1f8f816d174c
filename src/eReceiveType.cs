/// <summary>
/// Marker put in the time field of an empty inventory slot (PK_MC_INVEN_LOAD).
/// </summary>
public enum eReceiveType
{
	eInven_EmptyItem = 0,
}
