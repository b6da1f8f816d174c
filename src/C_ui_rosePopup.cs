/*
 * Confirms giving the free rose to the visited user. Initialize sets the button labels. Show
 * builds the message from the visited user's nickname and the free item's give rose count, and
 * disables camera input and scene overlays. Hide restores them.
 */
using UnityEngine;

public class C_ui_rosePopup : UiBase
{
	UILabel		mText;
	
	public override void Initialize( eUI _ui )
	{
		base.Initialize( _ui );
		
		mText = Util.FindChild( m_pGO, "ui_rosePopup_txt_data" ).GetComponent<UILabel>();
		mText.text = csvLoader.m_string_common.GetName( 70000510 );
		Initialize_text( m_pGO, "ui_rosePopup_txt_cancel", 70000236 );
		Initialize_text( m_pGO, "ui_rosePopup_txt_ok", 70000235 );
	}
	public override void Show()
	{
		Util.Log ("C_ui_rosePopup Show");
		
		base.Show();

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		GuestMgr.Hide_All();
		BuildingMgr.GuideShow( false );	
		UiMain.Hide_FriendList();

		int nRoseCount = csvLoader.m_rose_item_attribute.GetFree().mGiveRoseCount;
		// This replaces the text set in Initialize each time the popup opens, so the count always
		// comes from the current free item data.
		mText.text = string.Format( csvLoader.m_string_common.GetName( 70000511 ), Global.m_VisitUser.NickName, nRoseCount );
	}
	public override void Hide()
	{
		Util.Log ("C_ui_rosePopup Hide");
		
		base.Hide();

		Global.Set_EnableCamScroll( true );
		Global.Set_EnableCamZoom( true );

		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow( true );
		UiMain.Hide_UnderBt();
	}
	
	void ui_rosePopup_bt_cancel()
	{
		Hide();
	}
	
	void ui_systemPopup_bt_ok()
	{
		RoseMgr.Send_Free_Rose();
		Hide();
	}

	/// <summary>
	/// Sends the free rose only when confirmed; the popup closes in both cases.
	/// </summary>
	void FreeRoseSend( bool _IsOk )
	{
		if( _IsOk )
		{
			RoseMgr.Send_Free_Rose();
			Hide();
		}
		else
		{
			Hide();
		}
	}
}
