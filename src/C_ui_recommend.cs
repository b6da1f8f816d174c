/*
 * Shows a recommended-friend popup and offers three exits: close it, visit the friend, or send the
 * friend a request. Initialize must run first, because Open writes into the labels and image
 * loader it caches. Open fills them from Global.m_MyInfo.m_Recommand_Friend_Info, locks camera
 * scroll and zoom, and hides guests and the building guide. Each button handler hides the popup
 * and undoes those changes before acting.
 */
using UnityEngine;

public class C_ui_recommend : UiBase 
{
	public C_ui_recommend()
	{
		
	}
	
	public override void Initialize (eUI _ui)
	{
		base.Initialize (_ui);
		
		// GameObject.Find searches the whole scene by name and skips inactive objects, so these
		// objects must be active here or GetComponent is called on null.
		pPhoto = GameObject.Find("ui_recommend_img_friendBg").GetComponent<WebImageLoader>();
		NameObject	= GameObject.Find("ui_recommend_txt_name").GetComponent<UILabel>();
		BoardObject	= GameObject.Find("ui_recommend_txt_oneText").GetComponent<UILabel>();
		
		m_ui_recommend_txt_addFriend = GameObject.Find("ui_recommend_txt_addFriend").GetComponent<UILabel>();		
		m_ui_recommend_txt_goGlove = GameObject.Find("ui_recommend_txt_goGlove").GetComponent<UILabel>();		
		m_ui_recommend_txt_balloon = GameObject.Find("ui_recommend_txt_balloon").GetComponent<UILabel>();		
		m_ui_recommend_txt_text = GameObject.Find("ui_recommend_txt_text").GetComponent<UILabel>();		
	}
	
	public Recommand_Friend_Info m_Recommand_Friend_Info;
	
	WebImageLoader pPhoto;
	UILabel NameObject;
	UILabel BoardObject;
	
	private UILabel m_ui_recommend_txt_addFriend;
	private UILabel m_ui_recommend_txt_goGlove;
	private UILabel m_ui_recommend_txt_balloon;
	private UILabel m_ui_recommend_txt_text;	
	
	public void Open()
	{
		// Every button handler re-enables the scroll and zoom locked here, so any new exit path
		// must restore them too.
		Global.SetUICam_To_Ui_and_Popup();
		Global.Set_EnableCamScroll ( false );
		Global.Set_EnableCamZoom ( false );
		
		//----------//----------//----------
		pPhoto.SetImagePath( Global.m_MyInfo.m_Recommand_Friend_Info.m_key );
		
		NameObject.text = Global.m_MyInfo.m_Recommand_Friend_Info.m_name;
		
		BoardObject.text = Global.m_MyInfo.m_Recommand_Friend_Info.m_board;
		
		// The button and caption texts are looked up by id in the common string table and
		// rewritten on every Open.
		m_ui_recommend_txt_addFriend.text = csvLoader.m_string_common.GetName(70000187);
		m_ui_recommend_txt_goGlove.text = csvLoader.m_string_common.GetName(70000213);
		m_ui_recommend_txt_balloon.text = csvLoader.m_string_common.GetName(70000210);
		m_ui_recommend_txt_text.text = csvLoader.m_string_common.GetName(70000212);		
		
		//---------//---------//---------
		GuestMgr.Hide_All();
		BuildingMgr.GuideShow(false);
	}
	
	// 대화 끝
	public void ui_recommend_bt_end()
	{
		Util.Log ("++++++++++ ui_recommend_bt_end()") ;
		base.Hide();
		
		Global.Set_EnableCamScroll ( true );
		Global.Set_EnableCamZoom ( true );
		
		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow(true);
	}
	
	// 추천 친구 방문.
	public void ui_recommend_bt_goGlove()
	{
		base.Hide();
		
		Global.Set_EnableCamScroll ( true );
		Global.Set_EnableCamZoom ( true );
		
		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow(true);
		
		Util.Log ("++++++++++ ui_recommend_bt_goGlove()") ;
		
		// The visit is handed to the under-button UI, and the check skips it when that lookup
		// gives nothing back.
		UiBase _Under = UiMain.Get(eUI.UnderBt);
		if ( _Under )
		{
			_Under.VisitToFriend_byUKey ( Global.m_MyInfo.m_Recommand_Friend_Info.m_key );
		}
	}
	
	// 추천 친구 추가해준다.
	public void ui_recommend_bt_addFriend()
	{
		Util.Log ("++++++++++ ui_recommend_bt_addFriend()") ;
		
		base.Hide();
		
		Global.Set_EnableCamScroll ( true );
		Global.Set_EnableCamZoom ( true );
		
		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow(true);
		
		// The request carries both the friend's name and key. It is sent after the popup has
		// closed, and nothing here waits for a reply.
		PacketSendMgr.Send_PK_CM_REQUEST_FRIEND_MYSTERY_LETTER( 
			Global.m_MyInfo.m_Recommand_Friend_Info.m_name, 
			Global.m_MyInfo.m_Recommand_Friend_Info.m_key ) ;
	}
}
