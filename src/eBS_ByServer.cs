/// <summary>
/// Build state as the server sends it; the byte is cast straight to it, so the names carry the values.
/// </summary>
public enum eBS_ByServer
{
	_0_Normal = 0,
	_1_Building = 1,
	_2_Producing = 2,
}
