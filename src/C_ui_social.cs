/*
 * Drives the social window: it builds one tab object per eTaps value, keeps one tab open at a
 * time, and routes button events from the window's widgets to the tab that handles them. OpenTap
 * is the central path: it cleans resources, leaves building edit mode, records the previous tab in
 * PrevTapMgr, closes all tabs, opens the chosen one and repaints the bottom radio buttons and
 * their new-item marks. Show and Hide switch main camera scrolling, zooming and rendering off and
 * back on, and Hide resets the selection and navigation history. Process polls the option tab's
 * logout button after the achievement button is pressed.
 */
using System;
using UnityEngine;

/////////////////////////////////////////////////////////////
//  Tap Class : Taps in Social Window
/////////////////////////////////////////////////////////////

public class C_ui_social : UiBase
{

    //==================================================
    //  Fields
    //==================================================

    private Tap_Gift m_pTap_Gift = null;
    /// <summary>
    /// Typed references to the Gift, Gift_Send and Option entries of m_Taps, cast once in
    /// Initialize so the event handlers can call them without a cast each time.
    /// </summary>
    private Tap_Gift_Send      m_pTap_Gift_Send = null;
    /// <summary>
    /// One tab object per eTaps value below Max, indexed by the enum's integer value; OpenTap and
    /// GetTap treat any value at or above Max as out of range.
    /// </summary>
    private Tap_[]             m_Taps          = new Tap_[(int)eTaps.Max];
    private Tap_Option m_pOption = null;


    /// <summary>
    /// Tab currently open; Invalid means none, which tells OpenTap to skip recording a previous
    /// tab, and Hide puts it back to Invalid.
    /// </summary>
    public  eTaps        SelectIndex = eTaps.Invalid;

    /// <summary>
    /// The bottom radio buttons, their labels and their new-item marks share slots 0 to 3; OpenTap
    /// and RefreshTapColor index them by eTaps value, so every tab below UnderButton_Max must map
    /// into these four slots.
    /// </summary>
    private UICheckbox[]      m_Social_Under_RadioButtn      = new UICheckbox[4];
    private GameObject[]      m_Social_Under_RadioButtn_Text = new GameObject[4];
    private GameObject[]      m_Social_Under_New_Mark        = new GameObject[4];
    /// <summary>
    /// Whether each bottom button's new-item mark should be visible; RefreshNewMark applies these
    /// flags to the mark objects.
    /// </summary>
    private bool[]            m_Social_Under_New_Mark_Info    = new bool[4];
    /// <summary>
    /// Label colors for an unselected and a selected bottom button, read from the DGColor component
    /// in Initialize and used by RefreshTapColor.
    /// </summary>
    private Color Social_Under_Radio_Normal;
    private Color Social_Under_Radio_Active;

    /// <summary>
    /// Set by OpenTap and cleared by Initialize and Hide.
    /// </summary>
    public bool m_IsActive = false;
    public GameObject m_Social_Prev;

    /// <summary>
    /// Instance of the find-friend prefab created under this window in Initialize and handed to
    /// ObjLoader.SetInvoke each time AddFriend opens.
    /// </summary>
    GameObject m_AddFriend;

    /// <summary>
    /// While true, Process counts m_Time up and refreshes the option tab's logout button every two
    /// seconds; set by the achievement button and cleared only by the two-argument OpenTap.
    /// </summary>
    bool Isachievement = false;
    float m_Time = 0.0f;

    //==================================================
    //  Main Process
    //==================================================

