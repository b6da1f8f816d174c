namespace GarmeDex.Define
{
	/// <summary>
	/// Unity layers the input code masks cameras and raycasts with. UI and UI_Popup are fixed by
	/// Global.SetUICam_To_* (masks 131328 and 131072) and share eLAYER's numbers; ClickArea's number
	/// is not fixed by the code.
	/// </summary>
	public enum eGameLayerMask
	{
		UI = (int)eLAYER.LAYER_UI,
		UI_Popup = (int)eLAYER.LAYER_UI_POPUP,
		UI_ViewMode = (int)eLAYER.LAYER_VIEWMODE,
		ClickArea = 10,
	}
}
