/// <summary>
/// Last connected account: the login type byte of CM_LOGIN, saved as an int by SaveMgr.
/// la_Unknown is 0 (C_ui_login signs out of Google Play on 0) and fastLogin is 1, the default
/// SaveMgr.Load falls back to ("auto").
/// </summary>
public enum eLCA
{
	la_Unknown,
	fastLogin,
	facebook,
	google,
	guest,
	ralratia,
	logout,
}
