/*
 * Builds and runs the received-gifts tab of the social window. It asks the server for gifts one
 * page at a time and turns each received gift packet into a scroll row. Each row keeps its packet
 * in a GiftMono component and tags its buttons with the row's index, so the button handlers set
 * mSelectedItem and read the gift back through GetSelectedGift. A detail popup shows the product's
 * name, description and icon from the item table or the shop table, and its buttons send claim,
 * confirm, delete or reply requests. Initialize must run before Open, because Open and Reset use
 * the grid and popup objects it looks up.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tap_Gift : Tap_ 
{
	private GameObject		m_pGO					= null;
	private UIGrid			m_pList					= null;
	private GameObject		m_pPopUp				= null;
	UILabel					m_pPopUp_Title			= null;			// Popup 제품 제목
	UILabel					m_pPopUp_Desc			= null;			// 제품 설명
	UILabel					m_pPopUp_ID				= null;			// 선물 ID
	GameObject				m_pPopUp_Get			= null;
	GameObject				m_pPopUp_Reply			= null;			// talk confirm
	GameObject				m_pPopUp_Ok				= null;
	GameObject				m_pPopUp_Icon			= null;			// Icon


	private UISprite		m_Icon_img_obj			= null;			// Popup Icon Path

	/// <summary>
	/// Number of the last page requested. It is a byte, so incrementing past 255 wraps it back to
	/// 0.
	/// </summary>
	private byte			mPage					= 0;
	/// <summary>
	/// Set when the server sends a gift key of 0. It stops further page requests until Reset clears
	/// it.
	/// </summary>
	private bool			mNoMoreGitfs			= false;
	/// <summary>
	/// ShowNextGifts returns early while this is true. A packet with finish flag 1 clears it.
	/// </summary>
	private bool			mLoading				= false;
	/// <summary>
	/// Index of the grid child picked by the last row button. GetSelectedGift and every popup
	/// button read the gift at this index.
	/// </summary>
	private	int				mSelectedItem			= 0;

	bool m_IsLog = true;

	#region Initialize & Packet Recv

	override public void Initialize()
	{
		base.Initialize();
		if(m_IsLog){	Util.Log("Gift_Window Initialize~~~~");		}
		
		m_pGO				= ObjLoader.Create( "UI_data/0_prefab/4_social/", "ui_socialGift", mParent.transform );
		m_pPopUp			= Util.FindChild( m_pGO, "ui_socialGift_bt_popupBlack" );
		m_pPopUp_Title		= Util.FindChild( m_pPopUp, "ui_socialGift_txt_itemTitle" ).GetComponent<UILabel>();
		m_pPopUp_Desc		= Util.FindChild( m_pPopUp, "ui_socialGift_txt_itemData" ).GetComponent<UILabel>();
		m_pPopUp_ID			= Util.FindChild( m_pPopUp, "ui_socialGift_txt_id" ).GetComponent<UILabel>();
		m_pPopUp_Get		= Util.FindChild( m_pPopUp, "ui_socialGift_bt_get" );
		m_pPopUp_Reply		= Util.FindChild( m_pPopUp, "ui_socialGift_bt_reply" );
		m_pPopUp_Ok			= Util.FindChild( m_pPopUp, "ui_socialGift_bt_ok" );
		m_pPopUp_Icon		= Util.FindChild( m_pPopUp, "ui_socialGift_img_obj" );
		
		// GameObject.Find searches the whole scene for an active object with this name, unlike the
		// FindChild calls above, so the prefab created above has to be active when this runs.
		m_pList				= GameObject.Find("ui_socialGift_grid_list").GetComponent<UIGrid>();
		
		// The panel holding the grid calls OnDragMore when it is dragged past its end, and that
		// requests the next page.
		m_pList.transform.parent.GetComponent<UIDraggablePanel>().onDragMore			= OnDragMore;

		Initialize_text( m_pPopUp_Get, "ui_socialGift_txt_get", 70000693 );
		Initialize_text( m_pPopUp_Ok, "ui_socialGift_txt_get", 70000235 );
		Initialize_text( m_pGO, "ui_socialGift_txt_title", 		70000593 );
		Initialize_text( m_pGO, "ui_socialGift_txt_reply", 		70000598 );
		ObjLoader.SetInvoke( m_pGO.transform, mSocial.transform );
		
		// The popup starts hidden. Only a row's check button or get button opens it.
		Show_PopUp(false);
	}//initialize

	/// <summary>
	/// Clears the paging state and all rows, then requests page 1. Open calls this, so every
	/// opening reloads the list from scratch.
	/// </summary>
	void Reset()
	{
		mNoMoreGitfs			= false;
		mPage					= 0;
		m_pList.ClearItems();
		
		ShowNextGifts();
	}//Reset

	void ShowNextGifts()
	{
		if(mLoading || mNoMoreGitfs)
			return;
		
		// The page is incremented before it is sent, so the first request after Reset asks for
		// page 1.
		mPage++;
		
		var pPacket				= new PK_CM_LOAD_GIFT();
		pPacket.byPage			= mPage;
		pPacket.Send();
	}//ShowNextGifts

	void OnDragMore()
	{
		ShowNextGifts();
	}//OnDragMore

	/// <summary>
	/// Called once per gift. A page arrives as several packets, and the last one carries
	/// byFinish_Flag 1. A gift key of 0 marks the end of all gifts and adds no row.
	/// </summary>
	public void Recv_PK_MC_LOAD_GIFT(PK_MC_LOAD_GIFT pPacket)
	{
		if(pPacket.byFinish_Flag == 1)									// 마지막 패킷
			mLoading			= false;
		
		if(pPacket.iGiftKey == 0)
		{
			mNoMoreGitfs		= true;
			return;
		}
		
		// Registers the sender's picture flags before the row's WebImageLoader asks for that
		// sender's image below.
		Global.m_FriendPictureURLMgr.Add(pPacket.iSendUser_Key, pPacket.byPictureFlag, pPacket.byShow_Picture_Flag);
		
		GameObject item			= ObjLoader.Create( "UI_data/0_prefab/4_social/", "ui_socialGift_scroll_con_list"		);
	 	Initialize_text(item, "ui_socialGift_scroll_txt_check",	70000286	);		// 확인하기
	 	Initialize_text(item, "ui_socialGift_scroll_txt_get",	70000693	);		// 받기
		ObjLoader.SetLayer_UI_PopUp( item );
		ObjLoader.SetInvoke( item.transform, mSocial.transform );

		var listeners			= item.GetComponentsInChildren< UIButtonMessage >();
		// The child count is read before AddItem, so it equals the new row's position: the first
		// row gets "0" and the second gets "1". Every UIButtonMessage in the row carries this
		// string, and the handlers receive it as nIndex.
		int iindex				= m_pList.transform.childCount;
		foreach(var listener in listeners)
			listener.functionParam	= iindex.ToString();

		// The packet stays on the row as the same object that later handlers read. OnAcceptGift
		// changes its accept flag in place.
		item.AddComponent<GiftMono>().mGift	= pPacket;
		
		var button_get		= Util.FindChild( item, "ui_socialGift_scroll_bt_get"	);
		var button_read		= Util.FindChild( item, "ui_socialGift_scroll_bt_check"	);
		// Message rows (type 1) and unaccepted gifts (type 0, flag 0) hide the get button and keep
		// the check button. Every other case, such as an accepted gift, hides the check button and
		// keeps the get button.
		if(pPacket.byGiftType == 1)						// 메시지는 읽기만 한 상태 -> 지우기만.
		{
			ObjLoader.SetLayer_Not_Render( button_get );
		}
		else
		if(pPacket.byGiftType == 0 && pPacket.byAcceptFlag == 0)			// 선물인데 수락하지 않음 -> 읽기만.
		{
			ObjLoader.SetLayer_Not_Render( button_get );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( button_read );
		}

		var photo				= Util.FindChild(item.transform, "ui_socialGift_scroll_img_photo" ).GetComponent<WebImageLoader>();
		photo.SetImagePath(pPacket.iSendUser_Key);
		var nickname			= Util.FindChild(item.transform, "ui_socialGift_scroll_txt_lv" ).GetComponent<UILabel>();
		string nickname_and_time= "";
		// Gift type 0 and all other types use two different format strings from the common string
		// table. In both, the sender ID fills the placeholder.
		if ( pPacket.byGiftType == 0 )
		{
			nickname_and_time	= string.Format( csvLoader.m_string_common.GetName(70000111), pPacket.szID);
		}
		else
		{
			nickname_and_time	= string.Format( csvLoader.m_string_common.GetName(70000112), pPacket.szID);
		}
		// Eight spaces separate the name from the formatted send time.
		nickname_and_time		+= "        " + Util.TimeValueToTimeString(pPacket.i64SendTime);
		nickname.text			= nickname_and_time;
		
		var talk				= Util.FindChild(item.transform, "ui_socialGift_scroll_txt_talk" ).GetComponent<UILabel>();
		talk.text				= pPacket.szMessage;

		// Accepted gifts also hide the delete button, so only the get button remains. OnAcceptGift
		// shows the delete button again.
		if(pPacket.byGiftType == 0 && pPacket.byAcceptFlag == 1)	// 선물인데 수락한 상태
		{
			var del				= Util.FindChild( item, "ui_socialGift_scroll_bt_del" );
			ObjLoader.SetLayer_Not_Render( del );
		}

		m_pList.AddItem( item.transform );
	}//Recv_PK_MC_LOAD_GIFT

	void RemoveGift( int _Index )
	{
		// The Transform is taken before RemoveItem, because after removal the child at this index
		// is the next row. It is then handed to Renumber_Rows together with the grid.
		Transform pRemoved		= m_pList.transform.GetChild( _Index );
		m_pList.RemoveItem( _Index, true );
		Renumber_Rows( m_pList, pRemoved );
	}//RemoveGift

	public void RemoveAll()
	{
		m_pList.ClearItems();
	}//RemoveAll
	
	#endregion

	#region Open, Close & Event Handeler
	
	/// <summary>
	/// Shows the back icon only when PrevTapMgr has an entry. It then shows the tab, hides the
	/// popup and reloads from page 1.
	/// </summary>
	override public void Open()
	{
		if(m_IsLog){	Util.Log("Gift_Window Open~~~~");		}
		
		if(PrevTapMgr.Get() == null){}
		else											mSocial.ShowPrevIcon();
		
		ObjLoader.SetLayer_UI_PopUp( m_pGO );
		Show_PopUp(false);
		Reset();
	}//Open

	override public void Close()
	{
		// Hides the tab through its render layer instead of destroying it, so the objects
		// Initialize found stay usable for the next Open.
		base.Close();
		if(m_IsLog){	Util.Log("Gift_Window Close~~~~");	}
		ObjLoader.SetLayer_Not_Render( m_pGO );
	}//Close

	override public void TopLeftButtonEvent()
	{
		if(m_IsLog){	Util.Log("left prev Button click ----");	}
		
		// Pops the previous tab entry and reopens that tab with its stored user key. With no
		// history, the whole social window is hidden instead.
		var pPrev		= PrevTapMgr.Get();
		if(pPrev != null)
		{
			PrevTapMgr.Remove();
			mSocial.OpenTap(pPrev.m_Tap, pPrev.m_UKey);
		}
		else
		{
			mSocial.Hide();
		}
	}//TopLeftButtonEvent

	public void ui_socialGift_scroll_bt_check( int nIndex )
	{
		mSelectedItem	= nIndex;
		Show_PopUp( true );
	}//ui_socialGift_scroll_bt_check

	public void ui_socialGift_scroll_bt_img( int nIndex )
	{
		// The photo button selects the row and opens the user-info tab for the gift's sender.
		mSelectedItem					= nIndex;
		if(m_IsLog){	Util.Log("Gift_Window Photo~~~~");	}
		var pInfo						= GetSelectedGift();
		if(pInfo != null)
		{
			int iFriendUserIndex		= pInfo.iSendUser_Key;
			mSocial.OpenTap(eTaps.UserInfo, iFriendUserIndex);
		}
	}//ui_socialGift_scroll_bt_img

	private void Setting_by_ShopData( ref PK_MC_LOAD_GIFT pGift )
	{
		// A product code whose ten-millions digit is 3 is looked up by item code, and any other
		// code is looked up by shop ID. For example, 31000005 / 10000000 = 3 uses
		// GetData_byItemCode, while 12345678 / 10000000 = 1 uses GetData. No null check follows,
		// so a code found by neither lookup throws when ItemName is read.
		D_shop_renewal_attribute._Data _Data		= null;
		if(pGift.m_ProductCode / 10000000 == 3)		_Data	= csvLoader.m_shop_renewal_attribute.GetData_byItemCode(	pGift.m_ProductCode	);
		else										_Data	= csvLoader.m_shop_renewal_attribute.GetData(				pGift.m_ProductCode	);

		m_pPopUp_Title.text								= _Data.ItemName;
	 	m_pPopUp_Desc.text								= _Data.Description;
	 	
		// The icon prefab named by UI_Route is created under the popup's icon holder, and its
		// sprite is then set to UI_Icon_Name.
		m_Icon_img_obj									= ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", _Data.UI_Route, m_pPopUp_Icon.transform, false).GetComponent<UISprite>();
		m_Icon_img_obj.Set( _Data.UI_Icon_Name );
	}//Setting_by_ShopData

	private void Setting_by_CoopData( ref PK_MC_LOAD_GIFT pGift, ref D_item_ab_attribute._Data pData )
	{
		// Used when the item_ab table knows the product. The name and description come from the
		// item string table by the entry's ID, and the icon is always the fixed coin prefab with
		// the "icon_coop" sprite. Both ref parameters are only read.
		m_pPopUp_Title.text								= csvLoader.m_string_item.GetName	(pData.ID);
		m_pPopUp_Desc.text								= csvLoader.m_string_item.GetDesc	(pData.ID);
		m_Icon_img_obj									= ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", m_pPopUp_Icon.transform, false).GetComponent<UISprite>();
		m_Icon_img_obj.Set( "icon_coop" );
	}//Setting_by_CoopData

	public void Show_PopUp( bool _Show )
	{
		if(_Show)
		{	
			ObjLoader.SetLayer_UI_PopUp( m_pPopUp );
			
			PK_MC_LOAD_GIFT pGift = GetSelectedGift();
			if(pGift != null)
			{
				// Each Setting_ method creates a new icon object under m_pPopUp_Icon, so the
				// previous one is destroyed first to keep icons from stacking.
				if(m_Icon_img_obj != null) ObjLoader.Destroy(m_Icon_img_obj.gameObject);

				// The item_ab table is checked first. The shop table is used only when this lookup
				// returns null.
				var pData							= csvLoader.m_item_ab_attribute.GetData( pGift.m_ProductCode );
				if(pData != null)
				{
					Setting_by_CoopData(ref pGift, ref pData);
				}
				else
				{
					Setting_by_ShopData(ref pGift);
				}
				
				if(m_IsLog){	Util.Log("ShowPopup pGift.m_ProductCode:"	+pGift.m_ProductCode +"\n pInfo._Received: "+pGift.byAcceptFlag	+"\n pInfo.byGiftType: " + pGift.byGiftType);	}
				if(pGift.byGiftType == 0)
					m_pPopUp_ID.text = string.Format( csvLoader.m_string_common.GetName(70000111), pGift.szID);
				else
					m_pPopUp_ID.text = string.Format( csvLoader.m_string_common.GetName(70000112), pGift.szID);

				// An accepted gift (flag 1, type 0) hides Ok. An unaccepted gift or any message
				// hides Get. A message, or a sender key equal to 2, hides Reply.
				if(pGift.byAcceptFlag == 1 && pGift.byGiftType == 0 )	ObjLoader.SetLayer_Not_Render( m_pPopUp_Ok );
				if(pGift.byAcceptFlag == 0 ||	pGift.byGiftType == 1)	ObjLoader.SetLayer_Not_Render( m_pPopUp_Get );
				if(pGift.byGiftType == 1   ||	pGift.iSendUser_Key == 2)ObjLoader.SetLayer_Not_Render( m_pPopUp_Reply );
			}
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_pPopUp );
		}
	}//Show_PopUp

	#endregion

	public PK_MC_LOAD_GIFT GetSelectedGift()
	{
		// GetChild throws if mSelectedItem is not the index of an existing row, so every caller
		// sets it from a row's own index first.
		return  m_pList.transform.GetChild( mSelectedItem ).GetComponent< GiftMono >().mGift;
	}//GetSelectedGift

	//=====================================================================

	public void OnAcceptGift()
	{
		// Switches the popup from Get to Ok. It then sets the shared packet's accept flag to 0 and
		// swaps the row's buttons: get is hidden, while check and delete are shown. A later popup
		// for this row therefore reads flag 0.
		ObjLoader.SetLayer_UI_PopUp(m_pPopUp_Ok);
		ObjLoader.SetLayer_Not_Render(m_pPopUp_Get);	
		var pContainer	= m_pList.transform.GetChild( mSelectedItem ).gameObject;				var pGift	= pContainer.GetComponent<GiftMono>().mGift;
		pGift.byAcceptFlag = 0;
		var button_get	= Util.FindChild( pContainer, "ui_socialGift_scroll_bt_get"		);
		var button_read	= Util.FindChild( pContainer, "ui_socialGift_scroll_bt_check"	);
		ObjLoader.SetLayer_Not_Render( button_get  );
		ObjLoader.SetLayer_UI_PopUp( button_read );

		var button_del	= Util.FindChild( pContainer, "ui_socialGift_scroll_bt_del"		);
		ObjLoader.SetLayer_UI_PopUp( button_del  );
	}//OnAcceptGift

	public void ui_socialGift_scroll_bt_get( int nIndex )
	{
		// Sends a confirm request with flag 0 for the selected gift, then opens the popup for it
		// without waiting for a reply.
		mSelectedItem			= nIndex;
		var pInfo				= GetSelectedGift();
		
		PK_CM_CONFIRM_GIFT pPacket = new PK_CM_CONFIRM_GIFT();
		pPacket.iGiftKey		= pInfo.iGiftKey;
		pPacket.byConfirmFlag	= 0;
		pPacket.Send();

		Show_PopUp( true );
	}//ui_socialGift_scroll_bt_get

	public void ui_socialGift_scroll_bt_del( int nIndex )
	{
		// Sends a confirm request with flag 1, then removes the row locally without waiting for
		// the server.
		mSelectedItem			= nIndex;
		var pInfo				= GetSelectedGift();
		
		PK_CM_CONFIRM_GIFT pPacket = new PK_CM_CONFIRM_GIFT();
		pPacket.iGiftKey		= pInfo.iGiftKey;
		pPacket.byConfirmFlag	= 1;
		pPacket.Send();

		RemoveGift( mSelectedItem );
	}//ui_socialGift_scroll_bt_del

	public void ui_socialGift_bt_get()
	{
		// Builds a receive request with byScale 3 and an inventory type derived from the digits of
		// the product code. Codes that match no branch below leave byInvenType at the packet's
		// default.
		PK_MC_LOAD_GIFT pGift		= GetSelectedGift();
		PK_CM_RECEIVE_GIFT pPacket	= new PK_CM_RECEIVE_GIFT();

		pPacket.iGiftKey			= pGift.iGiftKey;
		pPacket.m_ProductCode		= pGift.m_ProductCode;
		pPacket.byScale				= 3;
		// For example, 60000001 / 10000000 = 6 gives inventory type 0.
		if(pPacket.m_ProductCode / 10000000 == 6)
		{
			pPacket.byInvenType		= 0;
		}
		else if(pPacket.m_ProductCode / 10000000 == 3)
		{		
			// For example, 32000010 / 1000000 = 32, and 32 % 10 = 2. Such codes map the table's
			// Type 1, 2 and 3 to inventory types 2, 4 and 3. Any other Type leaves the default.
			if(pPacket.m_ProductCode / 1000000 %10 == 2)	//강화석
			{
				D_item_sg_attribute._Data _Data = csvLoader.m_item_sg_attribute.GetData( pPacket.m_ProductCode );
				switch(_Data.Type)
				{
				case 1:	pPacket.byInvenType	= 2;		break;
				case 2:	pPacket.byInvenType	= 4;		break;
				case 3:	pPacket.byInvenType	= 3;		break;
				}
			}
			else if(pPacket.m_ProductCode / 1000000 %10 == 0) //캐릭터
			{
				D_item_i_attribute._Data _Data	= csvLoader.m_item_i_attribute.GetData( pPacket.m_ProductCode );
				// Character entries with DB_Type 3 or 4 go to inventory type 0. All others go to
				// inventory type 1.
				if(_Data.DB_Type == 3	|| _Data.DB_Type == 4)		{	pPacket.byInvenType	= 0;	}
				else												{	pPacket.byInvenType	= 1;	}

			}
			
		}	

		pPacket.Send();
		Show_PopUp( false );
		UiMain.Show_Loading(true);						// 서버로 부터 응답이 올 때까지 로딩
	}//ui_socialGift_bt_get

	public void ui_socialGift_bt_reply()
	{
		// The popup is closed before the write box opens, and the box is addressed to the sender's
		// ID. OnCloseWriteBox reads the selected gift again, so mSelectedItem must still point at
		// the same row when the box closes.
		var pGift		= GetSelectedGift();
		Show_PopUp( false );
		
		WriteBox.Show(pGift.szID, OnCloseWriteBox, 52 );	// 이놈은 리턴이 bool
	}//ui_socialGift_bt_reply

	void OnCloseWriteBox( bool bRet, string strMsg)
	{
		// Only a confirmed box sends anything. It sends the typed text to the gift's sender.
		if(bRet)
		{
			var pGift				= GetSelectedGift();
			PK_CM_SEND_MESSAGE pPacket	= new PK_CM_SEND_MESSAGE();

			pPacket.iFriend_UserKey = pGift.iSendUser_Key;
			pPacket.szMessage		= strMsg;
			pPacket.Send();
		}
	}//OnCloseWriteBox
}//class Tap_Gift
