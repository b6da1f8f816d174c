/*
 * Click handlers attached to balloon and guest icons. UI_L holds the eBUI_Type and BuildingData
 * set by BalloonUI.Create, and Click_Building passes a click on to the building. Each subclass
 * exposes methods named after the icon prefabs it is paired with. The coop and mepa subclasses
 * instead open the shared social popup, fill it from CSV string and attribute tables, and register
 * a yes/no callback that builds and sends the matching request, accept or reject packet.
 */
using UnityEngine;

public class UI_L			: MonoBehaviour
{
	/// <summary>
	/// Assigned by BalloonUI.Create right after Initialize; Click_Building ignores the click while
	/// this is null, but the coop and mepa handlers below use it without checking.
	/// </summary>
	public BuildingData	m_BuildingData;
	eBUI_Type			m_type;

	public virtual	void	Initialize( eBUI_Type _type )
	{
		m_type = _type;
	}

	/// <summary>
	/// Tells the building whether the click happened in the player's own house, so one balloon type
	/// can act differently when visiting.
	/// </summary>
	protected	void	Click_Building()
	{
		if( Util.IsLoging )
		{
			Util.Log("Click BalloonUI : " + m_type);
		}

		if( m_BuildingData != null )
		{	
			m_BuildingData.Click( Global.Get_IsMyHouse() );
		}
	}

	public	virtual	void	Release()
	{
		Destroy(this);
	}
}

/// <summary>
/// Has one method for each icon name that BalloonUI.Create pairs with "UI_L_Click"; each just
/// forwards to Click_Building.
/// </summary>
public class UI_L_Click 	: UI_L
{
	public void ui_icon_newMagic(){	Click_Building();	}
	public void ui_icon_photo(){		Click_Building();	}
	public void ui_icon_EmptyTable(){	Click_Building();	}
	public void ui_icon_coin(){		Click_Building();	}
	public void ui_icon_sw(){			Click_Building();	}
	public void ui_icon_candy(){		Click_Building();	}
	public void ui_icon_coopCoin(){	Click_Building();	}
	public void ui_icon_mpCoin(){		Click_Building();	}
	public void ui_icon_mold(){		Click_Building();	}
	public void ui_icon_mpNew(){		Click_Building();	}
	public void ui_icon_endChef(){		Click_Building();	}
	public void ui_icon_endChef_1(){	Click_Building();	}
	public void ui_icon_endChef_2(){	Click_Building();	}
}

public class UI_L_Gotcha	: MonoBehaviour
{
	public Guest_Chef m_GuestChef;

	public void ui_icon_gotcha() {
		m_GuestChef.Click();
	}
}

public class UI_L_Quest 	: MonoBehaviour
{
	public Guest m_pGuest;
	public void ui_icon_manager()
	{
		if( Util.IsLoging ) Util.Log("Guest Icon Click ");

		// The guest click is dropped while the recipe choice UI is open or the game state isn't
		// Playing.
		if( UiMain.IsOpen_Choice_Recipe() )	return;
		if( GameStateMgr.State != eGameState.Playing )	return;
		if( m_pGuest != null ) m_pGuest.Click();

	}
}

public class UI_L_Req_Coop	: UI_L				//가능 코옵 신청
{

