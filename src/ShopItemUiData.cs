/*
 * Drives one row of a shop list. Setup binds the row to a widget tree and a shop table entry, and
 * Reassign then fills in the badge, lock state, name, description and price label. Those values
 * come from the shop data, the player's balances, quests, inventory and the current sale event.
 * Button clicks reach the handlers here by name through SetInvoke, and lead to the inventory, a
 * preview, placement editing, or a confirmation popup. That popup's callback pays with currency,
 * an ad or store billing and sends a buy packet. The price pass records any missing currency in
 * m_CoinState for CheckCoin, and the lock pass sets m_IsLock for InvenProcess; Setup must run
 * before either.
 */
using UnityEngine;

public class ShopItemUiData : MonoBehaviour
{
	/// <summary>
	/// Shortage state of the row's price. The price helpers and CoinProcess set it while building
	/// the price label, and CheckCoin turns it into a popup; Enough is the reset value.
	/// </summary>
	private enum CoinEnum
	{
		Coin_Shortage,
		Candy_Shortage,
		Heart_Shortage,
		NewMepa_Shortage,
		Enough,
	};

	/*
	 * 0 -> none
	 * 1 -> Hot -> shop_icon_hot
	 * 2 -> New -> shop_icon_new
	 * 3 -> Event -> shop_icon_event
	 */
	public enum ShopNewEnum
	{
		/// <summary>
		/// Each member is cast to int and compared against the shop row's IsIcon value in
		/// SmallIconProcess.
		/// </summary>
		None = 0,
		Hot = 1,
		New,
		Event,
		Max_Count,
	};

	/// <summary>
	/// Set to Enough by Setup and at the start of CoinProcess, then set to a shortage only by the
	/// price helpers.
	/// </summary>
	private CoinEnum m_CoinState;
	/// <summary>
	/// Root of the row's widgets, searched by child name in assign.
	/// </summary>
	public GameObject m_GameObject;
	/// <summary>
	/// Shop table row ID, sent in buy packets and used for tutorial checks and previews.
	/// </summary>
	public int m_ShopCode;

	/// <summary>
	/// Sprite names written to the badge sprite: Hot, New and Event for fixed badges in
	/// SmallIconProcess, and New also for two-category sale events in On_SmallIcon.
	/// </summary>
	string m_Shop_Icon_Event_String = "shop_icon_event_30";
	string m_Shop_Icon_New_String = "shop_icon_new";
	string m_Shop_Icon_Hot_String = "shop_icon_hot";

	/// <summary>
	/// Opens the inventory at the tab matching this row's item. For Type1 3 the tab comes from
	/// Type2: 2 opens tab 4, 3 opens tab 3, and 1 or any other nonzero Type2 opens tab 2. These are
	/// the same category numbers InvenProcess passes to InventoryMgr for those Type2 values. Type1
	/// 0 with Type3 5 opens tab 0, and any other row, including Type1 3 with Type2 0, does nothing.
	/// </summary>
	public void ui_shop_scroll_bt_goInven()
	{
		if( Util.IsLoging ) Util.Log("ui_shop_scroll_bt_goInven");

		if(PCsvData.Type1 == 3 &&
			PCsvData.Type2 != 0)
		{
			int _InventoryType = 2;
			if(PCsvData.Type2 == 2)
			{
				_InventoryType = 4;
			}
			else if(PCsvData.Type2 == 3)
			{
				_InventoryType = 3;
			}
			else if(PCsvData.Type2 == 1)
			{
				_InventoryType = 2;
			}
			// 내부 인벤토리가 실행 됩니다.
			UiMain.OpenInven( _InventoryType );
		}
		else if(PCsvData.Type1 == 0 &&
		        PCsvData.Type3 == 5)
		{
			int _InventoryType = 0;

			// 내부 인벤토리가 실행 됩니다.
			UiMain.OpenInven( _InventoryType );
		}
	}

	/// <summary>
	/// Opens the shop preview for the row ID, passing true for item kind 1 and false for kind 2.
	/// For Type1 3 the kind is Type2; for Type1 0 with Type3 5 it is the Type of the item_sg row
	/// for ItemID. Any other kind or row opens nothing.
	/// </summary>
	public void ui_shop_scroll_bt_preview()
	{
		int itemIndex = PCsvData.ID;
		int itemCode = PCsvData.ItemID;

		if(Util.IsLoging)
		{
			Util.Log("Preview _ShopCode =" + itemIndex + ", itemCode=" + itemCode);
		}

		// 미리보기입니다.
		if(PCsvData.Type1 == 3)
		{
			if(PCsvData.Type2 == 2)
			{
				Global.Show_Shop_Preview( false, itemIndex );
			}
			else if(PCsvData.Type2 == 1)
			{
				Global.Show_Shop_Preview( true, itemIndex );
			}
		}
		else if(PCsvData.Type1 == 0 &&
		        PCsvData.Type3 == 5)
		{
			D_item_sg_attribute._Data _PSvData = csvLoader.m_item_sg_attribute.GetData(itemCode);
			
			if(_PSvData.Type == 2)
			{
				Global.Show_Shop_Preview( false, itemIndex );
			}
			else if(_PSvData.Type == 1)
			{
				Global.Show_Shop_Preview( true, itemIndex );
			}
		}
	}

	//---------------------------
	// 일반적인 버튼 클릭
	//---------------------------
	public void ui_shop_scroll_bt_nomal()
	{
		// Marks this row as selected on the shop screen before any branch; BuyManager clears the
		// selection again when the confirmation popup is answered.
		C_ui_shop_new pParent = (C_ui_shop_new)UiMain.Get(eUI.Shop_Renewal);
		
		if(pParent != null)
		{
			pParent.Set_Selected_Item(this);
		}

		if(Util.IsLoging)
		{
			Util.Log("_____ Click - Type 1 _____ = "+PCsvData.Type1+"/ "+(CDefine.ShopRenewalTypeEnum)PCsvData.Type1);
			Util.Log("_____ Click - PayType _____ = "+PCsvData.PayType);
		}

		// Type1 4 goes straight to the purchase checks and Type1 3 to the preview; 0, 1, 2 and 5
		// must first pass CheckCoin. Any other Type1 value does nothing beyond the selection.
		switch(PCsvData.Type1)
		{
		case 4:
			CheckCash();
			break;
		case 0:
		case 1:
		case 2:
		case 5:
			// Outside the tutorial, CheckCoin passes these Type1 values at once unless the row is
			// cash (PayType 3) or Type3 5. The balance state is therefore consulted only for those
			// rows and during the tutorial.
			if(CheckCoin())
			{
				if(Global.m_MyInfo.IsTutorial())
				{
					// In the tutorial, editing starts only for shop codes that TutorialMgr allows.
					if(TutorialMgr.IsBuy(m_ShopCode)){
						m_ui_shop_new.Edit(m_ShopCode);
					}
				}
				else
				{
					if(Util.IsLoging)
					{
						Util.Log("Global.m_MyInfo.IsTutorial() == false");
						Util.Log("PCsvData.PayType : " + PCsvData.PayType);
					}

					// Order matters here. Cash rows go to the confirmation popup and Type3 5 rows
					// to the preview; only the remaining rows reach the lock check before editing
					// starts.
					if(PCsvData.PayType == 3)
					{
						CheckCash();
					}
					else if(PCsvData.Type3 == 5)
					{
						m_ui_shop_new.ShowPreview(true, PCsvData.ID);
					}
					else if(CheckcLockProcess())
					{
						m_ui_shop_new.Edit(m_ShopCode);
					}
				}
			}
			else
			{
				// When CheckCoin fails, a cash row still reaches CheckCash; other rows stop after
				// CheckCoin's popup.
				if(PCsvData.PayType == 3)
				{
					CheckCash();
				}
			}
			break;
		case 3:
			// CheckShowglove opens the preview itself and returns true when the item is equipped
			// or owned. Otherwise the preview is opened here, so it opens once either way.
			if(!CheckShowglove())
			{
				m_ui_shop_new.ShowPreview(true, PCsvData.ID);
			}
			break;
		}
	}

	/// <summary>
	/// Callback of the Yes/No confirmation popup. It always clears the open-popup flag and the
	/// shop's selected row, and buys only on Yes. A free Type1 4 row shows an ad and a cash row
	/// starts store billing. Every other pay type sends the buy packet with this row's shop code.
	/// </summary>
	private void BuyManager( bool _IsOk )
	{
		m_IsPopUp = false;

		C_ui_shop_new pParent = (C_ui_shop_new)UiMain.Get(eUI.Shop_Renewal);
		if(pParent != null)
		{
			pParent.Set_Selected_Item(null);
		}

		if(_IsOk)
		{
			// A free Type1 4 row only shows an ad; no packet is sent from this method.
			if(PCsvData.PayType == 0
			   && PCsvData.Type1 == 4)
			{
				UnityAdsHelper.ShowAd(null, true);
			}
			else
			{
				if(PCsvData.PayType == 3)
				{
					if( Util.IsLoging )
					{
						Util.Log("BuyManager ItemCode : SelectPreViewID : " + m_ShopCode);
						Util.Log("BuyManager ItemCode : " + PCsvData.CashItemCodeString);
					}

					// The callbacks are set before Billing so that the store result comes back to
					// OnPurchaseAndroid or OnPurchaseIOS on this component.
					BillingMgr.SetCallBack( OnPurchaseAndroid, OnPurchaseIOS );
					BillingMgr.Billing( m_ShopCode );
				}
				else
				{
					PK_CM_BUY_DOLLAR_ITEM packet = new PK_CM_BUY_DOLLAR_ITEM();
					packet.iShopID = m_ShopCode;
					packet.Send();

				}// PayType이 3이 아닌 것들
			}
		}
	}

	/// <summary>
	/// Store billing result. On success, the store item ID is mapped back to a shop row ID through
	/// its cash item code, and the packet carries that ID rather than m_ShopCode. After sending,
	/// the same ID goes to CheckkingDrateRelMgr.Set. On failure, message 70000182 is shown and
	/// nothing is sent.
	/// </summary>
	private void OnPurchaseAndroid( bool bRet, PurchaseInfo pInfo )
	{
		if(bRet)
		{
			PK_CM_BUY_DOLLAR_ITEM packet = new PK_CM_BUY_DOLLAR_ITEM();
			packet.iShopID = csvLoader.m_shop_renewal_attribute.GetData_byCashItemCode(pInfo.mItemId).ID;
			packet.Send();

			CheckkingDrateRelMgr.Set(packet.iShopID);
		}
		else
		{
			// 실패
			MsgBox.Popup(70000182);
		}
	}

