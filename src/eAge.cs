/// <summary>
/// Age band, sent as a byte; same order as C_ui_login_signin.eAgeText.
/// </summary>
public enum eAge
{
	_10s,
	_20s,
	_30s,
	_40s,
	_50s,
	_private,
}
