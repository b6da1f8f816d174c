/*
 * Loading overlay shown while waiting for a server reply; it times out and offers a reconnect or a
 * quit. Show resets the timer, state and 15-second limit, and Refresh restarts only the timer.
 * Process runs each frame and compares elapsed wall-clock time with the limit. On timeout it
 * either just hides, when m_IsNotConnect is set, or hides all UI and shows a popup whose callback
 * reconnects or quits. Show_Guide can fill an optional guide or event panel from a random row of
 * the loading-popup table.
 */
using UnityEngine;
using System;



public class C_ui_loading_server : UiBase {


    enum eState
    {
        Waiting,  // 대기중..
        Done,     // 완료되었거나 취소됨
    }

    private DateTime m_Time;
    private eState m_State;
    private int m_CheckFrame;

    /// <summary>
    /// Process reads this in seconds. Show resets it to 15, so a caller that needs another limit
    /// must call Set_WaitingTime after Show.
    /// </summary>
    public float m_WaitingTime = 15f; // 몇초동안 기다릴지...
    GameObject m_GO_CenterMark;

    public void Set_WaitingTime(float _sec)
    {
        m_WaitingTime = _sec;
    }

    public bool m_IsNotConnect = false;
    /// <summary>
    /// Counts reconnect offers after timeouts. Show does not reset it; only Initialize and the
    /// login-server branch of Try_ReConnect do.
    /// </summary>
    public byte m_CountOf_Try_Loading = 0;

    // loading event
    GameObject m_GO_Event;
    UILabel m_LB_EventData;
    UILabel m_LB_EventTitle;
    UILabel m_LB_EventSub;
    UISprite m_SP_Event_BG;