	/// <summary>
	/// Same flow as OnPurchaseAndroid, but the shop code comes from the cash item table's payment
	/// entry for the returned item string. On failure that string carries the error text, and only
	/// message 70000182 is shown.
	/// </summary>
	private void OnPurchaseIOS( bool bRet, string strItemOrErrorMessage, string strReceipt )
	{
		if(bRet)
		{
			PK_CM_BUY_DOLLAR_ITEM packet = new PK_CM_BUY_DOLLAR_ITEM();
			packet.iShopID = csvLoader.m_item_cash_attribute.GetDataPayment(strItemOrErrorMessage).m_ShopCode;
			packet.Send();

			CheckkingDrateRelMgr.Set(packet.iShopID);
		}
		else
		{
			// 실패
			MsgBox.Popup(70000182);
		}
	}

	/// <summary>
	/// Builds the confirmation text from template 70000059 with four arguments in order: item name,
	/// description, currency icon and price. It then opens a Yes/No popup answered by BuyManager
	/// and sets m_IsPopUp so Refresh_PowderMessage can rebuild it. A PayType outside 0, 1, 2, 3 and
	/// 6 leaves the text empty but still opens the popup.
	/// </summary>
	private void BuyManagerMessage()
	{
		string _DescriptionString = string.Empty;
		string _Payment = string.Empty;
		
		_Payment = csvLoader.m_string_common.GetName(70000059);

		float _Price = 0f;

		if(PCsvData.PayType == 1)
		{
			// This uses the same event categories and discount formula as the list label.
			if(Is_Event_Discount(PCsvData.Type1))
			{
				// The event rate is applied as a percent and the cast truncates: Price 99 at rate
				// 15 gives 99 - 14.85 = 84.15, shown as 84.
				_Price = PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f));
			}
			else
			{
				_Price = PCsvData.Price;
			}

