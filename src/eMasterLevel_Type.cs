/// <summary>
/// Caller tag passed to BG_EtcMgr.Refresh_BGG_immediately, which ignores it.
/// </summary>
public enum eMasterLevel_Type
{
	Not_Find,
}
