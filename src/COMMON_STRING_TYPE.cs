/// <summary>
/// Code shown in the common error text 70000003 (Pk_MC_LOAD_USERDATA_INFO).
/// </summary>
public enum COMMON_STRING_TYPE
{
	RECONNECT = 1,
}
