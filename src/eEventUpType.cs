/// <summary>
/// Event kind of PK_MC_EVENT_UP_VALUE. 0..3 are the kinds PK_CM_EVENT_UP_VALUE's comment lists
/// (sign-up, store visit, friend, encyclopedia); these follow them.
/// </summary>
public enum eEventUpType
{
	StarPopup = 4,
	RalraTia_CPI,
	Unity_Ads,
}
