/// <summary>
/// Friend option m_byGameConnect; pushes go out while it is 0 (PK_MC_SEND_GIFT, PK_MC_ACTION_FRIEND).
/// </summary>
public enum eGameConnect
{
	Gbase_Connect = 0,
}