	public void ui_icon_coop()
	{
		if( Util.IsLoging )
		{
			string name = this.GetType().ToString();;
			Util.Log("ui_icon_coop -- " + name ) ;
		}

		// Only the Yes state leads to a request. When no coop partner is available, a yes/no popup
		// offers the coop purchase screen instead of the request popup.
		eCoopAbleState state = m_BuildingData.GetCoopAbleState_Detail();
		if( state == eCoopAbleState.Yes )
		{
			if( CoMgr.isEmpty() )
				MsgBox.Popup ( 70000039 , ePopupStyle.YesNo,  __CallBack_Move_Coop_Buy ); //코옵 친구 아무도 없다.
			else
				Show_SocialPopup();
		}
		else
		{
			// States other than the two listed show no message, but still hide the balloon below.
			switch( state )
			{
			case eCoopAbleState.No_OnlyForBuddy:
				MsgBox.Popup( 70000038 );	//"단골 친구만 코옵을 신청할 수 있습니다."
				break;
			case eCoopAbleState.No_AlreadyCooped:
				MsgBox.Popup( 70000018 );	//"이미 다른 친구와 코옵을 하고 있습니다."
				break;
			}
		}

		// For any refusal the Req_Coop balloon on this building is hidden, so it doesn't keep
		// offering a request that can't be made.
		if( state != eCoopAbleState.Yes ) 
			m_BuildingData.Show_BalloonUI( eBUI_Type.Req_Coop , false );
	}

	public void __CallBack_Move_Coop_Buy( bool _IsOk )
	{
		if( _IsOk == false )	return;

		UiMain.Open_Coop_Buy();
	}

	public void __CallBack_Send_PK_CM_REQUEST_COOP( bool _IsOk )
	{
		if(	_IsOk )
		{
			// Sent to the visited user, identified by the building's unique key and item code. The
			// loading indicator stays up until some other code hides it.
			PK_CM_REQUEST_COOP pk = new PK_CM_REQUEST_COOP();
			pk.Friend_UserKey = Global.Get_VisitedUserKey();
			pk.CoopObjectKey = m_BuildingData.GetUKey();
			pk.iItemID = m_BuildingData.GetItemCode();
			pk.Send();
			UiMain.Show_Loading(true);
		}
	}

	public void Show_SocialPopup()
	{
		UiMain.Show( eUI.SocialPopup , true );
		UiMain.Refresh( eUI.SocialPopup );
		C_ui_socialPopup ui = UiMain.Get( eUI.SocialPopup ) as C_ui_socialPopup;

		const int YES = 0; const int NO = 1; const int CANCEL = 2;

		ui.Refresh_Icon_By_BuildingCode( m_BuildingData.GetItemCode() );
		string txt = csvLoader.m_string_common.GetName( 70000026 );
		ui.SetText_Title( txt );

		// During the social tutorial the yes button advances the tutorial instead of sending a
		// coop request.
		if( SocialTutorialMgr.m_IsIng )
			ui.Set_YesNo_PopupStyle( false , SocialTutorialMgr.Click_Button_Next );
		else
			ui.Set_YesNo_PopupStyle( true , __CallBack_Send_PK_CM_REQUEST_COOP );

		string middle_txt = csvLoader.m_string_common.GetName( 70000162 );
		string nick_name = csvLoader.m_string_item.GetData(m_BuildingData.GetItemCode()).Name;
		ui.SetText_Middle( string.Format(  middle_txt , nick_name )  );

		D_item_i_attribute._Data data = csvLoader.m_item_i_attribute.GetData( m_BuildingData.GetItemCode() );
		int R	= (int)m_BuildingData.GetRemainTime();
		int C	= data.Harvest_Coop_Time;
		// Res is the production time still left after the coop time bonus. Example: R = 1200 and C
		// = 300 give Res = 900, so template 70000571 shows both times; R = 600 and C = 900 give
		// -300, so 70000572 shows only R.
		int Res = R - C;
		
		string txt_R	= Global.Get_RemainTimeString_ByPercent( R	, true );
		string txt_C	= Global.Get_RemainTimeString_ByPercent( C	, true );
		string txt_Res	= Global.Get_RemainTimeString_ByPercent( Res, true );

		if( Util.IsLoging ) 
		{
			Util.Log("Remain="+R+"/Coop="+C+" Result = "+ Res +"\nRemain="+txt_R+"/Coop="+txt_C+" Result = "+ txt_Res );
		}
		if( Res <= 0 ) 
		{
			Res = 0;
			txt = string.Format( csvLoader.m_string_common.GetName( 70000572 )
			                     , txt_R
			                     , data.Harvest_Coop_F_Get_Coin
			                     , data.Harvest_Coop_F_Get_exp );
		}else
		{
			txt = string.Format( csvLoader.m_string_common.GetName( 70000571 )
			                     , txt_R
			                     , txt_Res
			                     , data.Harvest_Coop_F_Get_Coin
			                     , data.Harvest_Coop_F_Get_exp );
		}
		ui.SetText_Bottom( txt );
		ui.Show_StateBack( YES , true );
		ui.Show_StateBack( NO , true );
		ui.Show_StateBack( CANCEL , true );
	}

}


