/// <summary>
/// Unity layers ObjLoader moves objects to. UI 8 and not-render 9 are fixed by UiBase.Just_Show, the
/// popup layer 17 by Global.SetUICam_To_* (masks 131328 and 131072); the view-mode layer is not fixed.
/// </summary>
public enum eLAYER
{
	LAYER_UI = 8,
	LAYER_NOT_RENDER = 9,
	LAYER_UI_POPUP = 17,
	LAYER_VIEWMODE = 18,
}