			_DescriptionString = string.Format(_Payment, PCsvData.ItemName, PCsvData.Description, FIcon._CoinIcon(), (int)_Price);
		}
		else if(PCsvData.PayType == 2)
		{
			if(Is_Event_Discount(PCsvData.Type1))
			{
				_Price = PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f));
			}
			else
			{
				_Price = PCsvData.Price;
			}
			
			_DescriptionString = string.Format(_Payment, PCsvData.ItemName, PCsvData.Description, FIcon._CandyIcon(), (int)_Price);
		}
		else if(PCsvData.PayType == 3)
		{
			// Cash and NewMepa rows show their listed price, with no event discount.
			_DescriptionString = string.Format(_Payment, PCsvData.ItemName, PCsvData.Description, FIcon._Cash(), PCsvData.Price);
		}
		else if(PCsvData.PayType == 6)
		{
			_DescriptionString = string.Format(_Payment, PCsvData.ItemName, PCsvData.Description, FIcon._NewMepa(), PCsvData.Price);
		}
		else if(PCsvData.PayType == 0)
		{
			string _Descript = string.Empty;

			// For ad rows the description is itself a format string, filled with the ads watched
			// and the maximum; the icon slot is empty and the price slot shows Free.
			_Descript = string.Format(PCsvData.Description, Global.m_UnityAdsCount, Global.m_UnityAdsMaxCount);

			_DescriptionString = string.Format(_Payment, PCsvData.ItemName, _Descript, string.Empty, " Free ");
		}

		
		MsgBox.Popup(_DescriptionString, ePopupStyle.YesNo, BuyManager);
		m_IsPopUp = true;
	}

	/// <summary>
	/// Rebuilds an open confirmation popup with current values by closing it and running CheckCash
	/// again, for example after the upgrade count changes the powder cost. It does nothing for shop
	/// code 0 or when no popup from this row is open.
	/// </summary>
	public void Refresh_PowderMessage()
	{
		if( m_ShopCode == 0 ) return;
		if( m_IsPopUp == false ) return;

		MsgBox.Close( false );
		CheckCash();
	}

	// Event 16 discounts every category. 10..15 name one category, and a four-digit code
	// names two of them, lower code first.
	private bool Is_Event_Discount(int _Type1)
	{
		int _Event = Global.m_EventType;
		if(_Event == 16) return true;
		if(_Event >= 1000)
		{
			// Example: 1215 splits into 12 and 15, which name categories 2 and 4. By contrast,
			// 1512 splits into 15 and 12 and returns false because the lower code must come first.
			int _First = _Event / 100;
			int _Second = _Event % 100;
			if(_First >= _Second) return false;
			return Is_Event_Category(_First, _Type1) || Is_Event_Category(_Second, _Type1);
		}
		// A code under 1000 other than 16 is read as a single category code, so 20 or any value
		// outside 10..15 gives no discount.
		return Is_Event_Category(_Event, _Type1);
	}

	// Code 14 maps to Type1 5 and code 15 maps to Type1 4.
	private bool Is_Event_Category(int _Code, int _Type1)
	{
		// Codes 10 to 13 map to Type1 0 to 3 by subtracting 10.
		if(_Code < 10 || _Code > 15) return false;
		int _Category = _Code == 14 ? 5 : (_Code == 15 ? 4 : _Code - 10);
		return _Category == _Type1;
	}

	/// <summary>
	/// The powder candy cost grows by 15 per upgrade: count 0 costs 15 and count 2 costs 45.
	/// CheckCash and CoinProcess both use this value instead of the table price.
	/// </summary>
	private int Get_MagicPowder_Cost()
	{
		return 15 * Global.m_MyInfo.byMaxPowder_UpgradeCount + 15;
	}

	/// <summary>
	/// Routes a purchase to a confirmation popup. Type1 1 rows with PayType 3 or 7 go straight to
	/// BuyManagerMessage; all other rows are sorted by the Type of the item_c row for ItemID. The
	/// return value is always false.
	/// </summary>
	public bool CheckCash()
	{
		if(Util.IsLoging)
		{
			Util.Log("CheckCash() " +
			         "\n PCsvData.ID : " + PCsvData.ID +
			         "\n PCsvData.PayType : " + PCsvData.PayType +
			         "\n PCsvData.Type1 : " + PCsvData.Type1 +
			         "\n PCsvData.Type2 : " + PCsvData.Type2 +
			         "\n PCsvData.Type3 : " + PCsvData.Type3);
		}

		// 캐쉬 구매항목
		if(PCsvData.PayType == 3 &&
			PCsvData.Type1 == 1)
		{
			BuyManagerMessage();
		}
		else if(PCsvData.PayType == 7 &&
		        PCsvData.Type1 == 1)
		{
			BuyManagerMessage();
		}
		// 금화구매
		else
		{
			D_item_c_attribute._Data _PSvData = pcCsv.GetData( PCsvData.ItemID );
			int state = _PSvData.Type;
			
			// Item types outside 0 to 5 fall through, and no popup opens.
			switch(state)
			{
			case 0://건물류
				{
					// Type 0 items depend on the current manager: a manager of Type 1 gets message
					// 70000075 and no purchase popup.
					D_manager_attribute._Data pMSvData = csvLoader.m_manager_attribute.GetData( Global.m_MyManagerInfo.GetManager_ID() );
					
					if( pMSvData.Type == 1 )
					{
						MsgBox.Popup(70000075);
					}
					else
					{
						BuyManagerMessage();
					}
				}
				break;
			case 1:
			case 2:
			case 3:
				BuyManagerMessage();
				break;
				
			case 4://파우더류
				{
					string _Payment = csvLoader.m_string_common.GetName(70000059);
					// The powder popup is built here rather than in BuyManagerMessage because its
					// price is the upgrade-based cost, not PCsvData.Price.
					int _Cost = Get_MagicPowder_Cost();

					// These are the event codes that include code 15, plus 16 for all categories,
					// matching the powder discount in CoinProcess. Example: cost 45 at rate 20
					// gives 45 - 9 = 36.
					switch(Global.m_EventType)
					{
					case 15:
					case 16:
					case 1015:
					case 1115:
					case 1215:
					case 1315:
					case 1415:
						_Cost = (int)(_Cost - (_Cost * (Global.m_EventRate / 100f)));
						break;
					}
					
					string _String = string.Format(_Payment, PCsvData.ItemName, PCsvData.Description, FIcon._CandyIcon(), _Cost);
					MsgBox.Popup(_String, ePopupStyle.YesNo, BuyManager);
					m_IsPopUp = true;
				}
				break;
				
			case 5:
				BuyManagerMessage();
				break;
			}
		}

		return false;
	}

	/// <summary>
	/// Checks whether the player already has the row's item, for Type2 2, 3 and 1. Each has its own
	/// equipped check and its own inventory category (4, 3 and 2). If the item is equipped or found
	/// there, the preview opens and true is returned. Any other Type2, or an item not found,
	/// returns false without opening anything.
	/// </summary>
	private bool CheckShowglove()
	{
		switch(PCsvData.Type2)
		{
		case 2:
			// 적용
			// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
			if(Global.m_MyInfo.GetBackImage() == PCsvData.ItemID)
			{
				m_ui_shop_new.ShowPreview(true, PCsvData.ID);
				return true;
			}
			// 구매완료
			// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
			else
			{
				// Linear scan of the inventory category; the first match ends the search.
				for(int i=0; i<InventoryMgr.GetDataCount(4); i++)
				{
					if(InventoryMgr.GetData(4,i).m_iItemID == PCsvData.ItemID)
					{
						m_ui_shop_new.ShowPreview(true, PCsvData.ID);
						return true;
					}
				}
			}
			break;
		case 3:
			// 적용
			// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
			if(Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
			{
				m_ui_shop_new.ShowPreview(true, PCsvData.ID);
				return true;
			}
			// 구매완료
			// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
			else
			{
				for(int i=0; i<InventoryMgr.GetDataCount(3); i++)
				{
					if(InventoryMgr.GetData(3,i).m_iItemID == PCsvData.ItemID)
					{
						m_ui_shop_new.ShowPreview(true, PCsvData.ID);
						return true;
					}
				}
			}
			break;
		case 1:
			// 적용
			// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
			if(Global.m_MyInfo.GetGlobeID() == PCsvData.ItemID)
			{
				m_ui_shop_new.ShowPreview(true, PCsvData.ID);
				return true;
			}
			// 구매완료
			// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
			else
			{
				for(int i=0; i<InventoryMgr.GetDataCount(2); i++)
				{
					if(InventoryMgr.GetData(2,i).m_iItemID == PCsvData.ItemID)
					{
						m_ui_shop_new.ShowPreview(true, PCsvData.ID);
						return true;
					}
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Decides whether a click may proceed. Outside the tutorial, non-cash rows of Type1 0, 1, 2 or
	/// 5 whose Type3 is not 5 pass at once. Everything else is judged by m_CoinState from the last
	/// CoinProcess: Enough passes, and each shortage shows its popup and fails.
	/// </summary>
	private bool CheckCoin()
	{
		if(Util.IsLoging)
		{
			Util.Log("CheckCoin() : m_CoinState : " + m_CoinState);
		}

		switch(PCsvData.Type1)
		{
		// 튜토리얼 상황이 아니면서
		// 캐쉬구매항목이 아니며
		// 5번 타입이 아닌 경우(에디트 적용이므로)
		case 0:
		case 1:
		case 2:
		case 5:
			if(!Global.m_MyInfo.IsTutorial() &&
			   PCsvData.PayType != 3 &&
			   PCsvData.Type3 != 5)
			{
				return true;
			}
			break;
		}

		// m_CoinState reflects the balances at the last CoinProcess, so it is current only if
		// Reassign ran after the balance changed.
		switch(m_CoinState)
		{
		case CoinEnum.Candy_Shortage:
			MsgBox.Popup_NotEnough_Candy(0);
			break;

		case CoinEnum.Coin_Shortage:
			MsgBox.Popup(70000000);
			break;

		case CoinEnum.Enough:
			if(Util.IsLoging)
			{
				Util.Log("return true");
			}
			return true;

		case CoinEnum.Heart_Shortage:
			MsgBox.Popup(70000224);
			break;

		case CoinEnum.NewMepa_Shortage:
			MsgBox.Popup(70000881);
			break;
		}

		if(Util.IsLoging)
		{
			Util.Log("return false");
		}
		return false;
	}
	
	//---------------------------------
	// 구입 처리
	//---------------------------------
	
	private void BuyProcess()
	{
		switch(PCsvData.Type1)
		{
		case 0:
		case 1:
		case 2:
		case 5:
			if(Global.m_MyInfo.IsTutorial())
			{
				if(TutorialMgr.IsBuy(m_ShopCode)){
					m_ui_shop_new.Edit(m_ShopCode);
				}
			}
			else
			{
				m_ui_shop_new.Edit(m_ShopCode);
			}
			break;
		}
	}
	
	/// <summary>
	/// Points every UIButtonMessage under the transform, inactive ones included, at this component.
	/// Each button's function name is set to its own object name, so a button named after one of
	/// the public handlers here calls that handler.
	/// </summary>
	public void SetInvoke(Transform _pTransform)
	{
		Component[] cList = _pTransform.GetComponentsInChildren((typeof( UIButtonMessage)), true);
		
		foreach ( Component c in cList )
		{
			UIButtonMessage button = c.GetComponent<UIButtonMessage>();
			
			button.target = gameObject;
			button.functionName = c.gameObject.name;
		}
	}

	/// <summary>
	/// Opens the preview through UiMain only for Type1 3 rows and reports whether it did.
	/// </summary>
	bool PreviewPopUpProcess()
	{
		bool p_IsPopUp = false;
		
		if(PCsvData.Type1 == 3){
			p_IsPopUp = true;
		}
		
		if(p_IsPopUp)
		{
			// 여기서 미리보기 창을 띄워줍니다.
			UiMain.ShowShopPreview(true, m_ShopCode);
			
			return true;
		}
		else{
			return false;
		}
	}

	/// <summary>
	/// Binds this component to a row's widget tree and shop code, finds the shop screen by name,
	/// resets the shortage state and resolves every widget through assign. It must run before
	/// Reassign or any click handler, since those read PCsvData and the widget fields.
	/// </summary>
	public void Setup(GameObject _Obj, int _ShopCode)
	{
		m_GameObject = _Obj;
		m_ShopCode = _ShopCode;

		// If no object named ui_shop_material exists, m_ui_shop_new keeps its previous value.
		GameObject pParent = GameObject.Find("ui_shop_material");
		if(pParent != null)
		{
			m_ui_shop_new = pParent.GetComponent<C_ui_shop_new>();
		}

		m_CoinState = CoinEnum.Enough;

		assign();
	}

	/// <summary>
	/// Creates the preview button under the given object once; later calls keep the existing
	/// button. Its label comes from string 70000610.
	/// </summary>
	void Add_Preview_Item(GameObject _GO)
	{
		if(m_GO_ui_shop_scroll_bt_preview == null)
		{
			m_GO_ui_shop_scroll_bt_preview = ObjLoader.Create("UI_data/0_prefab/3_scroll/",
			                                               "ui_shop_scroll_bt_preview",
			                                               _GO.transform,
			                                               true);
			
			Util.Initialize_text( m_GO_ui_shop_scroll_bt_preview,
			                     "ui_shop_scroll_txt_preview",
			                     70000610 );
		}
		
	}
	/// <summary>
	/// Widgets resolved by assign under m_GameObject. The badge, balloon, lock overlay and labels
	/// are shown or hidden by layer and are never destroyed.
	/// </summary>
	private UISprite m_ui_icon_new;
	private GameObject m_ui_shop_scroll_balloon;
	private GameObject m_ui_shop_scroll_img_obj;
	private UISprite m_Icon_img_obj;
	private UILabel m_ui_shop_scroll_txt_coin;
	private UILabel m_ui_shop_scroll_txt_data;
	private UILabel m_ui_shop_scroll_txt_state;
	private UILabel m_ui_shop_scroll_txt_title;
	private UISprite m_ui_shop_scroll_con_noBuy;
	private UISprite m_ui_shop_scroll_img_lock;
	private UILabel m_ui_shop_scroll_txt_rock;

	private UILabel m_ui_shop_scroll_txt_balloon;

	/// <summary>
	/// Created on demand in assign only for rows that support them, so they can be null for other
	/// rows.
	/// </summary>
	private GameObject m_GO_ui_shop_scroll_bt_goInven;
	private GameObject m_GO_ui_shop_scroll_bt_preview;
	/// <summary>
	/// Table references are read from csvLoader when the component instance is created. PCsvData is
	/// the current shop row: assign and Reassign(int) set it, and nearly every method reads it.
	/// </summary>
	D_shop_renewal_attribute pCsv = csvLoader.m_shop_renewal_attribute;
	D_item_sg_attribute pSgCsv = csvLoader.m_item_sg_attribute;
	D_item_c_attribute pcCsv = csvLoader.m_item_c_attribute;
	D_shop_renewal_attribute._Data PCsvData;

	/// <summary>
	/// Shop screen found by name in Setup; editing and previews started from clicks go through it.
	/// </summary>
	C_ui_shop_new m_ui_shop_new;

	/// <summary>
	/// True while a lock overlay is showing. Every ShowLockImage variant sets it, and InvenProcess
	/// reads it so that globe expansion does not clear a lock set earlier in LockProcess.
	/// </summary>
	bool m_IsLock = false;

	/// <summary>
	/// Guide arrow above the row, created once in assign and shown by Reassign(int) only when an
	/// active quest targets this item.
	/// </summary>
	GameObject pGuideObj = null;

	/// <summary>
	/// True from opening a confirmation popup until BuyManager handles its answer.
	/// </summary>
	bool m_IsPopUp = false;

	/// <summary>
	/// Resolves the row's widgets by child name, loads the shop row for m_ShopCode and instantiates
	/// the item icon prefab named by UI_Route. Rows with inventory items (Type1 3, or Type1 0 with
	/// Type3 5) also get a go-to-inventory button. Those of item kind 1 or 2 also get a preview
	/// button.
	/// </summary>
	void assign()
	{
		m_ui_icon_new = Util.FindChild(m_GameObject, "ui_icon_new").GetComponent<UISprite>();
		m_ui_shop_scroll_con_noBuy = Util.FindChild(m_GameObject, "ui_shop_scroll_con_noBuy").GetComponent<UISprite>();
		m_ui_shop_scroll_img_lock = Util.FindChild(m_GameObject, "ui_shop_scroll_img_lock").GetComponent<UISprite>();
		m_ui_shop_scroll_txt_coin = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_coin").GetComponent<UILabel>();
		m_ui_shop_scroll_txt_data = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_data").GetComponent<UILabel>();
		m_ui_shop_scroll_txt_state = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_state").GetComponent<UILabel>();
		m_ui_shop_scroll_txt_rock = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_rock").GetComponent<UILabel>();
		m_ui_shop_scroll_txt_title = Util.FindChild(m_GameObject, "ui_shop_scroll_txt_title").GetComponent<UILabel>();
		m_ui_shop_scroll_img_obj = Util.FindChild(m_GameObject, "ui_shop_scroll_img_obj");
		m_ui_shop_scroll_balloon = Util.FindChild(m_GameObject, "ui_shop_scroll_balloon");
		// PCsvData must be loaded here, because the icon and button creation below read it.
		PCsvData = pCsv.GetData(m_ShopCode);

		m_ui_shop_scroll_txt_balloon = Util.FindChild(m_ui_shop_scroll_balloon, "ui_shop_scroll_txt_balloon").GetComponent<UILabel>();

		m_Icon_img_obj = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", PCsvData.UI_Route, m_ui_shop_scroll_img_obj.transform, false).GetComponent<UISprite>();

		// 3번 타입이거나 스노우맨에 장착될 아이템일 경우
		bool _Preview = false;
		if(PCsvData.Type1 == 3)
		{
			// ui_main_bt_inven에서 타입3을 했던 것 처럼 ui_shop_scroll_bt_goInven에서 타입(PCsvData.Type)을 설정하고 바로 인벤갈 수 있게 해줌.
			if(m_GO_ui_shop_scroll_bt_goInven == null)
			{
				m_GO_ui_shop_scroll_bt_goInven = ObjLoader.Create("UI_data/0_prefab/3_scroll/",
				                                               "ui_shop_scroll_bt_goInven",
				                                               m_GameObject.transform,
				                                               true);
				
				Util.Initialize_text( m_GO_ui_shop_scroll_bt_goInven,
				                     "ui_shop_scroll_txt_goInven",
				                     70000687 );
			}

			if(PCsvData.Type2 == 2 ||
				PCsvData.Type2 == 1)
			{
				_Preview = true;
			}

		}
		else if(PCsvData.Type1 == 0 &&
		        PCsvData.Type3 == 5)
		{
			// ui_main_bt_inven에서 타입3을 했던 것 처럼 ui_shop_scroll_bt_goInven에서 타입(PCsvData.Type)을 설정하고 바로 인벤갈 수 있게 해줌.
			if(m_GO_ui_shop_scroll_bt_goInven == null)
			{
				m_GO_ui_shop_scroll_bt_goInven = ObjLoader.Create("UI_data/0_prefab/3_scroll/",
				                                               "ui_shop_scroll_bt_goInven",
				                                               m_GameObject.transform,
				                                               true);
				
				Util.Initialize_text( m_GO_ui_shop_scroll_bt_goInven,
				                     "ui_shop_scroll_txt_goInven",
				                     70000687 );
			}

			// This is the same row as PCsvData; its ItemID selects the item_sg entry whose Type
			// decides the preview button.
			int _code = csvLoader.m_shop_renewal_attribute.GetData(m_ShopCode).ItemID;
			D_item_sg_attribute._Data _PSvData = csvLoader.m_item_sg_attribute.GetData(_code);
			
			if(_PSvData.Type == 2 ||
			   _PSvData.Type == 1)
			{
				_Preview = true;
			}
		}

		if(_Preview)
		{
			Add_Preview_Item( m_GameObject );
		}

		// Created only once per instance; the arrow keeps its x and z and is placed at local y 74.
		if(pGuideObj == null)
		{
			pGuideObj = ObjLoader.Create("UI_data/0_prefab/1_common/","ui_common_img_guideArrow",m_GameObject.transform);
			Vector3 _Vec = new Vector3();
			_Vec = pGuideObj.transform.localPosition;
			_Vec.y = 74f;
			
			pGuideObj.transform.localPosition = _Vec;
		}
	}


	/// <summary>
	/// Rebinds the row to a shop code and refreshes its whole display. The table row is reloaded
	/// only when the code changes. The item icon prefab and the buttons created in assign are not
	/// rebuilt here.
	/// </summary>
	public void Reassign(int ShopCode)
	{
		
		if(m_ShopCode != ShopCode)
		{
			m_ShopCode = ShopCode;
			PCsvData = pCsv.GetData(ShopCode);
		}

		// The guide arrow is hidden first, and each of the five quest holders below can show it
		// again. It therefore ends visible if any in-progress quest of Guide_Type 1 targets this
		// item. During the tutorial it stays hidden.
		ObjLoader.SetLayer_Not_Render( pGuideObj );
		
		if(!Global.m_MyInfo.IsTutorial())
		{
			if(QuestMgr.m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				D_quest_attribute._Data data = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Sage.GetHaveQuestID());
				if(data.Guide_Type == 1)
				{
					if(data.Misson_ID == PCsvData.ItemID)
					{
						ObjLoader.SetLayer_UI( pGuideObj );
					}
				}
			}
			
			if(QuestMgr.m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				D_quest_attribute._Data data = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Thyme.GetHaveQuestID());
				if(data.Guide_Type == 1)
				{
					if(data.Misson_ID == PCsvData.ItemID)
					{
						ObjLoader.SetLayer_UI( pGuideObj );
					}
				}
			}

			if(QuestMgr.m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				D_quest_attribute._Data data1 = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Chamo.GetHaveQuestID());
				if(data1.Guide_Type == 1)
				{
					if(data1.Misson_ID == PCsvData.ItemID)
					{
						ObjLoader.SetLayer_UI( pGuideObj );
					}
				}
			}
			
			if(QuestMgr.m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				D_quest_attribute._Data data2 = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Darje.GetHaveQuestID());
				if(data2.Guide_Type == 1)
				{
					if(data2.Misson_ID == PCsvData.ItemID)
					{
						ObjLoader.SetLayer_UI( pGuideObj );
					}
				}
			}
			
			if(QuestMgr.m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				D_quest_attribute._Data data3 = csvLoader.m_quest_attribute.GetData(QuestMgr.m_Mate.GetHaveQuestID());
				if(data3.Guide_Type == 1)
				{
					if(data3.Misson_ID == PCsvData.ItemID)
					{
						ObjLoader.SetLayer_UI( pGuideObj );
					}
				}
			}
		}
		
		// Order matters. LockProcess resets the lock state and ends with InvenProcess, which reads
		// m_IsLock. CoinProcess resets m_CoinState before CheckCoin reads it on the next click.
		SmallIconProcess();
		LockProcess();
		NameProcess();
		InfoProcess();
		CoinProcess();
		IconProcess();
	}
	
	/// <summary>
	/// Refreshes the display for the current row without reloading it or touching the guide arrow.
	/// </summary>
	public void Reassign()
	{
		SmallIconProcess();
		LockProcess();
		NameProcess();
		InfoProcess();
		CoinProcess();
		IconProcess();
	}

	/// <summary>
	/// Sets the item sprite and resizes the widget to the sprite's native size.
	/// </summary>
	void IconProcess()
	{
		m_Icon_img_obj.spriteName = PCsvData.UI_Icon_Name;
		m_Icon_img_obj.MakePixelPerfect();
	}

	/// <summary>
	/// Scratch values shared by the price helpers; they hold whatever the last helper computed.
	/// </summary>
	private int price;
	private int powderCost;
	private string shopCoin = string.Empty;

	/// <summary>
	/// Coin price label for a single-category event: the discount applies only when Type1 equals
	/// the category, otherwise the full price is checked. Example: Price 200 at rate 25 on a
	/// matching row gives 150. With 120 coins, shortage string 70000252 is shown and Coin_Shortage
	/// set; otherwise 70000251 is shown. This helper never resets m_CoinState.
	/// </summary>
	void Coin_Text(int type)
	{
		if(PCsvData.Type1 == type)
		{
			price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
			if(price > Global.m_MyInfo.GetCoin())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000252), price);
				m_CoinState = CoinEnum.Coin_Shortage;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000251), price);
			}

			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
		else
		{
			if(PCsvData.Price > Global.m_MyInfo.GetCoin())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000252), PCsvData.Price);
				m_CoinState = CoinEnum.Coin_Shortage;

			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000251), PCsvData.Price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
	}

	/// <summary>
	/// Same as the single-category version, but the discount applies when Type1 equals either
	/// category.
	/// </summary>
	void Coin_Text(int type1, int type2)
	{
		if(PCsvData.Type1 == type1 || PCsvData.Type1 == type2)
		{
			price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
			if(price > Global.m_MyInfo.GetCoin())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000252), price);
				m_CoinState = CoinEnum.Coin_Shortage;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000251), price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
		else
		{
			if(PCsvData.Price > Global.m_MyInfo.GetCoin())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000252), PCsvData.Price);
				m_CoinState = CoinEnum.Coin_Shortage;
				
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000251), PCsvData.Price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
	}

	/// <summary>
	/// Candy counterpart of Coin_Text: it compares with the candy balance and uses 70000254 for a
	/// shortage and 70000253 otherwise.
	/// </summary>
	void Candy_Text(int type)
	{
		if(PCsvData.Type1 == type)
		{
			price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
			if(price > Global.m_MyInfo.GetCandy())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000254), price);
				m_CoinState = CoinEnum.Candy_Shortage;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000253), price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
		else
		{
			// The undiscounted branch writes the label directly, so shopCoin keeps its previous
			// value.
			if(PCsvData.Price > Global.m_MyInfo.GetCandy())
			{
				m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000254), 
				                                               PCsvData.Price);
				
				m_CoinState = CoinEnum.Candy_Shortage;
			}
			else
			{
				m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000253), 
				                                               PCsvData.Price);
			}
		}
	}

	void Candy_Text(int type1, int type2)
	{
		if(PCsvData.Type1 == type1 || PCsvData.Type1 == type2)
		{
			price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
			if(price > Global.m_MyInfo.GetCandy())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000254), price);
				m_CoinState = CoinEnum.Candy_Shortage;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000253), price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
		else
		{
			if(PCsvData.Price > Global.m_MyInfo.GetCandy())
			{
				m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000254), 
				                                               PCsvData.Price);
				
				m_CoinState = CoinEnum.Candy_Shortage;
			}
			else
			{
				m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000253), 
				                                               PCsvData.Price);
			}
		}
	}

	/// <summary>
	/// Heart point counterpart of Coin_Text, using 70000256 for a shortage and 70000255 otherwise.
	/// </summary>
	void Heart_Text(int type)
	{
		if(PCsvData.Type1 == type)
		{
			price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
			if(price > Global.m_MyInfo.GetHeartPoint())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000256), price);
				m_CoinState = CoinEnum.Heart_Shortage;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000255), price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
		else
		{
			if(PCsvData.Price > Global.m_MyInfo.GetHeartPoint())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000256), PCsvData.Price);
				m_CoinState = CoinEnum.Heart_Shortage;
				
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000255), PCsvData.Price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
	}

	void Heart_Text(int type1, int type2)
	{
		if(PCsvData.Type1 == type1 || PCsvData.Type1 == type2)
		{
			price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
			if(price > Global.m_MyInfo.GetHeartPoint())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000256), price);
				m_CoinState = CoinEnum.Heart_Shortage;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000255), price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
		else
		{
			if(PCsvData.Price > Global.m_MyInfo.GetHeartPoint())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000256), PCsvData.Price);
				m_CoinState = CoinEnum.Heart_Shortage;
				
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000255), PCsvData.Price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
	}

	/// <summary>
	/// Powder price under event 16: the upgrade-based cost is always discounted, then checked
	/// against the candy balance. Example: cost 45 at rate 20 shows 36.
	/// </summary>
	void MagicPowder_All_Text(int tempValue)
	{
		powderCost = (int)(tempValue - (tempValue * (Global.m_EventRate / 100f)));
		if(powderCost > Global.m_MyInfo.GetCandy())
		{
			shopCoin = string.Format(csvLoader.m_string_common.GetName(70000254), powderCost);
			m_CoinState = CoinEnum.Candy_Shortage;
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
		else
		{
			shopCoin = string.Format(csvLoader.m_string_common.GetName(70000253), powderCost);
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
	}

	/// <summary>
	/// Powder price for a single-category event, discounted only when Type1 equals the category.
	/// </summary>
	void MagicPowder_Text(int type, int tempValue)
	{
		if(PCsvData.Type1 == type)
		{
			powderCost = (int)(tempValue - (tempValue * (Global.m_EventRate / 100f)));
			if(powderCost > Global.m_MyInfo.GetCandy())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000254), powderCost);
				m_CoinState = CoinEnum.Candy_Shortage;
				
				m_ui_shop_scroll_txt_coin.text = shopCoin;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000253), powderCost);
				
				m_ui_shop_scroll_txt_coin.text = shopCoin;
			}
		}
		else
		{
			if(tempValue > Global.m_MyInfo.GetCandy())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000254), tempValue);
				m_CoinState = CoinEnum.Candy_Shortage;
				
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000253), tempValue);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
	}

	/// <summary>
	/// Powder price for a two-category event, discounted when Type1 equals either category.
	/// </summary>
	void MagicPowder_Text(int type1, int type2, int tempValue)
	{
		if(PCsvData.Type1 == type1 || PCsvData.Type1 == type2)
		{
			powderCost = (int)(tempValue - (tempValue * (Global.m_EventRate / 100f)));
			if(powderCost > Global.m_MyInfo.GetCandy())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000254), powderCost);
				m_CoinState = CoinEnum.Candy_Shortage;
				
				m_ui_shop_scroll_txt_coin.text = shopCoin;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000253), powderCost);
				
				m_ui_shop_scroll_txt_coin.text = shopCoin;
			}
		}
		else
		{
			if(tempValue > Global.m_MyInfo.GetCandy())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000254), tempValue);
				m_CoinState = CoinEnum.Candy_Shortage;
				
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000253), tempValue);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
		}
	}

	/// <summary>
	/// Powder price with no discount.
	/// </summary>
	void MagicPowder_Text(int tempValue)
	{
		if(tempValue > Global.m_MyInfo.GetCandy())
		{
			m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000254), 
			                                               tempValue);
			
			m_CoinState = CoinEnum.Candy_Shortage;
		}
		else
		{
			m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000253), 
			                                               tempValue);
		}
	}

	/// <summary>
	/// Builds the price label and shortage state from PayType. 0 shows the free text 70000160, 1
	/// means coins, 2 candy, 3 the cash icon and listed price, 4 heart points and 6 NewMepa. For
	/// coins, candy and hearts, the event code picks which Type1 categories get the percent
	/// discount, using the same mapping as Is_Event_Discount. Other PayTypes leave the label
	/// unchanged.
	/// </summary>
	void CoinProcess()
	{
		// The reset comes first because the helpers below only ever set a shortage. Without it, a
		// shortage from an earlier refresh would remain after the balance grows.
		m_CoinState = CoinEnum.Enough;
		switch(PCsvData.PayType)
		{
		case 0:
			m_ui_shop_scroll_txt_coin.text = csvLoader.m_string_common.GetName(70000160);
			break;
		case 1:
			switch(Global.m_EventType)
			{
			// Event 16 discounts every row, so the price is computed inline without a category
			// test.
			case 16:
				{
					price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
					if(price > Global.m_MyInfo.GetCoin())
					{
						shopCoin = string.Format(csvLoader.m_string_common.GetName(70000252), price);
						m_CoinState = CoinEnum.Coin_Shortage;
					}
					else
					{
						shopCoin = string.Format(csvLoader.m_string_common.GetName(70000251), price);
					}
					
					m_ui_shop_scroll_txt_coin.text = shopCoin;
				}
				break;
			case 10:
				Coin_Text(0);
				break;
			case 11:
				Coin_Text(1);
				break;
			case 12:
				Coin_Text(2);
				break;
			case 13:
				Coin_Text(3);
				break;
			case 14:
				Coin_Text(5);
				break;
			case 15:
				Coin_Text(4);
				break;
			// Four-digit codes name two categories: 1214 discounts Type1 2 and 5, so a Type1 5 row
			// priced 200 at rate 25 shows 150.
			case 1011:
				Coin_Text(0, 1);
				break;
			case 1012:
				Coin_Text(0, 2);
				break;
			case 1013:
				Coin_Text(0, 3);
				break;
			case 1014:
				Coin_Text(0, 5);
				break;
			case 1015:
				Coin_Text(0, 4);
				break;
			case 1112:
				Coin_Text(1, 2);
				break;
			case 1113:
				Coin_Text(1, 3);
				break;
			case 1114:
				Coin_Text(1, 5);
				break;
			case 1115:
				Coin_Text(1, 4);
				break;
			case 1213:
				Coin_Text(2, 3);
				break;
			case 1214:
				Coin_Text(2, 5);
				break;
			case 1215:
				Coin_Text(2, 4);
				break;
			case 1314:
				Coin_Text(3, 5);
				break;
			case 1315:
				Coin_Text(3, 4);
				break;
			case 1415:
				Coin_Text(5, 4);
				break;
			// Any other event code, 20 included, shows the full price.
			default:
				if(PCsvData.Price > Global.m_MyInfo.GetCoin())
				{
					shopCoin = string.Format(csvLoader.m_string_common.GetName(70000252), PCsvData.Price);
					m_CoinState = CoinEnum.Coin_Shortage;
					
				}
				else
				{
					shopCoin = string.Format(csvLoader.m_string_common.GetName(70000251), PCsvData.Price);
				}
				
				m_ui_shop_scroll_txt_coin.text = shopCoin;
				break;
			}
			break;
		case 2:
			// The magic powder row is priced by upgrade count instead of PCsvData.Price; only
			// event codes that include 15, or event 16, discount it.
			if(PCsvData.Type1 == 4 && 
			   PCsvData.Type2 == 3 && 
			   PCsvData.Type3 == 0)
			{
				int tempValue = Get_MagicPowder_Cost();
				
				if(Global.m_EventType == 15)
				{
					MagicPowder_Text(4, tempValue);
				}
				else if(Global.m_EventType == 16)
				{
					MagicPowder_All_Text(tempValue);
				}
				else if(Global.m_EventType == 1015)
				{
					MagicPowder_Text(0, 4, tempValue);
				}
				else if(Global.m_EventType == 1215)
				{
					MagicPowder_Text(2, 4, tempValue);
				}
				else if(Global.m_EventType == 1315)
				{
					MagicPowder_Text(3, 4, tempValue);
				}
				else if(Global.m_EventType == 1115)
				{
					MagicPowder_Text(1, 4, tempValue);
				}
				else if(Global.m_EventType == 1415)
				{
					MagicPowder_Text(5, 4, tempValue);
				}
				else
				{
					MagicPowder_Text(tempValue);
				}
			}
			else
			{
				switch(Global.m_EventType)
				{
				case 16:
				{
					price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
					if(price > Global.m_MyInfo.GetCandy())
					{
						shopCoin = string.Format(csvLoader.m_string_common.GetName(70000254), price);
						m_CoinState = CoinEnum.Candy_Shortage;
						
					}
					else
					{
						shopCoin = string.Format(csvLoader.m_string_common.GetName(70000253), price);
					}
					
					m_ui_shop_scroll_txt_coin.text = shopCoin;
				}
					break;
				case 10:
					Candy_Text(0);
					break;
				case 11:
					Candy_Text(1);
					break;
				case 12:
					Candy_Text(2);
					break;
				case 13:
					Candy_Text(3);
					break;
				case 14:
					Candy_Text(5);
					break;
				case 15:
					Candy_Text(4);
					break;
				case 1011:
					Candy_Text(0, 1);
					break;
				case 1012:
					Candy_Text(0, 2);
					break;
				case 1013:
					Candy_Text(0, 3);
					break;
				case 1014:
					Candy_Text(0, 5);
					break;
				case 1015:
					Candy_Text(0, 4);
					break;
				case 1112:
					Candy_Text(1, 2);
					break;
				case 1113:
					Candy_Text(1, 3);
					break;
				case 1114:
					Candy_Text(1, 5);
					break;
				case 1115:
					Candy_Text(1, 4);
					break;
				case 1213:
					Candy_Text(2, 3);
					break;
				case 1214:
					Candy_Text(2, 5);
					break;
				case 1215:
					Candy_Text(2, 4);
					break;
				case 1315:
					Candy_Text(3, 4);
					break;
				case 1314:
					Candy_Text(3, 5);
					break;
				case 1415:
					Candy_Text(5, 4);
					break;
				default:
					if(PCsvData.Price > Global.m_MyInfo.GetCandy())
					{
						m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000254), 
						                                               PCsvData.Price);
						
						m_CoinState = CoinEnum.Candy_Shortage;
					}
					else
					{
						m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000253), 
						                                               PCsvData.Price);
					}
					break;
				}
			}
			break;
		case 3:
			// Cash rows skip any balance check, so m_CoinState stays Enough.
			var _dstr = FIcon._Cash() + PCsvData.Price;
			m_ui_shop_scroll_txt_coin.text = _dstr;
			break;
		case 4:
			switch(Global.m_EventType)
			{
			case 16:
				{
					price = (int)(PCsvData.Price - (PCsvData.Price * (Global.m_EventRate / 100f)));
					if(price > Global.m_MyInfo.GetHeartPoint())
					{
						shopCoin = string.Format(csvLoader.m_string_common.GetName(70000256), price);
						m_CoinState = CoinEnum.Heart_Shortage;
					}
					else
					{
						shopCoin = string.Format(csvLoader.m_string_common.GetName(70000255), price);
					}
					
					m_ui_shop_scroll_txt_coin.text = shopCoin;
				}
				break;
			case 10:
				Heart_Text(0);
				break;
			case 11:
				Heart_Text(1);
				break;
			case 12:
				Heart_Text(2);
				break;
			case 13:
				Heart_Text(3);
				break;
			case 14:
				Heart_Text(5);
				break;
			case 15:
				Heart_Text(4);
				break;
			case 1011:
				Heart_Text(0, 1);
				break;
			case 1012:
				Heart_Text(0, 2);
				break;
			case 1013:
				Heart_Text(0, 3);
				break;
			case 1014:
				Heart_Text(0, 5);
				break;
			case 1015:
				Heart_Text(0, 4);
				break;
			case 1112:
				Heart_Text(1, 2);
				break;
			case 1113:
				Heart_Text(1, 3);
				break;
			case 1114:
				Heart_Text(1, 5);
				break;
			case 1115:
				Heart_Text(1, 4);
				break;
			case 1213:
				Heart_Text(2, 3);
				break;
			case 1214:
				Heart_Text(2, 5);
				break;
			case 1215:
				Heart_Text(2, 4);
				break;
			case 1315:
				Heart_Text(3, 4);
				break;
			case 1314:
				Heart_Text(3, 5);
				break;
			case 1415:
				Heart_Text(5, 4);
				break;
			default:
				if(PCsvData.Price > Global.m_MyInfo.GetHeartPoint())
				{
					m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000256), 
					                                               PCsvData.Price);
					
					m_CoinState = CoinEnum.Heart_Shortage;
				}
				else
				{
					m_ui_shop_scroll_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000255), 
					                                               PCsvData.Price);
				}
				break;
			}
			break;
		case 6:
			// NewMepa prices get no event discount.
			if(PCsvData.Price > Global.m_MyInfo.Get_NewMepa())
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000883), PCsvData.Price);
				m_CoinState = CoinEnum.NewMepa_Shortage;
			}
			else
			{
				shopCoin = string.Format(csvLoader.m_string_common.GetName(70000882), PCsvData.Price);
			}
			
			m_ui_shop_scroll_txt_coin.text = shopCoin;
			break;
		}

		
	}

	/// <summary>
	/// Builds the row's description text from Type1 and Type3 and writes it to one of two labels.
	/// Depending on the row, the text is a current and maximum count for floors or tables at the
	/// player's level, or the harvest yield and time. Other rows use the table description.
	/// </summary>
	void InfoProcess()
	{
		int _Num = 0;
		int _Max = 0;
		
		string _String = string.Empty;
		string _String1 = string.Empty;
		string _String2 = string.Empty;
		switch(PCsvData.Type1)
		{		
		case 0:
		case 5:
			{
				switch(PCsvData.Type3)
				{
				case 0:
					{
						// Floor rows show how many floors exist against the maximum allowed at the
						// player's level, through template 70000249.
						_Num = BuildingMgr.GetCountOf(eDbType.Floor);
						_Max = csvLoader.m_maxGrade.GetBuy_Floor_Count(Global.m_MyInfo.GetLevel());
						
						_String1 = string.Format(csvLoader.m_string_common.GetName(70000249) + "  \n   ", _Num, _Max);
						
						_String += _String1;
						_String2 = _String;
						
					}
					break;
					
				case 1:
				case 2:
					_String += PCsvData.Description;
					_String2 = _String;
					break;
					
				case 3:
					{
						if(Global.m_EventType != 20)
						{
							// A candy probability of exactly 10000 selects candy yield template
							// 70000896; any other value shows the coin yield through 70000091.
							if(PCsvData.Harvest_Get_Candy_Probability == 10000)
							{
								_String2 = string.Format(csvLoader.m_string_common.GetName(70000896), 
								                         PCsvData.Harvest_Get_Candy, 
								                         PCsvData.Harvest_Get_Exp, 
								                         Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time, true));
							}
							else
							{
								_String2 = string.Format(csvLoader.m_string_common.GetName(70000091), 
								                         PCsvData.Harvest_Get_Coin, 
								                         PCsvData.Harvest_Get_Exp, 
								                         Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time, true));
							}
						}
						else
						{
							// Under event 20 the yields are multiplied by m_EventRate as a plain
							// factor, not as a percent: exp 30 at rate 2 shows 60.
							if(PCsvData.Harvest_Get_Candy_Probability == 10000)
							{
								_String2 = string.Format(csvLoader.m_string_common.GetName(70000896), 
								                         PCsvData.Harvest_Get_Candy * Global.m_EventRate,
								                         PCsvData.Harvest_Get_Exp * Global.m_EventRate,
								                         Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time, true));
							}
							else
							{
								_String2 = string.Format(csvLoader.m_string_common.GetName(70000091), 
								                         PCsvData.Harvest_Get_Coin * Global.m_EventRate, 
								                         PCsvData.Harvest_Get_Exp * Global.m_EventRate,
								                         Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time, true));
							}
						}
					}
					break;
				case 4:
					{
						// Cash table rows show their description instead of the table count
						// against the level cap.
						if(PCsvData.PayType == 3)
						{
							_String2 = PCsvData.Description;
						}
						else
						{
							_Num = BuildingMgr.GetCountOf_BasicTable();
							_Max = csvLoader.m_maxGrade.GetBuy_Mepa_Count(Global.m_MyInfo.GetLevel());
							
							_String2 = string.Format(" \n  " + csvLoader.m_string_common.GetName(70000249) + "  \n   ", _Num, _Max);
						}
					}
					break;
				case 5:
					_String2 = PCsvData.Description;
					break;

				}
			}
			break;
		case 1:
			{
				if(PCsvData.Type2 == 0 &&
				   PCsvData.Type3 == 0)
				{
					if(PCsvData.PayType == 3)
					{
						_String2 = PCsvData.Description;
					}
					else
					{
						_Num = BuildingMgr.GetCountOf_BasicTable();
						_Max = csvLoader.m_maxGrade.GetBuy_Mepa_Count(Global.m_MyInfo.GetLevel());
						
						_String2 = string.Format(csvLoader.m_string_common.GetName(70000249) + "  \n   ", _Num, _Max);
					}
				}
				else if(Global.m_EventType != 20)
				{
					if(PCsvData.Harvest_Get_Candy_Probability == 10000)
					{
						_String2 = string.Format(csvLoader.m_string_common.GetName(70000896), 
						                         PCsvData.Harvest_Get_Candy, 
						                         PCsvData.Harvest_Get_Exp, 
						                         Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time, true));
					}
					else
					{
						_String2 = string.Format(csvLoader.m_string_common.GetName(70000091), 
						                         PCsvData.Harvest_Get_Coin, 
						                         PCsvData.Harvest_Get_Exp, 
						                         Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time, true));
					}
				}
				else
				{
					if(PCsvData.Harvest_Get_Candy_Probability == 10000)
					{
						_String2 = string.Format(csvLoader.m_string_common.GetName(70000896), 
						                         PCsvData.Harvest_Get_Candy * Global.m_EventRate, 
						                         PCsvData.Harvest_Get_Exp * Global.m_EventRate, 
						                         Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time, true));
					}
					else
					{
						_String2 = string.Format(csvLoader.m_string_common.GetName(70000091), 
						                         PCsvData.Harvest_Get_Coin * Global.m_EventRate, PCsvData.Harvest_Get_Exp * Global.m_EventRate, 
						                         Global.Get_RemainTimeString_ByPercent(PCsvData.Harvest_Time, true));
					}
				}
			}
			break;
		case 2:
			{
				if(PCsvData.Type2 == 0 &&
				   PCsvData.Type3 == 0)
				{
					_Num = BuildingMgr.GetCountOf(eDbType.Floor);
					_Max = csvLoader.m_maxGrade.GetBuy_Floor_Count(Global.m_MyInfo.GetLevel());
					
					_String1 = string.Format(csvLoader.m_string_common.GetName(70000249) + "  \n   ", _Num, _Max);
					
					_String += _String1;
					_String2 = _String;
				}
				else
				{
					_String += PCsvData.Description;
					_String2 = _String;
				}
			}
			break;
		case 3:
			_String2 = PCsvData.Description;
			break;
		case 4:
			_String2 = PCsvData.Description;
			// Free ad rows fill the description's placeholders with ads watched and the maximum,
			// as BuyManagerMessage does.
			if(PCsvData.PayType == 0)
			{
				_String2 = string.Format(PCsvData.Description, Global.m_UnityAdsCount, Global.m_UnityAdsMaxCount);
			}
			break;

		}

		// m_DynamicFont 1 selects the data label and hides the state label, and any other value
		// does the reverse. Type1 or Type3 values without a case leave the text empty.
		if(PCsvData.m_DynamicFont == 1)
		{
			m_ui_shop_scroll_txt_data.text = _String2;
			ObjLoader.Show_UI(m_ui_shop_scroll_txt_data.gameObject, true);
			ObjLoader.Show_UI(m_ui_shop_scroll_txt_state.gameObject, false);
		}
		else
		{
			m_ui_shop_scroll_txt_state.text = _String2;
			ObjLoader.Show_UI(m_ui_shop_scroll_txt_data.gameObject, false);
			ObjLoader.Show_UI(m_ui_shop_scroll_txt_state.gameObject, true);
		}
	}

	void NameProcess()
	{
		m_ui_shop_scroll_txt_title.text = PCsvData.ItemName;
	}

	/// <summary>
	/// Shows or hides the full lock overlay (no-buy cover, lock icon and text), and hides the
	/// preview button while locked. The text is written only when showing, so unlocking leaves the
	/// old text on the hidden label.
	/// </summary>
	void ShowLockImage(bool IsShow, string LockString)
	{
		m_IsLock = IsShow;
		if(IsShow)
		{
			ObjLoader.SetLayer_UI( m_ui_shop_scroll_con_noBuy.gameObject );
			ObjLoader.SetLayer_UI( m_ui_shop_scroll_img_lock.gameObject );
			ObjLoader.SetLayer_UI( m_ui_shop_scroll_txt_rock.gameObject );
			ObjLoader.SetLayer_Not_Render( m_GO_ui_shop_scroll_bt_preview );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_con_noBuy.gameObject );
			ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_img_lock.gameObject );
			ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_txt_rock.gameObject );
			ObjLoader.SetLayer_UI(m_GO_ui_shop_scroll_bt_preview);
		}
		
		if(IsShow)
		{
			m_ui_shop_scroll_txt_rock.text = LockString;
		}
	}

	/// <summary>
	/// Same as ShowLockImage, except that the lock icon stays hidden in both cases.
	/// </summary>
	void ShowLockImage_Equip(bool IsShow, string LockString)
	{
		m_IsLock = IsShow;
		if(IsShow)
		{
			ObjLoader.SetLayer_UI( m_ui_shop_scroll_con_noBuy.gameObject );
			ObjLoader.SetLayer_UI( m_ui_shop_scroll_txt_rock.gameObject );
			ObjLoader.SetLayer_Not_Render( m_GO_ui_shop_scroll_bt_preview );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_con_noBuy.gameObject );
			ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_txt_rock.gameObject );
			ObjLoader.SetLayer_UI(m_GO_ui_shop_scroll_bt_preview);
		}

		ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_img_lock.gameObject );
		
		if(IsShow)
		{
			m_ui_shop_scroll_txt_rock.text = LockString;
		}
	}
	
	// 인벤에 있습니다.
	void ShowInventory(bool IsShow, string _string)
	{
		// For owned items: shows the go-to-inventory button and hides the preview button. It then
		// puts up the overlay without the lock icon through ShowLockImage_Equip.
		if(Util.IsLoging)
		{
			Util.Log("ShowInventory : " + IsShow);
		}

		if(IsShow)
		{
			ObjLoader.SetLayer_UI( m_GO_ui_shop_scroll_bt_goInven );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GO_ui_shop_scroll_bt_goInven );
		}

		bool _Flag = false;
		_Flag = IsShow ? false : true;
		ObjLoader.Show_UI( m_GO_ui_shop_scroll_bt_preview, _Flag );

		ShowLockImage_Equip(IsShow, _string);
	}

	/// <summary>
	/// Finds the first level, from the current one upward, whose table cap exceeds the tables
	/// already built, and returns -1 when no level does. Example: at level 5 with 3 tables and caps
	/// of 3, 3 and 4 at levels 5, 6 and 7, it returns 7.
	/// </summary>
	int GetPossibleLevel()
	{
		int _LimitCount = BuildingMgr.GetCountOf_BasicTable();
		
		for(int i=Global.m_MyInfo.GetLevel();i<csvLoader.m_maxGrade.m_mapStr.Count;i++)
		{
			if(_LimitCount < csvLoader.m_maxGrade.GetData(i).Buy_Table_Count)
			{
				return i;
			}
		}
		
		return -1;
	}

	//---------------------------------------------------
	// 공용 체크 함수
	//---------------------------------------------------
	bool CheckcLockProcess()
	{
		// Returns false for the same lock rules LockProcess displays, checked in the same order.
		// These are an unmet level or decoration point requirement, and a chef store or recipe
		// already held for Type1 1 Type2 2. A candy maker already built and a table count at the
		// level cap also fail. The ad, globe expansion and ownership locks of InvenProcess are not
		// checked here.
		if(PCsvData.Buy_Limit_Type == 1
		   && PCsvData.Buy_Limit_Value > Global.m_MyInfo.GetLevel()
		   && PCsvData.Buy_Limit_Type_A == 2
		   && PCsvData.Buy_Limit_Value_A > Global.m_MyInfo.GetDecoPoint())
		{			
			return false;
		}

		if(PCsvData.Buy_Limit_Type == 1 &&
		   PCsvData.Buy_Limit_Value > Global.m_MyInfo.GetLevel())
		{
			return false;
		}

		if(PCsvData.Buy_Limit_Type_A == 2 &&
		   PCsvData.Buy_Limit_Value_A > Global.m_MyInfo.GetDecoPoint())
		{
			return false;
		}

		if(PCsvData.Type1 == 1 &&
		   PCsvData.Type2 == 2 &&
		   (ChefStoreMgr.Checking_Buy_ChefStore(PCsvData.ItemID) ||
		    RecipeMgr.Checking_Hold_Chef(PCsvData.ItemID)))
		{
			return false;
		}

		if(Is_GetCount_Candy_Maker(PCsvData.ItemID))
		{
			return false;
		}

		switch(PCsvData.Type1)
		{
		case 0:
		case 5:
			if(PCsvData.Type3 == 4)
			{
				if(PCsvData.PayType != 3)
				{
					int _LimitCount = BuildingMgr.GetCountOf_BasicTable();
					int _MaxCount_0 = csvLoader.m_maxGrade.GetBuy_Mepa_Count(Global.m_MyInfo.GetLevel());
					
					// The cap test uses equality, so it locks only when the count is exactly the
					// maximum for the current level.
					if(_LimitCount == _MaxCount_0)
					{
						return false;
					}
				}
			}
			break;
		case 1:
			if(PCsvData.Type2 == 0 &&
			   PCsvData.Type3 == 0)
			{
				if(PCsvData.PayType != 3)
				{
					int _LimitCount = BuildingMgr.GetCountOf_BasicTable();
					int _MaxCount_0 = csvLoader.m_maxGrade.GetBuy_Mepa_Count(Global.m_MyInfo.GetLevel());
					
					if(_LimitCount == _MaxCount_0)
					{
						return false;
					}
				}
			}
			break;
		}

		return true;
	}

	// 캔디메이커는 하나만 사도록 변경함.
	public bool Is_GetCount_Candy_Maker(int _ItemCode)
	{
		// True only when the item is the candy maker and at least one is already built; any other
		// item code returns false without counting.
		if(_ItemCode != CDefine._Candy_Maker)
		{
			return false;
		}
		
		int _count = BuildingMgr.GetCountOf(_ItemCode);
		
		if(_count == 0)
		{
			return false;
		}

		return true;
	}

	// 잠금처리 부분
	void LockProcess()
	{
		// Clears any lock and hides the inventory button, then shows the first lock that applies.
		// Each rule is an else-if, so only one message appears. When both the level and decoration
		// requirements are unmet, the two messages are joined on two lines.
		string _LockString = string.Empty;
		string _LockString1 = string.Empty;
		string _LockString2 = string.Empty;
		ShowLockImage(false, string.Empty);
		if(m_GO_ui_shop_scroll_bt_goInven!=null){
			ObjLoader.SetLayer_Not_Render(m_GO_ui_shop_scroll_bt_goInven);
		}
		if(PCsvData.Buy_Limit_Type == 1
		   && PCsvData.Buy_Limit_Value > Global.m_MyInfo.GetLevel()
		   && PCsvData.Buy_Limit_Type_A == 2
		   && PCsvData.Buy_Limit_Value_A > Global.m_MyInfo.GetDecoPoint())
		{
			_LockString1 = string.Format(csvLoader.m_string_common.GetName(70000173), PCsvData.Buy_Limit_Value);
			_LockString2 = string.Format(csvLoader.m_string_common.GetName(70000229), PCsvData.Buy_Limit_Value_A);
			ShowLockImage(true, string.Format("{0}\n{1}", _LockString1, _LockString2));
		}
		else if(PCsvData.Buy_Limit_Type == 1 &&
		        PCsvData.Buy_Limit_Value > Global.m_MyInfo.GetLevel())
		{
			_LockString = string.Format(csvLoader.m_string_common.GetName(70000173), PCsvData.Buy_Limit_Value);
			ShowLockImage(true, _LockString );
		}
		else if(PCsvData.Buy_Limit_Type_A == 2 &&
		        PCsvData.Buy_Limit_Value_A > Global.m_MyInfo.GetDecoPoint())
		{
			_LockString = string.Format(csvLoader.m_string_common.GetName(70000229), PCsvData.Buy_Limit_Value_A);
			ShowLockImage(true, _LockString );
		}
		// 차우차우 구매체크
		else if(PCsvData.Type1 == 1 &&
			PCsvData.Type2 == 2 &&
			ChefStoreMgr.Checking_Buy_ChefStore(PCsvData.ItemID))
		{
			_LockString = csvLoader.m_string_common.GetName(70000851);
			ShowLockImage(true, _LockString);
		}
		// 차우차우 레시피 보유 체크
		else if(PCsvData.Type1 == 1 &&
			PCsvData.Type2 == 2 &&
			RecipeMgr.Checking_Hold_Chef(PCsvData.ItemID))
		{
			_LockString = csvLoader.m_string_common.GetName(70000852);
			ShowLockImage(true, _LockString);
		}
		else if(Is_GetCount_Candy_Maker(PCsvData.ItemID))
		{
			_LockString = csvLoader.m_string_common.GetName(70000895);
			ShowLockImage(true, _LockString);
		}
		else{
			switch(PCsvData.Type1)
			{
			case 0:
			case 5:
				if(PCsvData.Type3 == 4)
				{
					if(PCsvData.PayType != 3)
					{
						int _LimitCount = BuildingMgr.GetCountOf_BasicTable();
						int _MaxCount_0 = csvLoader.m_maxGrade.GetBuy_Mepa_Count(Global.m_MyInfo.GetLevel());
						
						if(_LimitCount == _MaxCount_0)
						{
							// The message names the next level that raises the table cap, taken
							// from GetPossibleLevel, which can be -1.
							_LockString = string.Format(csvLoader.m_string_common.GetName(70000173), GetPossibleLevel());
							ShowLockImage(true, _LockString);
						}
					}
				}
				break;
			case 1:
				if(PCsvData.Type2 == 0 &&
				   PCsvData.Type3 == 0)
				{
					if(PCsvData.PayType != 3)
					{
						int _LimitCount = BuildingMgr.GetCountOf_BasicTable();
						int _MaxCount_0 = csvLoader.m_maxGrade.GetBuy_Mepa_Count(Global.m_MyInfo.GetLevel());
						
						if(_LimitCount == _MaxCount_0)
						{
							_LockString = string.Format(csvLoader.m_string_common.GetName(70000173), GetPossibleLevel());
							ShowLockImage(true, _LockString);
						}
					}
				}
				break;
			}
		}

		// InvenProcess always runs last and may replace or clear the lock set above.
		InvenProcess();
	}

	// 장식 아이템 중에서 잠금에 장식 개수 표기하지 않도록 변경
	void ShowLockImage_byEquip(string _String)
	{
		// Marks an equipped item: shows the cover and text without the lock icon and hides the
		// preview button. Unlike ShowInventory, it leaves the inventory button hidden.
		m_IsLock = true;
		ObjLoader.SetLayer_UI( m_ui_shop_scroll_con_noBuy.gameObject );
		ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_img_lock.gameObject );
		ObjLoader.SetLayer_UI( m_ui_shop_scroll_txt_rock.gameObject );
		ObjLoader.SetLayer_Not_Render( m_GO_ui_shop_scroll_bt_preview );
		
		m_ui_shop_scroll_txt_rock.text = _String;
	}

	/// <summary>
	/// Adds the locks that depend on the player's state rather than the row's requirements: ad
	/// limits for free Type1 4 rows, globe expansion steps, and equipped or owned decoration items.
	/// Type1 3 rows are keyed by Type2, and Type1 0 rows with Type3 5 by the item_sg Type; both use
	/// the same cases.
	/// </summary>
	void InvenProcess()
	{
		if(PCsvData.Type1 == 4)
		{
			//타입4 일 때는 광고수에 따라 잠길지를 체크하기 위하여 스트링 입력해줌.
			if(PCsvData.PayType == 0)
			{
				// Example: with 5 of 5 ads watched, the row locks with empty text. At 4 of 5 it
				// unlocks, overriding any lock set earlier in LockProcess.
				if(Global.m_UnityAdsCount >= Global.m_UnityAdsMaxCount)
				{
					ShowLockImage(true, string.Empty);
				}
				else
				{
					ShowLockImage(false, string.Empty);
				}
			}
		}
		else if(PCsvData.Type1 == 0 &&
		        PCsvData.Type3 == 5)
		{
			D_item_sg_attribute._Data _PSvData = csvLoader.m_item_sg_attribute.GetData(PCsvData.ItemID);

			switch(_PSvData.Type)
			{
			case 0:
				// Expansion locks apply only when LockProcess set no lock. GetNextGlobeExpand 1
				// unlocks, 2 and 3 lock with messages 70000269 and 70000268, and any other value
				// leaves the state alone.
				if(!m_IsLock)
				{
					int _Expand = Global.m_MyInfo.GetNextGlobeExpand(PCsvData.ItemID);
					if(_Expand == 1)
					{
						ShowLockImage(false, string.Empty);
					}
					else if(_Expand == 2)
					{
						ShowLockImage(true, csvLoader.m_string_common.GetName(70000269));
					}
					else if(_Expand == 3)
					{
						ShowLockImage(true, csvLoader.m_string_common.GetName(70000268));
					}
				}
				break;
			case 2:
				// 적용
				// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
				if(Global.m_MyInfo.GetBackImage() == PCsvData.ItemID)
				{
					ShowLockImage_byEquip( csvLoader.m_string_common.GetName(70000011) );
				}
				// 구매완료
				// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
				else
				{
					// Equipped takes priority over owned. Each matching inventory entry calls
					// ShowInventory again with the same result.
					for(int i=0; i<InventoryMgr.GetDataCount(4); i++)
					{
						if(InventoryMgr.GetData(4,i).m_iItemID == PCsvData.ItemID)
						{
							ShowInventory(true, csvLoader.m_string_common.GetName(70000199) );
						}
					}
				}
				break;
			case 3:
				// 적용
				// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
				if(Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
				{
					ShowLockImage_byEquip( csvLoader.m_string_common.GetName(70000011) );
				}
				// 구매완료
				// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
				else
				{
					for(int i=0; i<InventoryMgr.GetDataCount(3); i++)
					{
						if(InventoryMgr.GetData(3,i).m_iItemID == PCsvData.ItemID)
						{
							ShowInventory(true, csvLoader.m_string_common.GetName(70000199) );
						}
					}
				}
				break;
			case 1:
				if(Util.IsLoging)
				{
					Util.Log("CDefine.ShopRenewalSnowgloveTypeEnum.Snowglove_Type");
				}
				// 적용
				// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
				if(Global.m_MyInfo.GetGlobeID() == PCsvData.ItemID)
				{
					if(Util.IsLoging)
					{
						Util.Log("적용");
						Util.Log("Global.m_MyInfo.GetGlobeID() : " + Global.m_MyInfo.GetGlobeID());
						Util.Log("PCsvData.ItemID : " + PCsvData.ItemID);
					}
					ShowLockImage_byEquip( csvLoader.m_string_common.GetName(70000011) );
				}
				// 구매완료
				// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
				else
				{
					for(int i=0; i<InventoryMgr.GetDataCount(2); i++)
					{
						if(InventoryMgr.GetData(2,i).m_iItemID == PCsvData.ItemID)
						{
							if(Util.IsLoging)
							{
								Util.Log("구매완료");
								Util.Log("Inven : " + InventoryMgr.GetData(2,i).m_iItemID);
								Util.Log("PCsvData.ItemID : " + PCsvData.ItemID);
							}
							ShowInventory(true, csvLoader.m_string_common.GetName(70000199) );
						}
					}
				}
				break;

			}
		}
		else if(PCsvData.Type1 == 3)
		{
			switch(PCsvData.Type2)
			{
			case 0:
				if(!m_IsLock)
				{
					int _Expand = Global.m_MyInfo.GetNextGlobeExpand(PCsvData.ItemID);
					if(_Expand == 1)
					{
						ShowLockImage(false, string.Empty);
					}
					else if(_Expand == 2)
					{
						ShowLockImage(true, csvLoader.m_string_common.GetName(70000269));
					}
					else if(_Expand == 3)
					{
						ShowLockImage(true, csvLoader.m_string_common.GetName(70000268));
					}
				}
				break;
			case 2:
				// 적용
				// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
				if(Global.m_MyInfo.GetBackImage() == PCsvData.ItemID)
				{
					ShowLockImage_byEquip( csvLoader.m_string_common.GetName(70000011) );
				}
				// 구매완료
				// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
				else
				{
					for(int i=0; i<InventoryMgr.GetDataCount(4); i++)
					{
						if(InventoryMgr.GetData(4,i).m_iItemID == PCsvData.ItemID)
						{
							ShowInventory(true, csvLoader.m_string_common.GetName(70000199) );
						}
					}
				}
				break;
			case 3:
				// 적용
				// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
				if(Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
				{
					ShowLockImage_byEquip( csvLoader.m_string_common.GetName(70000011) );
				}
				// 구매완료
				// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
				else
				{
					for(int i=0; i<InventoryMgr.GetDataCount(3); i++)
					{
						if(InventoryMgr.GetData(3,i).m_iItemID == PCsvData.ItemID)
						{
							ShowInventory(true, csvLoader.m_string_common.GetName(70000199) );
						}
					}
				}
				break;
			case 1:
				// 적용
				// 장착된 스노우 글러브와 구매한 아이템의 아이템코드가 같을 경우
				if(Global.m_MyInfo.GetGlobeID() == PCsvData.ItemID)
				{
					ShowLockImage_byEquip( csvLoader.m_string_common.GetName(70000011) );
				}
				// 구매완료
				// 인벤토리 안에 구매한 아이템코드가 존재하는 경우
				else
				{
					for(int i=0; i<InventoryMgr.GetDataCount(2); i++)
					{
						if(InventoryMgr.GetData(2,i).m_iItemID == PCsvData.ItemID)
						{
							ShowInventory(true, csvLoader.m_string_common.GetName(70000199) );
						}
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// When Type1 equals the category, shows the sale badge, writes the event rate to the balloon
	/// text and resets the item icon sprite. Otherwise it hides both the badge and the balloon. On
	/// a match, the balloon's own visibility is not changed here.
	/// </summary>
	void On_SmallIcon(int type)
	{
		if(PCsvData.Type1 == type)
		{
			ObjLoader.SetLayer_UI( m_ui_icon_new.gameObject );
			m_ui_shop_scroll_txt_balloon.text = Global.m_EventRate + string.Empty;
			m_Icon_img_obj.spriteName = PCsvData.UI_Icon_Name;
			m_Icon_img_obj.MakePixelPerfect();
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_ui_icon_new.gameObject );
			ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_balloon );
		}
	}

	/// <summary>
	/// Two-category version: on a match it sets the badge sprite to the New icon instead of
	/// touching the item icon.
	/// </summary>
	void On_SmallIcon(int type1, int type2)
	{
		if(PCsvData.Type1 == type1 || PCsvData.Type1 == type2)
		{
			ObjLoader.SetLayer_UI( m_ui_icon_new.gameObject );
			m_ui_shop_scroll_txt_balloon.text = Global.m_EventRate + string.Empty;

			m_ui_icon_new.spriteName = m_Shop_Icon_New_String;
			m_ui_icon_new.MakePixelPerfect();
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_ui_icon_new.gameObject );
			ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_balloon );
		}
	}
	
	/// <summary>
	/// Sale-event badge; cash rows never get one. Event codes map to categories as in CoinProcess,
	/// event 16 badges every row, and unknown codes hide the badge and balloon.
	/// </summary>
	void Buff_SmallIcon()
	{
		if(PCsvData.PayType != 3)
		{
			switch(Global.m_EventType)
			{
			case 16:
			{
				ObjLoader.SetLayer_UI( m_ui_icon_new.gameObject );
				m_ui_shop_scroll_txt_balloon.text = Global.m_EventRate + string.Empty;
				m_Icon_img_obj.spriteName = PCsvData.UI_Icon_Name;
				m_Icon_img_obj.MakePixelPerfect();
			}
				break;
				
			case 10:
				On_SmallIcon(0);
				break;
			case 11:
				On_SmallIcon(1);
				break;
			case 12:
				On_SmallIcon(2);
				break;
			case 13:
				On_SmallIcon(3);
				break;
			case 14:
				On_SmallIcon(5);
				break;
			case 15:
				On_SmallIcon(4);
				break;
			case 1011:
				On_SmallIcon(0, 1);
				break;
			case 1012:
				On_SmallIcon(0, 2);
				break;
			case 1013:
				On_SmallIcon(0, 3);
				break;
			case 1014:
				On_SmallIcon(0, 5);
				break;
			case 1015:
				On_SmallIcon(0, 4);
				break;
			case 1112:
				On_SmallIcon(1, 2);
				break;
			case 1113:
				On_SmallIcon(1, 3);
				break;
			case 1114:
				On_SmallIcon(1, 5);
				break;
			case 1115:
				On_SmallIcon(1, 4);
				break;
			case 1213:
				On_SmallIcon(2, 3);
				break;
			case 1214:
				On_SmallIcon(2, 5);
				break;
			case 1215:
				On_SmallIcon(2, 4);
				break;
			case 1315:
				On_SmallIcon(3, 4);
				break;
			case 1314:
				On_SmallIcon(3, 5);
				break;
			case 1415:
				On_SmallIcon(5, 4);
				break;
			default:
				ObjLoader.SetLayer_Not_Render( m_ui_icon_new.gameObject );
				ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_balloon );
				break;
			}
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_ui_icon_new.gameObject );
			ObjLoader.SetLayer_Not_Render( m_ui_shop_scroll_balloon );
		}
		
	}

	/*
	 * 0 -> none
	 * 1 -> Hot -> shop_icon_hot
	 * 2 -> New -> shop_icon_new
	 * 3 -> Event -> shop_icon_event
	 */
	void SmallIconProcess()
	{
		// TempNewFlag rows show only the sale-event badge. Otherwise Buff_SmallIcon runs first,
		// and a fixed Hot, New or Event badge from IsIcon is then forced visible with its own
		// sprite, overriding the event badge's sprite. None hides the badge before Buff_SmallIcon,
		// so an event badge can still show. IsIcon values outside 0 to 3 change nothing.
		if(PCsvData.TempNewFlag)
		{
			Buff_SmallIcon();
		}
		else
		{
			switch(PCsvData.IsIcon)
			{
			case (int)ShopNewEnum.None:
				ObjLoader.SetLayer_Not_Render( m_ui_icon_new.gameObject );
				Buff_SmallIcon();
				break;
			case (int)ShopNewEnum.Hot:
				Buff_SmallIcon();
				ObjLoader.SetLayer_UI( m_ui_icon_new.gameObject );
				m_ui_icon_new.spriteName = m_Shop_Icon_Hot_String;
				m_ui_icon_new.MakePixelPerfect();
				break;
			case (int)ShopNewEnum.New:
				Buff_SmallIcon();
				ObjLoader.SetLayer_UI( m_ui_icon_new.gameObject );
				m_ui_icon_new.spriteName = m_Shop_Icon_New_String;
				m_ui_icon_new.MakePixelPerfect();
				break;
			case (int)ShopNewEnum.Event:
				Buff_SmallIcon();
				ObjLoader.SetLayer_UI( m_ui_icon_new.gameObject );
				m_ui_icon_new.spriteName = m_Shop_Icon_Event_String;
				m_ui_icon_new.MakePixelPerfect();
				break;
			}
		}
	}
}
