/*
 * Keeps the gotcha session state that both gotcha screens share, in static fields: the deck table,
 * a streak that lowers prices, the free tries left, the last result and a shuffled card-to-item
 * list. Send_Action remembers the deck and card and builds a fresh random list. It then either
 * sends the action packet or, offline, calls Receive_Action directly. Receive_Action stores the
 * won item, reorders the list, raises the streak and tells the play screen to start revealing
 * cards. Get_Cost reads the streak, so prices read after a reply are already for the next try.
 * Initialize must run before anything reads m_pAttr.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GotchaMgr
{
    /// <summary>
    /// Tally with ten slots indexed by a result pair's _seq, filled by __Add_Log and printed with
    /// its total by __Log.
    /// </summary>
    public static int[] __Test_Count = new int[10];


    /// <summary>
    /// Tries made in a row this session. Each reply adds one and closing the play screen resets it
    /// to 0, and Get_Cost subtracts Continue_Price once per try.
    /// </summary>
    public static byte m_ContinueCount = 0;

    public static D_item_roulette_attribute._Data._Pair m_Result_Item;

    static byte m_Count_Of_Save_Chef;
    /// <summary>
    /// Free tries still available, derived in Set_Free_Count_Of_Trying.
    /// </summary>
    public static byte m_Opportunity_Free;

    /// <summary>
    /// Deck and card of the last action, kept so Receive_Action can use them for the reply.
    /// </summary>
    static byte m_Deck_Index = 0;
    static byte m_Card_Index = 0;

    /// <summary>
    /// Screens fetched from UiMain on first use.
    /// </summary>
    static C_ui_gotcha m_pUI = null;
    static C_ui_gotchaPlay m_pUI_Play = null;

    public static D_item_roulette_attribute m_pAttr;

    /// <summary>
    /// Maps a card slot to an item index in the deck and is rebuilt by every Send_Action.
    /// Refresh_UI_Detail reads it whenever _by_Shuffered_List is true.
    /// </summary>
    static List<byte> m_List_Random_Num;

    public static void __Add_Log(int _Type, int _Value)
    {
        // Looks up the pair in deck 0, whatever deck was played.
        D_item_roulette_attribute._Data._Pair pair = m_pAttr.Get_Pair_by_ItemCode(0, _Type, _Value);
        
        __Test_Count[pair._seq] ++;
    }

    public static void __Log()
    {
        int sum = 0;
        string str = "---------- Gotcha ------------- \n";
        for (int i = 0; i < 10; ++i)
        {
            str += __Test_Count[i] + " \n" ;
            sum += __Test_Count[i];
        }

        str += "---- total cnt = " + sum; 
        Util.LogError(str);

    }


    public static void Initialize()
    {
        // A saved-chef count of 0 makes every derived free count 0 until Set_Count_Of_Saving_Chef
        // sets another value.
        Set_Count_Of_Saving_Chef(0, "init");
        m_Opportunity_Free = 0;
        m_ContinueCount = 0;

        m_pAttr = csvLoader.m_item_roulette_attribute;
    }

    /// <summary>
    /// 무료인지.
    /// </summary>
    public static bool Is_FreeDeck(byte _Deck_Index)
    {
        D_item_roulette_attribute._Data Data = m_pAttr.GetData(_Deck_Index);
        // A deck missing from the table counts as not free.
        if (Data == null)
            return false;

        if (Data.Buy_Type == (int)D_item_roulette_attribute.eBuy_Type.Free)
            return true;

        return false;
    }

    /// <summary>
    /// 1. 무료 횟수 && 보유량 검사.
    /// </summary>
    /// <param name="_Deck_Index"></param>
    /// <returns></returns>
    public static bool Inspect_Buying(byte _Deck_Index)
    {
        D_item_roulette_attribute._Data Data = m_pAttr.GetData(_Deck_Index);
        Util.Log("Gotcha Inspect_Buying DeckIndex = " + _Deck_Index + 
            "\n Type = " + Data.Buy_Type + 
            "\n Cost = " + GotchaMgr.Get_Cost(_Deck_Index) + 
            "\n my Coin = " + Global.m_MyInfo.GetCoin() +
            "\n my Candy= " + Global.m_MyInfo.GetCandy() +
            "\n my Heart = " + Global.m_MyInfo.GetHeartPoint() +
            "\n Type = " + Data.Price + 
            "\n Opportunity = " + m_Opportunity_Free);
        
        bool retValue = false;

        // Each buy type compares the matching balance with Get_Cost, so a longer streak lowers the
        // amount needed. A type not listed returns false.
        switch (Data.Buy_Type)
        {
            case (int)D_item_roulette_attribute.eBuy_Type.Coin:
                if (Global.m_MyInfo.GetCoin() >= GotchaMgr.Get_Cost(_Deck_Index))
                    retValue = true;
                break;

            case (int)D_item_roulette_attribute.eBuy_Type.Candy:
                if (Global.m_MyInfo.GetCandy() >= GotchaMgr.Get_Cost(_Deck_Index))
                    retValue = true;
                break;

            case (int)D_item_roulette_attribute.eBuy_Type.Heart:
                if (Global.m_MyInfo.GetHeartPoint() >= GotchaMgr.Get_Cost(_Deck_Index))
                    retValue = true;
                break;

            // A free deck with no free tries falls back to candy at the deck's cost, which matches
            // Send_Action sending such a try as Candy.
            case (int)D_item_roulette_attribute.eBuy_Type.Free:
                if (m_Opportunity_Free > 0)
                    retValue = true;
                else if (Global.m_MyInfo.GetCandy() >= GotchaMgr.Get_Cost(_Deck_Index)) // 0개이면 candy로줄어든거 쓸수있음.
                    retValue = true;
                break;

            case (int)D_item_roulette_attribute.eBuy_Type.Powder:
                if (Global.m_MyInfo.GetPowderPoint() >= GotchaMgr.Get_Cost(_Deck_Index))
                    retValue = true;
                break;
            case (int)D_item_roulette_attribute.eBuy_Type.NewMepa:
                if (Global.m_MyInfo.Get_NewMepa() >= GotchaMgr.Get_Cost(_Deck_Index))
                    retValue = true;
                break;

            default:
                Util.Log("----- Gotcha BuyType Error  ");
                break;
        }

        return retValue;        
    }


    public static void Refresh_UI_Detail(byte _Deck_Index, int _Index,
        out GameObject _GO, Transform _Tran_Pos, UILabel _LB_Desc, bool _by_Shuffered_List)     
    {
        D_item_roulette_attribute._Data Data = m_pAttr.GetData(_Deck_Index);
        D_item_roulette_attribute._Data._Pair Pair;

        string resultStr = string.Empty;
        string resource_route = string.Empty;
        string resource_local = string.Empty;
        string iconName = string.Empty;
        int Index = _Index;

        // Card slot to item index: if the list starts 4, 7, then card 1 shows the deck's item 7.
        if (_by_Shuffered_List)
            Index = m_List_Random_Num[_Index];

        Pair = Data.Items[Index];

        resource_route = "UI_data/0_prefab/2_icon/shop/";
        resource_local = "ui_icon_coin0"; //default.

        // Currency rewards keep the default shop prefab and pick a sprite by amount; for example,
        // 7000 coins falls in the 5001 to 99999 band and gets icon_coin0_12. The title is the
        // amount followed by a unit text.
        switch ((D_item_roulette_attribute.eItem_Type)Pair._Type)
        {
            case D_item_roulette_attribute.eItem_Type.Coin:
                if (Pair._Value <= 5000)
                    iconName = "icon_coin0_11";
                else if (Pair._Value <= 99999)
                    iconName = "icon_coin0_12";
                else
                    iconName = "icon_coin0_14";

                resultStr = Pair._Value.ToString();
                resultStr += csvLoader.m_string_common.GetName(73000085);
                break;
            case D_item_roulette_attribute.eItem_Type.Candy:

                if (Pair._Value <= 10)
                    iconName = "icon_coin0_6";
                else if (Pair._Value <= 100)
                    iconName = "icon_coin0_21";
                else
                    iconName = "icon_coin0_8";

                resultStr = Pair._Value.ToString();
                resultStr += csvLoader.m_string_common.GetName(73000086);
                break;
            case D_item_roulette_attribute.eItem_Type.Gem:
                if (Pair._Value <= 800)
                    iconName = "icon_coin0_3";
                else if (Pair._Value <= 5000)
                    iconName = "icon_coin0_18";
                else
                    iconName = "icon_coin0_19";

                resultStr = Pair._Value.ToString();
                resultStr += csvLoader.m_string_common.GetName(73000087);

                break;
            case D_item_roulette_attribute.eItem_Type.HeartPoint:
                iconName = "icon_coin0_heart";
                resultStr = Pair._Value.ToString();
                resultStr += csvLoader.m_string_common.GetName(70000493);
                
                break;
            // Items load their own prefab from the item table, take its sprite name and use the
            // item's name as the title.
            case D_item_roulette_attribute.eItem_Type.Item:
                D_item_i_attribute._Data IItem;
                IItem = csvLoader.m_item_i_attribute.GetData(Pair._Value);

                resource_route = "UI_data/0_prefab/2_icon/shop/";
                resource_local = IItem.UI_Route;
                iconName = IItem.UI_Icon_Name;
                resultStr = csvLoader.m_string_item.GetName(Pair._Value);
                break;
            case D_item_roulette_attribute.eItem_Type.Powder:
                if (Pair._Value <= 500)
                    iconName = "icon_coin0_30";
                else if (Pair._Value <= 5000)
                    iconName = "icon_coin0_31";
                else
                    iconName = "icon_coin0_32";

                resultStr = Pair._Value.ToString();
                resultStr += csvLoader.m_string_common.GetName(70000885);
                break;
        }

        // For a type not handled here, iconName stays empty, so the default prefab keeps its own
        // sprite and the title is set empty.
        _GO = ObjLoader.Create(resource_route, resource_local, _Tran_Pos);
        Vector3 V = new Vector3();

        V = _GO.transform.localPosition;
        // Every created icon is placed at local z -5 under its parent.
        V.z = -5f;
        _GO.transform.localPosition = V;

        // The label is optional; a null label only skips the title.
        if (_LB_Desc)
            _LB_Desc.text = resultStr;


        UISprite Sp = _GO.GetComponent<UISprite>();
        if (iconName != string.Empty)
        {
            Sp.Set(iconName);
        }
    }

    public static void Send_Load()
    {
        // Online sends the load packet; offline answers at once with a count of 1.
        if (Global.__IsOnlineMode)
        {
            PK_CM_LOAD_FREE_GOTCHA P = new PK_CM_LOAD_FREE_GOTCHA();
            P.Send();
            P = null;
        }
        else
            Receive_Load(1);
    }

    public static void Receive_Load(byte _Count)
    {
        // Turns the reported count into free tries left and shows them on the gotcha screen.
        Set_Free_Count_Of_Trying(_Count);

        if (m_pUI == null)
            m_pUI = (C_ui_gotcha)UiMain.Get(eUI.Gotcha);

        m_pUI.Refresh_FreeCount(m_Opportunity_Free);
    }

    public static int Get_Cost(byte _Deck_Index)
    {
        D_item_roulette_attribute._Data Data = m_pAttr.GetData(_Deck_Index);

        // For example, Price 1000, Continue_Price 100 and a streak of 2 give 800, and a Low_Price
        // of 900 then raises the result to 900.
        int Cost = Data.Price - (m_ContinueCount * Data.Continue_Price);

        Util.Log("GetCost Deck Index = " + _Deck_Index + "\n Price =" + Data.Price + "\n m_ContinueCount=" + m_ContinueCount + "/ ContinuePrice =" + Data.Continue_Price + "\n Price - (ContinueCount*ContinuePrice) = " + Cost + "\n LowPrice =" + Data.Low_Price);

        if (Cost < Data.Low_Price)
            Cost = Data.Low_Price;

        return Cost;
    }

    public static void Send_Action(byte _Deck_Index, byte _Card_Index)
    {
        // The loading display stays up until Receive_Action hides it.
        UiMain.Show_Loading(true);

        m_Deck_Index = _Deck_Index;
        m_Card_Index = _Card_Index;

        // A new mapping for each try, so card contents change between rounds.
        m_List_Random_Num = Util.Get_Random_Number_List(0,10);



        D_item_roulette_attribute._Data Data;

        Data = m_pAttr.GetData(_Deck_Index);

        Util.Log("Send Action_Gotcha _Deck Index=" + _Deck_Index + "/ Card Index =" + _Card_Index);

        // Online sends the action packet; offline answers at once with free count 1, type 0 and
        // value 10.
        if (Global.__IsOnlineMode)
        {
            PK_CM_ACTION_GOTCHA P = new PK_CM_ACTION_GOTCHA();

            // Read before Receive_Action raises the streak, so the value sent is the price of this
            // try.
            int cost = Get_Cost(_Deck_Index);

            P.byGotchaType = Data.Index;
            P.byStraightCount = m_ContinueCount;
            
            P.byBuy_Type = Data.Buy_Type;

            // With no free tries left, the try is paid as Candy at the same cost Inspect_Buying
            // checked.
            if (Data.Buy_Type == (int)D_item_roulette_attribute.eBuy_Type.Free
                && m_Opportunity_Free == 0)
            {
                P.byBuy_Type = (int)D_item_roulette_attribute.eBuy_Type.Candy;
                //재화로 전환한다.
            }

            P.iBuy_Value = cost;
            P.Send();
            P = null;
        }
        else
            Receive_Action(1, 0, 10);
    }

    public static void Receive_Action(byte _Free_Count_Of_Trying, int _Type, int _Value)
    {
        UiMain.Show_Loading(false);

        D_item_roulette_attribute._Data._Pair Pair;

        // The reply's type and value are matched to a pair in the played deck. Its _seq and the
        // chosen card index are then passed to Util.Swap_by_Value to reorder m_List_Random_Num
        // before any card reads it.
        Pair = m_pAttr.Get_Pair_by_ItemCode(m_Deck_Index, _Type, _Value);

        m_Result_Item = Pair;

        Util.Log("Send Action_Gotcha\n_Deck Index=" + m_Deck_Index + "/ Card Index =" + m_Card_Index + "\n Seq =" + Pair._seq + "\n Type =" + Pair._Type + "\n Value =" + Pair._Value);

        //숫자 순서로 픽업됨.
        Util.Swap_by_Value(ref m_List_Random_Num, m_Card_Index, Pair._seq);

        // Raising the streak here lowers Get_Cost for the next try, which the result popup then
        // shows.
        ++m_ContinueCount;
        Set_Free_Count_Of_Trying(_Free_Count_Of_Trying);

        if (m_pUI_Play == null)
            m_pUI_Play = (C_ui_gotchaPlay)UiMain.Get(eUI.GotchaPlay);

        // Starts the reveal on the play screen. The list has been reordered by this point, so
        // Set_Item_OnFront reads the final mapping.
        m_pUI_Play.SetState_Open_All_Card();

        if (m_pUI == null)
            m_pUI = (C_ui_gotcha)UiMain.Get(eUI.Gotcha);

        m_pUI.Refresh_FreeCount(m_Opportunity_Free);
    }

    public static void Set_Count_Of_Saving_Chef(byte _Count, string _desc)
    {
        m_Count_Of_Save_Chef = _Count;
    }

    static void Set_Free_Count_Of_Trying(byte _Count)
    {
        // Free tries are the saved-chef count minus the reported count, floored at 0. With 3
        // saved, a count of 1 leaves 2, and a count of 3 or more leaves 0, which also keeps the
        // byte subtraction from wrapping.
        if (_Count >= m_Count_Of_Save_Chef)
            m_Opportunity_Free = 0;
        else
            m_Opportunity_Free = (byte)(m_Count_Of_Save_Chef - _Count);
    }

    public static void Release()
    {
    }
}
