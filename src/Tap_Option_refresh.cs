/*
 * Picks which single sign-out button to show, based on the current login states and the last
 * connected account.
 */
using UnityEngine;

public partial class Tap_Option : Tap_
{
	public void Refresh_Button_Logout()
	{
        ObjLoader.Show_UI(m_GO_DrateRelLiveLogin , false ) ;
        ObjLoader.Show_UI(m_GO_GooglePlusLogin , false ) ;
        ObjLoader.Show_UI(m_GO_FacebookLogin , false) ;
        ObjLoader.Show_UI(m_GO_LinkAccount , false ) ;

		bool tGV		= PhonePlugin.GV_IsLogin();
		bool tFB		= FBholder.GetInstance().IsFBLoggedIn();
		bool tGoogle	= GooglePlayManager.Instance.IsAuthenticated();

 
		Util.Log(" Option ====\n GV = " + tGV + "\n FB = " + tFB + "\n GP = " + tGoogle );
		Util.Log(" Global.m_Last_Connected_Account:" +  Global.m_Last_Connected_Account );
		
		
		// Priority order: a GV login shows no button; otherwise Facebook; otherwise Google, but
		// only if it was the last connected account; otherwise the link-account button. For
		// example, with Facebook and Google both signed in, only the Facebook button shows.
		if( tGV == true)
			return ;


		if( tFB == true)
		{ 
            ObjLoader.Show_UI(m_GO_FacebookLogin, true);
			return ;
		}
		
		if( tGoogle == true && Global.m_Last_Connected_Account == eLCA.google )
		{ 
            ObjLoader.Show_UI(m_GO_GooglePlusLogin, true);
			return ;
		}

        ObjLoader.Show_UI( m_GO_LinkAccount , true ) ;


    }
}
