/// <summary>
/// Result of PK_MC_LOAD_CHECK_SLEEP_USER; MIN is the success code 1 as in PACKET.eAnsCode.
/// </summary>
public enum EANS
{
	MIN = 1,
	ALREADY_ADDED,
}
