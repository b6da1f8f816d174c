/*
 * Builds and runs the options tab. Initialize creates the ui_socialOption prefab under mParent,
 * finds its checkboxes and labels by child name, and fills fixed texts from the common string
 * table. Open copies the current sound, push and login state from Global.m_Option and the login
 * plugins into those widgets each time the tab is shown. Each public ui_socialOption_* method acts
 * on one control: sound toggles flip and save a flag, push toggles go through TogglePushOpt, and
 * sign-out methods update Global and call GameMain.OnLogOut. Initialize must run before Open or
 * any of these methods, because every widget field stays null until it does.
 */
using UnityEngine;

public partial class Tap_Option : Tap_
{
    /// <summary>
    /// Root of the created prefab. Every FindChild lookup in this class searches under it, and Open
    /// and Close switch it on and off.
    /// </summary>
    GameObject m_pGO ;


	GameObject m_GO_HelpPage ;
    UILabel	   m_HelpString;
    UILabel    m_AppCenterID_Ver ;
	/// <summary>
	/// These four sign-out buttons are all hidden by Refresh_Button_Logout, which then shows at
	/// most one of them.
	/// </summary>
	GameObject m_GO_DrateRelLiveLogin ;
	GameObject m_GO_FacebookLogin ;
	GameObject m_GO_GooglePlusLogin ;
	GameObject m_GO_LinkAccount ;
    GameObject m_GO_Qna ;
    GameObject m_GO_GoSite;

    /// <summary>
    /// Open shows this button only on Android; on every other platform it stays hidden.
    /// </summary>
    GameObject m_ui_socialOption_bt_achievement;
    UILabel m_ui_socialOption_txt_achievement;

    UILabel m_Social_DrateRelLive_Text;
    UILabel m_Social_Facebook_Text;
    UILabel m_Social_Google_Text;


	public Tap_Option()
    {
	}

