using UnityEngine;

/// <summary>
/// State of the GameMain scene. GameMain.UpdateState runs the input and managers of the current
/// state; the camera transitions start here: Opening plays the cloud and camera-in animations and
/// Visit_to_Friend closes the cloud and then reloads the house (CameraControl.Update).
/// </summary>
public static class GameStateMgr
{
	static eGameState m_State = eGameState.Loading;
	static eGameState m_PrevStateToViewMode = eGameState.Playing;

	// Edit mode's flat view: buildings drawn flat with collision off (C_ui_edit).
	public static bool m_FlatMode = false;

	public static eGameState State
	{
		get { return m_State; }
	}

	/// <summary>
	/// The state the view mode was entered from, to go back to when it ends.
	/// </summary>
	public static eGameState PrevStateToViewMode
	{
		get { return m_PrevStateToViewMode; }
	}

	public static void Initialize()
	{
		m_State = eGameState.Loading;
		m_PrevStateToViewMode = eGameState.Playing;
		m_FlatMode = false;
	}

	public static void SetState(eGameState _State)
	{
		if (Util.IsLoging) Util.Log("GameStateMgr.SetState : " + m_State + " -> " + _State);

		if (_State == eGameState.ViewMode && m_State != eGameState.ViewMode)
		{
			m_PrevStateToViewMode = m_State;
		}

		m_State = _State;

		switch (_State)
		{
		case eGameState.Opening:
			Global.GetCameraControl().SetState(CameraControl.eState.Opening);
			break;
		case eGameState.Visit_to_Friend:
			Global.GetCameraControl().SetState(CameraControl.eState.Visit_to_Friend);
			break;
		}
	}
}
