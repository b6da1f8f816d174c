/*
 * Builds and runs the deck screen: Initialize creates one scroll button per row of the roulette
 * attribute table, wires its deck and info clicks back to this class by method name with the row
 * index as a string, and records each deck's cost label and lock overlay. Prices come from the
 * table and are reduced by Global.m_EventRate percent when Global.m_EventType is 50. The deck with
 * buy type 5 is the free deck, whose label and lock follow GotchaMgr.m_Opportunity_Free. Open
 * hides all locks, asks GotchaMgr to load and reprices, while Show and Hide switch camera scroll,
 * zoom, guests and building guides off and on around the screen.
 */
using UnityEngine;

public class C_ui_gotcha : UiBase
{
    /// <summary>
    /// Number of detail slots in the info popup, independent of how many decks the table defines.
    /// </summary>
    const int MaxCardCount = 10; //캐릭 종류

    enum eLB
    {
        FreeCount,
        _Max
    }

    GameObject m_GO_Info_Popup;

    GameObject[] m_GO_Info = new GameObject[MaxCardCount];
    Transform[] m_Trans_Info_Pos = new Transform[MaxCardCount];
    UILabel[] m_LB_Info_Title = new UILabel[MaxCardCount];
    /// <summary>
    /// Holds only the free-count label, taken from the buy type 5 deck; it stays null when no deck
    /// has that type.
    /// </summary>
    UILabel[] m_LB = new UILabel[(int)eLB._Max];

    UIDraggablePanel m_pDraggablePanel;
    UIPanel m_pPanel;
    UIGrid m_pGrid;
    GameObject[] m_GO_Card_Dec;
    GameObject[] m_GO_Lock;
    /// <summary>
    /// Cost labels in deck creation order, so Alter_Price can treat entry i as table row i.
    /// </summary>
    System.Collections.Generic.List<UILabel> m_pLB_Cost = new System.Collections.Generic.List<UILabel>();

    GameObject m_GO_Free_Lock;
    int m_Cost_Of_Free_Out;

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        m_GO_Info_Popup = Util.FindChild(m_pGO, "ui_gotcha_info");

        for (int i = 0; i < MaxCardCount; i++)
        {
            m_GO_Info[i] = null;
            m_Trans_Info_Pos[i] = Util.FindChild(m_pGO, string.Concat("ui_gotcha_infoObj", i)).transform;
            m_LB_Info_Title[i] = Util.FindChild(m_pGO, string.Concat("ui_gotcha_txt_objTitle", i)).GetComponent<UILabel>();
        }

        m_pGrid = Util.FindChild(m_pGO, "ui_gotcha_scroll_grid").GetComponent<UIGrid>();
        m_pDraggablePanel = Util.FindChild(m_pGO, "ui_gotcha_scroll_panel").GetComponent<UIDraggablePanel>();
        m_pPanel = Util.FindChild(m_pGO, "ui_gotcha_scroll_panel").GetComponent<UIPanel>();

        // One deck per table row; the deck and lock arrays are sized to that count.
        int _DecCount = csvLoader.m_item_roulette_attribute.Count_Of();
        m_GO_Card_Dec = new GameObject[_DecCount];
        m_GO_Lock = new GameObject[_DecCount];

        for (int i = 0; i < _DecCount; ++i)
            Add_Card_Deck(i);

        // The grid is laid out only after all items are added, then the panel is refreshed and
        // dragging is kept inside its bounds.
        m_pGrid.Reposition();
        m_pPanel.Refresh();
        m_pDraggablePanel.RestrictWithinBounds(false);

        for (int i = 0; i < _DecCount; ++i)
        {
            // Each deck has four background sprites, bg0 to bg3, all set to the sprite named after
            // the deck index, e.g. deck 2 uses "gotcha_img_2".
            for (int k = 0; k < 4; k++)
            {
                UISprite Sp_ = Util.FindChild(m_GO_Card_Dec[i], "ui_gotcha_scroll_img_bg" + k).GetComponent<UISprite>();
                Sp_.Set("gotcha_img_" + i);
            }
        }

        Initialize_text(m_pGO, "ui_gotcha_txt_data", 70000715);
        Initialize_text(m_pGO, "ui_gotcha_txt_infoData", 70000716);

