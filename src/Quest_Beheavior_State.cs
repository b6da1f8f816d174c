/// <summary>
/// State a chef quest is set to when its mission is met; PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE
/// tests the same byte against eDefine.HaveQuest_End_State.
/// </summary>
public enum Quest_Beheavior_State
{
	enQuest_END = (int)eDefine.HaveQuest_End_State,
}
