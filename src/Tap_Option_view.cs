/*
 * Visibility helpers. Close deactivates the prefab root after base.Close. The help popup uses
 * SetActive, while the site and QnA buttons switch render layer, so those two stay active while
 * hidden.
 */
using UnityEngine;

public partial class Tap_Option : Tap_
{
	public override void Close()
    	{
		base.Close();

		m_pGO.SetActive( false ) ;
	}

	public override void TopLeftButtonEvent()
	{

	}


    private void Show_HelpPage( bool _Show )
    {
        m_GO_HelpPage.SetActive( _Show );
    }

    private void Show_Button_Go_Site( bool _Show )
    {
        if( _Show )
        {
            ObjLoader.SetLayer_UI(m_GO_GoSite);
        }else{
            ObjLoader.SetLayer_Not_Render(m_GO_GoSite);
        }
    }
    private void Show_Button_Qna( bool _Show )
    {
        if( _Show )
        {
            ObjLoader.SetLayer_UI(m_GO_Qna);
        }else{
            ObjLoader.SetLayer_Not_Render(m_GO_Qna);
        }
    }
}
