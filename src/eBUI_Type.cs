/// <summary>
/// Balloon icon over a building; the value indexes BuildingType.m_Balloon_UI.
/// Req_Coop and Who_Req_Coop must be 0 and 1 (BuildingType_Coop reads m_Balloon_UI[0] and [1]).
/// </summary>
public enum eBUI_Type
{
	Req_Coop = 0,
	Who_Req_Coop = 1,
	Accept_Coop,
	ProducingFinish_Coop,
	ProducingFinish_Coop_Candy,
	ProducingFinish_Mepa,
	Empty_Table,
	Need_Mepa,
	ProducingFinish_Coop_byFriend,
	ProducingFinish_Mepa_byFriend,
	ProducingFinish_Mold,
	Req_Mepa,
	Who_Req_Mepa,
	ProducingFinish_RedMepa_1,
	ProducingFinish_RedMepa_2,
	ProducingFinish_RedMepa_3,
	BonusBox,
	Max_Count,
	Max = Max_Count,
}
