/// <summary>
/// Global.m_OpenPopupFlag: 1 opens the daily check (CameraControl, C_ui_eventPopup), 2 the daily event.
/// </summary>
public enum E_OpenPopupFlag
{
	None = 0,
	DailyCheck = 1,
}
