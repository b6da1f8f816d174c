/*
 * Runs the send-gift tab. At Initialize it fills a scroll list with every giftable shop entry, and
 * a popup collects a message for the friend whose key Open(int) receives. Row buttons pass their
 * list index through SetSelected, and Show_PopUp and Button_Send use that index to pick the entry
 * from m_DataList. Button_Send hands the product, the friend key and the message to BillingMgr.
 * The Android and iOS callbacks then map the bought item back to a shop ID and send a payment log
 * packet. Set_NickName must be called before the popup opens, or the ID label stays empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tap_Gift_Send : Tap_ {
	GameObject					m_pGO								= null;		///< NGUI Root위치
	GameObject					m_pPopUp							= null;		///< 선물 게시판 팝업 OBJ
	UILabel						m_pPopUp_ID							= null;		///< 선물 보낼 친구ID.현 로직에서는 외부에서 넘어옴.
	UIInput						m_pPopUp_Msg						= null;		///< 선물 보낼 친구에게 보내는 메시지 입력창
	UILabel						m_pPopUp_TextNum					= null;		///< 현 글자수 표시용
	UILabel						m_pPopUp_Text						= null;
	UIGrid						m_pList								= null;		///< 상점에서 선물 보낼 수 있는 품목 리스트	

	/// <summary>
	/// Holds the same list object as the shop table's gift list. Rows are added in list order, so
	/// row i always corresponds to m_DataList[i].
	/// </summary>
	List<D_shop_renewal_attribute._Data> m_DataList					= null;		///< 선물 가능 품목 데이터 리스트
	public int					m_SelectedFriend_UKey				= 0;		///< 선물보내는 대상이 되는 친구키.외부에서 넘어옴

	string						m_SelectedFriend_NickName			= string.Empty;
	/// <summary>
	/// Index into m_DataList. Only SetSelected changes it.
	/// </summary>
	int							mSelectedItem						= 0;

	bool m_IsLog = true;

	/// <summary>
	/// 선물 보낼 대상의 닉네임을 보네준다.
	/// </summary>
	public void Set_NickName(string _NickName)
	{
		m_SelectedFriend_NickName = _NickName;
	}

	public void SetSelected(int nIndex)
	{
		mSelectedItem		= nIndex;
	}//SetSelected

	#region GIFT_POPUP

	public void Show_PopUp( bool _Show )
	{
		if(_Show)
		{	
			ObjLoader.SetLayer_UI_PopUp( m_pPopUp );
			// An index outside m_DataList makes the indexer below throw
			// ArgumentOutOfRangeException.
			int _Index				= mSelectedItem;
			
			m_pPopUp_ID.text= m_SelectedFriend_NickName;

			// Clears the input and resets the counter, then fills the field with a prompt string
			// from the common table. OnSelectionMsgPopup clears that prompt when the field is
			// selected.
			Erase_Message();
			m_pPopUp_Msg.text		= csvLoader.m_string_common.GetName( 70000488 );

			var infoTBL			= m_DataList[_Index];
			if(infoTBL != null)
			{
			}
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_pPopUp );
		}
	}//Show_PopUp()

	public void OnChangedMsgPopup( string strText )
	{
		Util.Log("************* Call OnChangedMsgPopup : " + strText);

		// Remaining characters are maxChars minus the text length, clamped at 0. With the 120
		// limit, 30 typed characters show "90", and 130 characters show "0".
		var temp	= m_pPopUp_Msg.maxChars - strText.Length;					//01##.현 선물 보낼 수 있는 글자수 표현(Local에서 보낸 글자수 카운팅은 Check 하지 않음.Server Check 처리를 하는것으로 함.)
		if(temp<0)				temp = 0;

		m_pPopUp_TextNum.text	= temp.ToString();
	}//OnChangedMsgPopup

	#endregion

	#region Initialize ( UI Object 할당, Open, Close - 이함수 내만 필요한 변수)


	override public void Initialize()
	{
		base.Initialize();
		
		m_pGO			= ObjLoader.Create( "UI_data/0_prefab/4_social/", "ui_socialGiftSend", mParent.transform );
		
		m_pList			= GameObject.Find("ui_socialGiftSend_grid_list").GetComponent<UIGrid>();

		Initialize_text( m_pGO, "ui_socialGiftSend_txt_title", 	70000694 );
		Initialize_text( m_pGO, "ui_socialGiftSend_txt_exit", 	70000236 );
		Initialize_text( m_pGO, "ui_socialGiftSend_txt_send", 	70000695 );
		Initialize_text( m_pGO, "ui_socialGiftSend_txt_data", 	70000772 );

		//==========================================================================
		m_pPopUp			= Util.FindChild( m_pGO, "ui_socialGiftSend_bt_popupBlack" );
		m_pPopUp_ID			= Util.FindChild( m_pGO, "ui_socialGiftSend_txt_id"		).GetComponent< UILabel >();
		m_pPopUp_Msg		= Util.FindChild( m_pGO, "ui_socialGiftSend_bt_talk"	).GetComponent< UIInput >();
		// The limit is set before the counter is first drawn below, so it starts at 120.
		m_pPopUp_Msg.maxChars			= 120;
		m_pPopUp_Msg.onChange			= OnChangedMsgPopup;
        // Selecting the field empties both the input and the talk label.
        m_pPopUp_Msg.onSelection		= OnSelectionMsgPopup;
		
		m_pPopUp_Text			= Util.FindChild( m_pGO, "ui_socialGiftSend_txt_talk").GetComponent<UILabel>();
		m_pPopUp_TextNum		= Util.FindChild( m_pGO, "ui_socialGiftSend_txt_textNum").GetComponent<UILabel>();
		
		OnChangedMsgPopup(string.Empty);
		
		// Hides the same popup object that m_pPopUp holds, through its render layer.
		ObjLoader.SetLayer_Not_Render( Util.FindChild( m_pGO, "ui_socialGiftSend_bt_popupBlack" ) );
		
		DGColor pColor			= m_pGO.GetComponent<DGColor>();
		// Adds one row per list entry, in order.
		m_DataList				= csvLoader.m_shop_renewal_attribute.m_GiftList;
		int iCount				= m_DataList.Count;
		for(int i = 0; i < iCount; ++i)
		{
			Add(m_DataList[i].ID);
		}
		
		ObjLoader.SetInvoke( m_pGO.transform, mSocial.transform );
		Show_PopUp(false);
	}//Initialize

	void OnSelectionMsgPopup()
	{
		Util.Log("****************** Call OnSelectionMsgPopup() ");
		m_pPopUp_Msg.text		= string.Empty;
		m_pPopUp_Text.text		= string.Empty;
	}//OnSelectionMsgPopup

	public class SortingByPrice : IComparer<D_shop_renewal_attribute._Data>
	{
		/// <summary>
		/// Sorts higher prices first: it returns -1 when the first price is greater and 1 in every
		/// other case, equal prices included.
		/// </summary>
		public int Compare(D_shop_renewal_attribute._Data _data1, D_shop_renewal_attribute._Data _data2)
		{
			if(_data1.Price > _data2.Price)			return -1;
			else									return 1;
		}
	}//SortingByPrice()


	/// <summary>
	/// 상점 데이터 선물 목록
	/// </summary>
	/// <param name="_ProductID">Product I.D.</param>
	private void Add(int _ProductID)
	{
		// The index is read before AddItem, so it equals the row's position: the first row is 0.
		// Only the UIButtonMessage on the row's root receives it.
		int _Index				= m_pList.transform.childCount;
		GameObject item			= ObjLoader.Create( "UI_data/0_prefab/4_social/", "ui_socialGiftSend_scroll_con_list");
		m_pList.AddItem(item.transform);
		var pButton				= item.GetComponent< UIButtonMessage >();
		pButton.functionParam	= _Index.ToString();

		D_shop_renewal_attribute._Data _Data				= csvLoader.m_shop_renewal_attribute.GetData(_ProductID);
		var icon				= Util.FindChild(item, "ui_icon_coin0"						).GetComponent< UISprite >();
		icon.spriteName			= _Data.UI_Icon_Name.ToString();

		var itemName			= Util.FindChild(item, "ui_socialGiftSend_scroll_txt_title"			).GetComponent< UILabel >();
		itemName.text			= _Data.ItemName;
		var itemDesc			= Util.FindChild(item, "ui_socialGiftSend_scroll_txt_data"			).GetComponent< UILabel >();
		itemDesc.text			= _Data.Description;

		var itemPrice			= Util.FindChild(item, "ui_socialGiftSend_scroll_txt_coin"			).GetComponent< UILabel >();
		// The price label is the cash icon string from FIcon._Cash() followed by the price digits.
		string priceStr			 = FIcon._Cash();
		priceStr				+= _Data.Price.ToString();
		itemPrice.text			= priceStr; 

	}//Add

	/// <summary>
	/// TAP을 닫을 때
	/// </summary>
	override public void Close()
	{
		// Clears the message before the base close runs, then deactivates the root object. This
		// tab shows and hides with SetActive rather than render layers.
		Erase_Message();
		base.Close();
		m_pGO.SetActive(false);
	}//Close

	/// <summary>
	/// TAP을 열 때
	/// </summary>
	override public void Open(int _Key)
	{
		if(m_IsLog){Util.Log(" Tap_Gift_Sendleft Open----");}
		
		if(PrevTapMgr.Get() != null)	mSocial.ShowPrevIcon();
		
		// Away from the player's own house, the social radio buttons are hidden here, and
		// TopLeftButtonEvent shows them again under the same condition.
		if ( !Global.Get_IsMyHouse() )	mSocial.ShowSocialUnderRadioButton(false);
		
		// Stores the key that Button_Send passes to billing.
		m_SelectedFriend_UKey = _Key;					// 선물 보낼 대상의 Key.
		
		m_pGO.SetActive(true);
		Show_PopUp(false);
	}//Open

	/// <summary>
	/// Left empty, so the tab only opens through Open(int).
	/// </summary>
	override public void Open()
	{
	}//Open

	override public void TopLeftButtonEvent()
	{
		if(m_IsLog){	Util.Log(" Tap_Gift_Sendleft prev Button click ----");	}
		
		if(!Global.Get_IsMyHouse())		mSocial.ShowSocialUnderRadioButton(true);
		
		// Pops the previous tab and reopens it with its stored key. With no history, the social
		// window is hidden.
		var pPrev			= PrevTapMgr.Get();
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

	public void Erase_Message()
	{
		// The counter is reset directly, so it shows the full maxChars after clearing.
		m_pPopUp_Msg.text = string.Empty;
		OnChangedMsgPopup(string.Empty);
	}//Erase_Message

	#endregion

	/// <summary>
	/// 결제창 결제 실패, 성공 시 서버에 이벤트 보냄
	/// </summary>
	public void OnPurchase( bool bRet, string strItem, string strReqCode )
	{
		Util.Log("GIFT_SEND ---- OnPurchase Call --- bRet : " + bRet + " / strItem : " + strItem + " / strReqCode : " + strReqCode);
		// All message boxes close before either branch runs.
		MsgBox.Close_All();
		
		if(bRet)
		{	
			// On success, the shop entry is found by its cash item code, and a payment log is sent
			// with strReqCode, a count of 1 and the table price. On failure, an error popup from
			// the string table is shown.
			var infoTBL				= csvLoader.m_shop_renewal_attribute.GetData_byCashItemCode( strItem );
			int _SelectedProductID	= csvLoader.m_shop_renewal_attribute.GetData_byCashItemCode(strItem).ID;

			Util.Log("OnPurchase TRUE : " + _SelectedProductID);
			string sMsg									= m_pPopUp_Msg.text;

			PK_CM_LOG_PAYMENT pPacket					= new PK_CM_LOG_PAYMENT();
			pPacket.cLogPayment.pTransationCode			= strReqCode;
			pPacket.cLogPayment.iItemID					= _SelectedProductID;
			pPacket.cLogPayment.iItemCount				= 1;
			pPacket.cLogPayment.fAmount					= infoTBL.Price;
			pPacket.Send();
		}
		else
		{
			Util.Log("OnPurchase FALSE");
			MsgBox.Popup( 70000182 );	
		}
	}//OnPurchase

	public void Button_Send()
	{
		// Show_PopUp(false) only changes the popup's layer, so the message text read below is
		// still there. The cash item code is used only for logging.
		Show_PopUp(false);
		int _Index					= mSelectedItem;

		var infoTBL					= m_DataList[_Index];
		int _SelectedProductID		= infoTBL.ID;
		string _CashItemCode		= csvLoader.m_shop_renewal_attribute.GetData(_SelectedProductID).CashItemCodeString;

		string sMsg					= m_pPopUp_Msg.text;

		Util.Log("GIFT   Button_Send()\n _SelectedProductID= " + _SelectedProductID + "\n CashItemCodeString = " + _CashItemCode + "\n m_SelectedFriend_UKey = " + m_SelectedFriend_UKey + "\n sMsg = " + sMsg);
		// The callbacks are registered before Billing starts, so the purchase result comes back to
		// this tab.
		BillingMgr.SetCallBack(OnPurchaseAndroid, OnPurchaseIOS);
		BillingMgr.Billing(_SelectedProductID, m_SelectedFriend_UKey, sMsg);
	}//Button_Send



	/// <summary>
	/// Maps the store's item ID back to a shop ID through the cash-item-code lookup. It logs the
	/// payment with the fixed transaction code and the shop table price, then passes the shop ID to
	/// CheckkingDrateRelMgr.Set.
	/// </summary>
	private void OnPurchaseAndroid(bool bRet, PurchaseInfo pInfo)
	{
		MsgBox.Close_All();
		
		if(bRet)
		{
			int iProductItemIndex;
			string sMsg					= m_pPopUp_Msg.text;
			iProductItemIndex			= csvLoader.m_shop_renewal_attribute.GetData_byCashItemCode(pInfo.mItemId).ID;	//현 지불창에서 선택된 선물의 itemcode를 넘겨줌.
			
			var shop_data				= csvLoader.m_shop_renewal_attribute.GetData(iProductItemIndex);
			
			PK_CM_LOG_PAYMENT pPacket	= new PK_CM_LOG_PAYMENT();
			pPacket.cLogPayment.pTransationCode		= "128"; //미리 넘어온 코드로 매핑하다.(128:오늘의 선물)
			pPacket.cLogPayment.iItemID				= iProductItemIndex;
			pPacket.cLogPayment.iItemCount			= 1;
			pPacket.cLogPayment.fAmount				= shop_data.Price;
			pPacket.Send();
			
			CheckkingDrateRelMgr.Set(iProductItemIndex);
		}
		else
		{
			MsgBox.Popup( 70000182 );	
		}
	}//OnPurchaseAndroid


	/// <summary>
	/// On success, the string is looked up in the cash item table, and its m_ShopCode gives the
	/// shop ID. The payment log and the CheckkingDrateRelMgr call then match the Android path.
	/// </summary>
	private void OnPurchaseIOS(bool bRet, string strItemOrErrorMessage, string strReceipt)
	{
		MsgBox.Close_All();
		
		if(bRet)
		{
			int iProductItemIndex;
			string sMsg					= m_pPopUp_Msg.text;
			iProductItemIndex			= csvLoader.m_item_cash_attribute.GetDataPayment(strItemOrErrorMessage).m_ShopCode;		//현 지불창에서 선택된 선물의 itemcode를 넘겨줌.
			
			var shop_data				= csvLoader.m_shop_renewal_attribute.GetData(iProductItemIndex);
			
			PK_CM_LOG_PAYMENT pPacket	= new PK_CM_LOG_PAYMENT();
			pPacket.cLogPayment.pTransationCode		= "128"; //미리 넘어온 코드로 매핑하다.(128:오늘의 선물)
			pPacket.cLogPayment.iItemID				= iProductItemIndex;
			pPacket.cLogPayment.iItemCount			= 1;
			pPacket.cLogPayment.fAmount				= shop_data.Price;
			pPacket.Send();
			
			CheckkingDrateRelMgr.Set(iProductItemIndex);

		}
		else
		{
			MsgBox.Popup( 70000182 );	
		}
	}
}//class Tap_Gift_Send