    public override void Initialize()
    {
		base.Initialize();

		// The prefab is created after base.Initialize and before every lookup below, since those
		// lookups search this instance.
		m_pGO = ObjLoader.Create ("UI_data/0_prefab/4_social/", "ui_socialOption", mParent.transform);
		
		///////////////////////////////////////////////////////////////////////////////////////////
		// 사운드


        m_CB_Sounds[(int)eSoundOp._bgm] = Util.FindChild(m_pGO, "ui_socialOption_bt_bgm").GetComponent<UICheckbox>();
		// Sound widgets are stored by eSoundOp index so that Open and the bgm/eff handlers can
		// reach them through the enum.
		Util.Initialize_text(m_pGO, "ui_socialOption_txt_bgmTitle", 70000272);
		mLB_Sounds[(int)eSoundOp._bgm] =  Util.FindChild(m_pGO, "ui_socialOption_txt_bgm").GetComponent<UILabel>();

        m_CB_Sounds[(int)eSoundOp._sfx] = Util.FindChild(m_pGO, "ui_socialOption_bt_eff").GetComponent<UICheckbox>();
		Util.Initialize_text(m_pGO, "ui_socialOption_txt_effTitle", 70000271);
		mLB_Sounds[(int)eSoundOp._sfx] =  Util.FindChild(m_pGO, "ui_socialOption_txt_eff").GetComponent<UILabel>();

		///////////////////////////////////////////////////////////////////////////////////////////
		// 알림

        mChecks[(int)ePushType.S_Coop_Reward] = Util.FindChild(m_pGO, "ui_socialOption_bt_coopFinsh").GetComponent<UICheckbox>();
        // Each push row stores its checkbox and its ON/OFF label at the integer value of its
        // ePushType. TogglePushOpt and Refresh_All_ButtonUI_Push address the rows by that value;
        // the title label only gets a common-string text.
        Util.FindChild(m_pGO, "ui_socialOption_txt_coopFinshTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000280) ;
        mOnTexts[(int)ePushType.S_Coop_Reward] =  Util.FindChild(m_pGO, "ui_socialOption_txt_coopFinsh").GetComponent<UILabel>();

        // The coopRequest row is stored under ePushType.Max_Client. That is the slot
        // ui_socialOption_bt_coopRequest toggles, and it is also the lower bound of
        // TogglePushOpt's packet-send range.
        mChecks[(int)ePushType.Max_Client] = Util.FindChild(m_pGO, "ui_socialOption_bt_coopRequest").GetComponent<UICheckbox>();
        Util.FindChild(m_pGO, "ui_socialOption_txt_coopRequestTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000279) ;
        mOnTexts[(int)ePushType.Max_Client] =  Util.FindChild(m_pGO, "ui_socialOption_txt_coopRequest").GetComponent<UILabel>();

        mChecks[(int)ePushType.Coop_PrdocuingFinish] = Util.FindChild(m_pGO, "ui_socialOption_bt_interHarFinsh").GetComponent<UICheckbox>();
        Util.FindChild(m_pGO, "ui_socialOption_txt_interHarFinshTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000277) ;
        mOnTexts[(int)ePushType.Coop_PrdocuingFinish] =  Util.FindChild(m_pGO, "ui_socialOption_txt_interHarFinsh").GetComponent<UILabel>();

        mChecks[(int)ePushType.S_Add_Me] = Util.FindChild(m_pGO, "ui_socialOption_bt_friend").GetComponent<UICheckbox>();
        Util.FindChild(m_pGO, "ui_socialOption_txt_friendTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000283) ;
        mOnTexts[(int)ePushType.S_Add_Me] =  Util.FindChild(m_pGO, "ui_socialOption_txt_friend").GetComponent<UILabel>();

        mChecks[(int)ePushType.Mepa_ProducingFinish] = Util.FindChild(m_pGO, "ui_socialOption_bt_dish").GetComponent<UICheckbox>();
        Util.FindChild(m_pGO, "ui_socialOption_txt_dishTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000275) ;
        mOnTexts[(int)ePushType.Mepa_ProducingFinish] =  Util.FindChild(m_pGO, "ui_socialOption_txt_dish").GetComponent<UILabel>();

        mChecks[(int)ePushType.S_New_Msg] = Util.FindChild(m_pGO, "ui_socialOption_bt_letter").GetComponent<UICheckbox>();
        Util.FindChild(m_pGO, "ui_socialOption_txt_letterTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000281) ;
        mOnTexts[(int)ePushType.S_New_Msg] =  Util.FindChild(m_pGO, "ui_socialOption_txt_letter").GetComponent<UILabel>();

        mChecks[(int)ePushType.Building] = Util.FindChild(m_pGO, "ui_socialOption_bt_interBuildFinsh").GetComponent<UICheckbox>();
        Util.FindChild(m_pGO, "ui_socialOption_txt_interBuildFinshTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000278) ;
        mOnTexts[(int)ePushType.Building] =  Util.FindChild(m_pGO, "ui_socialOption_txt_interBuildFinsh").GetComponent<UILabel>();

        mChecks[(int)ePushType.S_New_Gift] = Util.FindChild(m_pGO, "ui_socialOption_bt_gift").GetComponent<UICheckbox>();
        Util.FindChild(m_pGO, "ui_socialOption_txt_giftTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000282) ;
        mOnTexts[(int)ePushType.S_New_Gift] =  Util.FindChild(m_pGO, "ui_socialOption_txt_gift").GetComponent<UILabel>();

        mChecks[(int)ePushType.S_Mepa_Request] = Util.FindChild(m_pGO, "ui_socialOption_bt_sweet").GetComponent<UICheckbox>();
        Util.FindChild(m_pGO, "ui_socialOption_txt_sweetTitle").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000276) ;
        mOnTexts[(int)ePushType.S_Mepa_Request] =  Util.FindChild(m_pGO, "ui_socialOption_txt_sweet").GetComponent<UILabel>();

        // The event row gets no title text here; its checkbox is moved to a non-rendering layer
        // further down.
        mChecks[(int)ePushType.C_DrateRel_Event] = Util.FindChild(m_pGO, "ui_socialOption_bt_event").GetComponent<UICheckbox>();
        mOnTexts[(int)ePushType.C_DrateRel_Event] =  Util.FindChild(m_pGO, "ui_socialOption_txt_event").GetComponent<UILabel>();

		///////////////////////////////////////////////////////////////////////////////////////////
		// 꽃

        mChecks[(int)ePushType.PHOTO] = Util.FindChild(m_pGO, "ui_socialOption_bt_photo").GetComponent<UICheckbox>();
        // After this line Initialize has filled eleven mChecks/mOnTexts slots, which the 0 to 10
        // loops in the push helpers read.
        mOnTexts[(int)ePushType.PHOTO] = Util.FindChild(m_pGO, "ui_socialOption_txt_photo").GetComponent<UILabel>();

        DGColor dgColor = mParent.GetComponent<DGColor>();
        // The colour is read by the key "disable" from the DGColor component on mParent.
        m_DisableColor = dgColor.GetColor("disable");

		////////////////////////////////////////////////////////////////////////////////////////////
		// SNS
		m_GO_DrateRelLiveLogin = Util.FindChild(m_pGO, "ui_socialOption_bt_logoutRalratia");

		m_GO_FacebookLogin = Util.FindChild(m_pGO, "ui_socialOption_bt_logoutFacebook");

		m_GO_GooglePlusLogin = Util.FindChild(m_pGO, "ui_socialOption_bt_logoutGoogle");

		m_GO_LinkAccount = Util.FindChild(m_pGO, "ui_socialOption_bt_logout");
		m_Social_DrateRelLive_Text = Util.FindChild(m_pGO, "ui_socialOption_txt_logoutRalratia").GetComponent<UILabel>();
		m_Social_Facebook_Text = Util.FindChild(m_pGO, "ui_socialOption_txt_logoutFacebook").GetComponent<UILabel>() ;
		m_Social_Google_Text = Util.FindChild(m_pGO, "ui_socialOption_txt_logoutGoogle").GetComponent<UILabel>() ;

        m_ui_socialOption_bt_achievement = Util.FindChild(m_pGO, "ui_socialOption_bt_achievement");
        m_ui_socialOption_txt_achievement = Util.FindChild(m_pGO, "ui_socialOption_txt_achievement").GetComponent<UILabel>();
        m_ui_socialOption_txt_achievement.text = csvLoader.m_string_common.GetName(70000793);

		
		///////////////////////////////////////////////////////////////////////////////////////////

        ObjLoader.SetLayer_Not_Render( mChecks[(int)ePushType.C_DrateRel_Event].gameObject) ;

		///////////////////////////////////////////////////////////////////////////////////////////
		// Help Popup

        m_GO_HelpPage = ObjLoader.Create("UI_data/0_prefab/4_social/", "ui_socialOptionPopup", m_pGO.transform);

        // The popup was created as a child of m_pGO, so searching m_pGO finds its text label. The
        // text is the common string formatted with the game version and the device UUID.
        m_HelpString = Util.FindChild(m_pGO, "ui_socialOptionPopup_img_txt").GetComponent<UILabel>();
        m_HelpString.text = string.Format(csvLoader.m_string_common.GetName(70000159), Global.Get_GameVersion(), PhonePlugin.getUUID());

        ObjLoader.SetInvoke(m_pGO.transform, mSocial.transform);

		m_GO_Qna = Util.FindChild(m_pGO, "ui_socialOption_bt_qna");

        m_GO_GoSite = Util.FindChild(m_pGO, "ui_socialOption_bt_leave");
		m_AppCenterID_Ver = Util.FindChild( m_pGO , "ui_socialOption_txt_version" ).GetComponent<UILabel>();
		// The format's first argument is a literal 0 and the second is the game version.
		m_AppCenterID_Ver.text = string.Format(csvLoader.m_string_common.GetName(70000202), 0, Global.Get_GameVersion()) ;



	
		///////////////////////////////////////////////////////////////////////////////////////////
		// TEXT SETTING
		Initialize_text(m_pGO, "ui_socialOption_txt_photoTitle", 70000697) ;
		// Uses the class's own Initialize_text, with the same (root, child name, string id)
		// arguments as the Util calls above.
		Initialize_text(m_pGO, "ui_socialOption_txt_help", 70000287) ;
		Initialize_text(m_pGO, "ui_socialOption_txt_soundTitle", 70000698) ;
		Initialize_text(m_pGO, "ui_socialOption_txt_alramTitle", 70000274) ;
		Initialize_text(m_pGO, "ui_socialOption_txt_qna", 70000699) ;
		Initialize_text(m_pGO, "ui_socialOptionPopup_txt_title", 70000287) ;
		Initialize_text(m_pGO, "ui_socialOptionPopup_txt_ok", 70000235) ;
		Initialize_text(m_pGO, "ui_socialOptionPopup_txt_Copy", 70000815) ;

		Initialize_text(m_pGO, "ui_socialOption_txt_leave", 70000785) ;
		Initialize_text(m_pGO, "ui_socialOption_txt_logoutFacebook", 70000777) ;
		Initialize_text(m_pGO, "ui_socialOption_txt_logoutGoogle", 70000778) ;
		Initialize_text(m_pGO, "ui_socialOption_txt_logout", 70000779) ;

        Initialize_text(m_pGO, "ui_socialOption_txt_allOn", 70000791);
        Initialize_text(m_pGO, "ui_socialOption_txt_allOff", 70000792);
    }

	public override void Open()
    {
        
		
        mSocial.CloseIcon();
		// Open runs on every showing, so the widgets are rebuilt from the saved options rather
		// than kept from the previous visit.
		m_pGO.SetActive(true);

		// The help popup always starts hidden, even if it was still open when the tab was closed.
		Show_HelpPage(false);


		
		///////////////////////////////////////////////////////////////////////////////////////////
		// 사운드
        m_CB_Sounds[(int)eSoundOp._bgm].isChecked = Global.m_Option.BgmOn;
		mLB_Sounds[(int)eSoundOp._bgm].text = Global.m_Option.BgmOn ? "ON" : "OFF";
        m_CB_Sounds[(int)eSoundOp._sfx].isChecked = Global.m_Option.EffectSoundOn;
		mLB_Sounds[(int)eSoundOp._sfx].text = Global.m_Option.EffectSoundOn ? "ON" : "OFF";

		///////////////////////////////////////////////////////////////////////////////////////////
		// 알림
        Refresh_All_ButtonUI_Push();




        // SNS Sign In Out button
		Refresh_Button_Logout();

        // The button is hidden first and shown again only on Android.
        ObjLoader.Show_UI(m_ui_socialOption_bt_achievement, false);
        if (Application.platform == RuntimePlatform.Android)
        {
            ObjLoader.Show_UI(m_ui_socialOption_bt_achievement, true);
        }
    }

    /// <summary>
    /// _max is the count that sizes m_CB_Sounds and mLB_Sounds, so any new entry must go before it.
    /// </summary>
    enum eSoundOp
    {
        _bgm,
        _sfx,
        _max
    };
	UICheckbox[] m_CB_Sounds = new UICheckbox[ (int)eSoundOp._max ] ;
	UILabel[] mLB_Sounds = new UILabel[ (int)eSoundOp._max ] ;

	/// <summary>
	/// The size 11 matches the fixed loops in Toggle_PushOpt_All and Refresh_All_ButtonUI_Push.
	/// Each ePushType stored here must convert to an index below 11, or the assignment in
	/// Initialize throws.
	/// </summary>
	private UICheckbox[] mChecks = new UICheckbox[ 11 ] ;
	private UILabel[] mOnTexts = new UILabel[ 11 ] ;
    private Color m_DisableColor ;



    void popup_KTMsg_byOn(ePushType _pushType)
	{
	}



    /// <summary>
    /// Only makes the popup visible; ui_socialOptionPopupbt_ok hides it again.
    /// </summary>
    public void ui_socialOption_bt_help()
    {
        Show_HelpPage(true);
    }



	/////////////////////////////////////////////////////////////////////
	public void ui_socialOption_bt_bgm()
    {
		// Flips the flag, passes the new value to Global.Turn_OnOff_BGM, rewrites the label and
		// saves. The checkbox itself is not set here.
		Global.m_Option.BgmOn = !Global.m_Option.BgmOn ;
		Global.Turn_OnOff_BGM( Global.m_Option.BgmOn );
		mLB_Sounds[(int)eSoundOp._bgm].text = Global.m_Option.BgmOn ? "ON" : "OFF";
		SaveMgr.Save();

    }
    public void ui_socialOption_bt_eff()
    {
		// Same order as the BGM handler: flip, apply, relabel, save.
		Global.m_Option.EffectSoundOn = !Global.m_Option.EffectSoundOn ;
		Global.Turn_OnOff_EffectSound( Global.m_Option.EffectSoundOn );
		mLB_Sounds[(int)eSoundOp._sfx].text = Global.m_Option.EffectSoundOn ? "ON" : "OFF";

		SaveMgr.Save();
    }
    public void ui_socialOption_bt_photo()
    {
		// Each push handler goes through TogglePushOpt, which flips the flag, relabels, saves and
		// may send the option packet.
		TogglePushOpt(ePushType.PHOTO);
    }
	/////////////////////////////////////////////////////////////////////


    public void ui_socialOption_bt_interHarFinsh()
    {
        TogglePushOpt(ePushType.Coop_PrdocuingFinish);
    }
    public void ui_socialOption_bt_interBuildFinsh()
    {
        TogglePushOpt(ePushType.Building);
    }
    public void ui_socialOption_bt_dish()
    {
        TogglePushOpt(ePushType.Mepa_ProducingFinish);
    }
    public void ui_socialOption_bt_sweet()
    {
		TogglePushOpt(ePushType.S_Mepa_Request);
		popup_KTMsg_byOn( ePushType.S_Mepa_Request );
    }
    public void ui_socialOption_bt_coopRequest()
    {
		TogglePushOpt(ePushType.Max_Client);
		popup_KTMsg_byOn( ePushType.Max_Client );
    }
    public void ui_socialOption_bt_friend()
    {
		TogglePushOpt(ePushType.S_Add_Me);
		popup_KTMsg_byOn( ePushType.S_Add_Me );
    }
    public void ui_socialOption_bt_letter()
    {
		TogglePushOpt(ePushType.S_New_Msg);
    }
    public void ui_socialOption_bt_coopFinsh()
    {
		TogglePushOpt(ePushType.S_Coop_Reward);
		popup_KTMsg_byOn( ePushType.S_Coop_Reward );
    }
    public void ui_socialOption_bt_gift()
    {
		TogglePushOpt(ePushType.S_New_Gift);
		popup_KTMsg_byOn( ePushType.S_New_Gift );
    }
	public void ui_socialOption_bt_event()
	{
		TogglePushOpt(ePushType.C_DrateRel_Event);
		// This runs after TogglePushOpt, so it receives the value that was just flipped.
		Global.Turn_OnOff_DrateRelEvent( Global.m_Option._Push[(int)ePushType.C_DrateRel_Event] );
    }
	/////////////////////////////////////////////////////////////////////

	public void ui_socialOption_bt_logout()
	{
		// Records facebook as the direct link and logout as the last connected account before
		// GameMain.OnLogOut(true) runs. The GameMain object is found by name on every call.
		Global.m_Direct_Link = eLCA.facebook ;
		Global.m_Last_Connected_Account = eLCA.logout;
		GameMain cObj = GameObject.Find("GameMain").GetComponent<GameMain>() ;
		
		cObj.OnLogOut(true);

	}
	public void ui_socialOption_bt_logoutFacebook()
	{
        Util.Log("ui_socialOption_bt_logoutFacebook()");
		// Signs out of Facebook first, then makes the same Global updates and OnLogOut call as the
		// plain logout button.
		FBholder.GetInstance().FBLogout() ;
		Global.m_Direct_Link = eLCA.facebook ;
		Global.m_Last_Connected_Account = eLCA.logout;
		GameMain cObj = GameObject.Find("GameMain").GetComponent<GameMain>() ;
		
		cObj.OnLogOut(true);	}

	public void ui_socialOption_bt_logoutRalratia()
	{
        // Only logs; no sign-out or state change happens here.
        Util.Log("ui_socialOption_bt_logoutRalratia()");
	}
	public void ui_socialOption_bt_logoutGoogle()
	{
        Util.Log("ui_socialOption_bt_logoutGoogle()");
		
		// Signs out of Google Play first, then records google as the direct link before the
		// logout.
		GooglePlayManager.Instance.LogOut();
		
		Global.m_Direct_Link = eLCA.google;
		
		Global.m_Last_Connected_Account = eLCA.logout;
		
		GameMain cObj = GameObject.Find("GameMain").GetComponent<GameMain>();
		
		cObj.OnLogOut(true);


	}

	public void ui_socialOption_bt_qna()
	{
		string GameCode = string.Empty ;

		// iPhone gets the iOS game code; every other platform, including the editor, gets the
		// Android code.
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			GameCode = "<IOS_GAME_CODE>" ;
		}else{
			GameCode = "<ANDROID_GAME_CODE>" ;
		}

		string url = string.Empty ;

        // Korean builds the URL by formatting string 70000783 with six arguments: UUID, game code,
        // live ID, an empty fourth slot, Facebook user id and user key. Japanese and both Chinese
        // variants use that same string unformatted, so any placeholders stay literal. Every other
        // language uses string 70000814.
        switch (Global.Get_Known_LC_for_Server())
		{
        case eLanguage.Korea:
            {
                string UUID = PhonePlugin.getUUID();

                url = string.Format(csvLoader.m_string_common.GetName(70000783), UUID, GameCode, PhonePlugin.Gv_getLiveID(), string.Empty, FBholder.GetInstance().Get_FBUserId(), Global.m_MyUserIndex.m_UKey);
            }
            break ;
        case eLanguage.Japanese:
        case eLanguage.Traditional_Chinese:
        case eLanguage.Simplified_Chinese:
			{
				url = csvLoader.m_string_common.GetName(70000783) ;
			}
            break ;
        default: // 영어
			{
				url =  csvLoader.m_string_common.GetName(70000814) ;
			}
			break ;
		}

		Util.Log("QnA url = " + url) ;

		// 여기서 인터넷창 open시키는거에요~~
		Application.OpenURL( url );

	}

	/// <summary>
	/// A false result is only logged. A true result makes the same Global updates as the Facebook
	/// sign-out and calls OnLogOut(true).
	/// </summary>
	private void __CallBack_LogOut(bool _Is)
	{
	
		Util.Log("__CallBack_LogOut : " + _Is);

		if( _Is == true )
		{
			GameMain cObj = GameObject.Find("GameMain").GetComponent<GameMain>() ;

			// 일단 무조건 fb
			Global.m_Direct_Link = eLCA.facebook ;
			Global.m_Last_Connected_Account = eLCA.logout;
			cObj.OnLogOut(true);
		}
	}


    public void ui_socialOption_bt_leave()
    {
        // The URL comes straight from the string table and is opened with no formatting.
        string url = csvLoader.m_string_common.GetName( 70000784 );

		Util.Log("ui_socialOption_bt_leave =  " + url );
		// 여기서 인터넷창 open시키는거에요~~
		Application.OpenURL(url);
	}

	public void ui_socialOptionPopupbt_ok()
	{
		// Closes only the help popup; the tab stays open.
		Show_HelpPage(false) ;
	}

	public void ui_socialOptionPopupbt_Copy()
	{
		// Copies the same UUID that the help text displays, then shows the message popup with id
		// 70000813.
		PhonePlugin.copy_to_clipboard(PhonePlugin.getUUID());
		MsgBox.Popup( 70000813 );
	}

	public void ui_socialOption_bt_allOn()
	{
		// Sets every push flag at once and always sends the option packet, unlike the single
		// toggles.
		Toggle_PushOpt_All( true ) ;
	}

	public void ui_socialOption_bt_allOff()
	{
		Toggle_PushOpt_All( false ) ;
    }

    public void ui_socialOption_bt_achievement()
    {
        // This check matches Open, which shows the button only on Android.
        if (Application.platform == RuntimePlatform.Android)
        {
            GooglePlayManager.Instance.ShowAchievementsUI();
        }
    }
}
