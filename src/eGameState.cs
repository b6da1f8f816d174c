/// <summary>
/// Main state of the game screen (GameStateMgr).
/// </summary>
public enum eGameState
{
	Loading,
	Opening,
	Playing,
	Editing,
	ViewMode,
	Visit_to_Friend,
}
