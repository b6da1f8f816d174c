/// <summary>
/// Events queued by KeepAliveEventor. None is what popEvent returns on an empty queue.
/// </summary>
public enum eKeepAliveEvent
{
	None,
	Kick_Default,
}
