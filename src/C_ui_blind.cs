using UnityEngine;

public class C_ui_blind : UiBase 
{
	public override void Refresh( ) {}

	/// <summary>
	/// 팝업이 화면에 일시적으로 가리거나, 보여질때 
	/// </summary>
	public override void Just_Show( bool _IsShow ) 
	{ 
		// Only swaps the render layer; the object stays active whether shown or hidden.
		IsShowing = _IsShow;
		if( _IsShow )
		{	
			ObjLoader.SetLayer_UI_PopUp( gameObject );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( gameObject );
		}
		
	}


	// 이벤트 정의 : 사용하지 않을 겁니다 
	public void ui_blind( ) {}
}