        ObjLoader.SetInvoke(m_pGO.transform, m_pGO.transform);
    }

    public void Alter_Price()
    {
        string _DataString = string.Empty;

        for (int i = 0; i < m_pLB_Cost.Count; i++)
        {
            float _Price = 0.0f;
            D_item_roulette_attribute._Data _data = csvLoader.m_item_roulette_attribute.GetData(i);
            _DataString = string.Empty;

            if (Global.m_EventType == 50)
                _Price = _data.Price - _data.Price * (Global.m_EventRate / 100f);
            else
                _Price = _data.Price;

            // Buy types 3 and 5 set no text here, so their string stays empty.
            switch (_data.Buy_Type)
            {
                case 1:
                    _DataString = FIcon._CoinIcon() + (int)_Price;
                    break;
                case 2:
                    _DataString = FIcon._CandyIcon() + (int)_Price;
                    break;
                case 4:
                    _DataString = FIcon._HeartPoint() + (int)_Price;
                    break;
                case 6:
                    _DataString = FIcon._MagicPowder() + (int)_Price;
                    break;
                case 7:
                    _DataString = FIcon._NewMepa() + (int)_Price;
                    break;
            }

            m_pLB_Cost[i].text = _DataString;

            // The free deck's cost label doubles as the free-count label, so Refresh_FreeCount
            // replaces its empty text with the remaining chances.
            if (_data.Buy_Type == 5)
            {
                m_LB[(int)eLB.FreeCount] = m_pLB_Cost[i];

                if (Global.m_EventType != 50)
                    m_Cost_Of_Free_Out = _data.Price;
                else
                    m_Cost_Of_Free_Out = (int)(_data.Price - _data.Price * (Global.m_EventRate / 100f));

                Refresh_FreeCount(GotchaMgr.m_Opportunity_Free);
            }
        }
    }

    void Add_Card_Deck(int _Deck_index)
    {
        D_item_roulette_attribute._Data _data = csvLoader.m_item_roulette_attribute.GetData(_Deck_index);

        GameObject _Ret = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_gotcha_scroll_bt1");
        m_GO_Card_Dec[_Deck_index] = _Ret;
        m_GO_Lock[_Deck_index] = Util.FindChild(m_GO_Card_Dec[_Deck_index], "ui_gotcha_scroll_img_disable");

        UIButtonMessage _UIButtonMessage = _Ret.GetComponent<UIButtonMessage>();
        // UIButtonMessage calls these methods by name with the index string; both handlers parse
        // it with byte.Parse, so deck indexes must fit in 0 to 255.
        _UIButtonMessage.functionName = "OnClick_Card_Deck";
        _UIButtonMessage.functionParam = _Deck_index.ToString();

        GameObject _InfoButton = Util.FindChild(_Ret, "ui_gotcha_scroll_bt_info");
        _UIButtonMessage = _InfoButton.GetComponent<UIButtonMessage>();
        _UIButtonMessage.functionName = "OnClick_Info";
        _UIButtonMessage.functionParam = _Deck_index.ToString();

        UILabel _DeckCost = Util.FindChild(_Ret, "ui_gotcha_scroll_txt_coin").GetComponent<UILabel>();

        string _DataString = string.Empty;

        float _Price = 0.0f;

        if (Global.m_EventType == 50)
            _Price = _data.Price - _data.Price * (Global.m_EventRate / 100f);
        else
            _Price = _data.Price;

        switch (_data.Buy_Type)
        {
            case 1:
                _DataString = FIcon._CoinIcon() + (int)_Price;
                break;
            case 2:
                _DataString = FIcon._CandyIcon() + (int)_Price;
                break;
            case 4:
                _DataString = FIcon._HeartPoint() + (int)_Price;
                break;
            case 6:
                _DataString = FIcon._MagicPowder() + (int)_Price;
                break;
            case 7:
                _DataString = FIcon._NewMepa() + (int)_Price;
                break;
        }

        _DeckCost.text = _DataString;
        // Added in creation order, which keeps m_pLB_Cost[i] aligned with table row i.
        m_pLB_Cost.Add(_DeckCost);

        if (_data.Buy_Type == 5)
        {
            m_LB[(int)eLB.FreeCount] = _DeckCost;
            // Only the free deck's lock is tracked separately, so Refresh_FreeCount can toggle it.
            m_GO_Free_Lock = m_GO_Lock[_Deck_index];

            if (Global.m_EventType != 50)
                m_Cost_Of_Free_Out = _data.Price;
            else
                m_Cost_Of_Free_Out = (int)(_data.Price - _data.Price * (Global.m_EventRate / 100f));

            Refresh_FreeCount(GotchaMgr.m_Opportunity_Free);
        }

        GameObject _Time = Util.FindChild(_Ret, "ui_gotcha_scroll_time");

        // A description key of 0 means the deck has no time text, so the whole time block is
        // hidden.
        if (0 == _data._Description)
            ObjLoader.Show_UI(_Time, false);
        else
        {
            UILabel _LabelTime = Util.FindChild(_Ret, "ui_gotcha_scroll_txt_time").GetComponent<UILabel>();
            _LabelTime.text = csvLoader.m_string_common.GetName(_data._Description);
        }

        UILabel _LTitle = Util.FindChild(_Ret, "ui_gotcha_scroll_txt_title").GetComponent<UILabel>();
        _LTitle.text = csvLoader.m_string_common.GetName(_data._Deck_StringNo);

        m_pGrid.AddItem(_Ret.transform);
    }

    public void Refresh_FreeCount(byte _Opportunity)
    {
        string _Count = string.Empty;

        if (_Opportunity > 0)
        {
            // Example: 3 chances give the string-table text plus " x 3" and hide the free lock; 0
            // chances clear the text and show the lock.
            _Count = csvLoader.m_string_common.GetName(73000060) + " x " + _Opportunity;

            if (m_GO_Free_Lock != null)
                ObjLoader.Show_UI(m_GO_Free_Lock, false);
        }
        else
        {
            _Count = string.Empty;

            if (m_GO_Free_Lock != null)
                ObjLoader.Show_UI(m_GO_Free_Lock, true);
        }

        if (m_LB[(int)eLB.FreeCount] != null)
            m_LB[(int)eLB.FreeCount].text = _Count;
    }

    public void OnClick_Info(string _selectIndex)
    {
        Util.Log("----OnClick_Info----- = " + _selectIndex);
        byte _Deck_index = byte.Parse(_selectIndex);
        Show_Info(true, _Deck_index);
    }

    public void OnClick_Card_Deck(string _selectIndex)
    {
        Util.Log("----OnClick_Card_Deck----- = " + _selectIndex);

        byte _Deck_index = byte.Parse(_selectIndex);

        // GotchaMgr decides whether the deck can be bought; if not, a message popup is shown
        // instead of the play screen.
        if (GotchaMgr.Inspect_Buying(_Deck_index))
            UiMain.Open_Gotcha_Play(_Deck_index);
        else
            MsgBox.Popup(70000513);
    }

    public override void Show()
    {
        base.Show();
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);
        GuestMgr.Hide_All();
        BuildingMgr.GuideShow(false);

        // The friend list is hidden while this screen is open.
        UiMain.Hide_FriendList();
    }

    public void Open()
    {
        Show_Info(false, 0);
        GotchaMgr.Send_Load();

        int _Max = csvLoader.m_item_roulette_attribute.Count_Of();

        for (int i = 0; i < _Max; i++)
        {
            // Every lock is hidden here, including the free deck's; Alter_Price then calls
            // Refresh_FreeCount, which shows the free lock again when no free chances remain.
            if (m_GO_Lock[i] != null)
                ObjLoader.Show_UI(m_GO_Lock[i], false);
        }

        Alter_Price();
    }

    public override void Hide()
    {
        base.Hide();
        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);
        GuestMgr.Show_All_By_Zoom();
        BuildingMgr.GuideShow(true);

        UiMain.Hide_UnderBt();
    }

    public void ui_gotcha_bt_end()
    {
        Hide();

        //무료회차 있으면 가슴 팔딱
        if (GotchaMgr.m_Opportunity_Free > 0)
            GuestMgr.Show_All_Chef_Icon(true);
        else
            GuestMgr.Show_All_Chef_Icon(false);
    }

    public void ui_gotcha_bt_closeInfo()
    {
        Show_Info(false, 0);
    }

    void Show_Info(bool _Is, byte _SelectedIndex)
    {
        ObjLoader.Show_UI(m_GO_Info_Popup, _Is);

        if (_Is)
        {
            for (int i = 0; i < MaxCardCount; i++)
            {
                // Each of the ten slots destroys its previous object before GotchaMgr creates a
                // new one through the out parameter for the selected deck.
                ObjLoader.Destroy(m_GO_Info[i]);
                GotchaMgr.Refresh_UI_Detail(_SelectedIndex, i, out m_GO_Info[i], m_Trans_Info_Pos[i], m_LB_Info_Title[i], false);
            }
        }
    }
}
