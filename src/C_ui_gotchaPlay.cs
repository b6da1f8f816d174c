/*
 * Runs one gotcha round on a ten-card board as a state machine. Open picks the deck and resets the
 * board, the shuffle tween plays, and an outside call to OnPlayingFinished lets the player pick a
 * card. OnClick_Card hands the pick to GotchaMgr.Send_Action, whose reply calls
 * SetState_Open_All_Card. Process then drives Update_State each frame, which reveals the other
 * nine cards one at a time. After OnArrivingCenter it flips the chosen card and shows the result
 * popup with the price of another try. Card contents come from GotchaMgr's shuffled index list, so
 * cards can only be filled after an action has been sent.
 */
using UnityEngine;

public class C_ui_gotchaPlay : UiBase
{
    /// <summary>
    /// Steps of a round in the order SetState moves through them. _Max is the starting value before
    /// the first Open, and neither SetState nor Update_State acts on it.
    /// </summary>
    private enum eState
    {
        Normal,
        Shuffling,
        Selecting,
        Waiting_For_Receive_Packet,
        Opening_All_Card_0,
        Opening_All_Card_1,
        Opening_My_Card_0,
        Opening_My_Card_1,
        Showing_Result,

        _Max,
    }

    /// <summary>
    /// Per-card handles gathered in Initialize. The tweens, sprite, animation and audio sit on the
    /// img_move object, while the button, checkbox and item parent sit on the bt_choice object.
    /// IsFront records the face Open_Card last set, so repeated flips to the same face are skipped.
    /// </summary>
    public class cCard
    {
        public UIButton BT_Card;
        public UICheckbox CB_Card;
        public UISprite SP_Card_BG;
        public UILabel LB_Title;
        public iTweenEvent ITE_Move_Start;
        public iTweenEvent ITE_Move_Center;
        public Transform Trans_Item_Parent;
        public GameObject GO_Item;
        public bool IsFront;
        public Animation Ani;
        public AudioSource Audio;
    }

    /// <summary>
    /// Indexes into m_LB. Initialize fills the slots out of order, so a new label must also be
    /// assigned there at this enum's value.
    /// </summary>
    private enum eLB
    {
        Result_Title,
        Result_Desc,
        Cost_Try_More,
        _Max,
    }

    const int MaxCardCount = 10;

    /// <summary>
    /// Delay in seconds between the server reply and the first card starting to open, counted in
    /// Opening_All_Card_0.
    /// </summary>
    float m_WaitingTime_After_Open_MyCard = 1f;

    bool m_IsLog = false;
    eState m_State = eState._Max;
    
    GameObject m_GO_ResultPopup;
    Transform m_Trans_Result = null;

    byte m_Selected_Deck = 0;
    byte m_Selected_Card = 0;
    /// <summary>
    /// The card being revealed during Opening_All_Card_1. It skips m_Selected_Card, and the sweep
    /// ends when it reaches MaxCardCount.
    /// </summary>
    byte m_Dp_Card_Index = 0;

    /// <summary>
    /// Seconds spent in the current state; SetState zeroes it on every transition.
    /// </summary>
    float m_WaitingTime = 0f;

    cCard[] m_Card = new cCard[MaxCardCount];

    UILabel[] m_LB = new UILabel[(int)eLB._Max];

    GameObject m_GO_Select = null;
    GameObject m_GO_Result = null;
    GameObject m_GO_Retry = null;

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        GameObject Obj = null;
        UIButtonMessage BM;

