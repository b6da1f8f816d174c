/*
 * Runs a preview popup for one shop entry at a time, kept in m_ShopCode. Show and Refresh look up
 * the entry's row and show the buy and cancel buttons. For music entries they start a preview and
 * hide buy if that track is already the player's music; other types go straight to Show_Buy_Popup.
 * They then write the price text for the entry's pay type. Buying runs CoinProcess, which compares
 * the cost with the matching balance: success sends PK_CM_BUY_ETC_ITEM, and a failure code picks a
 * message box. PCsvData is shared and overwritten by every lookup, so Get_Event_Cost prices
 * whichever row was read last.
 */
using UnityEngine;

public class Shop_Preview_popup : MonoBehaviour
{
    private GameObject m_MainObj;
    private UILabel m_ui_shop_txt_coin;
    private UISprite m_ui_icon_pr_expand0;
    private GameObject m_ui_shop_bt_buy;
    private GameObject m_ui_shop_bt_cancel;

    /// <summary>
    /// The field initializer reads the loader's table when the component is created, so the table
    /// must already be loaded by then.
    /// </summary>
    D_shop_renewal_attribute pCsv = csvLoader.m_shop_renewal_attribute;
    D_shop_renewal_attribute._Data PCsvData;
    /// <summary>
    /// 0 means no entry. Show, Refresh and Show_Buy_Popup_After_Inspect_Type stop early on 0.
    /// </summary>
    private int m_ShopCode = 0;
    protected GameMain m_GameMain;

    public void Set(GameObject _MainObj)
    {
        m_MainObj = _MainObj;
        this.m_ui_shop_txt_coin = Util.FindChild(m_MainObj, "ui_shop_txt_coin").GetComponent<UILabel>();
        this.m_ui_icon_pr_expand0 = Util.FindChild(m_MainObj, "ui_icon_pr_expand0").GetComponent<UISprite>();
        this.m_ui_shop_bt_buy = Util.FindChild(m_MainObj, "ui_shop_bt_buy");
        this.m_ui_shop_bt_cancel = Util.FindChild(m_MainObj, "ui_shop_bt_cancel");        
    }

	/// <summary>
	/// Points every button message in the popup, inactive ones included, at this component, using
	/// the button object's own name as the method name. Handler names such as ui_shop_bt_buy must
	/// therefore match the button names exactly.
	/// </summary>
	public void SetInvoke(){
		Component[] InvokeCom = m_MainObj.transform.GetComponentsInChildren(typeof(UIButtonMessage), true);
		
		foreach(Component COM in InvokeCom)
		{
			UIButtonMessage UiBtn = COM.GetComponent<UIButtonMessage>();
			UiBtn.target = this.gameObject;
			UiBtn.functionName = COM.gameObject.name;
		}
	}

    void ui_shop_bt_cancel()
    {
        Util.Log("ui_shop_bt_buy");
        Show(false, 0);
    }

    private int Get_MagicPowder_Cost()
    {
        // Candy price: 15 per previous upgrade plus 15. For example, 2 upgrades give 45.
        return 15 * Global.m_MyInfo.byMaxPowder_UpgradeCount + 15;        
    }

    private int Get_Event_Cost()
    {
        // For the listed event types, the price is reduced by m_EventRate percent and truncated
        // toward zero. Price 100 at rate 15 gives 85; price 99 at rate 15 gives (int)84.15 = 84.
        // Every other event type pays the full table price.
        switch (Global.m_EventType)
        {
            case 13:
            case 16:
            case 1314:
            case 1315:
            case 1013:
            case 1113:
            case 1213:
                return (int)(PCsvData.Price - PCsvData.Price * (Global.m_EventRate / 100.0f));
        }
        return (int)PCsvData.Price;
    }

    private int CoinProcess(int ShopCode)
    {
        // Returns 1 when the entry is affordable or its pay type needs no check (0 and 3).
        // Otherwise it returns -1 for coin, -2 for candy, -3 for heart points, -6 for the
        // Get_NewMepa balance, and -4 for a pay type not listed. The comparison is strict, so a
        // balance equal to the cost passes.
        PCsvData = pCsv.GetData(ShopCode);        
        switch (PCsvData.PayType)
        {
            case 0:
                return 1;               
            case 1:
                if (Get_Event_Cost() > Global.m_MyInfo.GetCoin())                            
                    return -1;
                return 1;                
            case 2:
                // For this Type1/Type2/Type3 combination, the cost comes from the upgrade count
                // instead of the table price, and no event discount applies.
                if (PCsvData.Type1 == 4 && PCsvData.Type2 == 3 && PCsvData.Type3 == 0 )
                {
                    int _CandyCost = Get_MagicPowder_Cost();
                    if (_CandyCost > Global.m_MyInfo.GetCandy())
                        return -2; 
                    return 1;
                }
                if (Get_Event_Cost() > Global.m_MyInfo.GetCandy())
                    return -2;
                return 1;                
            case 3: return 1;
            case 4:
                if (Get_Event_Cost() > Global.m_MyInfo.GetHeartPoint())
                    return -3;
                return 1;
            case 6:                
                if (Get_Event_Cost() > Global.m_MyInfo.Get_NewMepa())    // 메파 코인이 부족하네요.
                    return -6;
                return 1;            
        }

        return -4;
    }