    public override void Initialize(eUI _ui)
    {
        // Each tab is created in its own eTaps slot before the loop below initializes them, so
        // every slot from 0 to Max-1 must be filled here for that loop to work.
        base.Initialize(_ui);

        m_Taps[(int)eTaps.Board]       = new Tap_Board();
        m_Taps[(int)eTaps.UserInfo]    = new Tap_UserInfo();
        m_Taps[(int)eTaps.Option]      = new Tap_Option();
        m_Taps[(int)eTaps.Gift] = new Tap_Gift();
        m_Taps[(int)eTaps.Gift_Send] = new Tap_Gift_Send();
        m_Taps[(int)eTaps.Message] = new Tap_Message();
        m_Taps[(int)eTaps.AddFriend]   = new Tap_AddFriend();

        m_AddFriend        = ObjLoader.Create("UI_data/0_prefab/4_social/", "ui_socialFind", transform, true);

        // Every tab starts initialized but closed; only OpenTap opens one.
        for (int i = 0; i < (int)eTaps.Max; ++i)
        {
            m_Taps[i].Initialize();
            m_Taps[i].Close();
        }

        // GameObject.Find only returns active scene objects, so these buttons, marks and labels
        // must exist and be active when Initialize runs; a missing button makes the GetComponent
        // call fail on null.
        m_Social_Under_RadioButtn[0] = GameObject.Find("ui_social_bt_under0").GetComponent<UICheckbox>();
        m_Social_Under_RadioButtn[1] = GameObject.Find("ui_social_bt_under1").GetComponent<UICheckbox>();
        m_Social_Under_RadioButtn[2] = GameObject.Find("ui_social_bt_under2").GetComponent<UICheckbox>();
        m_Social_Under_RadioButtn[3] = GameObject.Find("ui_social_bt_under3").GetComponent<UICheckbox>();
        m_Social_Under_New_Mark[0]   = GameObject.Find("ui_social_img_Alram0");
        m_Social_Under_New_Mark[1]   = GameObject.Find("ui_social_img_Alram1");
        m_Social_Under_New_Mark[2]   = GameObject.Find("ui_social_img_Alram2");
        m_Social_Under_New_Mark[3]   = GameObject.Find("ui_social_img_Alram3");
        m_Social_Under_RadioButtn_Text[0] = GameObject.Find("ui_social_txt_under0");
        m_Social_Under_RadioButtn_Text[1] = GameObject.Find("ui_social_txt_under1");
        m_Social_Under_RadioButtn_Text[2] = GameObject.Find("ui_social_txt_under2");
        m_Social_Under_RadioButtn_Text[3] = GameObject.Find("ui_social_txt_under3");

        // All four new-item flags start cleared.
        m_Social_Under_New_Mark_Info[0] = m_Social_Under_New_Mark_Info[0] = false;
        m_Social_Under_New_Mark_Info[1] = m_Social_Under_New_Mark_Info[1] = false;
        m_Social_Under_New_Mark_Info[2] = m_Social_Under_New_Mark_Info[2] = false;
        m_Social_Under_New_Mark_Info[3] = m_Social_Under_New_Mark_Info[3] = false;
       

        // Requires a DGColor component on this same GameObject; its named colors feed
        // RefreshTapColor.
        DGColor DGC = this.gameObject.GetComponent<DGColor>();
        Social_Under_Radio_Normal = DGC.GetColor("social_radio_normal");
        Social_Under_Radio_Active = DGC.GetColor("social_radio_active");
        Color Under_Radio_Disable = DGC.GetColor("disable");

        // These casts hold only while the lines above store those concrete tab types in the Gift,
        // Gift_Send and Option slots.
        m_pTap_Gift = (Tap_Gift)m_Taps[(int)eTaps.Gift];
        m_pTap_Gift_Send = (Tap_Gift_Send)m_Taps[(int)eTaps.Gift_Send];
        m_pOption = (Tap_Option)m_Taps[(int)eTaps.Option];
        // The back button is found by name; CloseIcon, ShowDrateRelIcon, ShowPrevIcon and
        // NotShowPrevIcon only change its layer.
        m_Social_Prev = GameObject.Find("ui_social_bt_prev");

        

        // The window starts with the back button on the non-rendering layer; ShowPrevIcon moves it
        // to the UI layer.
        CloseIcon();

        m_IsActive = false;
    }
   
    /// <summary>
    /// Showing moves all four bottom buttons to the pop-up UI layer; hiding moves them to the
    /// non-rendering layer.
    /// </summary>
    public void ShowSocialUnderRadioButton(bool IsShow)
    {       
        if (IsShow)
        {
            for (int i = 0; i < 4; ++i)
            {
                ObjLoader.SetLayer_UI_PopUp(m_Social_Under_RadioButtn[i].gameObject);
            }

        }
        else
        { 
            for (int i = 0; i < 4; ++i)
            {
                ObjLoader.SetLayer_Not_Render(m_Social_Under_RadioButtn[i].gameObject);
            }
        }
    }
    /// <summary>
    /// CloseIcon, ShowDrateRelIcon and NotShowPrevIcon all hide the back button the same way, by
    /// moving it to the non-rendering layer.
    /// </summary>
    public void CloseIcon()
    {
        ObjLoader.SetLayer_Not_Render(m_Social_Prev);
    }
    public void ShowDrateRelIcon()
    {
        ObjLoader.SetLayer_Not_Render(m_Social_Prev);
    }
    public void ShowPrevIcon()
    {
        ObjLoader.SetLayer_UI(m_Social_Prev);
        Util.Log("@@@ShowPrevIcon Show@@@");
    }
    public void NotShowPrevIcon()
    {
        ObjLoader.SetLayer_Not_Render(m_Social_Prev);
        Util.Log("@@@ShowPrevIcon Show@@@");
    }
    /// <summary>
    /// Does nothing unless Isachievement is set. Worked case: at 0.5 seconds per frame the fourth
    /// frame brings m_Time to 2.0, refreshes the logout button and restarts the count at zero; any
    /// time past 2.0 is dropped.
    /// </summary>
    public override void Process(float _deltaTime)
    {
        if (Isachievement == true)
        {
            m_Time += _deltaTime;
            if (m_Time >= 2.0f)
            {
                m_Time = 0.0f;
                m_pOption.Refresh_Button_Logout();
            }
        }
    }

