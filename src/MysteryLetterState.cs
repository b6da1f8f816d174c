/// <summary>
/// Mystery letter state after which the recommend panel is no longer opened (UiMain.RecomandOpen);
/// it follows the states 1..3 PacketSendMgr reads bare.
/// </summary>
public enum MysteryLetterState
{
	Completion = 4,
}