    public void ui_shop_bt_buy()
    {
        Util.Log("ui_shop_bt_buy");
        // The popup is hidden whichever way the check goes. A code of -4 closes it without any
        // message.
        int iRETCoinProcess = CoinProcess(m_ShopCode);

        if (iRETCoinProcess == 1)
        {
            PK_CM_BUY_ETC_ITEM Packet = new PK_CM_BUY_ETC_ITEM();
            Packet.iShopID = m_ShopCode;

            Util.Log("PK_CM_BUY_ETC_ITEM Send : " + m_ShopCode);
            Packet.Send();
            Packet = null;
            Show(false, 0);
        }
        else
        {            
            Show(false, 0);
            if (iRETCoinProcess == -1)
            {
                MsgBox.Popup(70000000);
            }
            else if (iRETCoinProcess == -2)
            {
                MsgBox.Popup_NotEnough_Candy(0);                
            }
            else if (iRETCoinProcess == -3)
            {
                MsgBox.Popup(70000224);
            }
            else if (iRETCoinProcess == -6)     // 메파 코인이 부족
            {
                MsgBox.Popup(70000881);
            }

            
        }
    }

    public void Refresh()
    {
        // Repeats Show's layout for the current m_ShopCode without changing visibility. Since
        // Show(false, 0) sets m_ShopCode to 0, Refresh does nothing once the popup has been closed
        // that way.
        if (m_ShopCode == 0) return;

        PCsvData = pCsv.GetData(m_ShopCode);
        ObjLoader.SetLayer_UI(m_ui_shop_bt_buy);
        ObjLoader.SetLayer_UI(m_ui_shop_bt_cancel);
        // For Type1 0, only Type3 5 is handled, and it uses the item table's Type. Other Type1
        // values switch on the row's Type2. Types outside 0 to 3 get no icon, preview or buy
        // popup.
        if (PCsvData.Type1 == 0)
        {
            if (PCsvData.Type3 == 5)
            {
                D_item_sg_attribute._Data Item = csvLoader.m_item_sg_attribute.GetData(PCsvData.ItemID);
                switch (Item.Type)
                {
                    case 0: Show_Buy_Popup(m_ShopCode); break;
                    case 1: Show_Buy_Popup(m_ShopCode); break;
                    case 2: Show_Buy_Popup(m_ShopCode); break;
                    case 3:
                        m_ui_icon_pr_expand0.spriteName = "pr_sn_music0_0";
                        m_ui_icon_pr_expand0.MakePixelPerfect();
                        BG_EtcMgr.Play_PrivewBGM(PCsvData.ItemID);

                        if (Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
                        {
                            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_buy);
                        }
                        break;
                }
            }
        }
        else
        {
            switch (PCsvData.Type2)
            {
                case 0: Show_Buy_Popup(m_ShopCode); break;
                case 1: Show_Buy_Popup(m_ShopCode); break;
                case 2: Show_Buy_Popup(m_ShopCode); break;
                case 3:
                    m_ui_icon_pr_expand0.spriteName = "pr_sn_music0_0";
                    m_ui_icon_pr_expand0.MakePixelPerfect();
                    BG_EtcMgr.Play_PrivewBGM(PCsvData.ItemID);

                    if (Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
                    {
                        ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_buy);
                    }
                    break;
            }
        }

        // Pay type 0 shows a fixed string. Pay type 3 and unlisted types leave the label's
        // previous text.
        switch (PCsvData.PayType)
        {
            case 0:
                m_ui_shop_txt_coin.text = csvLoader.m_string_common.GetName(70000160);
                break;
            case 1:
                m_ui_shop_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000251), Get_Event_Cost());
                break;
            case 2:
                m_ui_shop_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000253), Get_Event_Cost());
                break;
            case 4:
                m_ui_shop_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000255), Get_Event_Cost());
                break;
            case 6:
                m_ui_shop_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000882), Get_Event_Cost());
                break;

        }
    }

    public void Show(bool IsShowFlag, int ShopCode)
    {        
        // The code is stored before the early return, so Show(false, 0) clears it. A code of 0
        // only changes visibility.
        m_ShopCode = ShopCode;
        if (IsShowFlag)
            ObjLoader.SetLayer_UI(m_MainObj);
        else
            ObjLoader.SetLayer_Not_Render(m_MainObj);

        if (ShopCode == 0) return;
        

        PCsvData = pCsv.GetData(ShopCode);
        ObjLoader.SetLayer_UI(m_ui_shop_bt_buy);
        ObjLoader.SetLayer_UI(m_ui_shop_bt_cancel);
        // For types 0 to 2, the buy confirmation opens while the preview stays visible.
        if (PCsvData.Type1 == 0)
        {
            if (PCsvData.Type3 == 5)
            {
                D_item_sg_attribute._Data Item = csvLoader.m_item_sg_attribute.GetData(PCsvData.ItemID);
                switch (Item.Type)
                {
                    case 0: Show_Buy_Popup(m_ShopCode); break;
                    case 1: Show_Buy_Popup(m_ShopCode); break;
                    case 2: Show_Buy_Popup(m_ShopCode); break;
                    case 3:
                        m_ui_icon_pr_expand0.spriteName = "pr_sn_music0_0";
                        m_ui_icon_pr_expand0.MakePixelPerfect();
                        BG_EtcMgr.Play_PrivewBGM(PCsvData.ItemID);

                        if (Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
                        {
                            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_buy);
                        }
                        break;
                }
            }
        }
        else
        {
            switch (PCsvData.Type2)
            {
                case 0: Show_Buy_Popup(m_ShopCode); break;
                case 1: Show_Buy_Popup(m_ShopCode); break;
                case 2: Show_Buy_Popup(m_ShopCode); break;
                case 3:
                    m_ui_icon_pr_expand0.spriteName = "pr_sn_music0_0";
                    m_ui_icon_pr_expand0.MakePixelPerfect();
                    BG_EtcMgr.Play_PrivewBGM(PCsvData.ItemID);

                    if (Global.m_MyInfo.GetBackMusic() == PCsvData.ItemID)
                    {
                        ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_buy);
                    }
                    break;
            }
        }

        switch (PCsvData.PayType)
        {
            case 0:
                m_ui_shop_txt_coin.text = csvLoader.m_string_common.GetName(70000160);
                break;
            case 1:
                m_ui_shop_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000251), Get_Event_Cost());
                break;
            case 2:
                m_ui_shop_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000253), Get_Event_Cost());
                break;
            case 4:
                m_ui_shop_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000255), Get_Event_Cost());
                break;
            case 6:
                m_ui_shop_txt_coin.text = string.Format(csvLoader.m_string_common.GetName(70000882), Get_Event_Cost());
                break;

        }
    }

    

    /// <summary>
    /// Routes an entry: types 0 to 2 go straight to the confirmation box, type 3 opens this
    /// preview, and any other type does nothing.
    /// </summary>
    public void Show_Buy_Popup_After_Inspect_Type(int _ShopCode)
    {
        if (_ShopCode == 0) return;
        PCsvData = pCsv.GetData(_ShopCode);
        if (PCsvData.Type1 == 0)
        {
            if (PCsvData.Type3 == 5)
            {
                D_item_sg_attribute._Data Item = csvLoader.m_item_sg_attribute.GetData(PCsvData.ItemID);
                switch (Item.Type)
                {
                    case 0: Show_Buy_Popup(_ShopCode); break;
                    case 1: Show_Buy_Popup(_ShopCode); break;
                    case 2: Show_Buy_Popup(_ShopCode); break;
                    case 3: Show(true, _ShopCode); break;
                }
            }
        }
        else
        {
            switch (PCsvData.Type2)
            {
                case 0: Show_Buy_Popup(_ShopCode); break;
                case 1: Show_Buy_Popup(_ShopCode); break;
                case 2: Show_Buy_Popup(_ShopCode); break;
                case 3: Show(true, _ShopCode); break;
            }
        }
    }

    public void Show_Buy_Popup(int _ShopCode)
    {
        // The code is stored first because __CallBack_Buy, which runs later from the Yes/No box,
        // sends m_ShopCode. If m_ShopCode changes before the answer, the new code is the one sent.
        m_ShopCode = _ShopCode;
        int iRETCoinProcess = CoinProcess(m_ShopCode);
        if (iRETCoinProcess == 1)
        {
            MsgBox.Popup(70000524, ePopupStyle.YesNo, __CallBack_Buy);
        }
        else
        {
            if (iRETCoinProcess == -1)
            {
                MsgBox.Popup(70000000);
            }
            else if (iRETCoinProcess == -2)
            {
                MsgBox.Popup_NotEnough_Candy(0);                
            }
            else if (iRETCoinProcess == -3)
            {
                MsgBox.Popup(70000224);
            }
            else if (iRETCoinProcess == -6)         // 메파 코인이 부족
            {
                MsgBox.Popup(70000881);
            }
        }
    }

    void __CallBack_Buy(bool _Is)
    {
        // Answering No sends nothing. Answering Yes sends without running CoinProcess again and
        // leaves the preview's visibility unchanged.
        if (false == _Is)
        {
            return;
        }

        PK_CM_BUY_ETC_ITEM Packet = new PK_CM_BUY_ETC_ITEM();
        Packet.iShopID = m_ShopCode;

        Util.Log("PK_CM_BUY_ETC_ITEM Send : " + m_ShopCode);
        Packet.Send();
        Packet = null;  
    }

}
