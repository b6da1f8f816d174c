/// <summary>
/// Friend option m_byCoop_Reward; PK_CM_UPDATE_OPTION writes 1 for on.
/// </summary>
public enum eCoop_Reward
{
	Enable = 1,
}
