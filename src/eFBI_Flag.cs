/// <summary>
/// Why a friend's base info is asked for; sent as PK_CM_LOAD_FRIEND_BASEINFO.m_Flag.
/// </summary>
public enum eFBI_Flag
{
	User_Main_Info,
	Social_Req_Coop,
	Social_Req_Mepa,
}