        for (int i = 0; i < MaxCardCount; ++i)
        {
            m_Card[i] = new cCard();
            
            cCard C = m_Card[i];

            // Objects are found by name with the loop index appended, so the scene needs img_move0
            // to img_move9 and the matching bt_choice and txt_objTitle children.
            Obj = Util.FindChild(m_pGO, "ui_gotchaPlay_img_move" + i);

            Component[] CArray = Obj.GetComponents<iTweenEvent>();
            for (int j = 0; j < CArray.Length; ++j)
            {
                iTweenEvent ITE;
                ITE = (iTweenEvent)CArray[j];
                // The tween named "start" is the shuffle move. Any other tween becomes the move to
                // center, so if there are several, the last one found is kept.
                if (ITE.tweenName == "start")
                    C.ITE_Move_Start = ITE;
                else
                    C.ITE_Move_Center = ITE;
            }
            C.SP_Card_BG = Obj.GetComponent<UISprite>();
            C.Ani = Obj.GetComponent<Animation>();
            C.Audio = Obj.GetComponent<AudioSource>(); ;


            Obj = Util.FindChild(m_pGO, "ui_gotchaPlay_bt_choice" + i);
            C.BT_Card = Obj.GetComponent<UIButton>();
            C.CB_Card = Obj.GetComponent<UICheckbox>();
            BM = Obj.GetComponent<UIButtonMessage>();
            // Clicks are routed by name to OnClick_Card with the card index as text, and
            // OnClick_Card parses it back to a byte.
            BM.functionName = "OnClick_Card";
            BM.functionParam = i.ToString();

            C.Trans_Item_Parent = Obj.transform;
            C.GO_Item = null;

            C.LB_Title = Util.FindChild(m_pGO, "ui_gotchaPlay_txt_objTitle" + i).GetComponent<UILabel>();

            // Starts as front so the first Open_All_Card(false) really flips every card to its
            // back.
            C.IsFront = true;
        }

        // Slots 0, 2 and 1 match Result_Title, Cost_Try_More and Result_Desc.
        m_LB[0] = Util.FindChild(m_pGO, "ui_gotchaPlay_txt_title").GetComponent<UILabel>();
        m_LB[2] = Util.FindChild(m_pGO, "ui_gotchaPlay_txt_more").GetComponent<UILabel>();        
        m_LB[1] = Util.FindChild(m_pGO, "ui_gotchaPlay_txt_desc").GetComponent<UILabel>();

        m_GO_ResultPopup = Util.FindChild(m_pGO, "ui_gotchaPlay_end");
        m_GO_Retry = Util.FindChild(m_pGO, "ui_gotchaPlay_bt_more");

        m_Trans_Result = Util.FindChild(m_pGO, "ui_gotchaPlay_endObj").transform ;
        