    /// <summary>
    /// Opening the window turns off main camera scrolling, zooming and rendering; Hide turns them
    /// back on.
    /// </summary>
    public override void Show()
    {
        base.Show();

        Util.Log("Social Window Show");

        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);
        Global.Show_MainCamera(false);
    }

    public override void Hide()
    {
        
        // Resources are cleaned before any tab is closed.
        Global.CleanResource();

        Util.Log("Social Window Hide");

        // Invalid makes the next OpenTap skip PrevTapMgr.Update, and the navigation history is
        // cleared with it so the next visit starts fresh.
        SelectIndex = eTaps.Invalid;
        TapNavigateMgr.Clear();
        //이전 탭네비게이션 정보 지워줌
        PrevTapMgr.RemoveAll();


        m_IsActive = false;

        // Every tab is closed on hide, so no tab stays open while the window is hidden.
        for (int i = 0; i < (int)eTaps.Max; ++i)
        {
            m_Taps[i].Close();
        }

        CloseIcon();

        base.Hide();
        // Camera control is restored only after base.Hide has run.
        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);
        Global.Show_MainCamera(true);
    }

    /// <summary>
    /// Entry point for callers outside the bottom bar: passes bCheckFromUi false, so OpenTap checks
    /// the matching bottom checkbox itself, and afterwards clears Isachievement, which stops
    /// Process from polling the logout button.
    /// </summary>
    public void OpenTap(eTaps _Index, int _Key)
    {
        Util.Log("OpenTap : " + _Index);
        OpenTap(_Index, _Key, false);

        Isachievement = false;
    }

    /// <summary>
    /// Switches the window to one tab. The main under buttons are hidden and resources cleaned
    /// before the range check, so even an index at or above Max does both before returning.
    /// </summary>
    public void OpenTap(eTaps _Index, int _Key, bool bCheckFromUi)
    {
        UiMain.Hide_UnderBt();
        //탭이 바뀔때 리소스 정리 [8/3/2013 Administrator]
        Global.CleanResource();

        if(_Index >= eTaps.Max)
            return;

        //건물 편집모드인 경우 
        if(GameStateMgr.State == eGameState.Editing)
        {
            // When building edit mode is on, the preview is cancelled before the state goes back
            // to Playing, then the tile grid and the edit UIs are hidden.
            BuildingMgr.Cancel_Preview();
            
            GameStateMgr.SetState(eGameState.Playing);
            CollisionTileMgr.Show(false);
            
            UiMain.Show(eUI.UnderBt, false);
            UiMain.Show(eUI.Edit_Mode, false);
        }


        // The outgoing tab, the new tab and the key are recorded only when a tab was already open,
        // so the first tab after Initialize or Hide leaves no history entry.
        if(SelectIndex != eTaps.Invalid)
        {
            PrevTapMgr.Update(SelectIndex, _Index, _Key);
        }

        SelectIndex = _Index;

        // Every tab is closed before the new one opens, including the new one itself if it was
        // already open.
        for( int i = 0; i < (int)eTaps.Max; ++i )
        {
            m_Taps[i].Close();
        }

        // m_IsActive stays true until Hide or Initialize.
        m_IsActive = true;

        if (WriteBox.IsShowing())
        {
            // Any open write box is closed on every tab switch.
            WriteBox.Hide();
        }

        // Only UserInfo and Gift_Send receive the key; every other tab opens without it, though
        // the key still reaches PrevTapMgr above.
        if (_Index == eTaps.UserInfo || _Index == eTaps.Gift_Send)
        {
            m_Taps[(int)_Index].Open(_Key);
        }
        else
        {
            // AddFriend hands its prefab instance and this window's transform to
            // ObjLoader.SetInvoke before opening.
            if (_Index == eTaps.AddFriend)
                ObjLoader.SetInvoke(m_AddFriend.transform, transform);

            m_Taps[(int)_Index].Open();
        }

        // For a bottom-bar tab every slot below UnderButton_Max is unchecked and painted normal,
        // then the chosen slot is painted active. Example: opening the tab whose value is 2 with
        // bCheckFromUi false unchecks and repaints each slot, checks slot 2, paints slot 2's label
        // active and redraws the new marks; with bCheckFromUi true slot 2's checkbox is left to
        // the clicked button.
        if(_Index < eTaps.UnderButton_Max)
        {
            for (int i = 0; i < (int)eTaps.UnderButton_Max; i++)
            {
                m_Social_Under_RadioButtn[i].isChecked = false;
                RefreshTapColor(i, true);
            }

            //소셜 메세지에서 들어오는 경우
            if (bCheckFromUi == false)
                m_Social_Under_RadioButtn[(int)_Index].isChecked = true;

            RefreshTapColor((int)_Index, false);
            RefreshNewMark();
        }

        // UnderButton_Max, which ui_socialInfo_bt_gift opens as a tab, and Message leave every
        // bottom button in the normal color with none highlighted, clearing each checkbox's
        // startsChecked.
        if(_Index == eTaps.UnderButton_Max || _Index == eTaps.Message)
        {
            for (int i = 0; i < (int)eTaps.UnderButton_Max; i++)
            {
                m_Social_Under_RadioButtn[i].startsChecked = false;
                RefreshTapColor(i, true);
            }

            
            RefreshNewMark();
        }
    }

    /// <summary>
    /// Rebuilds one bottom button's label as an NGUI color prefix followed by the common
    /// string-table text for that tab; an index outside the four listed tabs writes an empty label.
    /// _Index must stay below four, the size of the label array.
    /// </summary>
    public void RefreshTapColor(int _Index, bool IsNormal)
    {
        string StrTmep = string.Empty;
        switch (_Index)
        {
            case (int)eTaps.UserInfo:
                if (IsNormal)
                    StrTmep += NGUITools.LabelColor(Social_Under_Radio_Normal) + csvLoader.m_string_common.GetName(70000100);
                else
                    StrTmep += NGUITools.LabelColor(Social_Under_Radio_Active) + csvLoader.m_string_common.GetName(70000100);
                break;
            case (int)eTaps.AddFriend:
                if (IsNormal)
                    StrTmep += NGUITools.LabelColor(Social_Under_Radio_Normal) + csvLoader.m_string_common.GetName(70000101);
                else
                    StrTmep += NGUITools.LabelColor(Social_Under_Radio_Active) + csvLoader.m_string_common.GetName(70000101);
                break;
            case (int)eTaps.Board:
                if (IsNormal)
                    StrTmep += NGUITools.LabelColor(Social_Under_Radio_Normal) + csvLoader.m_string_common.GetName(70000099);
                else
                    StrTmep += NGUITools.LabelColor(Social_Under_Radio_Active) + csvLoader.m_string_common.GetName(70000099);
                break;

            case (int)eTaps.Option:
                if (IsNormal)
                    StrTmep += NGUITools.LabelColor(Social_Under_Radio_Normal) + csvLoader.m_string_common.GetName(70000102);
                else
                    StrTmep += NGUITools.LabelColor(Social_Under_Radio_Active) + csvLoader.m_string_common.GetName(70000102);
                break;
        }
        m_Social_Under_RadioButtn_Text[_Index].GetComponent<UILabel>().text = StrTmep;
        
    }

    /// <summary>
    /// Tabs at or above UnderButton_Max have no bottom mark and are ignored; otherwise the flag is
    /// stored and all marks are redrawn at once.
    /// </summary>
    public void SettingUnderTapNewMakr(eTaps _Index, bool IsNewMark)
    {
        if (_Index >= eTaps.UnderButton_Max)
            return;

        m_Social_Under_New_Mark_Info[(int)_Index] = IsNewMark;
        RefreshNewMark();
    }

    /// <summary>
    /// Shows each mark whose flag is set on the pop-up UI layer and hides the rest on the
    /// non-rendering layer.
    /// </summary>
    void RefreshNewMark()
    {
        for (int i = 0; i < (int)eTaps.UnderButton_Max; ++i)
        {
            if (m_Social_Under_New_Mark_Info[i])
                ObjLoader.SetLayer_UI_PopUp(m_Social_Under_New_Mark[i]);
            else
                ObjLoader.SetLayer_Not_Render(m_Social_Under_New_Mark[i]);
        }

    }

    /// <summary>
    /// Returns null for values at or above Max instead of reading past the array.
    /// </summary>
    public Tap_ GetTap(eTaps eTap)
    {
        if(eTap >= eTaps.Max)
            return null;

        return m_Taps[(int)eTap];
    }

    //==================================================
    //  Events : BOTTOM buttons (close, support, ranking)
    //==================================================

    public void ui_social_bt_close()
    {
        // Hide resets the tab state and restores the camera controls.
        Hide();
    }
    //뒤로가기 Key 에서 호출 시킴 [8/13/2013 Administrator]
    private void ui_social_bt_end()
    {
        // Called from the back key; behaves exactly like pressing close.
        ui_social_bt_close();
    }
    public void ui_social_bt_ralratial()
    {
        // The open tab handles its top-left button before the plugin request is made.
        m_Taps[(int)SelectIndex].TopLeftButtonEvent();

        PhonePlugin.requestRalratiaLiveOpen();
    }
    public void ui_social_bt_prev()
    {
        // Delegates to whichever tab SelectIndex names.
        m_Taps[(int)SelectIndex].TopLeftButtonEvent();
    }
    //Bottom Menu
    public void ui_social_bt_under0()
    {
        // Bottom-bar handlers pass bCheckFromUi true, so OpenTap does not check the box itself,
        // and they leave Isachievement as it was.
        OpenTap(eTaps.Board, 0, true);
    }
    public void ui_social_bt_under1()    // 친구 
    {
        // When the friend button is pressed while a user's info is showing, that user's key is
        // pushed onto TapNavigateMgr before the tab reopens on the player's own key; coming from
        // AddFriend or any other tab pushes nothing.
        switch (SelectIndex)
        {
            case eTaps.AddFriend:   // 친구 추가에서 돌아온경우
                break;

            case eTaps.UserInfo:      // 친구 리스트에서 돌아온 경우 
                TapNavigateMgr.Add(TapNavigate.NavigateType.Friend_NavigateType, ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).m_Key, 0);
                break;
        }
        OpenTap(eTaps.UserInfo, Global.m_MyUserIndex.m_UKey, true);
        
    }

    public void ui_social_bt_under2()    // 친구추가
    {
        // topBt1 runs after OpenTap because it only acts once SelectIndex is AddFriend.
        OpenTap(eTaps.AddFriend, Global.m_MyUserIndex.m_UKey, true);
        ui_socialFind_bt_topBt1();
    }
    public void ui_social_bt_under3()
    {
        OpenTap(eTaps.Option, 0, true);
    }
    public void ui_socialInfo_bt_gift()
    {
        Util.Log("*******************************************ui_socialInfo_bt_gift");
        // Opens the UnderButton_Max slot as a tab with the key of the user shown in UserInfo; this
        // two-argument call highlights no bottom button and clears Isachievement.
        int Key = ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).m_Key;
        OpenTap(eTaps.UnderButton_Max, Key);

    }
    public void ui_socialInfo_bt_letter()
    {
        // Clears the new-note flag in UserInfo before opening Message.
        UpdateNewNote(false);
        OpenTap(eTaps.Message, ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).m_Key);
    }
    public void ui_socialInfo_bt_photoAdd()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).SettingPhoto(true);
    }
    public void ui_socialInfo_bt_photoCancel()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).SettingPhoto(false);
    }
    public void ui_socialInfo_bt_photo()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).Change_Photo();

    }

    public void ui_socialInfo_bt_more()
    {
        
    }

    public void ui_socialInfo_bt_friend0()
    {
        
    }

    public void ui_socialInfo_bt_friend1()
    {
        
    }

    public void ui_socialInfo_bt_friend2()
    {
        
    }

    public void ui_socialInfo_bt_friend3()
    {
        
    }
    public void ui_socialInfo_bt_friend4()
    {
        
    }

    public void ui_socialInfo_bt_friend5()
    {
        
    }

    public void ui_socialInfo_bt_talk()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_bt_talk();
    }

    public void ui_socialInfo_bt_cancle()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_bt_cancle();
    }

    public void ui_socialInfo_bt_ok()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_bt_ok();
    }

    // 친구 정보(friend)
    public void ui_socialInfoF_bt_gift()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfoF_bt_gift();
    }

    public void ui_socialInfoF_bt_letter()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfoF_bt_letter();
    }
    public void ui_socialInfoF_bt_goGlobe()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfoF_bt_goGlobe();
    }

    public void ui_socialInfoF_bt_delete()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfoF_bt_delete();
    }

    public void ui_socialInfoF_bt_friend0()
    {
    }

    public void ui_socialInfoF_bt_friend1()
    {
    }

    public void ui_socialInfoF_bt_friend2()
    {
    }

    public void ui_socialInfoF_bt_friend3()
    {
    }
    public void ui_socialInfoF_bt_friend4()
    {
    }

    public void ui_socialInfoF_bt_friend5()
    {
    }

    public void ui_socialFList_bt_support()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialFList_bt_support();
    }
    public void ui_socialFList_bt_fan()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialFList_bt_fan();
    }

        
    // 친구 리스트(friend_list)
    public void ui_socialFList_bt_addFriend()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialFList_bt_addFriend();
    }

   
    /// <summary>
    /// Ignored unless UserInfo is open; strIndex must be an integer string or int.Parse throws.
    /// </summary>
    public void ui_socialInfo_scroll_bt_friend(string strIndex)
    {
        Util.Log("*************************************** ui_socialInfo_scroll_bt_friend : " + SelectIndex);
        if (SelectIndex == eTaps.UserInfo)
        {
            ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_scroll_bt_friend(int.Parse(strIndex));
        }
    }

    public void ui_socialInfoF_bt_add()
    {
        if (SelectIndex == eTaps.UserInfo)
        {
            ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfoF_bt_add();
        }
    }


    /// <summary>
    /// Forwards to whichever sub-tab AddFriend currently shows; unlike the topBt handlers there is
    /// no SelectIndex check here.
    /// </summary>
    void  OnAddFriendListButtonDown(string strParam)
    {
        int Index = int.Parse(strParam);

        ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetCurTab().OnListButtonDown(Index);

    }
    void OnAddFriendSubButtonDown(string strParam)
    {
        int Index = int.Parse(strParam);
        ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetCurTab().OnSubButtonDown(Index);
    }

    /// <summary>
    /// topBt0 to topBt4, search and refresh act only while AddFriend is the open tab.
    /// </summary>
    public void ui_socialFind_bt_topBt0()
    {
        if ( SelectIndex == eTaps.AddFriend )
        {
            ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).ui_socialFind_bt_topBt0();
        }
    }

    public void ui_socialFind_bt_topBt1()
    {
        if ( SelectIndex == eTaps.AddFriend )
        {
            ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).ui_socialFind_bt_topBt1();
        }
    }

    public void ui_socialFind_bt_topBt2()
    {
        if ( SelectIndex == eTaps.AddFriend )
        {
            ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).ui_socialFind_bt_topBt2();
        }
    }

    /// <summary>
    /// Friend info arriving while any other tab is open is dropped.
    /// </summary>
    public void Add_Kakao_Friend( int _Ukey, string _ID, bool _AlreadyInvite, string _Pic = "" )
    {
        if( SelectIndex == eTaps.AddFriend )
        {
            ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetSearchTab().Setting_Info( _Ukey, _ID, _AlreadyInvite, _Pic );
        }
    }

    public void ui_socialFind_bt_topBt3()
    {
        if ( SelectIndex == eTaps.AddFriend )
        {
            ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).ui_socialFind_bt_topBt3();
        }
    }

    public void ui_socialFind_bt_topBt4()
    {
        if ( SelectIndex == eTaps.AddFriend )
        {
            ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).ui_socialFind_bt_topBt4();
        }
    }

    public void ui_socialFind_bt_search()
    {
        if ( SelectIndex == eTaps.AddFriend )
        {
            ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetSearchTab().ui_socialFind_bt_search();
        }
    }

    //친구 초대(invite)
    public void ui_socialFind_bt_reflesh()
    {
        if ( SelectIndex == eTaps.AddFriend )
        {
            ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetRandomTab().ui_socialFind_bt_reflesh();
        }
    }

    //==================================================
    //  Events : UI items
    //==================================================

    //Board
    private void ui_socialBoard_bt_up()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_up();

    }

    private void ui_socialBoard_bt_down()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_down();
    }

    
    //친구 리스트(friend_list)
    private void ui_socialFList_bt_left()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialFList_bt_left();
        
    }

    private void ui_socialFList_bt_right()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialFList_bt_right();
    }

    //친구 초대(invite)
    private void ui_socialFind_bt_up0()
    {
        ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetInviteTab().ui_socialFind_bt_up();
    }

    private void ui_socialFind_bt_down0()
    {
        ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetInviteTab().ui_socialFind_bt_down();
    }

    

    //친구 찾기(search)
    private void ui_socialFind_bt_up3()
    {
        ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetSearchTab().ui_socialFind_bt_up();
    }

    private void ui_socialFind_bt_down3()
    {
        ((Tap_AddFriend)m_Taps[(int)eTaps.AddFriend]).GetSearchTab().ui_socialFind_bt_down();
    }
    /// <summary>
    /// Reaches the same friend handler as ui_socialInfo_scroll_bt_friend, without that method's
    /// UserInfo check.
    /// </summary>
    private void ui_socialFList_scroll_bt_support(string strIndex)
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_scroll_bt_friend(int.Parse(strIndex));
    }
    public void ui_socialBoard_bt_news()
    {
    }
    public void ui_socialBoard_bt_board_ja()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_board_ja();
    }

    public void ui_socialBoard_bt_board_ko()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_board_ko();
    }

    public void ui_socialBoard_bt_board_en()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_board_en();
    }

    public void ui_socialBoard_bt_board_hans()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_board_hans();
    }
    public void ui_socialBoard_bt_board_hant()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_board_hant();
    }


    public void ui_socialBoard_bt_board()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_board();
    }

    public void ui_socialBoard_bt_board_global()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_board_global();
    }


    public void ui_socialBoard_bt_write()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_write();
    }

    public void ui_socialBoard_scroll_bt_more(string strIndex)
    {
    }

    public void ui_socialBoard_bt_img0()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_img(0);
    }

    public void ui_socialBoard_bt_img1()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_img(1);
    }

    public void ui_socialBoard_bt_img2()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_img(2);
    }

    public void ui_socialBoard_bt_img3()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_img(3);
    }

    public void ui_socialBoard_bt_img4()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_img(4);
    }

    public void ui_socialBoard_bt_img5()
    {
        ((Tap_Board)m_Taps[(int)eTaps.Board]).ui_socialBoard_bt_img(5);
    }

    ////우편함
    public void ui_socialLetter_scroll_bt_img(string strIndex)
    {
        ((Tap_Message)m_Taps[(int)eTaps.Message]).ui_socialLetter_scroll_bt_img(int.Parse(strIndex));
    }

    public void ui_socialLetter_scroll_bt_reply(string strIndex)
    {
        ((Tap_Message)m_Taps[(int)eTaps.Message]).ui_socialLetter_scroll_bt_reply(int.Parse(strIndex));
    }


    public void ui_socialLetter_scroll_bt_del(string strIndex)
    {
        ((Tap_Message)m_Taps[(int)eTaps.Message]).ui_socialLetter_scroll_bt_del(int.Parse(strIndex));
    }

    //선물함

    public void ui_socialGift_scroll_bt_check(string strIndex)
    {
        // Gift handlers go through m_pTap_Gift, cast once in Initialize; each scroll index must
        // parse as an integer.
        m_pTap_Gift.ui_socialGift_scroll_bt_check(int.Parse(strIndex));
    }

    public void ui_socialGift_scroll_bt_get(string strIndex)
    {
        m_pTap_Gift.ui_socialGift_scroll_bt_get(int.Parse(strIndex));
    }


    public void ui_socialGift_scroll_bt_del(string strIndex)
    {
        m_pTap_Gift.ui_socialGift_scroll_bt_del(int.Parse(strIndex));
    }

    public void ui_socialGift_scroll_bt_img(string strIndex)
    {
        m_pTap_Gift.ui_socialGift_scroll_bt_img(int.Parse(strIndex));
    }

    public void ui_socialGift_bt_get()
    {
        // The gift is collected before its pop-up is closed.
        m_pTap_Gift.ui_socialGift_bt_get();
        m_pTap_Gift.Show_PopUp(false);
    }

    public void ui_socialGift_bt_reply()
    {
        m_pTap_Gift.ui_socialGift_bt_reply();
    }

    public void ui_socialGift_bt_popupBlack()
    {
    }

    public void ui_socialGift_bt_ok()
    {
        m_pTap_Gift.Show_PopUp(false);
    }

    public void ui_socialLetter_bt_end()
    {

        //쪽지 확인하고 나오면 상단 메뉴 버튼 아이콘의 Alarm 꺼주기
        C_ui_mainBt0 BT00 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);

        // The main button window may not exist, so its message alarm is cleared only when UiMain
        // returns it; the Message tab's back action runs either way.
        if (BT00 != null)
        {
            BT00.m_Is_Alarm_Msg = false;
            BT00.Show_Alarm_Msg(false);
        }

        m_Taps[(int)eTaps.Message].TopLeftButtonEvent();
    }
    public void ui_socialGift_bt_end()
    {
        //선물 확인하고 나오면 상단 메뉴 버튼 아이콘의 Alarm 꺼주기
        C_ui_mainBt0 BT00 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
        // Same pattern for the gift alarm: cleared only when the main button window exists, then
        // the gift tab's back action runs.
        if (BT00 != null)
        {
            BT00.m_Is_Alarm_Gift = false;
            BT00.Show_Alarm_Gift(false);
        }

        m_pTap_Gift.TopLeftButtonEvent();
    }

    public void ui_socialGiftSend_bt_end()
    {
        // The send pop-up is closed before the tab's back action runs.
        m_pTap_Gift_Send.Show_PopUp(false);
        m_pTap_Gift_Send.TopLeftButtonEvent();
    }

    public void ui_socialGiftSend_scroll_con_list(string strIndex)
    {
        // The chosen row is stored before the pop-up opens.
        m_pTap_Gift_Send.SetSelected(int.Parse(strIndex));
        m_pTap_Gift_Send.Show_PopUp(true);
    }

    public void ui_socialGiftSend_bt_send()
    {
        m_pTap_Gift_Send.Button_Send();
    }

    public void ui_socialGiftSend_bt_del()
    {
        m_pTap_Gift_Send.Erase_Message();
    }

    public void ui_socialGiftSend_bt_exit()
    {
        m_pTap_Gift_Send.Show_PopUp(false);
    }

    public void UpdateNewNote(bool _IsNewGift)
    {
        // Both update methods forward a new-item flag to the UserInfo tab through GetTap.
        Tap_UserInfo userInfo = (Tap_UserInfo)GetTap(eTaps.UserInfo);
        userInfo.UpdateNewNote(_IsNewGift);
   
    }

    public void UpdateNewGift(bool _IsNewGift)
    {
        Tap_UserInfo userInfo = (Tap_UserInfo)GetTap(eTaps.UserInfo);
        userInfo.UpdateNewGift(_IsNewGift);

    }


    //환경설정

    public void ui_socialOption_bt_allOn()
    {
        m_pOption.ui_socialOption_bt_allOn();
    }

    public void ui_socialOption_bt_allOff()
    {
        m_pOption.ui_socialOption_bt_allOff();
    }

    //Copy
    public void ui_socialOptionPopupbt_Copy()
    {
        m_pOption.ui_socialOptionPopupbt_Copy();
    }

    public void ui_socialOptionPopupbt_ok()
    {
        m_pOption.ui_socialOptionPopupbt_ok();
    }

    public void ui_socialOption_bt_help()
    {
        m_pOption.ui_socialOption_bt_help();
    }
 

    public void ui_socialOption_bt_bgm()
    {
        m_pOption.ui_socialOption_bt_bgm();
    }

    public void ui_socialOption_bt_eff()
    {
        m_pOption.ui_socialOption_bt_eff();
    }

    public void ui_socialOption_bt_interHarFinsh()
    {
        m_pOption.ui_socialOption_bt_interHarFinsh();
    }

    public void ui_socialOption_bt_coopRequest()
    {
        m_pOption.ui_socialOption_bt_coopRequest();
    }

    public void ui_socialOption_bt_friend()
    {
        m_pOption.ui_socialOption_bt_friend();
    }

    public void ui_socialOption_bt_dish()
    {
        m_pOption.ui_socialOption_bt_dish();
    }

    public void ui_socialOption_bt_letter()
    {
        m_pOption.ui_socialOption_bt_letter();
    }

    public void ui_socialOption_bt_photo()
    {
        m_pOption.ui_socialOption_bt_photo();
    }

    public void ui_socialOption_bt_interBuildFinsh()
    {
        m_pOption.ui_socialOption_bt_interBuildFinsh();
    }

    public void ui_socialOption_bt_coopFinsh()
    {
        m_pOption.ui_socialOption_bt_coopFinsh();
    }

    public void ui_socialOption_bt_sweet()
    {
        m_pOption.ui_socialOption_bt_sweet();
    }

    public void ui_socialOption_bt_gift()
    {
        m_pOption.ui_socialOption_bt_gift();
    }

    public void ui_socialOption_bt_event()
    {
        m_pOption.ui_socialOption_bt_event();
    }
   
    //로그아웃
    public void ui_socialOption_bt_logout()
    {
        m_pOption.ui_socialOption_bt_logout();
    }

    //탈퇴
    public void ui_socialOption_bt_leave()
    {
        m_pOption.ui_socialOption_bt_leave();
    }


    //FAQ
    public void ui_socialOption_bt_qna()
    {
        m_pOption.ui_socialOption_bt_qna();
    }

    //소셜로그아웃 
    //Facebook
    public void ui_socialOption_bt_logoutFacebook()
    {
        m_pOption.ui_socialOption_bt_logoutFacebook();
    }

    //Ralratia
    public void ui_socialOption_bt_logoutRalratia()
    {
        m_pOption.ui_socialOption_bt_logoutRalratia();
    }

    //Google + 
    public void ui_socialOption_bt_logoutGoogle()
    {
        m_pOption.ui_socialOption_bt_logoutGoogle();
    }




    //기업 업적
    
    public void ui_socialOption_bt_achievement()
    {
        // Starts the two-second logout-button polling in Process from zero; it stops when the
        // two-argument OpenTap runs.
        m_pOption.ui_socialOption_bt_achievement();
        Isachievement = true;
        m_Time = 0.0f;
    }
    // friend_List
    public void ui_socialFList_bt_fList0()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_scroll_bt_friend(0);
    }

    /// <summary>
    /// fList0 to fList5 pass fixed row indices 0 to 5 to the same handler the scroll list uses,
    /// with no check of the open tab.
    /// </summary>
    public void ui_socialFList_bt_fList1()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_scroll_bt_friend(1);
    }

    public void ui_socialFList_bt_fList2()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_scroll_bt_friend(2);
    }

    public void ui_socialFList_bt_fList3()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_scroll_bt_friend(3);
    }

    public void ui_socialFList_bt_fList4()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_scroll_bt_friend(4);
    }

    public void ui_socialFList_bt_fList5()
    {
        ((Tap_UserInfo)m_Taps[(int)eTaps.UserInfo]).ui_socialInfo_scroll_bt_friend(5);
    }
}
