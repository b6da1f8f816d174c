/*
 * Runs a step-by-step tutorial overlay. SetStep looks up the attribute row for a step, counts its
 * talk lines into m_Talk_Step_Max and shows the first line. It then turns on whatever arrows,
 * window position or TutorialMgr setup that step needs. The next button walks m_Talk_Step through
 * the lines; after the last one, SetNextStep advances the player's stored step and calls SetStep
 * again. Process only acts while the stored step is 1_1, moving on to 1_2 once a second has
 * passed. Initialize builds the helper objects, so it must run before Open or any button handler.
 */
using UnityEngine;

public class C_ui_tutorialText : UiBase
{
    UI_TutorialTalkWindow m_TalkWindow;
    UI_Tutorial_Arrow m_ArrowSet;
    UI_TutorialPopup m_CompletePopup;
    

    /// <summary>
    /// Attribute row for the current step. Its String_ID array holds the talk lines in order, and
    /// the first zero ends the list.
    /// </summary>
    D_tutorial_attribute._Data m_pAttr;
    /// <summary>
    /// Index of the talk line on screen. SetStep and TutorialEnd reset it to 0.
    /// </summary>
    byte m_Talk_Step = 0;
    byte m_Talk_Step_Max = 0;
    /// <summary>
    /// Seconds added up by Process during step 1_1.
    /// </summary>
    float m_Time;
    /// <summary>
    /// Skip button found by name. SetStep shows it at step 1_1 and hides it at steps 9_1 to 9_3 by
    /// switching its layer.
    /// </summary>
    GameObject m_SkipUI;

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);
        // The helpers are plain objects, not components, so they are built here. The talk window's
        // Init must run first because the arrow prefab is created under the parent of the window
        // root.
        m_TalkWindow = new UI_TutorialTalkWindow();    
        m_ArrowSet = new UI_Tutorial_Arrow();
        m_CompletePopup = new UI_TutorialPopup();

        m_TalkWindow.Init();
        m_ArrowSet.Init(m_TalkWindow.m_Root.parent);

        m_SkipUI = GameObject.Find("ui_tutorialText_bt_skip");
    }

    public override void Process(float _deltaTime)
    {
        // Auto-advance: SetStep changes the stored step to 1_2, so this branch stops running after
        // it fires once.
        if (Global.m_MyInfo.GetTutorialStep() ==  eTutorialStep.eStep_1_1)
        {
            m_Time += _deltaTime;
            if (m_Time >= 1.0f)
            {
                SetStep(eTutorialStep.eStep_1_2, false);
            }
        }
    }

    public void Open(eTutorialStep _eStep, bool _IsException)
    {
        // The UI camera is switched before the first step is built. _IsException only affects step
        // 5_3.
        Global.SetUICam_To_Ui_and_Popup();
        SetStep(_eStep, _IsException);

    }

    public override void Hide()
    {
        // Undoes the tutorial's restrictions: restarts background music and turns camera scroll
        // and zoom, guests, building guides and the main HUD panels back on.
        BG_EtcMgr.Play_BGM(true);

        base.Hide();
        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);
        GuestMgr.Show_All_By_Zoom();

        BuildingMgr.GuideShow(true);

        UiMain.Enable(eUI.MainBt0, true);
        UiMain.Enable(eUI.UserInfo0, true);
        UiMain.Enable(eUI.FriendList, true);

        
    }

    void SetStep(eTutorialStep _eStep, bool _IsException)
    {
        // Two requests are redirected before anything is stored. A request for 7_1 becomes 7_5. A
        // request for 8_1 only opens the completion popup and returns, so the stored step and the
        // talk window stay as they were until the popup's OK handler runs.
        if (_eStep == eTutorialStep.eStep_7_1)
        {
            _eStep = eTutorialStep.eStep_7_5;
        }

        if (_eStep == eTutorialStep.eStep_8_1)
        {
            TutorialMgr.Setting(eTutorialStep.eStep_8_1);
            m_CompletePopup.Open(m_TalkWindow.m_Root.parent, m_TalkWindow.m_Root);
            m_CompletePopup.SetLabel(csvLoader.m_string_common.GetName(73000048));
            return;
        }

        Util.Log("Open       eTutorialStep : " + _eStep);

        // The step is stored before the attribute lookup, and the lookup reads it back, so the row
        // always matches the stored step.
        Global.m_MyInfo.SetTutorialStep(_eStep);
        m_ArrowSet.AllOffArrow();
        m_Talk_Step = 0;
        m_Talk_Step_Max = 0;
        
        m_pAttr = csvLoader.m_tutorial_attribute.Get_Normal_Data((int)Global.m_MyInfo.GetTutorialStep());

        // Example: String_ID {101, 102, 0, ...} gives m_Talk_Step_Max = 2. If no entry is zero,
        // the count reaches m_StringMax.
        for (int i = 0; i < D_tutorial_attribute.m_StringMax; ++i)
        {
            if (m_pAttr.String_ID[i] == 0)
                break;
            m_Talk_Step_Max++;
        }

        // If the row's first string ID is zero, the whole talk window is hidden. Must_Type 0 shows
        // the next button; any other value hides it, so the player can't advance the step by
        // pressing next.
        m_TalkWindow.ShowTalkLabel(m_pAttr.String_ID[0] != 0 ? true : false);
        m_TalkWindow.ShowNextBtn(m_pAttr.Must_Type == 0 ? true : false);

        // Index 0 is shown because m_Talk_Step was just reset.
        SetTextLabel();

        m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eBottom);
        // Switching on the stored step applies per-step extras. Steps with an empty case only get
        // the talk text set above.
        switch (Global.m_MyInfo.GetTutorialStep())
        {
            case eTutorialStep.eStep_1_1:
                ObjLoader.SetLayer_UI(m_SkipUI);
                break;
            case eTutorialStep.eStep_1_2:
                break;
            case eTutorialStep.eStep_2_1:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.table);
                break;
            case eTutorialStep.eStep_2_2:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.food);
                break;
            case eTutorialStep.eStep_2_3:
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.table);                
                break;
            case eTutorialStep.eStep_2_4:
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);
                break;
            case eTutorialStep.eStep_3_1:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.foodEnd);
                TutorialMgr.Setting(eTutorialStep.eStep_3_1);
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);
                break;
            case eTutorialStep.eStep_3_2:
                break;
            case eTutorialStep.eStep_4_1:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.magicGuide);
                break;
            case eTutorialStep.eStep_4_2:
                break;
            case eTutorialStep.eStep_4_3:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.coinGuide);
                TutorialMgr.Setting(eTutorialStep.eStep_4_3);
                break;
            case eTutorialStep.eStep_4_4:
                break;
            case eTutorialStep.eStep_4_5:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.cashGuide);
                TutorialMgr.Setting(eTutorialStep.eStep_4_5);
                break;
            case eTutorialStep.eStep_4_6:
                break;
            case eTutorialStep.eStep_4_7:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.heartGuide);
                TutorialMgr.Setting(eTutorialStep.eStep_4_7);
                break;
            case eTutorialStep.eStep_4_8:
                break;
            case eTutorialStep.eStep_5_1:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.shop);
                TutorialMgr.Setting(eTutorialStep.eStep_5_1);
                break;
            case eTutorialStep.eStep_5_2:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.shopBuy);
                break;
            case eTutorialStep.eStep_5_3:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.ok);
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);

                // The exception message replaces the text that SetTextLabel just put in the
                // window.
                if (_IsException)
                {
                    m_TalkWindow.SetTalkMessage(csvLoader.m_string_tutorial.GetName(78000053));
                }
                break;
            case eTutorialStep.eStep_5_4:
              
                break;
            case eTutorialStep.eStep_6_1:
                TutorialMgr.Setting(eTutorialStep.eStep_6_1);
                break;
            case eTutorialStep.eStep_6_2:
                break;
            case eTutorialStep.eStep_6_3:
                break;
            case eTutorialStep.eStep_7_1:
                break;
            case eTutorialStep.eStep_7_2:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.candy);
                m_TalkWindow.SetPos(UI_TutorialTalkWindow.ePos.eTop);
                break;
            case eTutorialStep.eStep_7_3:
                m_ArrowSet.OnArrow(eTuto_Arrow_Type.candyOk);
                break;
            case eTutorialStep.eStep_7_4:
                break;
            case eTutorialStep.eStep_7_5:
                TutorialMgr.Setting(eTutorialStep.eStep_7_5);
                break;
            case eTutorialStep.eStep_7_6:
                break;
            case eTutorialStep.eStep_7_7:
                break;
            case eTutorialStep.eStep_8_1:
                TutorialMgr.Setting(eTutorialStep.eStep_8_1);
                break;
            case eTutorialStep.eStep_9_1:
                ObjLoader.SetLayer_Not_Render(m_SkipUI);
                break;
            case eTutorialStep.eStep_9_2:
                ObjLoader.SetLayer_Not_Render(m_SkipUI);
                break;
            case eTutorialStep.eStep_9_3:
                ObjLoader.SetLayer_Not_Render(m_SkipUI);
                break;
        }
    }

    public void SetTextLabel()
    {
        // A zero ID leaves the previous text in place. Callers must keep m_Talk_Step below
        // m_StringMax, because it is used to index String_ID directly.
        if (m_pAttr.String_ID[m_Talk_Step] != 0)
        {
            string _string = csvLoader.m_string_tutorial.GetName(m_pAttr.String_ID[m_Talk_Step]);
            m_TalkWindow.SetTalkMessage(_string);
        }
    }

    public void ui_tutorialText_bt_next()
    {
        Util.Log("Call ui_tutorialText_bt_next : m_Talk_Step : " + m_Talk_Step);

        m_Talk_Step++;

        Util.Log("m_Talk_Step : " + m_Talk_Step);
        if (m_Talk_Step >= m_Talk_Step_Max)
        {
            SetNextStep();
        }
        else
        {
            // This branch only runs while m_Talk_Step < m_Talk_Step_Max, and that is at most
            // m_StringMax. So this guard and the zero check below are fallbacks that keep the
            // index inside the array.
            if (m_Talk_Step >= D_tutorial_attribute.m_StringMax)
            {
                return;
            }

            if (m_pAttr.String_ID[m_Talk_Step] != 0)
            {
                SetTextLabel();
            }
            else
            {
                m_Talk_Step =0;
                SetNextStep();
            }

        }
    }

    public void SetNextStep()
    {
        // Once the stored step is eStep_End or later, no further step is set.
        if (Global.m_MyInfo.GetTutorialStep() >= eTutorialStep.eStep_End)
        {
            return;
        }

        // The last page (9_3) ends the tutorial: its window closes and gives the controls back.
        if (Global.m_MyInfo.GetTutorialStep() == eTutorialStep.eStep_9_3)
        {
            Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_End);
            UiMain.HideTutorial();
            return;
        }

        // The value AddTutorialStep returns is the step SetStep builds.
        SetStep(Global.m_MyInfo.AddTutorialStep(), false);
    }    

    public void OnArrow_SetPos(Vector3 _Pos)
    {
        // The interior arrow is moved to a world position given by the caller instead of staying
        // where the prefab places it.
        m_ArrowSet.OnArrow(eTuto_Arrow_Type.interior, _Pos);
    }


    public void ui_tutorialPopup_bt_ok()
    {
        // The method's name must match the one that UI_TutorialPopup.Open wires to the OK button.
        // The popup is hidden first, then the server is sent fixed reward amounts together with
        // the building data held by TutorialMgr.
        m_CompletePopup.Clear();

        PK_CM_UPDATE_TUTORIAL Packet = new PK_CM_UPDATE_TUTORIAL();
        Packet.byTutorialFlag = 0;
        Packet.iAddCoin = -32;
        Packet.iAddCandy = 10;
        Packet.iAddExp = 2;
        Packet.iAddPowder = 4;

        Packet.cBaseInfo.SetBy(ref TutorialMgr.m_BuildingData);
        Packet.Send();
        Packet = null;
    }

    public void TutorialEnd()
    {
        // Tutorial-only managers and pending popups are cleared first. The viewed house is then
        // set back to the player's own before the UI is hidden.
        UiMain.Clear_PopUp_Alarm();

        BonusBoxMgr.Release();
        EGMgr.Release();
        HGMgr.Release();

        Global.m_HouseType = eHouseType.My;
        Global.Set_VisitedUserKey(Global.m_MyUserIndex.m_UKey);
        Global.Refresh_MepaCount_ByFriend(Global.m_MyUserIndex.m_UKey);
        UiMain.HideAll();

        // The game state is set before the loading screen and ChangeControl, so the house switch
        // runs under Visit_to_Friend. The stored step is marked finished last.
        GameStateMgr.SetState(eGameState.Visit_to_Friend);
        UiMain.Show_Loading(true, false, true);

        m_GameMain.ChangeControl(Global.m_HouseType);
        m_GameMain.Cancel_Load_Coop_State();

        m_Talk_Step = 0;
        m_Talk_Step_Max = 0;

        Global.m_MyInfo.Tutorial_Step = eTutorialStep.eStep_End;
    }

    public void SetLabel_TutorialPopup(string _desc)
    {
        m_CompletePopup.SetLabel(_desc);
    }

    public void ui_tutorialText_bt_skip()
    {        
        // Sends the same fixed amounts as the popup OK handler but fills in the building info
        // here. If IsmakeBuiling is set, it uses the grid index of TutorialMgr's building;
        // otherwise it uses a fixed position. The item ID and direction are the same in both
        // branches.
        PK_CM_UPDATE_TUTORIAL Packet = new PK_CM_UPDATE_TUTORIAL();
        Packet.byTutorialFlag = 0;
        Packet.iAddCoin = -32;
        Packet.iAddCandy = 10;
        Packet.iAddExp = 2;
        Packet.iAddPowder = 4;

        if (TutorialMgr.IsmakeBuiling)
        {
            Packet.cBaseInfo.m_byDir = 0;
            Packet.cBaseInfo.m_Item_ID = 30000009;
            Packet.cBaseInfo.m_sPosX = (short)TutorialMgr.m_BuildingData.GetIndex().x;
            Packet.cBaseInfo.m_sPosY = (short)TutorialMgr.m_BuildingData.GetIndex().y;

        }
        else
        {
            Packet.cBaseInfo.m_byDir = 0;
            Packet.cBaseInfo.m_Item_ID = 30000009;
            Packet.cBaseInfo.m_sPosX = 78;
            Packet.cBaseInfo.m_sPosY = 72;
        }

        Packet.Send();
        Packet = null;
        // Only the arrows are turned off here. The stored step and the talk window are left as
        // they are.
        m_ArrowSet.AllOffArrow();
    }
}