public class UI_L_Req_Mepa : UI_L 				// 마파 신청
{
	public void ui_icon_mp()
	{
		if( Util.IsLoging )
		{
			string name = this.GetType().ToString();;
			Util.Log("ui_icon_mp -- " + name ) ;
		}
		Show_Popup();
	}

	public void Show_Popup()
	{
		UiMain.Show( eUI.SocialPopup , true );
		UiMain.Refresh( eUI.SocialPopup );
		C_ui_socialPopup ui = UiMain.Get( eUI.SocialPopup ) as C_ui_socialPopup;

		string txt = csvLoader.m_string_common.GetName( 70000031 );
		ui.SetText_Title( txt );

		int Cook_ID = m_BuildingData.Get_Cook_ID();
		ui.Refresh_Icon_By_CookID( Cook_ID );
		D_cook_attribute._Data Data = csvLoader.m_cook_attribute.GetData( Cook_ID );


		string middle_txt = csvLoader.m_string_common.GetName( 70000032 );
		// The second argument is the number of mepa requests still available. Example: a max of 5
		// with 2 used shows 3.
		middle_txt = string.Format( middle_txt , Data.Title , (Global.Get_MepaCount_Max_per_1User()  - Global.Get_MepaCount()) );
		ui.SetText_Middle(middle_txt);

		// Unlike the coop popup, the three state backgrounds and the friend photo are hidden for a
		// mepa request.
		ui.Show_StateBack( 0 , false );
		ui.Show_StateBack( 1 , false );
		ui.Show_StateBack( 2 , false );
		ui.Show_FriendPhoto( false );

		ui.Set_YesNo_PopupStyle( true , Send_PK_CM_REQUEST_MEPA );
	}

	public	void	Send_PK_CM_REQUEST_MEPA( bool _IsOk )
	{
		if( _IsOk == true )
		{
			PK_CM_REQUEST_MEPA pk = new PK_CM_REQUEST_MEPA();
			pk.Friend_UserKey		= Global.Get_VisitedUserKey();
			pk.MePaObjectKey		= m_BuildingData.GetUKey();
			pk.Send();			
			UiMain.Show_Loading( true );
		}
	}

}



