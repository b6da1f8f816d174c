/// <summary>
/// Global.Is_Show_BalloonUI from view_attribute: 0 hides the world balloons, leaving only popups.
/// </summary>
public enum eShowBalloonUITypes
{
	IsPopupOnlu = 0,
}
