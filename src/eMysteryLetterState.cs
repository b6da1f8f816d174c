/// <summary>
/// Mystery letter state the client forces after showing the letter (CL_Social); the server's states
/// 1..3 are read bare by PacketSendMgr.
/// </summary>
public enum eMysteryLetterState
{
	LOCK = 0,
}