public class UI_L_Who_Req_Coop : UI_L 			//전달받은 코옵 신청
{
	public void ui_icon_coopNew()
	{
		if( Util.IsLoging )
		{
			string name = this.GetType().ToString();;
			Util.Log("ui_icon_coopNew -- " + name ) ;
		}

		// The owner sees a popup only while a request is pending; once accepted, a click acts as
		// an owner click. In a friend's house every click goes to the building as a visitor, and
		// other owner states do nothing.
		eCoopState state = m_BuildingData.GetCoopState();

		if( Global.Get_IsMyHouse() )
		{
			switch( state )
			{
			case eCoopState.Request:
				UiMain.Show( eUI.SocialPopup , true );
				UiMain.Refresh( eUI.SocialPopup );
				C_ui_socialPopup ui = UiMain.Get( eUI.SocialPopup ) as C_ui_socialPopup;

				string txt = csvLoader.m_string_common.GetName( 70000027 );
				ui.SetText_Title( txt );
				ui.Refresh_Icon_By_BuildingCode( m_BuildingData.GetItemCode() );
				ui.Show_FriendPhoto( true , m_BuildingData.m_FriendInfo.UserKey );

				// With no nickname known yet, the friend's base info is requested and the popup
				// records which user key it is waiting for; otherwise the middle text is filled at
				// once.
				if( m_BuildingData.m_FriendInfo.NickName == string.Empty )
				{
					ui.NickNameKey = m_BuildingData.m_FriendInfo.UserKey;
					Global.Send_Friend_BaseInfo( m_BuildingData.m_FriendInfo.UserKey , m_BuildingData.GetUKey() , eFBI_Flag.Social_Req_Coop );
				}else
					ui.Refresh_Middle_Text_By_BuildingData( 70000047 , m_BuildingData );

				D_item_i_attribute._Data data = csvLoader.m_item_i_attribute.GetData( m_BuildingData.GetItemCode() );
				int R	= (int)m_BuildingData.GetRemainTime();
				int C	= data.Harvest_Coop_Time;
				int Res = R - C;

				string txt_R	= Global.Get_RemainTimeString_ByPercent( R	, true );
				string txt_C	= Global.Get_RemainTimeString_ByPercent( C	, true );
				string txt_Res	= Global.Get_RemainTimeString_ByPercent( Res, true );

				if( Util.IsLoging ) 
				{
					Util.Log("Remain="+R+"/Coop="+C+" Result = "+ Res +"\nRemain="+txt_R+"/Coop="+txt_C+" Result = "+ txt_Res );
				}
				string txt_k;
				// Same remaining-time split as the request popup, but both normal and coop coin
				// and exp are shown. Example: R = 600 and C = 900 give Res ≤ 0, so template
				// 70000574 is used without a second time.
				if( Res <= 0 ) 
				{
					Res = 0;
					txt_k = string.Format( csvLoader.m_string_common.GetName( 70000574 )
					                     , txt_R
					                     , data.Harvest_Get_Coin
					                     , data.Harvest_Coop_Get_Coin
					                     , data.Harvest_Get_Exp
					                     , data.Harvest_Coop_Get_Exp );
				}else
				{
					txt_k = string.Format( csvLoader.m_string_common.GetName( 70000573 )
					                     , txt_R
					                     , txt_Res
					                     , data.Harvest_Get_Coin
					                     , data.Harvest_Coop_Get_Coin
					                     , data.Harvest_Get_Exp
					                     , data.Harvest_Coop_Get_Exp );
				}

				ui.SetText_Bottom( txt_k );
				const int YES = 0; const int NO = 1; const int CANCEL = 2;
				ui.Show_StateBack( YES , true );
				ui.Show_StateBack( NO , true );
				ui.Show_StateBack( CANCEL , true );

				ui.Set_YesNo_PopupStyle( true , Send_ANSWER_COOP_REQUEST );
				break;
			case eCoopState.Accept:

				m_BuildingData.Click( true );
				break;
			}
		}else
			m_BuildingData.Click( false );
	}

	/// <summary>
	/// Yes sends an accept and No sends a reject; both carry the building key, the requesting
	/// friend's user key and the item code.
	/// </summary>
	public void Send_ANSWER_COOP_REQUEST( bool _IsOk )
	{
		if( _IsOk ==  true )
		{
			PK_CM_ACCEPT_COOP pk = new PK_CM_ACCEPT_COOP();
			pk.CoopObjectKey		= m_BuildingData.GetUKey();
			pk.Friend_UserKey		= m_BuildingData.m_FriendInfo.UserKey;
			pk.iItemID				= m_BuildingData.GetItemCode();
			pk.Send();
		}else
		{
			PK_CM_REJECT_COOP pk = new PK_CM_REJECT_COOP();
			pk.CoopObjectKey		= m_BuildingData.GetUKey();
			pk.Friend_UserKey		= m_BuildingData.m_FriendInfo.UserKey;
			pk.iItemID				= m_BuildingData.GetItemCode();
			pk.Send();
		}
	}
}
