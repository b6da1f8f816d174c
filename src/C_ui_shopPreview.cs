/*
 * Shop item preview window. It shows or hides by changing render layer, and leaving it returns to
 * the main shop screen.
 */
using UnityEngine;

public class C_ui_shopPreview : UiBase
{
	public override void Initialize( eUI _ui )
	{
		base.Initialize( _ui );

		Initialize_text( m_pGO, "ui_shopPreview_txt_previewTitle", 70000610 );
	}
	
	public override void Just_Show( bool _IsShow )
	{
		// Visibility is switched by layer: the UI popup layer when shown, a non-rendered layer
		// when hidden.
		IsShowing = _IsShow;

		if( _IsShow )
		{
			ObjLoader.SetLayer_UI_PopUp( m_pGO );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_pGO );
		}
	}

	public override void Hide()
	{
		base.Hide();

		// 다시 최초 상점화면으로 나간다.

		Global.Return_to_Shop();
	}

	public void ui_shopPreview_bt_end()
	{
		Hide();
	}
}
