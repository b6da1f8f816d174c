/*
 * Drives a step-by-step social tutorial as a static state machine over the ordered eState values.
 * SetState resets the step counters and either hides the tutorial UI (Normal), restores the
 * locked-down UI (Finish), or loads the attribute row for the state and runs that state's setup.
 * Each state shows one text line per non-zero string ID in its row. Click_Button_Next, called by
 * the Next button or by popup and EGMgr callbacks, moves to the next line and then to the next
 * enum value. Initialize must run first so m_pUI is cached.
 */
using UnityEngine;

public static class SocialTutorialMgr
{
    /// <summary>
    /// True from Get_Heart_1 setup until SetState_Finish clears it.
    /// </summary>
    public static bool m_IsIng;
    /// <summary>
    /// Set by Receive_Quest and cleared only in SetState_Finish.
    /// </summary>
    public static bool m_IsReceive_Quest;

    //===========================================================================================
    /// <summary>
    /// @@@ Caution @@@
    /// Name & Order
    /// </summary>
	public enum eState
    {
        /// <summary>
        /// The order matters because Click_Button_Next advances by adding 1 to the integer value,
        /// and attribute rows are looked up by that integer (Coop_1 reads row 7).
        /// </summary>
        Get_Heart_1 = 0,//하트 받으러 따라가기
        Get_Heart_2,
        Get_Heart_3,
        SweetSugar_1,
        SweetSugar_2,
        SweetSugar_3,
        SweetSugar_4,
        Coop_1,//상호작용 활성화시켜줍시다
        Coop_2,//상호작용 스킬실행요청하기
        Coop_3,//팝업뜰때
        Coop_4,//길거리페이지
        Coop_5,
        FriendList,
        ReVisiting_1,
        ReVisiting_2,
        BackToMyGlobe,
        UI_Max,
        Normal,
        Finish,
    }

    //===========================================================================================
    private static eState		m_State = eState.Normal;
    private static bool         m_IsLog = true;

    /// <summary>
    /// Index into m_pAttr.String_ID of the line currently shown; reset to 0 by SetState.
    /// </summary>
    private static byte         m_Step;
    /// <summary>
    /// Count of leading non-zero string IDs in the current row, counted in SetState_with_UI.
    /// </summary>
    private static byte         m_Step_Max;

    private static C_ui_tutorialTextModel     m_pUI;
    private static D_tutorial_attribute._Data m_pAttr;

    /// <summary>
    /// When true the Next button is hidden, so the step can only advance through a callback such as
    /// the EGMgr or popup ones.
    /// </summary>
    private static bool         m_IsMustExecute;//필수 코스

    /// <summary>
    /// Building the tutorial acts on, shared across states: set at SweetSugar_1, read in
    /// SweetSugar_2 and SweetSugar_3, replaced with the coop building at Coop_2.
    /// </summary>
    public static BuildingData  m_BuildingData;

    public static void Initialize()
    {
        // The UI is shown, its instance fetched and cached on the first call only, then hidden
        // again, leaving it ready but invisible.
        UiMain.Show(eUI.Tutorial_Model_UI, true);

        if ( m_pUI == null )
        {
            m_pUI = (C_ui_tutorialTextModel)UiMain.Get(eUI.Tutorial_Model_UI);
        }

        UiMain.Show(eUI.Tutorial_Model_UI, false);
    }

    public static void Receive_Quest()
    {
        m_IsReceive_Quest = true;
        // Starts the house-arrow guide at step 0.
        Show_TutorialArrorw_InMyHouse(0);
    }

    //_step:0 (Default)
    public static void Show_TutorialArrorw_InMyHouse( byte _step )
    {
        if ( Util.IsLoging )
        {
            Util.Log("=Show_TutorialArrorw_InMyHouse Step =" + _step);
        }

        // Step 0 shows the tutorial UI without the talk box and with only the friend arrow; any
        // other step swaps the friend arrow for the model arrow.
        if ( _step == 0 )
        {
            UiMain.Show(eUI.Tutorial_Model_UI, true);
            m_pUI.Show_TalkUI(false);
            m_pUI.Hide_Arrow_All();
            m_pUI.Show_Arrow(eSTA_Type._friend, true);
        }
        else
        {
            m_pUI.Show_Arrow(eSTA_Type._friend, false);
            m_pUI.Show_Arrow(eSTA_Type._model, true);
        }
    }