        Initialize_text(m_pGO, "ui_gotchaPlay_txt_secretDesc", 70000725);
        Initialize_text(m_pGO, "ui_gotchaPlay_txt_end", 70000235);
        Initialize_text(m_pGO, "ui_gotchaPlay_txt_moreTitle", 70000726);

    }

    public void Open(byte _Index)
    {
        m_Selected_Deck = _Index;

        SetState(eState.Normal);
    }

    /// <summary>
    /// Flips one card only when its face changes, and destroys any spawned item icon on both flips.
    /// The front shows the plain front sprite until Set_Item_OnFront adds the item. The back shows
    /// the deck's sprite and clears the title; for example, deck 3 uses "gotcha_img_3".
    /// </summary>
    void Open_Card(int _Index, bool _IsFront)
    {
        cCard Card = m_Card[_Index];
        
        if (Card.IsFront == _IsFront)
            return;

        Card.IsFront = _IsFront;

        ObjLoader.Destroy(Card.GO_Item);

        if (_IsFront)
        {            
            Card.SP_Card_BG.Set("gotcha_img_front");
        }
        else
        {            
            Card.SP_Card_BG.Set("gotcha_img_" + m_Selected_Deck);
            Card.LB_Title.text = string.Empty;
        }
    }

    /// <summary>
    /// Fills a card through GotchaMgr's shuffled list, so the card index and the item index differ.
    /// The created object is kept in GO_Item so Open_Card can destroy it later.
    /// </summary>
    void Set_Item_OnFront(int _Index)
    {
        cCard Card = m_Card[_Index];
        GotchaMgr.Refresh_UI_Detail(m_Selected_Deck, _Index, out Card.GO_Item, Card.Trans_Item_Parent, Card.LB_Title, true);
    }

    void Open_All_Card(bool _IsFront)
    {
        for (int i = 0; i < MaxCardCount; ++i)
        {
            Open_Card(i, _IsFront);
        }
    }

    public override void Process(float _deltaTime)
    {
        base.Process(_deltaTime);

        Update_State(_deltaTime);
    }

    /// <summary>
    /// Public entry that moves to Selecting and enables the buttons; it is the only shown way out
    /// of Shuffling.
    /// </summary>
    public void OnPlayingFinished()
    {
        SetState(eState.Selecting);
    }

    void Enable_All_Buttons(bool _Is)
    {
        for (int i = 0; i < MaxCardCount; ++i)
        {
            m_Card[i].BT_Card.isEnabled = _Is;
        }
    }

    /// <summary>
    /// Hides or shows the result popup and always removes the selection effect. When showing, it
    /// rebuilds the won item's icon and title, then fills the retry label. GotchaMgr.Receive_Action
    /// has already raised m_ContinueCount by then, so Get_Cost here returns the continued price of
    /// the next try.
    /// </summary>
    void Show_Result_Popup(bool _Is)
    {
        ObjLoader.Destroy(m_GO_Select);
        ObjLoader.Show_UI(m_GO_ResultPopup, _Is);

        if (_Is)
        {
            ObjLoader.Destroy(m_GO_Result);
            GotchaMgr.Refresh_UI_Detail(m_Selected_Deck, m_Selected_Card, 
                out m_GO_Result, m_Trans_Result, m_LB[(int)eLB.Result_Title], true);            


            D_item_roulette_attribute._Data A = GotchaMgr.m_pAttr.GetData(m_Selected_Deck);
            
            string Str = string.Empty;
            float cost;

            // Buy types 1, 2, 4, 6 and 7 show an icon plus the cost. When Global.m_EventType is
            // 50, the cost is cut by m_EventRate percent and truncated; for example, cost 300 at
            // rate 15 gives 300 - 45 = 255. A buy type not listed here leaves the label empty.
            switch (A.Buy_Type)
            {
                case 1: //Coin
                    if (Global.m_EventType == 50)
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck) - ((GotchaMgr.Get_Cost(m_Selected_Deck) * (Global.m_EventRate / 100f)));
                    }
                    else
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck);
                    }
                    Str = FIcon._CoinIcon() + ((int)cost).ToString();
                    break;

                case 2: //Candy
                    if (Global.m_EventType == 50)
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck) - ((GotchaMgr.Get_Cost(m_Selected_Deck) * (Global.m_EventRate / 100f)));
                    }
                    else
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck);
                    }
                    Str = FIcon._CandyIcon() + ((int)cost).ToString();
                    break;

                case 4: //HP
                    if (Global.m_EventType == 50)
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck) - ((GotchaMgr.Get_Cost(m_Selected_Deck) * (Global.m_EventRate / 100f)));
                    }
                    else
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck);
                    }
                    Str = FIcon._HeartPoint() + ((int)cost).ToString();
                    break;

                // A free deck shows the remaining free count when there is one. Otherwise the
                // label stays empty and the retry button is hidden.
                case 5: //Free ! 다음에 무료
                    if (GotchaMgr.m_Opportunity_Free > 0)
                        Str = csvLoader.m_string_common.GetName(70000515) + GotchaMgr.m_Opportunity_Free;
                    else
                        ObjLoader.Show_UI (m_GO_Retry, false);
                    break;

                case 6: //Powder
                    if (Global.m_EventType == 50)
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck) - ((GotchaMgr.Get_Cost(m_Selected_Deck) * (Global.m_EventRate / 100f)));
                    }
                    else
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck);
                    }
                    Str = FIcon._MagicPowder() + ((int)cost).ToString();
                    break;
                case 7: //New Mepa.
                    if (Global.m_EventType == 50)
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck) - ((GotchaMgr.Get_Cost(m_Selected_Deck) * (Global.m_EventRate / 100f)));
                    }
                    else
                    {
                        cost = GotchaMgr.Get_Cost(m_Selected_Deck);
                    }
                    Str = FIcon._NewMepa() + ((int)cost).ToString();
                    break;

            }
            m_LB[(int)eLB.Cost_Try_More].text = Str;


            // Type 5 results get their own description text; every other type shares one.
            if (GotchaMgr.m_Result_Item._Type == 5)
            {//아이템이면 떠들어.
                m_LB[(int)eLB.Result_Desc].text = csvLoader.m_string_common.GetName(70000519);
            }
            else
            {
                m_LB[(int)eLB.Result_Desc].text = csvLoader.m_string_common.GetName(70000518);
            }

        }
    }

    public void SetState_Open_All_Card()
    {
        SetState(eState.Opening_All_Card_0);
    }

    /// <summary>
    /// Resets the wait timer and runs each state's entry actions once. Normal chains straight into
    /// Shuffling within the same call, so the board never rests in Normal.
    /// </summary>
    void SetState(eState _State)
    {
        if (m_IsLog)
        {
            Util.Log("@@@-->  GotchaPlay SetState = " + _State);
        }


        m_WaitingTime = 0;
        m_State = _State;

        switch (m_State)
        {
            case eState.Normal:
                Enable_All_Buttons(false);
                Open_All_Card(false);
                Show_Result_Popup(false);

                // Restores every card's pose before the shuffle tweens start.
                for (int i = 0; i < MaxCardCount; ++i)
                    m_Card[i].Ani.Play("ui_gotchaPlay_img_restore");

                SetState(eState.Shuffling);
                break;

            case eState.Shuffling:
                for (int i = 0; i < MaxCardCount; ++i)
                    m_Card[i].ITE_Move_Start.Play();
                break;

            case eState.Selecting:
                Enable_All_Buttons(true);
                // Clears the pick and the reveal cursor so a retry starts again from card 0.
                m_Selected_Card = 0;
                m_Dp_Card_Index = 0;
                break;

            case eState.Waiting_For_Receive_Packet:
                break;

            // Starts the sweep at card 0, or at card 1 when card 0 is the chosen one, and plays
            // its first opening animation and sound. Update_State takes over from there.
            case eState.Opening_All_Card_1:
                if (m_Dp_Card_Index == m_Selected_Card)
                    ++m_Dp_Card_Index;
                
                m_Card[m_Dp_Card_Index].Ani.Play("ui_gotchaPlay_img_move0");
                m_Card[m_Dp_Card_Index].Audio.Play();
                break;

            case eState.Opening_My_Card_0:
                // Sends the chosen card toward the center. The next step waits for
                // OnArrivingCenter.
                m_Card[m_Selected_Card].ITE_Move_Center.Play();
                for (int i = 0; i < MaxCardCount; ++i)
                {
                    m_Card[i].CB_Card.isChecked = false;
                }
                break;

            case eState.Opening_My_Card_1:
                m_Card[m_Selected_Card].Ani.Play("ui_gotchaPlay_img_move0");
                break;

            case eState.Showing_Result:
                Show_Result_Popup(true);
                break;
        }

    }

    /// <summary>
    /// Per-frame work for the timed states only; every other state waits for an outside call.
    /// </summary>
    void Update_State(float _deltaTime)
    {
        cCard My = m_Card[m_Selected_Card];

        switch (m_State)
        {
            case eState.Opening_All_Card_0:
                m_WaitingTime += _deltaTime;
                if (m_WaitingTime >= m_WaitingTime_After_Open_MyCard)
                    SetState(eState.Opening_All_Card_1);
                break;

            case eState.Opening_All_Card_1:
                
                if (m_Dp_Card_Index >= MaxCardCount)
                    SetState(eState.Opening_My_Card_0);
                else
                {
                    // Each non-chosen card goes through two phases. While it is on its back and
                    // move0 has ended, it plays move1, turns front, shows its item and starts
                    // move0 on the next non-chosen card. Once it is front and move1 has ended, the
                    // cursor moves on. With card 0 chosen, cards 1 to 9 open in turn, and the
                    // cursor reaching 10 switches to Opening_My_Card_0.
                    if (m_Card[m_Dp_Card_Index].IsFront)
                    {
                        if (!m_Card[m_Dp_Card_Index].Ani.IsPlaying("ui_gotchaPlay_img_move1"))
                        {
							++m_Dp_Card_Index;

                            // The chosen card is skipped once per step. With card 9 chosen,
                            // finishing card 8 moves the cursor straight to 10 and ends the sweep.
                            if (m_Dp_Card_Index == m_Selected_Card)
								++m_Dp_Card_Index;							
							
                            My.Audio.Play();
                        }
                    }
                    else
                    {
                        if (!m_Card[m_Dp_Card_Index].Ani.IsPlaying("ui_gotchaPlay_img_move0"))
                        {
                            m_Card[m_Dp_Card_Index].Ani.Play("ui_gotchaPlay_img_move1");
                            Open_Card(m_Dp_Card_Index, true);
                            Set_Item_OnFront(m_Dp_Card_Index);

                            // Applies the same skip, so the next card's move0 overlaps this card's
                            // move1.
                            int iNext = m_Dp_Card_Index + 1;
                            if (iNext == m_Selected_Card)
                                ++iNext;

                            if (iNext < MaxCardCount)
                            {
                                m_Card[iNext].Ani.Play("ui_gotchaPlay_img_move0");
                                m_Card[iNext].Audio.Play();
                            }
                        }
                    }
                }
                break;

            case eState.Opening_My_Card_1:
                // Once move0 has ended, the chosen card turns front, plays rotateBig and the
                // result popup opens.
                if (!My.Ani.IsPlaying("ui_gotchaPlay_img_move0"))
                {
                    Open_Card(m_Selected_Card, true);
                    m_Card[m_Selected_Card].Ani.Play("ui_gotchaPlay_img_rotateBig");
                    SetState(eState.Showing_Result);
                }
                break;
        }
    }

    public void ui_gotchaPlay_bt_more()
    {
        // Retry restarts only when the player can pay again; Open replays the whole round for the
        // same deck.
        if (GotchaMgr.Inspect_Buying(m_Selected_Deck))
            Open(m_Selected_Deck);
        else
            MsgBox.Popup(70000513); // 없다
    }

    public void ui_gotchaPlay_bt_go()
    {
        MsgMgr.AddCompulsionMsg(70000514, ePopupStyle.YesNo, __CallBack_After_Gift);
    }

    public void ui_gotchaPlay_bt_end()
    {
        // A free deck with no free tries left closes without asking for confirmation.
        if (GotchaMgr.Is_FreeDeck(m_Selected_Deck) && GotchaMgr.m_Opportunity_Free == 0)
        {
            __CallBack_After_Hide(true);
            return;
        }

        MsgMgr.AddCompulsionMsg(70000514, ePopupStyle.YesNo, __CallBack_After_Hide);
    }

    void __CallBack_After_Hide(bool _Is)
    {
        if (_Is)
        {
            // Resetting the streak makes GotchaMgr.Get_Cost start from the full price in the next
            // session.
            GotchaMgr.m_ContinueCount = 0;
            Hide();
        }
    }

    void __CallBack_After_Gift(bool _Is)
    {
        if (_Is)
        {
            // After a Yes, the play and gotcha screens close and the social screen opens for the
            // player's own user key.
            GotchaMgr.m_ContinueCount = 0;

            Hide();
            UiMain.Show(eUI.Gotcha, false);
            UiMain.OpenSocial(eTaps.UnderButton_Max, Global.m_MyUserIndex.m_UKey);
        }
    }

    public void OnArrivingCenter()
    {
        SetState(eState.Opening_My_Card_1);
    }


    public void OnClick_Card(string _selectIndex)
    {
        // The parameter is the index text set in Initialize, from 0 to 9.
        byte IntValue = byte.Parse(_selectIndex);

        // Buttons stay off until the next Selecting state, so a second pick cannot be sent while
        // the reply is pending.
        Enable_All_Buttons(false);
        m_Selected_Card = IntValue;

        SetState(eState.Waiting_For_Receive_Packet);

        GotchaMgr.Send_Action(m_Selected_Deck, m_Selected_Card);

        // Select Effect 생성
        ObjLoader.Destroy(m_GO_Select);
        // The effect is parented to the chosen button. Show_Result_Popup, Hide or Release removes
        // it.
        m_GO_Select = ObjLoader.Create("UI_data/0_prefab/5_eff/", "eff_gotcha", m_Card[m_Selected_Card].BT_Card.transform);
    }


    public override void Hide()
    {
        base.Hide();

        // Clears the pick marks so a reopened board shows no card as chosen.
        for (int i = 0; i < MaxCardCount; ++i)
            m_Card[i].CB_Card.isChecked = false;

        ObjLoader.Destroy(m_GO_Select);
    }

    public override void Release()
    {
        base.Release();

        // Same cleanup as Hide.
        for (int i = 0; i < MaxCardCount; ++i)
            m_Card[i].CB_Card.isChecked = false;

        ObjLoader.Destroy(m_GO_Select);
    }
}
