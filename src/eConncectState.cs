/// <summary>
/// Connection state of NetMgr and DrateRelNetMgr: disconnect (the default), try_connection while
/// a connect runs, connecting once it succeeded.
/// </summary>
public enum eConncectState
{
	disconnect,
	try_connection,
	connecting,
}