    public static void Update( float _deltaTime )
    {
    }

    private static void SetState_Normal()
    {
        UiMain.Show(eUI.Tutorial_Model_UI, false);
    }

    private static void SetState_Finish()
    {
        if ( Util.IsLoging )
        {
            Util.Log("@@@@@== @@@@@ SOCIAL TUTORIAL FINISH @@@@@== @@@@@ ");
        }
        // Re-enables the camera, user info, main buttons and friend list that Get_Heart_1 and
        // ReVisiting_2 disabled, then lets the model house quest re-check its condition.
        m_IsIng = false;
        UiMain.Show(eUI.Tutorial_Model_UI, false);
        UiMain.Enable(eUI.FriendList, true);

        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);
        UiMain.Enable(eUI.UserInfo1,    true);
        UiMain.Enable(eUI.MainBt1,      true);

        m_IsReceive_Quest = false;
        QuestMgr.Checking_Modelhouse_QuestCondition();
    }

    private static void SetState_with_UI( eState _eState )
    {
        // Uses m_State, already assigned by SetState, as the row index.
        m_pAttr = csvLoader.m_tutorial_attribute.Get_Social_Data((int)m_State);
        // Counts IDs up to the first zero, so IDs {a, b, 0, c} give m_Step_Max = 2 and c is never
        // shown.
        for ( int i = 0; i < D_tutorial_attribute.m_StringMax; ++i )
        {
            if ( m_pAttr.String_ID[i] == 0 )
            {
                break;
            }
            m_Step_Max++;
        }
        m_IsMustExecute = m_pAttr.Must_Type == 0 ? false : true;
        __Log("O ] SetState Find =" + m_State 
            + "\n Max="+m_Step_Max + ",Must="+m_IsMustExecute
            + "\n str1=" + m_pAttr.String_ID[0] + ",=" + csvLoader.m_string_tutorial.GetName(m_pAttr.String_ID[0] )
            + "\n str2=" + m_pAttr.String_ID[1] + ",=" + csvLoader.m_string_tutorial.GetName(m_pAttr.String_ID[1] )
            + "\n str3=" + m_pAttr.String_ID[2] + ",=" + csvLoader.m_string_tutorial.GetName(m_pAttr.String_ID[2] )
            );
        
        UiMain.Show(eUI.Tutorial_Model_UI, true);
        m_pUI.Show_TalkUI(true);
        m_pUI.Set_TalkUI_Pos( (C_ui_tutorialTextModel.eTalkUI_Pos)m_pAttr.Place_Type );

        // Optional states get a Next button; required states rely on callbacks instead.
        bool IsShow_NextButton = m_IsMustExecute ? false : true;
        m_pUI.Show_NextButton(IsShow_NextButton);
        Refresh_text();

        switch ( m_State )
        {
            // Locks camera scroll and zoom and disables the user info, main buttons and friend
            // list until Finish restores them.
            case eState.Get_Heart_1:
                m_IsIng = true;
                BuildingMgr.Hide_BalloonUI_All();
                UiMain.Hide_FriendList();

                Global.Set_EnableCamScroll(false);//카메라 터치비활성화
                Global.Set_EnableCamZoom(false);

                UiMain.Enable(eUI.UserInfo1,    false);
                UiMain.Enable(eUI.MainBt1,      false);
                UiMain.Enable(eUI.FriendList,   false);
      
                m_pUI.Hide_Arrow_All();
                break;

            case eState.Get_Heart_2:
                m_pUI.Hide_Arrow_All();
                EGMgr.Initialize();
                // Lets EGMgr advance the tutorial by calling Click_Button_Next.
                EGMgr.m_SocialTutorial_CallBack = Click_Button_Next;
                // Calls Get_NowPlaying once per slot 0 to 2 and adds a heart-reward entry only
                // when it returns a guest.
                for ( int i = 0; i < 3; ++i )
                {
                    Guest pGuest = GuestMgr.Get_NowPlaying();
                    if ( pGuest != null )
                    {
                        EGMgr.Add(i, eEGType.Direct, pGuest, eEG_Reward.Heart, 0, 0);
                    }
                }
                break;

            case eState.Get_Heart_3:
                break;

            case eState.SweetSugar_1:
                m_BuildingData = BuildingMgr.IsExist(eDbType.Mepa );

                int _cookID = 40000000; 
                D_cook_attribute._Data cookData = csvLoader.m_cook_attribute.GetData( _cookID );
                // Finish tick is server time plus elapsed ticks plus the cook's harvest time; the
                // building is then paused, so production does not advance during the tutorial.
                long      _tick = Global.GetServerTime() + (long)Global.GetElpasedTick() + cookData.Harvest_Time;

                m_BuildingData.Set_Info(_cookID, _tick, eBS_ByServer._2_Producing);
                m_BuildingData.m_BuildingType.m_IsPause = true;
                // Fills the friend info with the player's own key, nickname and level.
                m_BuildingData.Set_FriendInfo(Global.m_MyUserIndex.m_UKey, Global.m_MyNickName , (int)Global.m_MyInfo.GetLevel() );
                BuildingMgr.Hide_BalloonUI_All();
                m_pUI.Show_Arrow(eSTA_Type._ss_Request, true);
                break;

            case eState.SweetSugar_2:
                m_pUI.Show_Arrow(eSTA_Type._ss_Request, false);

                UiMain.Show(eUI.SocialPopup, true);
                UiMain.Refresh(eUI.SocialPopup);

                C_ui_socialPopup ui = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);
                string name = csvLoader.m_string_common.GetName(70000031);
                ui.SetText_Title(name);
                int cookID = m_BuildingData.Get_Cook_ID();
                ui.Refresh_Icon_By_CookID(cookID);

                D_cook_attribute._Data cookData2 = csvLoader.m_cook_attribute.GetData(cookID);
                string name2 = csvLoader.m_string_common.GetName(70000032);
                // The format receives the cook title and the number 2.
                name2 = string.Format(name2, cookData2.Title, 2 );//후렴2배
                ui.SetText_Middle(name2);
                ui.Show_StateBack(0, false );
                ui.Show_StateBack(1, false );
                ui.Show_StateBack(2, false );
                ui.Show_FriendPhoto(false, 0);
                // The popup's yes/no callback advances the tutorial.
                ui.Set_YesNo_PopupStyle(false, Click_Button_Next);

                m_pUI.Show_Arrow(eSTA_Type._ss_Popup, true);
                break;

            case eState.SweetSugar_3:
                GetEffectMgr.Create_1(m_BuildingData.GetPos(), 0, eDbType.Mepa, eGetEffectType.MP );
                GetEffectMgr.Create_FlyingEffect_2(0, eDbType.Mepa, 1, eGetEffectType.MP);
                m_pUI.Show_Arrow(eSTA_Type._ss_Popup, false);
                m_pUI.Show_Arrow(eSTA_Type._ss_Photo, true);
                m_pUI.Show_Arrow(eSTA_Type._ss_Guide, true);
                // Re-enables only this one button inside the otherwise disabled UserInfo1;
                // SweetSugar_4 disables it again.
                UiMain.Enable(eUI.UserInfo1,"ui_userInfo1_bt_magicGuide",true);
                break;

            case eState.SweetSugar_4:
                m_pUI.Show_Arrow(eSTA_Type._ss_Photo, false);
                m_pUI.Show_Arrow(eSTA_Type._ss_Guide, false);
                UiMain.Enable(eUI.UserInfo1,"ui_userInfo1_bt_magicGuide",false);
                break;

            case eState.Coop_1:
                UiMain.HideMoneyGuide();//돈가이드 UI 내릴게요
                break;

            case eState.Coop_2:
                m_BuildingData = BuildingMgr.IsExist(eDbType.Coop );
                // Same timing as SweetSugar_1, but the harvest time comes from the coop building's
                // own item data and the cook ID passed is 0.
                long _ctick = Global.GetServerTime() + (long)Global.GetElpasedTick() + m_BuildingData.m_pItemData.Harvest_Time;

                m_BuildingData.Set_Info( 0, _ctick, eBS_ByServer._2_Producing);
                m_BuildingData.m_BuildingType.m_IsPause = true;
                m_BuildingData.Set_FriendInfo(Global.m_MyUserIndex.m_UKey, Global.m_MyNickName , (int)Global.m_MyInfo.GetLevel() );

                BuildingMgr.Hide_BalloonUI_All();
                m_pUI.Show_Arrow(eSTA_Type._coop_Request, true);
                // Coop_3 then opens the social popup through the same UI object.
                m_pUI.Set_BuildingData(m_BuildingData);
                break;

            case eState.Coop_3:
                m_pUI.Show_Arrow(eSTA_Type._coop_Request, false);
                m_pUI.Show_Arrow(eSTA_Type._coop_Popup, true);
                m_pUI.Show_SocialPopup();
                break;

            case eState.Coop_4:
                m_pUI.Show_Arrow(eSTA_Type._coop_Popup, false);
                m_pUI.Show_Arrow(eSTA_Type._coop_Guide, true );
                UiMain.Enable(eUI.UserInfo1,"ui_userInfo1_bt_coopGuide",true);
                break;

            case eState.Coop_5:
                m_pUI.Show_Arrow(eSTA_Type._coop_Guide, false );
                UiMain.Enable(eUI.UserInfo1,"ui_userInfo1_bt_coopGuide",false);
                break;

            case eState.FriendList:
                UiMain.HideMoneyGuide();//돈가이드 UI 내릴게요
                C_ui_friend ui2 = (C_ui_friend)UiMain.Get(eUI.FriendList);
                ui2.Toggle_List_Up_Down();
                ui2.SetDefaultUI_All();
                m_pUI.Show_Arrow(eSTA_Type._friend_State, true );
                break;

            case eState.ReVisiting_1:
                m_pUI.Show_Arrow(eSTA_Type._friend_State, false );
                m_pUI.Show_Arrow(eSTA_Type._model, true );
                // Enables only the model button inside the disabled friend list.
                UiMain.Enable(eUI.FriendList,"ui_friend_bt_model",true);
                break;

            // Repeats the Get_Heart_1 lockdown without touching m_IsIng.
            case eState.ReVisiting_2:
                BuildingMgr.Hide_BalloonUI_All();
                UiMain.Hide_FriendList();

                Global.Set_EnableCamScroll(false);//카메라 터치비활성화
                Global.Set_EnableCamZoom(false);

                UiMain.Enable(eUI.UserInfo1,    false );
                UiMain.Enable(eUI.MainBt1,      false );
                UiMain.Enable(eUI.FriendList,   false );

                m_pUI.Hide_Arrow_All();
                break;

            case eState.BackToMyGlobe:
                m_pUI.Show_Arrow(eSTA_Type._goHome,true );
                // Enables only the home button inside the disabled main buttons.
                UiMain.Enable(eUI.MainBt1,"ui_mainBt1_bt_home",true);
                break;
        }
    }

    public static void SetState(eState _eState)
    {
        __Log("SetState="+_eState);
        m_State = _eState;
        // Resetting the counters here means every state starts at its first text line and counts
        // its own lines from zero.
        m_Step = 0;
        m_Step_Max = 0;
        m_IsMustExecute = false;
        if ( m_State == eState.Normal )
        {
            SetState_Normal();
        }
        else if ( m_State == eState.Finish )
        {
            SetState_Finish();
        }
        else
        {
            SetState_with_UI(_eState);
        }
    }

    /// <summary>
    /// Overload for callbacks that pass a bool; the value is ignored.
    /// </summary>
    public static void Click_Button_Next(bool _Is)
    {
        Click_Button_Next();
    }

    public static void Click_Button_Next()//팝업 콜백
    {
        m_Step++;
        __Log("@@ Click_Button_Next =" + m_State + ", Step/Max [ " + m_Step + "/" + m_Step_Max);
        if ( m_Step >= m_Step_Max ) 
        {
            __Log("Over" );
            SetState( (eState)( (int)m_State + 1 ));
        }
        else
        {
            __Log("Refresh Step =" + m_Step );
            Refresh_text();
        }
    }

    private static void Refresh_text()
    {
        // A zero ID leaves the previously shown text unchanged.
        if ( m_pAttr.String_ID[m_Step] != 0 )
        {
            string sss = csvLoader.m_string_tutorial.GetName(m_pAttr.String_ID[m_Step] );
            m_pUI.Set_Text(sss);
        }
    }

    private static void __Log(string _desc)
    {
        // Logs only when both this flag and Util.IsLoging are on.
        if ( m_IsLog == false ) return;

        if ( Util.IsLoging )
        {
            Util.Log("SocialTutorial ] " + _desc);
        }
    }
}
