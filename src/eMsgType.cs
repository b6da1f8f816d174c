/// <summary>
/// Kind of a queued message popup (MsgMgr).
/// </summary>
public enum eMsgType
{
	CommonMsg_byStringCode,
	CommonMsg_byString,
	CommonMsgYesNo_byStringCode,
	CommonMsgYesNo_byString,
	CommonMsgClose_byString,
	RewardMsg,
	RewardRosPopup,
	LevelUp,
	BigChancePopup,
	CoopFinishPopup,
	CoopRejectPopup,
	RecipInfoPopup,
}