    // loading guide
    GameObject m_GO_Guide;
    UILabel m_LB_Guide;
    UISprite m_SP_Guide;

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);

        m_GO_CenterMark = Util.FindChild(m_pGO, "ui_loading_server_round");
        m_CountOf_Try_Loading = 0;

        m_GO_Event = Util.FindChild(m_pGO, "ui_loading_event");
        m_GO_Guide = Util.FindChild(m_pGO, "ui_loading_guide");

        m_LB_EventData = Util.FindChild(m_pGO, "ui_loadingEvent_txt_eventData").GetComponent<UILabel>();
        m_LB_EventSub = Util.FindChild(m_pGO, "ui_loadingEvent_txt_eventSub").GetComponent<UILabel>();
        m_LB_EventTitle = Util.FindChild(m_pGO, "ui_loadingEvent_txt_eventTitle").GetComponent<UILabel>();

        m_SP_Event_BG = Util.FindChild(m_pGO, "ui_loadingEvent_img_event").GetComponent<UISprite>();

        m_LB_Guide = Util.FindChild(m_pGO, "ui_loadingGuide_txt_guide").GetComponent<UILabel>();
        m_SP_Guide = Util.FindChild(m_pGO, "ui_loadingGuide_img_guide").GetComponent<UISprite>();

        ObjLoader.Show_UI(m_GO_Event, false);
        ObjLoader.Show_UI(m_GO_Guide, false);

    }

    public void ui_loading_server()
    {
        if (Util.IsLoging == true)
        {
            System.TimeSpan time = DateTime.Now - m_Time;

            Util.Log(" LOADING------------------- ( " + time.TotalSeconds + " / " + m_WaitingTime + " ) -----------");
        }
    }


    public override void Show()
    {
        if (Util.IsLoging)
            Util.Log("+++++++++++++++++Show");

        base.Show();

        // Starting the clock and returning to Waiting here is what lets Process time out again
        // after an earlier Done.
        m_Time = DateTime.Now;
        m_State = eState.Waiting;
        m_CheckFrame = 0;
        m_IsNotConnect = false;
        Set_WaitingTime(15f);

        ObjLoader.Show_UI(m_GO_Event, false);
        ObjLoader.Show_UI(m_GO_Guide, false);

    }

    public override void Refresh()
    {
        m_Time = DateTime.Now;
    }

    public void Show_Guide(bool _Is)
    {
        if (_Is)
        {
            int t_Max = csvLoader.m_loading_popup.GetCount();
            // The int overload of Random.Range excludes the maximum, giving 0..t_Max-1. When t_Max
            // is 0, t_Num stays 0, and a null row ends the method with neither panel shown.
            int t_Num = UnityEngine.Random.Range(0,t_Max);
            if (t_Num >= t_Max)
                t_Num = 0;

            Util.Log("Loading Num = " + t_Num + "/ Max =" + t_Max);
            D_loading_popup._Data t_Data = csvLoader.m_loading_popup.GetData(t_Num);
            if (t_Data == null)
                return;

            // Type 1 rows fill the guide panel from one string. Every other type fills the event
            // panel from three strings and uses the same image field as its background.
            if (t_Data.Type == 1)
            {
                ObjLoader.Show_UI(m_GO_Guide, true);
                m_SP_Guide.Set(t_Data.Img);
                m_LB_Guide.text = csvLoader.m_string_common.GetName(t_Data.String_01);
            }
            else
            {
                ObjLoader.Show_UI(m_GO_Event, true);

                m_SP_Event_BG.Set(t_Data.Img);
                m_LB_EventSub.text = csvLoader.m_string_common.GetName(t_Data.String_01);
                m_LB_EventTitle.text = csvLoader.m_string_common.GetName(t_Data.String_02);
                m_LB_EventData.text = csvLoader.m_string_common.GetName(t_Data.String_03);
            }



        }
        else
        {
            ObjLoader.Show_UI(m_GO_Event, false);
            ObjLoader.Show_UI(m_GO_Guide, false);
        }

        

    }


    public void Hide_Center_Mark()
    {
        ObjLoader.SetLayer_Not_Render(m_GO_CenterMark);
    }

    /// <summary>
    /// Unlike Show, this only toggles visibility by layer and sets IsShowing. Timer, state and
    /// waiting time are left untouched, so Process pauses or resumes the existing countdown.
    /// </summary>
    public override void Just_Show(bool _IsShow)
    {
        if (Util.IsLoging)
            Util.Log("+++++++++++++++++Just_Show : " + _IsShow);

        IsShowing = _IsShow;
        if (_IsShow)
        {
            ObjLoader.SetLayer_UI_PopUp(gameObject);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(gameObject);  
        }
    }

    /// <summary>
    /// Marking Done stops Process from checking, so no timeout fires until a later Show restarts
    /// the countdown.
    /// </summary>
    public void Set_UnlimitWaiting()
    {
        m_State = eState.Done;
        m_CheckFrame = 0;
    }


    public override void Process(float _deltaTime)
    {
        // 보여지고 있지 않으면 타임체크는 필요없다.
        if (IsShowing == false)
            return;

        // 이미 응답완료되었다.
        if (m_State == eState.Done)
            return;

        // 매 프레임 마다 체크하면 무리.. 100 프레임마다 한번씩 체크한다.
        m_CheckFrame++;
        // The counter is incremented before this check, so the time check runs on every 101st
        // frame and a timeout can fire up to 100 frames late.
        if (m_CheckFrame <= 100)
            return;
        m_CheckFrame = 0;

        System.TimeSpan time = DateTime.Now - m_Time;

        Util.Log(" LOADING------------------- ( " + time.TotalSeconds + " / " + m_WaitingTime + " ) -----------");

       if (time.TotalSeconds >= m_WaitingTime)
       {
            if (m_IsNotConnect)
            {
                Hide();
             }
             else
            {
                Util.Log(" LOADING Time Over !! ---- " + m_WaitingTime);
               
                UiMain.HideAll();
               
                // Example: the count goes 0 and then 1 over the first two timeouts, each of which
                // disconnects and offers a reconnect. On the third timeout the count is 2, and the
                // popup can only lead to Application.Quit.
                if (m_CountOf_Try_Loading >= 2)
                {

                    string t_strAlert = string.Format(csvLoader.m_string_common.GetName(70000487), 901);
                    MsgBox.Popup(t_strAlert, ePopupStyle.Close, _CallBack_Always_Quit);
               }
                else
                {
                    m_CountOf_Try_Loading++;
                    NetMgr.DisConnect(111);
                    string t_strAlert = string.Format(csvLoader.m_string_common.GetName(70000003), 1);
                    MsgBox.Popup(t_strAlert, ePopupStyle.Close, Try_ReConnect);
                }
                
              
                
                // This is set after either popup, so later frames stop re-checking while the popup
                // is up.
                m_State = eState.Done;
            }
        }
    }
    void _CallBack_Always_Quit(bool _IsOk)
    {
        Application.Quit();
    }

    /// <summary>
    /// Without a game main object, the login screen is found by name and restarted, and the try
    /// count is reset. Otherwise quest state is reset and the existing game main releases its state
    /// and logs in again.
    /// </summary>
    public void Try_ReConnect(bool _IsOk)
    {
        Hide();
        if (m_GameMain == null)
        {
            Util.Log("ReConnect To login Server===");

            C_ui_login t_Login_UI = GameObject.Find("ui_login").GetComponent<C_ui_login>();
            t_Login_UI.SetState(C_ui_login.eState.LoginProcess);
            m_CountOf_Try_Loading = 0;
        }
        else
        {
            QuestMgr.ReSet();
            m_GameMain.Release_before_Reconnect();
            m_GameMain.TryLogin(true);
            TimeLimit_Constant_QuestMgr.Clear();
        }
    }
}
