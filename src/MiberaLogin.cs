/*
 * Starts the login scene. Start sets up logging, global data, language and game version, creates
 * the login UI under "uiCamera" and chooses its first state. Update pumps network packets and the
 * message queue each frame, and a keep-alive ping is sent every 30 seconds while connected. Push
 * notifications are scheduled on pause or quit and cancelled on resume and at start.
 */
using UnityEngine;
using GarmeDex.Define;

public class MiberaLogin : MonoBehaviour
{
    void Start()
    {
        Global.Cancel_Push_Notification();
        LoginInfo _LoginInfo = GameObject.Find("LoginInfo").GetComponent<LoginInfo>();
        // Logging is on when the raw value is 1; the raw value is also passed on to
        // Util.initialize.
        bool IsLog = _LoginInfo.______Log______ == 1 ? true : false;
        Util.initialize(_LoginInfo.______Log______, IsLog);
        Global.Initialize();
        Global.Load_SavedFile();

        if (Util.isEditor)
            Global.m_Language =  _LoginInfo.Get_Language_String_OnEditor();
        else
            Global.m_Language = PhonePlugin.getLanguage();

        Global.Set_GameVersion(_LoginInfo.GameVer);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        MiberaLoginInfo.m_IsMiberaLogin = true;
        NetworkCheckingMgr.Init();

        GameObject pUiCam = GameObject.Find("uiCamera");
        GameObject pLogin = ObjLoader.Create("LoginScene/", "ui_login", pUiCam.transform);
        C_ui_login m_pLoginUI = (C_ui_login)pLogin.GetComponent<C_ui_login>();
        if (m_pLoginUI == null)
        {
            Util.LogError("Error!! m_pLoginUI");
        }
        m_pLoginUI.Initialize();

        // The flag is set on the first pass, so a later entry into this scene in the same session
        // skips the logo and goes straight to the login process.
        if (Global.m_AlreadyReceived_Patch == true)
        {
            csvLoader.Initialize();
            MsgBox.initialize();
            m_pLoginUI.SetState(C_ui_login.eState.LoginProcess);
            m_pLoginUI.Set_VersionInfo();
        }
        else
        {
            Global.m_AlreadyReceived_Patch = true;

            // On a first Android run, the permission info screen comes first when
            // PhonePlugin.GetIsVersion6 is true.
            if (SaveMgr.IsFirstRunAndroid() == true)
            {
                if (PhonePlugin.GetIsVersion6())
                {
                    m_pLoginUI.SetState(C_ui_login.eState.Permmion_Info1);
                }
                else
                {
                    m_pLoginUI.SetState(C_ui_login.eState.Logo_Google);
                }
            }
            else
            {
                m_pLoginUI.SetState(C_ui_login.eState.Logo_Google);
            }
        }

        //sponsor pay 추가 데이터 업데이트(kiip || 사마 || 트라이얼)
        //2015.05.19
        PhonePlugin.SendSponserPayInfo(OnSendSponserPayinfo);
        // Any earlier repeat is cancelled first so that only one keep-alive schedule runs.
        CancelInvoke("__Test_KeepAlive");
        InvokeRepeating("__Test_KeepAlive", 0.0f, 30.0f);
    }

    void __Log_GV(string _str)
    {
        Util.Log("\n\n " + _str + " IsLogin = " + PhonePlugin.GV_IsLogin() + "\n\n");
    }

    //sponsor pay 추가 데이터 업데이트(kiip || 사마 || 트라이얼)
    //2015.05.19
    void OnSendSponserPayinfo(bool bSuccess, string strError)
    {
        if (Util.IsLoging)
        {
            Util.Log("-- OnSendSponserPayinfo \n bSuccess" + bSuccess + "\n strError" + strError);
        }
        
    }

    void Update()
    {
        PACKET _Packet = NetMgr.Process();

        MsgMgr.Update(false);
    }

    void OnApplicationQuit()
    {
        if (Util.IsLoging) Util.Log("-------------------------- OnApplicationQuit-------------------");
        // Quitting takes the same path as pausing, so notifications are scheduled.
        OnApplicationPause(true);
    }

    void OnApplicationPause(bool _pause)
    {
        if (_pause)
        {
            Global.Set_Push_Notification();
        }
        else
        {
            Global.Cancel_Push_Notification();
        }
    }

    void OnDisable()
    {
        Util.Log("OnDisable  !!  ");
        CancelInvoke("__Test_KeepAlive");
    }
    /// <summary>
    /// Does nothing while disconnected; otherwise it sends one ping packet of type 0.
    /// </summary>
    public void __Test_KeepAlive()
    {
        if (!NetMgr.IsConnect())
            return;

        PK_CM_TEST_PING _packet = new PK_CM_TEST_PING();
        _packet.byPingType = 0;
        _packet.Send();
        _packet = null;
    }
}
