/*
 * Drives the login scene as a state machine: logo screens, a phone-state permission check, a
 * center-server connection, optional patching, account sign-in and the timed hand-off to the
 * GameMain scene. SetState runs the one-time work for each state. Update advances the timed states
 * and then checks a packet-reply timeout and the Escape key. One shared popup shows a sprite or
 * text chosen by ePopupInfo, and its buttons run the one callback kept in m_CallBackFunc.
 * Initialize must run before SetState, Update or any popup call, because every UI object and the
 * patch helper are only looked up or created there.
 */
using UnityEngine;
using System.Collections;
using System;


public class C_ui_login : MonoBehaviour 
{
	/// <summary>
	/// Picks the content of the single shared popup. m_CurPopup keeps the value of the popup on
	/// screen, and None means no popup is open.
	/// </summary>
	enum ePopupInfo
	{
		Exit,
		Patch_Failed,
		Connect_Failed,
		ServerCheck,
		PermmionCheck,
		PermmionInfo1,
		PermmionInfo2,
		PermmionInfo3,
		None,
	};

	/// <summary>
	/// Login flow states. SetState runs each state's entry work once, and Update only acts on the
	/// logo states and on LoadingBeforeGameMain_1 and _3.
	/// </summary>
	public enum eState
	{
		Logo_Google,
		Logo_Ralratia_1,
		Logo_Mibera_2,
		Connect_CenterServer,
		Patching,
		LoginProcess,
		LoadingBeforeGameMain_1,
		LoadingBeforeGameMain_2,
		LoadingBeforeGameMain_3,
		LoadingBeforeGameMain_4,
		Loading_For_Adding_Friends_by_FB,
		Permission_Check1,
		Permmion_Info1,
		Permmion_Info2,
		Permmion_Info3,
	};
		
	/// <summary>
	/// Index into the debug language list. It starts at 100, so the first debug key press moves it
	/// to 101, which is at least the list length of 8 and wraps to 0, selecting "ko".
	/// </summary>
	byte 		m_testIndex	= 100;
	string 		m_StringGUI	= "test";

	private string 		Temptext;
	private LoginInfo	m_LoginInfo	=null;

	GameObject 	m_GO_Account	=null;
	
	GameObject 	m_GO_TouchToScreen	=null;
	GameObject 	m_GO_PrivatePolicy	=null;
	
	GameObject	m_pSignInWindow	=null;
	GameObject	m_pprovisionWindow	=null;

	GameObject 	m_InputWin_OnEditor =null;
	UILabel 	m_LoginID		=null;
	
	/// <summary>
	/// UUID typed in the editor input window. Send_CM_LOGIN and Connect_To_Game_Server use it in
	/// place of the device UUID once the window has been shown.
	/// </summary>
	private string				m_InputUUID = null;
	GameObject					m_GO_Popup	=null;
	UISprite		 			m_SP_PopupInfo	=null;
	/// <summary>
	/// The one callback for the shared popup. Show_Popup replaces it, Hide_Popup may swap it for
	/// the permission info popups, and the ok, cancel and close handlers clear it when they call
	/// it.
	/// </summary>
	private _CallBack_YesNo 	m_CallBackFunc	=null;

	GameObject	ui_popup_bt_cancelButton	=null;
	GameObject	ui_popup_bt_okButton		=null;
	GameObject	ui_popup_bt_closeButton		=null;
	
	UISprite 	m_Logo_BG 	= null;
    UISprite 	m_Logo_Icon = null;
	
	/// <summary>
	/// Read by the Escape handling: an Exit popup toggles only when this is None or Exit.
	/// </summary>
	ePopupInfo		m_CurPopup	= ePopupInfo.None;

	Transform									m_pParent = null;
	
	/// <summary>
	/// Current flow state. It is written only by SetState, so every change also resets
	/// m_WaitingTime.
	/// </summary>
	private eState								m_State;
	/// <summary>
	/// Seconds spent in the current state. The logo states and the LoadingBeforeGameMain_1 progress
	/// bar share it, and SetState resets it to 0.
	/// </summary>
	private float								m_WaitingTime;
	private C_ui_login_patch					mPatch = null;
	/// <summary>
	/// Reset to 0 before the character-creation load path. The intro scroll handlers increase it by
	/// one per call.
	/// </summary>
	private int									OpeningIndex	= 0;
	/// <summary>
	/// Set by LoadingProgress_GoTo_GameMain. After the one-second loading bar, Update uses it to
	/// choose between LoadingBeforeGameMain_3 and _2.
	/// </summary>
	private bool								IsMakeChar = false;

	private GameObject			m_GO_BGM	=null;

	UILabel m_ServerCheck	= null;
	/// <summary>
	/// Start and end times stored as plain number strings by SetServerCheck and inserted into the
	/// ServerCheck popup text.
	/// </summary>
	private string m_ServerCheckStartTime = string.Empty;
	private string m_ServerCheckEndTime = string.Empty;
	// 문자열 with 언어 선택 
	private string				m_language_Only_using_Login = "en";

	/// <summary>
	/// Shared by Send_CM_LOGIN and Connect_To_Game_Server. In the editor, whichever runs first
	/// shows the UUID input window and returns. Later calls use m_InputUUID.
	/// </summary>
	bool _IsPopInputUUID_OnEditor = false;
	
	/// <summary>
	/// Finds or creates all UI objects and copies the login configuration into Global. Order
	/// matters: the language must be read before the language-suffixed sprite names are built, and
	/// m_GO_Popup must exist before Hide_Popup runs.
	/// </summary>
	public void Initialize()
	{
		Util.Log( "Call Initialize()" );
		m_IsSentCheckUUID		= false;

        // Parent for every object that ObjLoader creates here. It assumes a scene object named
        // uiCamera exists.
        m_pParent = GameObject.Find("uiCamera").transform;
		
		m_GO_BGM		= GameObject.Find( "BGM_login" );
		m_GO_BGM.SetActive(false);

		m_LoginID		= GameObject.Find( "ui_login_txt_id" ).GetComponent<UILabel>();
		
		m_LoginInfo   = GameObject.Find ("LoginInfo").GetComponent<LoginInfo> ();
		Global.m_LoginServerType = m_LoginInfo.m_Type;
		Global.m_MarketInfo.Set( m_LoginInfo.m_MarketType );

		ObjLoader.Initialize();
		
		if( Util.IsLoging ){
			ObjLoader.Create( string.Empty, "_GO_InGameLog" );
		}

		// The shared popup. Its error sprite and text label are cached just below and reused by
		// every Show_Popup call.
		m_GO_Popup		= ObjLoader.Create( "LoginScene/", "ui_popup", m_pParent );
		m_SP_PopupInfo	= Util.FindChild( m_GO_Popup, "ui_popup_img_error" ).GetComponent< UISprite >();
		ObjLoader.SetInvoke( m_GO_Popup.transform, transform );
		
		m_ServerCheck		= Util.FindChild( m_GO_Popup, "ui_popup_txt_data" ).GetComponent< UILabel >();
		
		// Read once here. Sprite names then add it as a suffix, for example "en" gives
		// "ui_touchTo_img_touch_en".
		m_language_Only_using_Login	= Global.Get_Known_Language();

		
		// Touch to Screen
		m_GO_TouchToScreen	= ObjLoader.Create( "LoginScene/", "ui_touchTo", m_pParent );
		UISprite sp = Util.FindChild( m_GO_TouchToScreen, "ui_touchTo_img_touchTo" ).GetComponent<UISprite>();
		sp.Set( "ui_touchTo_img_touch_" + m_language_Only_using_Login );
		
		ObjLoader.SetInvoke( m_GO_TouchToScreen.transform, transform );
		Show_Button_TouchToScreen( false );

		// 로고 -- 언어별
		GameObject go = ObjLoader.Create( "LoginScene/", "ui_logo", m_pParent );
		sp = Util.FindChild( go, "ui_logo_img_logo" ).GetComponent<UISprite>();
		sp.Set( "ui_logo_img_logo_" + m_language_Only_using_Login );

		
		// 개인정보 동의 팝업
		m_GO_PrivatePolicy	= ObjLoader.Create( "LoginScene/", "ui_priv", m_pParent );
		ObjLoader.SetInvoke( m_GO_PrivatePolicy.transform, transform );
		ObjLoader.Show_UI( m_GO_PrivatePolicy, false );

		// Hides the new popup and sets m_CurPopup to None, so the first Escape press opens the
		// Exit popup.
		Hide_Popup();

		
		m_Logo_BG	= GameObject.Find( "ui_login_img_bg" ).GetComponent< UISprite >();
		m_Logo_Icon	= GameObject.Find( "ui_login_img_icon" ).GetComponent< UISprite >();
		
		// Popup Button
		ui_popup_bt_cancelButton	= Util.FindChild( m_GO_Popup, "ui_popup_bt_cancel" );
		ui_popup_bt_okButton		= Util.FindChild( m_GO_Popup, "ui_popup_bt_ok" );
		ui_popup_bt_closeButton		= Util.FindChild( m_GO_Popup, "ui_popup_bt_close" );

		
		// Login 테스트
		m_InputWin_OnEditor			= GameObject.Find( "ui_login_ui" );
		Show_UUID_InputWindow( false );

		
		m_pSignInWindow	= null;
		m_pprovisionWindow	= null;
		
		// Created last because later calls, such as Show_Loading_Text and the progress bar
		// updates, go through mPatch.
		mPatch	= new C_ui_login_patch( this );
		
		ObjLoader.SetInvoke( m_pParent.transform, transform );
		
		// Starts Facebook setup here so that the Facebook login checks in Connect_By_Account have
		// it ready.
		FBholder.GetInstance().FBInit();
	}
	
	/// <summary>
	/// Started by name from the Logo_Google state. It plays the logo movie and then waits one
	/// second. Update's own 0.1 s timer moves the state on independently.
	/// </summary>
	public IEnumerator PlayMovie()
	{
		Handheld.PlayFullScreenMovie( "googlelogo.mp4", Color.white, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit );
		yield return	new WaitForSeconds( 1f );
	}
	

	/// <summary>
	/// Enters a state and runs its one-time entry work. Several cases call SetState again, for
	/// example Connect_CenterServer goes straight to Patching once the game server IP is known, so
	/// one call can pass through several states.
	/// </summary>
	public void SetState( eState _State )
	{
		Util.Log( "ui_login SetState =" + _State + "/ " + Global.m_MarketInfo.Get_Type() );
		
		m_State			= _State;
		// Resetting here lets every timed state in Update count from zero.
		m_WaitingTime	= 0f;
		
		switch( m_State )
		{
		case eState.Permmion_Info1:
			Show_Popup( ePopupInfo.PermmionInfo1, __CallBack_PermmionInfoaa );
			break;
		
		case eState.Permmion_Info2:
			Show_Popup( ePopupInfo.PermmionInfo2, __CallBack_PermmionInfobb );
			break;
			
		case eState.Permmion_Info3:
			Show_Popup( ePopupInfo.PermmionInfo3, __CallBack_PermmionInfocc );
			break;
			
		// Clears the cached permission flag before the plugin check, so that only an "ALLOW" reply
		// sets it again.
		case eState.Permission_Check1:
			PhonePlugin.bRead_Phone_State_Permmion = false;
			PhonePlugin.checkREAD_PHONE_STATEpermmion( OnCheck_READ_PHONE_STATEPermmion );
			break;
			
		// Apple builds skip the movie and the second logo and go directly to Logo_Mibera_2.
		case eState.Logo_Google:
			if( Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Apple ){
				SetState( eState.Logo_Mibera_2 );
			}
			else{
				StartCoroutine( "PlayMovie" );
			}
			break;

		case eState.Logo_Ralratia_1:
			if( Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Apple ){
				SetState( eState.Logo_Mibera_2 );
			}
			else{				
				m_Logo_BG.Set( "ui_login_img_GV" );
				m_Logo_Icon.Set( "ui_login_icon_GV" );
				m_Logo_Icon.MakePixelPerfect();
			}
			break;
			
		case eState.Logo_Mibera_2:
			m_Logo_BG.Set( "ui_login_img_red" );
			m_Logo_Icon.Set( "ui_login_icon_red" );
			break;
			
		// The center server is contacted only until the game server IP has been received. Retries
		// after that reuse the known IP.
		case eState.Connect_CenterServer:
			if( !Global.m_AlreadyReceived_GameServerIP ){
				Connect_To_CenterServer();
			}
			else{
				SetState( eState.Patching );
			}
			break;
		
		// Entry point after the center server. It hides the logos, shows the privacy popup only
		// when Global.m_Language is "en", and starts the music if the option allows it. Then it
		// patches or goes on to LoginProcess.
		case eState.Patching:
			Hide_Logo();

			
			// Compares Global.m_Language, not the login-only language chosen in Initialize, so the
			// two can differ.
			if( Global.m_Language == "en" )
			{
				ObjLoader.Show_UI( m_GO_PrivatePolicy, true );
			}
			
			
			
			m_GO_BGM.GetComponent<AudioSource>().mute = false;
			m_GO_BGM.SetActive(Global.m_Option.BgmOn);
			
			// When patching is off in LoginInfo, the flow moves straight to LoginProcess.
			// Otherwise mPatch decides what follows CheckPatch.
			if (m_LoginInfo.IsPatchFromServer) {
				mPatch.CheckPatch ();
			} else {
				SetState( eState.LoginProcess );
			}
			break;
		
		// Builds the account-choice dialog each time this state is entered, fills its four labels
		// from the common string table and keeps it hidden. It then continues to the
		// touch-to-screen handling.
		case eState.LoginProcess:
			// Dialog Account
			m_GO_Account	= ObjLoader.Create( "UI_data/0_prefab/1_common/", "ui_account", m_pParent );
			ObjLoader.SetInvoke( m_GO_Account.transform, transform );
			UILabel label = Util.FindChild( m_GO_Account, "ui_account_txt_facebook" ).GetComponent<UILabel>();
			
			
			
			// Loads the string tables before the label texts below are read from them.
			csvLoader.Initialize();
			
			
			// Moves the Facebook label to z -10 so it draws in front of the other dialog parts.
			Vector3 pos = label.transform.localPosition;
			pos.z = -10.0f;
			label.transform.localPosition = pos;
			
			
			label = Util.FindChild( m_GO_Account, "ui_account_txt_facebook" ).GetComponent<UILabel>();
			label.text	=	csvLoader.m_string_common.GetName( 70000774 );
			
			label = Util.FindChild( m_GO_Account, "ui_account_txt_ralratia" ).GetComponent<UILabel>();
			label.text	=	csvLoader.m_string_common.GetName( 70000773 );
			
			label = Util.FindChild( m_GO_Account, "ui_account_txt_google" ).GetComponent<UILabel>();
			label.text	=	csvLoader.m_string_common.GetName( 70000775 );
			
			label = Util.FindChild( m_GO_Account, "ui_account_txt_guest" ).GetComponent<UILabel>();
			label.text	=	csvLoader.m_string_common.GetName( 70000776 );
			
			Show_Dialog_Account( false );
			
			Hide_Logo();
			
			Util.Log( "SetState (LoginProcess )m_Direct_Link  ->" + Global.m_Direct_Link );
			//0이면 아직 안가져온걸로 간주하고 화면 보여준뒤 처리
			if ( (int)Global.m_Direct_Link == 0 ) {
				Show_Button_TouchToScreen( true );
				Show_Button_TouchToScreen( false );
				Push_TouchToScreen();
			} else {
				Global.m_Direct_Link = eLCA.guest;
				Push_TouchToScreen ();
			}
			break;
			
		case eState.LoadingBeforeGameMain_1:
		case eState.LoadingBeforeGameMain_2:
			break;
			
		case eState.Loading_For_Adding_Friends_by_FB:
			Global.Send_Facebook_Friend_To_Server();
			break;
		}
	}
	
	/// <summary>
	/// The three __CallBack_Permission handlers chain PermmionInfo2 and PermmionInfo3. The last one
	/// runs the same steps as the Patching state without changing m_State.
	/// </summary>
	private void __CallBack_Permission1( bool _Is )
	{
		Util.Log( "__CallBack_Permission1" );
		Show_Popup( ePopupInfo.PermmionInfo2, __CallBack_Permission2 );
	}
	
	private void __CallBack_Permission2( bool _Is )
	{
		Util.Log( "__CallBack_Permission2" );
		Show_Popup( ePopupInfo.PermmionInfo3, __CallBack_Permission3 );
	}
	
	/// <summary>
	/// Repeats the Patching entry work: hide the logos, show the "en" privacy popup, start the
	/// music, then CheckPatch or LoginProcess.
	/// </summary>
	private void __CallBack_Permission3( bool _Is )
	{
		Util.Log( "__CallBack_Permission3" );
		
		Hide_Logo();
		
		if( Global.m_Language == "en" )
		{
			ObjLoader.Show_UI( m_GO_PrivatePolicy, true );
		}
		
		
		m_GO_BGM.GetComponent<AudioSource>().mute = false;
		
		m_GO_BGM.SetActive(Global.m_Option.BgmOn);
		
		if (m_LoginInfo.IsPatchFromServer) {
			mPatch.CheckPatch ();
		} else {
			SetState( eState.LoginProcess );
		}
	}
	
	/// <summary>
	/// Reconnects with the account type saved from the last session. In the editor it always opens
	/// the account dialog, and it does the same for any account type other than fastLogin, facebook
	/// or google.
	/// </summary>
	public void Connect_By_Last_Linked()
	{
		Util.Log( "Connect_By_Last_Linked ------------\n gamvil : " + PhonePlugin.GV_IsLogin() + "\n FB : " + FBholder.GetInstance().IsFBLoggedIn() + "\n GP : " + GooglePlayManager.Instance.IsAuthenticated() );

		
		if( Util.isEditor ){
			Show_Dialog_Account( true );
			return;
		}
		
		Util.Log( "Global.m_Last_Connected_Account : " + Global.m_Last_Connected_Account );
		// fastLogin opens the terms window when the device language is "ko". Every other language
		// logs in through Google instead.
		if( Global.m_Last_Connected_Account == eLCA.fastLogin ){
			if( PhonePlugin.getLanguage() == "ko" ){
				Show_provision(true);
			}
			else{
				Connect_By_Account(eLCA.google);
			}
		}
		else if( Global.m_Last_Connected_Account == eLCA.facebook ){
			Connect_By_Account( eLCA.facebook );
		}
		else if( Global.m_Last_Connected_Account == eLCA.google ){
			Connect_By_Account( eLCA.google );
		}
		else{
			Show_Dialog_Account( true );
		}
	}

	/// <summary>
	/// Starts sign-in for one account type and saves it as the last connected account, so
	/// Send_CM_LOGIN and later sessions use it. If the provider is not logged in yet, its login is
	/// started and the touch button comes back after 2 seconds so the player can try again.
	/// </summary>
	public void Connect_By_Account( eLCA _Account )
	{
		Util.Log( "Connect_By_Account = " + _Account );
		// Saved before the switch. Send_CM_LOGIN reads this value back, including calls delayed
		// through Invoke.
		Global.m_Last_Connected_Account = _Account;
		
		bool IsLogin	=false;
		switch( _Account )
		{
		case eLCA.ralratia:
			IsLogin	= PhonePlugin.GV_IsLogin();
			if( IsLogin ){
				Send_CM_LOGIN();
			}
			else{
				PhonePlugin.Gv_Login();
				// Invoke can only call a method with no parameters, which is why the parameterless
				// Show_Button_TouchToScreen overload exists.
				Invoke( "Show_Button_TouchToScreen", 2 );
			}
			break;
			
		case eLCA.facebook:
			IsLogin	= FBholder.GetInstance().IsFBLoggedIn();
			// On a device, a logged-in Facebook user goes through the profile request, then the
			// friends request, then Send_CM_LOGIN, with the progress bar at 0.3, 0.5 and 1.
			if( IsLogin ){
				if( Util.isEditor ){
					Invoke( "Send_CM_LOGIN", 0.5f );
				}
				else{
					PhonePlugin.FB_ReqMyInfo( __CallBack_MyInfo_by_FB );
					mPatch.___SetLoadingProgressBar( 0.3f );
					Show_Loading_Text( true );
				}
			}
			else
			{
				FBholder.GetInstance().FBlogin();
				Invoke( "Show_Button_TouchToScreen", 2 );
			}
			break;
			
		case eLCA.google:
			Util.Log("eLCA.google");
			IsLogin = GooglePlayManager.Instance.IsAuthenticated();
			Util.Log ("IsLogin : "+IsLogin);
			if( IsLogin )
			{
				if( Util.isEditor ){
					Invoke( "Send_CM_LOGIN", 0.5f );
				}
				else{
					
					// Clears any earlier wait, then sends the login 0.5 s later. The
					// Google_Plus_Login wait covers that gap. Send_CM_LOGIN then replaces it with
					// a fresh 10-second Login_packet wait.
					Stop_Waiting_Packet();
					// 로그인 성공, 서버체크 시작
					mPatch.___SetLoadingProgressBar( 1f );
					Invoke( "Send_CM_LOGIN", 0.5f );
	
					Start_Waiting_Packet( eWaitingState.Google_Plus_Login );
	
					// Start_Waiting_Packet just set the bar to 1, so this call leaves it at 0.3.
					mPatch.___SetLoadingProgressBar( 0.3f );
					Show_Loading_Text( true );
				}		
			}
			else{
				GooglePlayManager.Instance.Login( CallBack_LetLoginCompelete_GP );
			}
			break;

		// Guest, fastLogin and any other type send the login packet at once, without a provider
		// check.
		default:
			Send_CM_LOGIN();
			break;
		}
	}
	
	/// <summary>
	/// First touch: connects to the game server and sends the one-time check packet. Once the check
	/// has been sent, later touches sign in with the last linked account instead.
	/// </summary>
	public void Push_TouchToScreen()
	{
		eLCA	temp	= Global.m_Last_Connected_Account;
		Util.Log( "@@ Push_TouchToScreen!!  LastConnectedAccount = " + temp + "/ IsSent = " + m_IsSentCheckUUID );
		
		Show_Button_TouchToScreen( false );
		
		// m_IsSentCheckUUID is set by Send_CM_CHECK_LOGIN and cleared again only by
		// __CallBack_Reconnect.
		if( m_IsSentCheckUUID ){
			Connect_By_Last_Linked();	
		}
		else{
			Connect_To_Game_Server();
		}
		IgawManager.Instance.FirsttimeExperience("touch_screen");
	}
	
	// 이벤트
	public void	ui_touchTo_bt_touchTo()
	{
		Push_TouchToScreen();
	}
	
	/// <summary>
	/// The account dialog buttons start the chosen sign-in first and hide the dialog after.
	/// </summary>
	public void	ui_account_guest()
	{
		Connect_By_Account( eLCA.guest );
		Show_Dialog_Account(false);
	}
	
	public void	ui_account_google()
	{
		Connect_By_Account( eLCA.google );
		Show_Dialog_Account(false);
	}
	
	public void	ui_account_facebook()
	{
		Connect_By_Account( eLCA.facebook );
		Show_Dialog_Account(false);
	}
	
	public void	ui_account_ralratia()
	{
		Connect_By_Account( eLCA.ralratia );
		Show_Dialog_Account(false);
	}
	
	/// <summary>
	/// Asks a yes/no question from the common string table. Yes sends the overlap-ID packet and no
	/// opens the nickname sign-in window.
	/// </summary>
	public void	Show_Popup_Overlap_ID(){
		csvLoader.Initialize();
		
		string str = csvLoader.m_string_common.GetName( 70000193 );
		
		MsgBox.Popup( str, ePopupStyle.YesNo, __CallBack_Overlap_ID );
	}
	
	public void __CallBack_Overlap_ID(bool _Is)
	{
		if( true == _Is ){
			PK_CM_OVERLAP_RALRATIA_ID pk = new PK_CM_OVERLAP_RALRATIA_ID();
			pk.Send();
		}else{
			Show_SignIn( true );
		}
	}
	
	/// <summary>
	/// Hides both logo sprites but leaves their sprite names as they are.
	/// </summary>
	public void Hide_Logo()
	{
		ObjLoader.Show_UI( m_Logo_BG.gameObject, false );
		ObjLoader.Show_UI( m_Logo_Icon.gameObject, false );
	}
	
	/// <summary>
	/// Runs every frame. It advances the timed states first, then the packet timeout, then the
	/// Escape key, then the debug keys.
	/// </summary>
	void	Update()
	{
		switch( m_State )
		{
		// Non-Apple timing is 0.1 s on Logo_Google, 2 s on Logo_Ralratia_1 and 2 s on
		// Logo_Mibera_2. That is about 4.1 s before Connect_CenterServer. Apple builds wait only
		// the last 2 s.
		case eState.Logo_Google:
			{
				float	delta		= Time.deltaTime;
				m_WaitingTime		+= delta;
				
				if( m_WaitingTime >= 0.1f )	{
					SetState( eState.Logo_Ralratia_1 );
				}
			}
			break;
			
		case eState.Logo_Ralratia_1:
			{
				float	delta		= Time.deltaTime;
				m_WaitingTime		+= delta;
				
				if( m_WaitingTime >= 2f )	{
					SetState( eState.Logo_Mibera_2 );
				}
			}
			break;
			
		case eState.Logo_Mibera_2:
			{
				float	delta		= Time.deltaTime;
				m_WaitingTime		+= delta;
				
				if( m_WaitingTime >= 2f )	{
					SetState( eState.Connect_CenterServer );
				}
			}
			break;
			
		case eState.Connect_CenterServer:
			break;
			
		case eState.Patching:
			break;

		// The bar gets m_WaitingTime directly, so it goes from 0 to about 1 over one second before
		// the scene load starts.
		case eState.LoadingBeforeGameMain_1:
			{
				float	delta		= Time.deltaTime;
				m_WaitingTime		+= delta;
				
				mPatch.___SetLoadingProgressBar( m_WaitingTime );
				
				// Both paths load GameMain once. Path 2 loads at once. Path 3 loads one frame
				// later, when Update moves it to _4. States _2 and _4 do nothing more, so the load
				// is not repeated.
				if( m_WaitingTime >= 1.0f ){
					
					if( IsMakeChar ){
						OpeningIndex = 0;
						SetState( eState.LoadingBeforeGameMain_3 );
					}
					else{
						SetState( eState.LoadingBeforeGameMain_2 );
						
						Application.LoadLevelAsync( "GameMain" );
					}
				}
			}
			break;
			
		case eState.LoadingBeforeGameMain_2:
			break;
			
		case eState.LoadingBeforeGameMain_3:
			SetState( eState.LoadingBeforeGameMain_4 );
			Application.LoadLevelAsync( "GameMain" );
			break;
			
		case eState.LoadingBeforeGameMain_4:
			break;
		}

		// Runs in every state, so a packet timeout can fire whatever m_State is.
		Update_Waiting_State();
		
		update_CancelKeyProcess();
		Debug_Update();
	}
	

	/// <summary>
	/// Debug keys are active only while logging is on. A and D share m_testIndex and cycle through
	/// eight language codes by changing Global.m_Language.
	/// </summary>
	void	Debug_Update()
	{
		if( false == Util.IsLoging ){
			return;
		}
		
		if( Util.__DebugKeyUp( KeyCode.F1 ) )	// Popup Exit 
		{
			csvLoader.Initialize();
			string str = csvLoader.m_string_common.GetName( 70000192 );
			MsgBox.Popup( str );
		}
		
		if( Util.__DebugKeyUp( KeyCode.F2 ) )	// by web
		{
		}
		
		if( Util.__DebugKeyUp( KeyCode.F3 ) )	// go to app store
		{
			Show_Popup_GoToAppStore();
		}
		
		if( Util.__DebugKeyUp( KeyCode.F4 ) )
		{
			Show_SignIn(true);
		}
		
		// Fills the editor ID label with a test value and presses the editor login, so the UUID
		// window can be skipped.
		if( Util.__DebugKeyUp( KeyCode.Minus ) )
		{
			m_LoginID.text = "123";
			ui_login_bt_login();
		}
		
		if( Util.__DebugKeyUp( KeyCode.A ) )	
		{
			string[] lang = new string[]{ 
				"ko",
				"en",
				"ja",
				"es",
				"de",
				"pt",
				"zh-hant",
				"zh-hans"
			};

			m_testIndex++;
			if( m_testIndex >= lang.Length )
			{
				m_testIndex = 0;
			}


			string str = lang[m_testIndex];
			Global.m_Language = str;
			Util.Log( m_testIndex + "] LANGUAGE = " + str );

			// Updates the touch and logo sprites for the new code. Popup images still use the
			// language read in Initialize.
			UISprite sp = Util.FindChild( m_pParent, "ui_touchTo_img_touchTo" ).GetComponent<UISprite>();
			sp.Set( "ui_touchTo_img_touch_" + str );
			
			
			sp = Util.FindChild( m_pParent, "ui_logo_img_logo" ).GetComponent<UISprite>();
			sp.Set( "ui_logo_img_logo_" + str );


			Show_Popup( ePopupInfo.Connect_Failed, null );
		}
		

		
		
		// Shows the timeout message with the current wait state as a number. Closing it quits the
		// application.
		if( Util.__DebugKeyUp( KeyCode.S ) )	
		{
			string str = string.Format( csvLoader.m_string_common.GetName(70000843), (int)m_Waiting_State );
			
			MsgBox.Popup( str, ePopupStyle.Close, __CallBack_Just_Exit );
		}

		if( Util.__DebugKeyUp( KeyCode.D ) )	
		{
			string[] lang = new string[]{ 
				"ko",
				"en",
				"ja",
				"es",
				"de",
				"pt",
				"zh-hant",
				"zh-hans"
			};

			m_testIndex++;
			if( m_testIndex >= lang.Length )
			{
				m_testIndex = 0;
			}

			string str = lang[m_testIndex];
			Global.m_Language = str;

			Show_Popup( ePopupInfo.Patch_Failed, null );
		}
	}
	

	
	/// <summary>
	/// Escape priority: an open news banner closes first. If the sign-in window was ever created,
	/// the Exit popup toggles only while that window is active. With no sign-in window, it always
	/// toggles.
	/// </summary>
	private void	Push_CancelKey()
	{
		Util.Log( "Push Cancel Key" );
		if( PhonePlugin.IsBannerVisible( CDefine.Get_BannerNum( eGV_Banner.OnLoginLogo_1 )) ){
			Util.Log( "Cancel ]  - Close Banner" );
			PhonePlugin.showNewsBanner( false, CDefine.Get_BannerNum( eGV_Banner.OnLoginLogo_1 ));
			return;
		}
		
		if( m_pSignInWindow != null )
		{
			Util.Log( "Cancel ]  - Sign Window" );
			if( m_pSignInWindow.activeSelf )
			{
				Util.Log( "Cancel ]  - Sign Window - active" );
				Process_Exit_Popup();
			}
		}
		else{
			Util.Log( "Cancel ]  - Normal " );
			Process_Exit_Popup();
		}
	}
	
	private void		Process_Exit_Popup()
	{
		Util.Log( "Cancel ]  - Process_Exit_Popup curPopup = " + m_CurPopup );
		// Only the no-popup and Exit cases react, so Escape does nothing while an error,
		// permission or server-check popup is shown.
		if( m_CurPopup == ePopupInfo.None )
		{
			Show_Popup( ePopupInfo.Exit, __CallBack_Exit );
		}
		else if( m_CurPopup == ePopupInfo.Exit )
		{
			Hide_Popup();
		}
	}
	
	// PC Test and Android Cancel Key
	private void	update_CancelKeyProcess()
	{
		// GetKeyUp fires once per release, so holding the key does not repeat the toggle.
		if( Input.GetKeyUp( KeyCode.Escape )  )
		{
			Push_CancelKey();
		}
	}
	

	// Event
	public void	Show_Button_TouchToScreen()
	{
		// Target of the delayed Invoke calls by name, because Invoke cannot pass the bool
		// argument.
		Show_Button_TouchToScreen( true );
	}
	
	public void Show_Dialog_Account( bool _Is )
	{
		ObjLoader.Show_UI( m_GO_Account, _Is );
	}
	
	public void	Show_Button_TouchToScreen( bool _Is )
	{
		if( _Is ){
			ObjLoader.Show_UI( m_GO_TouchToScreen, true );
		}
		else{
			ObjLoader.Show_UI( m_GO_TouchToScreen, false );
		}
	}
	
	public void	Show_Loading_Text( bool _Is )
	{
		mPatch.Show_Loading_Text( _Is );
	}
	
	// Popup - Input UUID
	public void	Show_UUID_InputWindow( bool _Is )
	{
		// The editor UUID input object is found by name in Initialize, so a scene without it fails
		// here.
		m_InputWin_OnEditor.SetActive( _Is );
	}
	
	// Popup - SigIn
	public void	Show_SignIn( bool _Is )
	{
		// Creates the nickname window on first use and reuses it afterwards. The reference is
		// passed by ref so the window's script can update it.
		if( Util.isEditor ){
			Show_UUID_InputWindow( false );
		}
		
		if( m_pSignInWindow == null )
		{
			string resname = "ui_nickname_ios";
			
			m_pSignInWindow	= ObjLoader.Create( "UI_data/0_prefab/0_panel/", resname, m_pParent );
			
			C_ui_login_signin	logoscript = m_pSignInWindow.GetComponent< C_ui_login_signin >();
			logoscript.Initiaize( ref m_pSignInWindow );
		}

		m_pSignInWindow.SetActive( _Is );
	}
	// Popup - provision
	public void	Show_provision( bool _Is )
	{
		// Created once. The terms and privacy addresses are passed only when the window opens.
		// Closing just deactivates it.
		if( m_pprovisionWindow == null )
		{
			string resname = "ui_provision";
			m_pprovisionWindow	= ObjLoader.Create( "UI_data/0_prefab/0_panel/", resname, m_pParent );
			
			C_ui_provision	logoscript = m_pprovisionWindow.GetComponent< C_ui_provision >();
			logoscript.Initiaize( ref m_pprovisionWindow );
		}

		if( _Is ){
			m_pprovisionWindow.GetComponent< C_ui_provision >().Open(
				"http://cs2.example/termskr.php?id=tos&tab=false" ,
				"http://cs2.example/termskr.php?id=privacy&tab=false"
			);
		}
		m_pprovisionWindow.SetActive( _Is );
		
	}

	/// <summary>
	/// Sends the UUID check at most once. The flag is set before sending, so Push_TouchToScreen
	/// switches to the account path from the next touch on.
	/// </summary>
	private void	Send_CM_CHECK_LOGIN( string _Gv_UUID )
	{
		if( m_IsSentCheckUUID ){
			return;
		}

		m_IsSentCheckUUID = true;

		PK_CM_CHECK_LOGIN	pk_check_login	= new PK_CM_CHECK_LOGIN();
		pk_check_login.m_tstrRalraTia_UDID	= _Gv_UUID;
		pk_check_login.Send();
	}

	// PHONE_STATE Permmion Check
	public void OnCheck_READ_PHONE_STATEPermmion(string _str)
	{
		// Reply from the phone-state permission check. "ALLOW" connects to the center server. Any
		// other reply, "DENY" included, shows the permission popup, whose button asks for the
		// permission again.
		Util.Log("OnCheck_READ_PHONE_STATEPermmion:" + _str);
		if ("ALLOW" == _str)
		{
			PhonePlugin.bRead_Phone_State_Permmion = true;
			
			// The center server address and port come from LoginInfo for the configured server
			// type.
			string strTemp = m_LoginInfo.CenterServerIp_byType();
			int sPortTeme = m_LoginInfo.CenterServerPort_byType();
			
			Util.Log("Connect_To_CenterServer() \n  IP =" + strTemp + " \n Port : " + sPortTeme);

			bool IsConnect = NetMgr.Connect_ReTry(  strTemp, sPortTeme, eSortOfServer.LoadBalancing );
			// Blocks the main thread for 100 ms after the connect attempt, before any packet is
			// sent.
			System.Threading.Thread.Sleep(100);
			if( IsConnect )
			{
				Util.Log("Connect_To_CenterServer() [ O ] CheckVer = "+m_LoginInfo.CenterServer_Check_Version);

				// A rooted device gets a popup that quits the application when closed, and no
				// server packet is sent.
				if(PhonePlugin.isCheckRooting() == true)
				{
					csvLoader.Initialize();
					string str = string.Format( csvLoader.m_string_common.GetName( 70000900 ), (int)m_Waiting_State );
					MsgBox.Popup( str, ePopupStyle.Close, __CallBack_Just_Exit );
				}
				else
				{
					// A "ja" device sends only the UUID check packet and stores the check version
					// globally. No reply timeout is started on this path.
					if(PhonePlugin.getLanguage() == "ja")
					{
						PK_CLb_SEND_JAPAN_SDK_CHECK pk = new PK_CLb_SEND_JAPAN_SDK_CHECK();
						pk.m_tstrUDID = PhonePlugin.getUUID();
						pk.Send();

						Global.CenterServer_Check_Version	= m_LoginInfo.CenterServer_Check_Version;
					}
					else
					{
						PK_CLb_SEND_NEW_GAMESERVER_INFO pk = new PK_CLb_SEND_NEW_GAMESERVER_INFO();
						pk.m_iCheckVersion = m_LoginInfo.CenterServer_Check_Version;
						pk.Send();
						
						// Gives the center server 10 seconds to reply before a popup quits the
						// game.
						Start_Waiting_Packet( eWaitingState.Fail_connect_to_CenterServer );
					}
				}
			}
			else
			{
				Util.Log("Connect_To_CenterServer() [ x ] CheckVer = "+m_LoginInfo.CenterServer_Check_Version);
				
				// Closes the failed socket before the retry popup, so a later retry starts from a
				// closed connection.
				NetMgr.DisConnect( 98 );
				
				Show_Popup_ConnectFail();
			}
		}
		else if ("DENY" == _str)
		{
			Show_Popup_PermmionCheck();
		}
		else
		{
			Show_Popup_PermmionCheck();
		}
	}
	
	///// Permmion Check UI
	private void __CallBack_PermmionInfoaa( bool _Is )
	{
		// Each permission info popup, on any button, restarts the flow at Logo_Google.
		Util.Log( "__CallBack_PermmionInfo2" + _Is );
		SetState( eState.Logo_Google );
	}
	private void __CallBack_PermmionInfobb( bool _Is )
	{
		Util.Log( "__CallBack_PermmionInfo2" + _Is );
		SetState( eState.Logo_Google );
	}
	private void __CallBack_PermmionInfocc( bool _Is )
	{
		Util.Log( "__CallBack_PermmionInfo3" + _Is );
		SetState( eState.Logo_Google );
	}
	
	/// <summary>
	/// Callback of the permission-denied popup. It clears the cached flag and asks the system for
	/// the permission again.
	/// </summary>
	private void __CallBack_ReadPhoneState( bool _Is )
	{
		Util.Log( "__CallBack_ReadPhoneState" + _Is );
		PhonePlugin.bRead_Phone_State_Permmion = false;
		PhonePlugin.RequestREAD_PHONE_STATEpermmion();
	}

	/// <summary>
	/// Does not connect directly. The connection happens in OnCheck_READ_PHONE_STATEPermmion, only
	/// after the permission check answers "ALLOW".
	/// </summary>
	public void	Connect_To_CenterServer( )
	{
		// RalraTia UUID Check Permmion
		PhonePlugin.bRead_Phone_State_Permmion = false;

		PhonePlugin.checkREAD_PHONE_STATEpermmion( OnCheck_READ_PHONE_STATEPermmion );
	}
	
	/// <summary>
	/// Collects the UUID and the provider IDs and sends the login packet. On a device the IDs come
	/// from the refreshed Global auth info. In the editor they come from the typed UUID and the
	/// plugins, and the first call only shows the UUID window and returns.
	/// </summary>
	public void	Send_CM_LOGIN()
	{
		Util.Log( "Send_CM_LOGIN" );
		
		eLCA	type	= Global.m_Last_Connected_Account;

		// Placeholders, kept when a provider returns no ID. The Facebook ID must be numeric.
		string	GV_UUID	= "0";
		string	fm_id =  "0";
		string	gp_id =  "0";
		long	FB_id = 0;

		if (Util.isEditor ) {
			if( !_IsPopInputUUID_OnEditor ){
				_IsPopInputUUID_OnEditor = true;
				Show_UUID_InputWindow( true );
				return;
			}
			GV_UUID          = m_InputUUID;
			fm_id 	         = PhonePlugin.Gv_getLiveID();
			FB_id            = System.Convert.ToInt64( FBholder.GetInstance().Get_FBUserId() );
			gp_id            = GooglePlayManager.Instance.GetUserID();
		} else {
			GV_UUID = PhonePlugin.getUUID();
			Global.Refresh_Autorize_Info();
			fm_id = Global.m_MyAuthInfo.GV_ID;
			gp_id = Global.m_MyAuthInfo.GP_UKey;
			FB_id = Global.m_MyAuthInfo.FB_UKey;
			
		}
		// Reconnects if the game server link dropped. The packet below is sent whether or not this
		// reconnect succeeds.
		if( false == NetMgr.IsConnectGameServer() ){
			Util.Log( "\n\n !!!  Send_CM_LOGIN but NotConnected so Connect_To_Game_Server() \n\n" );
			NetMgr.Connect_ReTry( Global.GameServerIp, Global.GameServerPort, eSortOfServer.Game );
			System.Threading.Thread.Sleep(100);
		}
	
		Global.m_My_UUID = GV_UUID;
		
		// An account type whose numeric value is 0 also signs out of Google Play before the login
		// is sent.
		if( (int)Global.m_Last_Connected_Account == 0 ){
			GooglePlayManager.Instance.LogOut();
		}
		
		PK_CM_LOGIN pk_CM_LOGIN = new PK_CM_LOGIN();
		// The account type goes into the packet as a byte, so its enum value must fit in 0 to 255.
		pk_CM_LOGIN.Send( (byte)type , GV_UUID, fm_id , gp_id, FB_id );
		
		// Starts the 10-second reply timer. The packet handler must call Stop_Waiting_Packet, or
		// the reconnect popup appears.
		Start_Waiting_Packet( eWaitingState.Login_packet );
	}
	
	/// <summary>
	/// Which request the reply timer is guarding. None means no timer is running.
	/// </summary>
	public enum eWaitingState
	{
		None,
		Login_packet,
		Fail_connect_to_CenterServer,
		Google_Plus_Login,
	};
	
	
	/// <summary>
	/// Counts down from m_WaitingTime_until_Receiving_Packet_Max, which is 10 seconds, while a wait
	/// state is set.
	/// </summary>
	float m_WaitingTime_until_Receiving_Packet = 0;
	float m_WaitingTime_until_Receiving_Packet_Max = 10;
	
	eWaitingState m_Waiting_State = eWaitingState.None;
	
	/// <summary>
	/// At 60 frames a second, the 10-second timer runs out after about 600 frames. A Login_packet
	/// timeout offers a reconnect. The center-server and Google waits show a message that quits on
	/// close.
	/// </summary>
	void Update_Waiting_State()
	{
		if( eWaitingState.None == m_Waiting_State )	{
			return;
		}
		
		float delta_time	= Time.deltaTime;
		m_WaitingTime_until_Receiving_Packet -= delta_time;
		
		// Any other state value has no case here, so it just clears silently when the timer runs
		// out.
		if( m_WaitingTime_until_Receiving_Packet <= 0 ) {
			
			csvLoader.Initialize();
			
			switch( m_Waiting_State ){
			case eWaitingState.Login_packet:
				{
					// The fixed number is passed as the string's format argument.
					string aa = string.Format( csvLoader.m_string_common.GetName( 70000003 ), 321 );
					MsgBox.Popup( aa, ePopupStyle.Close, __CallBack_Reconnect );
				}
				break;
				
			case eWaitingState.Fail_connect_to_CenterServer:
			case eWaitingState.Google_Plus_Login:
				{
					string str = string.Format( csvLoader.m_string_common.GetName( 70000843 ), (int)m_Waiting_State );
					MsgBox.Popup( str, ePopupStyle.Close, __CallBack_Just_Exit );
				}
				break;
			}
			
			
			// Clears the wait so the popup appears only once per timeout.
			m_Waiting_State = eWaitingState.None;
			m_WaitingTime_until_Receiving_Packet = 0;
		}
	}
	
	/// <summary>
	/// True once the UUID check has been sent. Push_TouchToScreen uses it to choose between
	/// connecting and signing in.
	/// </summary>
	public bool m_IsSentCheckUUID	= false;
	/// <summary>
	/// Overload for callers holding a plain int. The value is cast without a range check.
	/// </summary>
	public void	Start_Waiting_Packet( int _State )
	{
		m_WaitingTime_until_Receiving_Packet	= m_WaitingTime_until_Receiving_Packet_Max;
		m_Waiting_State	=(eWaitingState)	_State;
		Util.Log( "LOGIN ] Start_Waiting_Packet CurState =" + m_Waiting_State );

		//로딩때 사용!
		mPatch.___SetLoadingProgressBar( 1 );
	}

	/// <summary>
	/// Restarts the full 10 seconds even if another wait was running, and replaces its state.
	/// </summary>
	public void	Start_Waiting_Packet( eWaitingState _State )
	{
		m_WaitingTime_until_Receiving_Packet	= m_WaitingTime_until_Receiving_Packet_Max;
		m_Waiting_State	=	_State;
		Util.Log( "LOGIN ] Start_Waiting_Packet CurState =" + m_Waiting_State );
		
		//로딩때 사용!
		mPatch.___SetLoadingProgressBar( 1 );
	}

	/// <summary>
	/// Called when an awaited reply arrives, or before a new wait begins.
	/// </summary>
	public void	Stop_Waiting_Packet()
	{
		Util.Log( "LOGIN ] Stop_Waiting_Packet CurState =" + m_Waiting_State );
		m_WaitingTime_until_Receiving_Packet = 0f;
		m_Waiting_State = eWaitingState.None;
	}
		
	/// <summary>
	/// Reconnects to the game server with the stored IP and port. On success it sends the one-time
	/// UUID check. On failure it shows the retry popup.
	/// </summary>
	void Connect_To_Game_Server( )
	{
		string strTemp = string.Empty;

		if( Util.isEditor ){
			if( !_IsPopInputUUID_OnEditor ){
				_IsPopInputUUID_OnEditor = true;
				Show_UUID_InputWindow( true );
				return;
			}
			
			strTemp = m_InputUUID ;
		}
		else{
			strTemp = PhonePlugin.getUUID();
		}
		
		
		// Disconnects first so that Connect_ReTry always opens a fresh link.
		NetMgr.DisConnect( 97 );
		
		bool IsConnect = NetMgr.Connect_ReTry(  Global.GameServerIp, Global.GameServerPort, eSortOfServer.Game );
		Util.Log( "Connect_To_Game_Server() IsConnect = " + IsConnect + "\n IP = " + Global.GameServerIp + "\n Port = " + Global.GameServerPort + "\n UUID = " + strTemp  );
		
		System.Threading.Thread.Sleep(100);

		// 서버 게임 IP를 받았으면실행됨 연결 성공
		if( IsConnect )
		{
			Send_CM_CHECK_LOGIN( strTemp );
		}
		else{
			NetMgr.DisConnect( 99 );
			Show_Popup_ConnectFail();
		}
	}

	
	/// <summary>
	/// Editor login button. An empty ID is ignored and leaves the window open.
	/// </summary>
	public void ui_login_bt_login()	// (Editor) UUID input
	{
		m_InputUUID = m_LoginID.text;
		Util.Log( "push LOGIN  :::" + m_InputUUID );
		
		if( m_InputUUID.Length < 1 )
		{
			Util.Log( "ID is EMPTY !!!!!!!" );
			return;
		}
		
		Show_UUID_InputWindow( false );
		Connect_To_Game_Server( );
	}
	
	//	Event
	public void LoadingProgress_GoTo_GameMain( bool _IsMakeChar )
	{
		// Starts the move to GameMain: hides the touch button and the news banners, and shows the
		// loading text. A Facebook web login first goes through the friend-upload state.
		Show_Button_TouchToScreen( false );
		Show_Loading_Text( true );
		
		PhonePlugin.hideAllNewsBanner();
		
		IsMakeChar	= _IsMakeChar;
		Util.Log( "LoadingProgress_GoTo_GameMain \n m_Last_Connected_Account =" + Global.m_Last_Connected_Account + "\n m_IsLoginFromWeb_FB =" + Global.m_IsLoginFromWeb_FB);
		
		if( Global.m_Last_Connected_Account == eLCA.facebook && Global.m_IsLoginFromWeb_FB ){
			// Cleared before the state change, so the friend upload runs only once per web login.
			Global.m_IsLoginFromWeb_FB	= false;
			SetState( eState.Loading_For_Adding_Friends_by_FB );
		}
		else{
			SetState( eState.LoadingBeforeGameMain_1 );
		}
		
		// Saves after the state is chosen, even when that state sends a packet.
		SaveMgr.Save();
	}
	
	/// <summary>
	/// Lets other code start the loading bar, for example once the friend upload finishes.
	/// </summary>
	public void SetState_LoadingBeforeGameMain_1()
	{
		SetState( eState.LoadingBeforeGameMain_1 );
	}
	
	
	// CallBack
	
	private void __CallBack_Just_Exit( bool _Is )
	{
		// Quits on any answer, so the popup works as a one-button exit.
		Application.Quit();
	}
	
	private void __CallBack_Exit( bool _Is )
	{
		if( _Is ){
			Application.Quit();
		}
	}
	
	/// <summary>
	/// Clearing the flag makes Push_TouchToScreen go through the game server connection and the
	/// UUID check again.
	/// </summary>
	private void __CallBack_Reconnect( bool _Is )
	{
		m_IsSentCheckUUID	= false;
		Push_TouchToScreen();
	}
	
	
	// 이름 입력
	public void Enable_Button_RC_ok( bool _Is )
	{
		// The three forwarders below need Show_SignIn to have run first. Otherwise m_pSignInWindow
		// is null.
		C_ui_login_signin	ui_login_sign = m_pSignInWindow.GetComponent< C_ui_login_signin >();
		ui_login_sign.Enable_Button_RC_ok( _Is );
	}
	
	public void Show_Popup_recommand( bool _Is )
	{
		C_ui_login_signin	ui_login_sign = m_pSignInWindow.GetComponent< C_ui_login_signin >();
		ui_login_sign.Show_Popup_recommand( _Is );
	}
	
	public void Set_Recommender_Name( string _str )
	{
		C_ui_login_signin	ui_login_sign = m_pSignInWindow.GetComponent< C_ui_login_signin >();
		ui_login_sign.Set_Recommender_Name( _str );
	}
	
	//	first touch
	private	void	ui_intro_bt_start()
	{
		// The intro start button goes straight to the character-creation load, which loads
		// GameMain on the next frame.
		SetState( eState.LoadingBeforeGameMain_3 );
	}
	
	private	void	ui_intro_scroll_left()
	{
		ui_intro_scroll_right();
	}
	
	/// <summary>
	/// Both branches increase OpeningIndex by one, so index 3 becomes 4 like any other value.
	/// </summary>
	private	void	ui_intro_scroll_right()
	{
		Util.Log("++++++++++ ui_intro_scroll_right : "+OpeningIndex);
		if(OpeningIndex == 3)
			OpeningIndex++;
		else
			OpeningIndex++;
	}
	
// From patch	
	
	public void	Set_VersionInfo()
	{
		// Builds the version text from a server-type prefix, the game version and "_D" while
		// logging. A server type not listed keeps the label's current text and adds the version to
		// it.
		GameObject go = GameObject.Find( "SR_version" );
		
		if( go == null ){
			return;
		}
		UILabel label = go.GetComponent<UILabel>();
		
		switch( m_LoginInfo.m_Type )
		{
		case eLoginServerType.QA:
			{
				label.text = "Q_";
			}
			break;
		case eLoginServerType.Live:
			{
				label.text = "L_";
			}
			break;
		case eLoginServerType.MibeRa_InSide:
			{
				label.text = "Inside_";
			}
			break;
		}

		label.text += Global.Get_GameVersion();
		
		
		if( Util.IsLoging ){
			label.text += "_D";
		}
	}

		
	
	public void	Show_Popup_GoToAppStore()
	{
		csvLoader.Initialize();
		string str = csvLoader.m_string_common.GetName( 70000704 );
		
		MsgBox.Popup( str, ePopupStyle.YesNo, __CallBack_GoToAppStore );
	}
	
	/// <summary>
	/// Any answer quits. Yes first opens the download URL and blocks for one second before
	/// quitting.
	/// </summary>
	private void	__CallBack_GoToAppStore( bool _Is )
	{
		if( _Is ){
			Application.OpenURL( CDefine.Get_URL_DownLoad() );
			
			System.Threading.Thread.Sleep( 1000 );
		}
		
		Application.Quit();
	}


	/// <summary>
	/// The times are stored unformatted. For example, SetServerCheck(5, 9) shows "5 ~ 9" in the
	/// ServerCheck popup.
	/// </summary>
	public void	SetServerCheck( long starttime, long endtime )
	{
		m_ServerCheckStartTime = starttime.ToString();
		m_ServerCheckEndTime   = endtime.ToString();
	}

	public void	Show_Popup_PermmionCheck()
	{
		Util.Log( "Show_Popup_PermmionCheck" );
		Show_Popup( ePopupInfo.PermmionCheck, __CallBack_ReadPhoneState );
	}
	
	public void	Show_Popup_ServerCheck()
	{
		Show_Popup( ePopupInfo.ServerCheck, __CallBack_ServerCheck );
	}
	
	public void	Show_Popup_ConnectFail()
	{
		Show_Popup( ePopupInfo.Connect_Failed, __CallBack_Connect_Failed );
	}
	
	/// <summary>
	/// Uses the same popup and retry callback as a connection failure.
	/// </summary>
	public void	Show_Popup_ForceVersion()
	{
		Show_Popup( ePopupInfo.Connect_Failed, __CallBack_Connect_Failed );
	}

	private void	__CallBack_ServerCheck( bool _Is )
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Yes retries from the right point: the touch flow if the game server IP is already known,
	/// otherwise the center server. No quits.
	/// </summary>
	private void	__CallBack_Connect_Failed( bool _Is )
	{
		if(  _Is ){
			
			if( Global.m_AlreadyReceived_GameServerIP ){
				Push_TouchToScreen();
			}
			else{
				SetState( eState.Connect_CenterServer );
			}
		}
		else{
			Application.Quit();
		}
	}
	
	public void	Show_Popup_PatchFailed()
	{
		Show_Popup( ePopupInfo.Patch_Failed, __CallBack_Patch_Failed );
	}
	
	/// <summary>
	/// Yes runs CheckPatch again and no quits.
	/// </summary>
	private void	__CallBack_Patch_Failed( bool _Is )
	{
		if( _Is ){
			mPatch.CheckPatch();
		}
		else{
			Application.Quit();
		}
	}
	
	
	
	/// <summary>
	/// Hides the popup and sets m_CurPopup to None. The ok, cancel and close handlers call it
	/// before reading m_CallBackFunc. For the PermmionInfo2 and PermmionInfo3 popups, the callback
	/// they run is therefore the one assigned here.
	/// </summary>
	public	void				Hide_Popup()
	{
		Util.Log( "Hide_Popup m_CurPopup = " + m_CurPopup );
		
		if( m_CurPopup == ePopupInfo.PermmionInfo2 ){
			m_CallBackFunc	= __CallBack_PermmionInfobb;
		}
		if( m_CurPopup == ePopupInfo.PermmionInfo3 ){
			m_CallBackFunc	= __CallBack_PermmionInfocc;
		}


		ObjLoader.Show_UI( m_GO_Popup, false );
		m_CurPopup = ePopupInfo.None;
	}

	/// <summary>
	/// Shows one popup and stores its callback, replacing any earlier one. Error types show a
	/// sprite named from a prefix and the login language, for example "ui_popup_img_fail2_en".
	/// Permission and server-check types show text chosen by the device language, and the buttons
	/// shown depend on the type.
	/// </summary>
	private void				Show_Popup( ePopupInfo _type, _CallBack_YesNo _func )
	{
		Util.Log( "_type : " + _type);
		
		m_CurPopup = _type;
		if( _func != null ){
			Util.Log( "Show_Popup m_CurPopup = " + m_CurPopup + "/ func =" + _func.Method );
		}
		else{
			Util.Log( "Show_Popup m_CurPopup = " + m_CurPopup );
		}

		string temp = string.Empty;
		
		// 임시
		switch( _type )
		{
		// Only these three types have a sprite prefix. For the rest, temp holds just the language
		// suffix and is either reset below or used as is by the last else.
		case ePopupInfo.Exit:
			temp = "ui_popup_img_fail0_";
			break;
			
		case ePopupInfo.Patch_Failed:
			temp = "ui_popup_img_fail1_";
			break;
		case ePopupInfo.Connect_Failed:
			temp = "ui_popup_img_fail2_";
			break;
		}
		temp += m_language_Only_using_Login;
		
		
		
		
		// 임시
		if( _type == ePopupInfo.PermmionInfo3 )
		{
			// The text branches read the language from the plugin on each call, and any code not
			// listed falls back to the final else text.
			temp = string.Empty;
			
			string TempLanguage = PhonePlugin.getLanguage();
			Util.Log("TempLanguage : " + TempLanguage);
	
			if(TempLanguage == "ko")
			{
				Temptext = "GET_ACCOUNTS(주소록 엑세스)333 : 구글 플레이 게임서비스 자동로그인 정보를 가져오기 위한 권한";
			}
			else if(TempLanguage == "en")
			{
				Temptext = "READ_PHONE_STATE (Make & Manage Phone Calls): Permission to access device information.";
			}
			else if(TempLanguage == "ja")
			{
				Temptext = "「許可」を拒否するとサービスの利用ができません。かならず許可をしてください。\n手動的に許可をおこなう場合、「設定 > アプリを管理 > Magic Table > 許可」で設定をし、ゲームをプレイいただくことができます。";
			}
			else if(TempLanguage == "zh-hans")
			{
				Temptext = "如果拒绝该权限，就无法使用服务。您必须授予权限。\n如果选择了权限弹窗的‘不再出现’，就可以在‘设置>应用程序管理器>Magic Table>权限’中进行设置并使用服务。";
			}
			else if(TempLanguage == "zh-hant")
			{
				Temptext = "如果拒絕該許可權，就無法使用服務。您必須授予許可權。\n如果選擇了許可權彈窗的‘不再出現’，就可以在‘設置>應用程式管理器>Magic Table>許可權’中進行設置並使用服務。";
			}
			else if(TempLanguage == "pt")
			{
				Temptext = "O jogo não será executado se você negar as permissões necessárias.\nSe tiver selecionado [Nunca perguntar de novo], vá até [Configurações > Aplicativos > Magic Table > Permissões] e altere a configuração para autorizar as permissões.";
			}
			else if(TempLanguage == "de")
			{
				Temptext = "Das Spiel wird nicht laufen, wenn Sie die nötigen Berechtigungen verweigern.\nWenn Sie [Nicht mehr fragen] ausgewählt haben, gehen Sie zu [Einstellungen> Apps> Magic Table> Berechtigungen] und ändern Sie sie so, dass Berechtigungen zugelassen werden.";
			}
			else if (TempLanguage == "es")  // 스페인어 추가 2013.10.19
			{
				Temptext = "El juego no se ejecutará si rechazas los permisos necesarios. \nSi has seleccionado [No volver a preguntar], ve a [Configuración> Aplicaciones>Magic Table>Permisos] y cambia la configuración de permisos a Permitir.";
			}
			else if (TempLanguage == "id")  // 인도네시아어 추가 2013.10.19
			{
				Temptext = "Game tidak akan berjalan jika Anda menolak izin yang diperlukan.\nJika Anda memilih [Jangan pernah bertanya lagi], masuklah ke [Pengaturan> Aplikasi> Magic Table> Izin] dan ubah pengaturan menjadi Izinkan.";
			}
			else if (TempLanguage == "th") {
				Temptext = "เกมจะไม่ทำงานหากคุณปฏิเสธสิทธิ์ที่จำเป็นต้องใช้\nหากคุณเลือก [ไม่ถามอีกต่อไป] ให้ไปที่ [การตั้งค่า> Apps> Magic Table> สิทธิ์] ";
			}
			else if (TempLanguage == "ms") {
				Temptext = "Permainan tidak akan berjalan jika anda menafikan keizinan yang diperlukan.\nJika anda memilih [Jangan tanya lagi], pergi ke [Tetapan> Aplikasi> Magic Table> Keizinan] dan tukar tetapan kepada Mengizinkan.";
			}
			else if (TempLanguage == "vi") {
				Temptext = "Trò chơi sẽ không chạy nếu bạn từ chối các yêu cầu cấp quyền.\nNếu bạn đã chọn [Không bao giờ hỏi lại], hãy vào [Cài đặt> Ứng dụng> Magic Table> Quyền] và thay đổi cài đặt thành Cho phép quyền.";
			}
			else if (TempLanguage == "fr") {
				Temptext = "Le jeu ne fonctionnera pas si vous refusez les autorisations requises. \nSi vous avez sélectionné « Ne jamais demander à nouveau », allez dans « Paramètres> Applications> Magic Table> Permissions » et modifiez le paramètre pour Permettre les autorisations.";
			}
			else if (TempLanguage == "ru") {
				Temptext = "Игра не будет работать, если вы откажете в предоставлении необходимых разрешений.\nЕсли вы выбрали [Больше не спрашивать], перейдите в раздел [Настройки> Приложения> Magic Table> Разрешения] и изменить настройку на [Предоставить разрешения].";
			}
			else
			{
				Temptext = "Game will not run if you deny the required permissions.\nIf you selected [Never ask again], go to [Settings> Apps> Magic Table> Permissions] and change the setting to Allow permissions.";
			}
			
			m_ServerCheck.text = Temptext;
		}
		else if( _type == ePopupInfo.PermmionInfo1 )
		{
			temp = string.Empty;

			string TempLanguage = PhonePlugin.getLanguage();
			Util.Log("TempLanguage : " + TempLanguage);
			
			if(TempLanguage == "ko")
			{
				Temptext = "READ_PHONE_STATE(전화 걸기 및 관리) : 사용자 기기 식별 정보를 가져오기 위한 권한";
			}
			else if(TempLanguage == "en")
			{
				Temptext = "READ_PHONE_STATE (Make & Manage Phone Calls): Permission to access device information.";
			}
			else if(TempLanguage == "ja")
			{
				Temptext = "READ_PHONE_STATE(端末および管理) : プレイヤーの端末機識別情報を参照する権限";
			}
			else if(TempLanguage == "zh-hans")
			{
				Temptext = "READ_PHONE_STATE(通话和 管理) :导入用户设备识别信息时所需的权限";
			}
			else if(TempLanguage == "zh-hant")
			{
				Temptext = "READ_PHONE_STATE(通話和管理) :導入用戶設備識別資訊時所需的許可權";
			}
			else if(TempLanguage == "pt")
			{
				Temptext = "READ_PHONE_STATE (Faça e gerencie ligações): permissão para acessar informações do dispositivo.";
			}
			else if(TempLanguage == "de")
			{
				Temptext = "READ_PHONE_STATE (Anrufe durchführen und verwalten): Berechtigung zum Zugriff auf Gerätedaten.";
			}
			else if (TempLanguage == "es")  // 스페인어 추가 2013.10.19
			{
				Temptext = "READ_PHONE_STATE (Realización y gestión de llamadas telefónicas): permiso para acceder a la información del dispositivo.";
			}
			else if (TempLanguage == "id")  // 인도네시아어 추가 2013.10.19
			{
				Temptext = "READ_PHONE_STATE (Membuat & Mengelola Panggilan Telepon): Izin untuk mengakses informasi perangkat.";
			}
			else if (TempLanguage == "th") {
				Temptext = "READ_PHONE_STATE(สร้างและจัดการการโทร): สิทธิ์ในการเข้าถึงข้อมูลของอุปกรณ์";
			}
			else if (TempLanguage == "ms") {
				Temptext = "Permainan tidak akan berjalan jika anda menafikan keizinan yang diperlukan.\nJika anda memilih [Jangan tanya lagi], pergi ke [Tetapan> Aplikasi> Magic Table> Keizinan] dan tukar tetapan kepada Mengizinkan.";
			}
			else if (TempLanguage == "vi") {
				Temptext = "READ_PHONE_STATE (Thực hiện & Quản lý cuộc gọi điện thoại): Quyền truy cập vào thông tin thiết bị.";
			}
			else if (TempLanguage == "fr") {
				Temptext = "READ_PHONE_STATE (Répondre et Gérer des appels téléphoniques) : autorisation d’accéder aux informations de l’appareil.";
			}
			else if (TempLanguage == "ru") {
				Temptext = "READ_PHONE_STATE (Осуществляйте и управляйте телефонными звонками): Разрешение на доступ к данным устройства.";
			}
			else
			{
				Temptext = "READ_PHONE_STATE (Make & Manage Phone Calls): Permission to access device information.";
			}
			
			m_ServerCheck.text = Temptext;
		}
		else if( _type == ePopupInfo.PermmionInfo2 )
		{
			temp = string.Empty;
			
			string TempLanguage = PhonePlugin.getLanguage();
			Util.Log("TempLanguage : " + TempLanguage);
			
			if(TempLanguage == "ko")
			{
				Temptext = "GET_ACCOUNTS(주소록 엑세스) : 구글 플레이 게임서비스 자동로그인 정보를 가져오기 위한 권한";
			}
			else if(TempLanguage == "en")
			{
				Temptext = "READ_PHONE_STATE (Make & Manage Phone Calls): Permission to access device information.";
			}
			else if(TempLanguage == "ja")
			{
				Temptext = "「許可」を拒否するとサービスの利用ができません。かならず許可をしてください。\n手動的に許可をおこなう場合、「設定 > アプリを管理 > Magic Table > 許可」で設定をし、ゲームをプレイいただくことができます。";
			}
			else if(TempLanguage == "zh-hans")
			{
				Temptext = "如果拒绝该权限，就无法使用服务。您必须授予权限。\n如果选择了权限弹窗的‘不再出现’，就可以在‘设置>应用程序管理器>Magic Table>权限’中进行设置并使用服务。";
			}
			else if(TempLanguage == "zh-hant")
			{
				Temptext = "如果拒絕該許可權，就無法使用服務。您必須授予許可權。\n如果選擇了許可權彈窗的‘不再出現’，就可以在‘設置>應用程式管理器>Magic Table>許可權’中進行設置並使用服務。";
			}
			else if(TempLanguage == "pt")
			{
				Temptext = "O jogo não será executado se você negar as permissões necessárias.\nSe tiver selecionado [Nunca perguntar de novo], vá até [Configurações > Aplicativos > Magic Table > Permissões] e altere a configuração para autorizar as permissões.";
			}
			else if(TempLanguage == "de")
			{
				Temptext = "Das Spiel wird nicht laufen, wenn Sie die nötigen Berechtigungen verweigern.\nWenn Sie [Nicht mehr fragen] ausgewählt haben, gehen Sie zu [Einstellungen> Apps> Magic Table> Berechtigungen] und ändern Sie sie so, dass Berechtigungen zugelassen werden.";
			}
			else if (TempLanguage == "es")  // 스페인어 추가 2013.10.19
			{
				Temptext = "El juego no se ejecutará si rechazas los permisos necesarios. \nSi has seleccionado [No volver a preguntar], ve a [Configuración> Aplicaciones>Magic Table>Permisos] y cambia la configuración de permisos a Permitir.";
			}
			else if (TempLanguage == "id")  // 인도네시아어 추가 2013.10.19
			{
				Temptext = "Game tidak akan berjalan jika Anda menolak izin yang diperlukan.\nJika Anda memilih [Jangan pernah bertanya lagi], masuklah ke [Pengaturan> Aplikasi> Magic Table> Izin] dan ubah pengaturan menjadi Izinkan.";
			}
			else if (TempLanguage == "th") {
				Temptext = "เกมจะไม่ทำงานหากคุณปฏิเสธสิทธิ์ที่จำเป็นต้องใช้\nหากคุณเลือก [ไม่ถามอีกต่อไป] ให้ไปที่ [การตั้งค่า> Apps> Magic Table> สิทธิ์] ";
			}
			else if (TempLanguage == "ms") {
				Temptext = "Permainan tidak akan berjalan jika anda menafikan keizinan yang diperlukan.\nJika anda memilih [Jangan tanya lagi], pergi ke [Tetapan> Aplikasi> Magic Table> Keizinan] dan tukar tetapan kepada Mengizinkan.";
			}
			else if (TempLanguage == "vi") {
				Temptext = "Trò chơi sẽ không chạy nếu bạn từ chối các yêu cầu cấp quyền.\nNếu bạn đã chọn [Không bao giờ hỏi lại], hãy vào [Cài đặt> Ứng dụng> Magic Table> Quyền] và thay đổi cài đặt thành Cho phép quyền.";
			}
			else if (TempLanguage == "fr") {
				Temptext = "Le jeu ne fonctionnera pas si vous refusez les autorisations requises. \nSi vous avez sélectionné « Ne jamais demander à nouveau », allez dans « Paramètres> Applications> Magic Table> Permissions » et modifiez le paramètre pour Permettre les autorisations.";
			}
			else if (TempLanguage == "ru") {
				Temptext = "Игра не будет работать, если вы откажете в предоставлении необходимых разрешений.\nЕсли вы выбрали [Больше не спрашивать], перейдите в раздел [Настройки> Приложения> Magic Table> Разрешения] и изменить настройку на [Предоставить разрешения].";
			}
			else
			{
				Temptext = "Game will not run if you deny the required permissions.\nIf you selected [Never ask again], go to [Settings> Apps> Magic Table> Permissions] and change the setting to Allow permissions.";
			}
			
			m_ServerCheck.text = Temptext;
		}
		else if( _type == ePopupInfo.ServerCheck )
		{
			// The message has {0} and {1} placeholders, filled with the times stored by
			// SetServerCheck.
			temp = string.Empty;
			
			string TempLanguage = PhonePlugin.getLanguage();
	
			if(TempLanguage == "ko")
			{
				Temptext = "인증서버 또는 API 서버 점검중입니다. \n {0} ~ {1}";
			}
			else if(TempLanguage == "en")
			{
				Temptext = "Our servers are down for maintenance. \n {0} ~ {1}";
			}
			else if(TempLanguage == "ja")
			{
				Temptext = "認証サーバーまたはAPIサーバーのメンテナンス中です。 \n {0} ~ {1}";
			}
			else if(TempLanguage == "zh-hans")
			{
				Temptext = "认证服务器或者API服务器正在维护中。 \n {0} ~ {1}";
			}
			else if(TempLanguage == "zh-hant")
			{
				Temptext = "正在查點認證伺服器或 API伺服器。 \n {0} ~ {1}";
			}
			else if(TempLanguage == "pt")
			{
				Temptext = "Os servidores estão em manutenção. \n {0} ~ {1}";
			}
			else if(TempLanguage == "de")
			{
				Temptext = "Unsere Server werden derzeit gewartet. \n {0} ~ {1}";
			}
			else if (TempLanguage == "es")  // 스페인어 추가 2013.10.19
			{
				Temptext = "Nuestros servidores están inactivos por mantenimiento. \n {0} ~ {1}";
			}
			else if (TempLanguage == "id")  // 인도네시아어 추가 2013.10.19
			{
				Temptext = "Server kami sedang dalam maintenance. \n {0} ~ {1}";
			}
			else if (TempLanguage == "th") {
				Temptext = "เซิร์ฟเวอร์กำลังอยู่ในระหว่างการปรับปรุง \n {0} ~ {1}";
			}
			else if (TempLanguage == "ms") {
				Temptext = "Pelayan ditutup untuk penyelenggaraan. \n {0} ~ {1}";
			}
			else if (TempLanguage == "vi") {
				Temptext = "Máy chủ đang bảo trì. \n {0} ~ {1}";
			}
			else if (TempLanguage == "fr") {
				Temptext = "Nos serveurs sont en cours de maintenance. \n {0} ~ {1}";
			}
			else if (TempLanguage == "ru") {
				Temptext = "Наши сервера находятся на техобслуживании. \n {0} ~ {1}";
			}
			else
			{
				Temptext = "Our servers are down for maintenance. \n {0} ~ {1}";
			}
			
			m_ServerCheck.text = string.Format(Temptext, m_ServerCheckStartTime, m_ServerCheckEndTime);
		}
		else if( _type == ePopupInfo.PermmionCheck )
		{
			Util.Log("_type == ePopupInfo.PermmionCheck");
			temp = string.Empty;
			
			string TempLanguage = PhonePlugin.getLanguage();
			Util.Log("TempLanguage : " + TempLanguage);
	
			if(TempLanguage == "ko")
			{
				Temptext = "권한을 거부했을 경우 서비스를 이용할 수 없습니다. 반드시 권한을 허용해야 합니다.\n권한 팝업의 '다시보지 않기'를 선택했을 경우 단말기의 '설정 > 애플리케이션 관리자 > Magic Table > 권한' 에서 직접 설정을 하고 서비스를 이용할 수 있습니다.";
			}
			else if(TempLanguage == "en")
			{
				Temptext = "Game will not run if you deny the required permissions.\nIf you selected [Never ask again], go to [Settings> Apps> Magic Table> Permissions] and change the setting to Allow permissions.";
			}
			else if(TempLanguage == "ja")
			{
				Temptext = "「許可」を拒否するとサービスの利用ができません。かならず許可をしてください。\n手動的に許可をおこなう場合、「設定 > アプリを管理 > Magic Table > 許可」で設定をし、ゲームをプレイいただくことができます。";
			}
			else if(TempLanguage == "zh-hans")
			{
				Temptext = "如果拒绝该权限，就无法使用服务。您必须授予权限。\n如果选择了权限弹窗的‘不再出现’，就可以在‘设置>应用程序管理器>Magic Table>权限’中进行设置并使用服务。";
			}
			else if(TempLanguage == "zh-hant")
			{
				Temptext = "如果拒絕該許可權，就無法使用服務。您必須授予許可權。\n如果選擇了許可權彈窗的‘不再出現’，就可以在‘設置>應用程式管理器>Magic Table>許可權’中進行設置並使用服務。";
			}
			else if(TempLanguage == "pt")
			{
				Temptext = "O jogo não será executado se você negar as permissões necessárias.\nSe tiver selecionado [Nunca perguntar de novo], vá até [Configurações > Aplicativos > Magic Table > Permissões] e altere a configuração para autorizar as permissões.";
			}
			else if(TempLanguage == "de")
			{
				Temptext = "Das Spiel wird nicht laufen, wenn Sie die nötigen Berechtigungen verweigern.\nWenn Sie [Nicht mehr fragen] ausgewählt haben, gehen Sie zu [Einstellungen> Apps> Magic Table> Berechtigungen] und ändern Sie sie so, dass Berechtigungen zugelassen werden.";
			}
			else if (TempLanguage == "es")  // 스페인어 추가 2013.10.19
			{
				Temptext = "El juego no se ejecutará si rechazas los permisos necesarios. \nSi has seleccionado [No volver a preguntar], ve a [Configuración> Aplicaciones>Magic Table>Permisos] y cambia la configuración de permisos a Permitir.";
			}
			else if (TempLanguage == "id")  // 인도네시아어 추가 2013.10.19
			{
				Temptext = "Game tidak akan berjalan jika Anda menolak izin yang diperlukan.\nJika Anda memilih [Jangan pernah bertanya lagi], masuklah ke [Pengaturan> Aplikasi> Magic Table> Izin] dan ubah pengaturan menjadi Izinkan.";
			}
			else if (TempLanguage == "th") {
				Temptext = "เกมจะไม่ทำงานหากคุณปฏิเสธสิทธิ์ที่จำเป็นต้องใช้\nหากคุณเลือก [ไม่ถามอีกต่อไป] ให้ไปที่ [การตั้งค่า> Apps> Magic Table> สิทธิ์] ";
			}
			else if (TempLanguage == "ms") {
				Temptext = "Permainan tidak akan berjalan jika anda menafikan keizinan yang diperlukan.\nJika anda memilih [Jangan tanya lagi], pergi ke [Tetapan> Aplikasi> Magic Table> Keizinan] dan tukar tetapan kepada Mengizinkan.";
			}
			else if (TempLanguage == "vi") {
				Temptext = "Trò chơi sẽ không chạy nếu bạn từ chối các yêu cầu cấp quyền.\nNếu bạn đã chọn [Không bao giờ hỏi lại], hãy vào [Cài đặt> Ứng dụng> Magic Table> Quyền] và thay đổi cài đặt thành Cho phép quyền.";
			}
			else if (TempLanguage == "fr") {
				Temptext = "Le jeu ne fonctionnera pas si vous refusez les autorisations requises. \nSi vous avez sélectionné « Ne jamais demander à nouveau », allez dans « Paramètres> Applications> Magic Table> Permissions » et modifiez le paramètre pour Permettre les autorisations.";
			}
			else if (TempLanguage == "ru") {
				Temptext = "Игра не будет работать, если вы откажете в предоставлении необходимых разрешений.\nЕсли вы выбрали [Больше не спрашивать], перейдите в раздел [Настройки> Приложения> Magic Table> Разрешения] и изменить настройку на [Предоставить разрешения].";
			}
			else
			{
				Temptext = "Game will not run if you deny the required permissions.\nIf you selected [Never ask again], go to [Settings> Apps> Magic Table> Permissions] and change the setting to Allow permissions.";
			}
			
			m_ServerCheck.text = Temptext;
		}
		else
		{
			// Clears the text label so no earlier permission or maintenance text stays under the
			// sprite.
			m_SP_PopupInfo.Set( temp );
			m_ServerCheck.text = string.Empty;
		}
		ObjLoader.Show_UI( m_GO_Popup, true );
		
		// Info popups hide ok and cancel and leave the close button's layer as it is. Check popups
		// show only close. Error popups show ok and cancel and hide close. Buttons are hidden by
		// layer and stay active.
		if( _type == ePopupInfo.PermmionInfo1
		   || _type == ePopupInfo.PermmionInfo2
		   || _type == ePopupInfo.PermmionInfo3
		  )
		{
			
			ObjLoader.Show_UI( m_SP_PopupInfo.gameObject, false );
			
			ObjLoader.SetLayer_Not_Render( ui_popup_bt_cancelButton );
			ObjLoader.SetLayer_Not_Render( ui_popup_bt_okButton );
		}
		else if(_type == ePopupInfo.ServerCheck
		   || _type == ePopupInfo.PermmionCheck
		  )
		{
			
			ObjLoader.Show_UI( m_SP_PopupInfo.gameObject, false );
			ObjLoader.SetLayer_UI( ui_popup_bt_closeButton );
			
			ObjLoader.SetLayer_Not_Render( ui_popup_bt_cancelButton );
			ObjLoader.SetLayer_Not_Render( ui_popup_bt_okButton );
		}
		else if( _type == ePopupInfo.Exit
		   || _type == ePopupInfo.Patch_Failed
		   || _type == ePopupInfo.Connect_Failed
		  )
		{
			
			ObjLoader.Show_UI( m_SP_PopupInfo.gameObject, true );
			
			ObjLoader.SetLayer_UI( ui_popup_bt_cancelButton );
			ObjLoader.SetLayer_UI( ui_popup_bt_okButton );
			ObjLoader.SetLayer_Not_Render( ui_popup_bt_closeButton );
		}
		else
		{
			ObjLoader.Show_UI( m_SP_PopupInfo.gameObject, true );
			
			ObjLoader.SetLayer_Not_Render( ui_popup_bt_cancelButton );
			ObjLoader.SetLayer_Not_Render( ui_popup_bt_okButton );
		}
		
		
		// Set after the popup is shown. A null callback makes the buttons only hide the popup.
		m_CallBackFunc	= _func;
		if( m_CallBackFunc != null ){
			Util.Log( "m_CallBackFunc : " + m_CallBackFunc.Method );
		}
	}
	
	/// <summary>
	/// The callback is copied and cleared before it runs. If that callback opens another popup, the
	/// new callback is kept.
	/// </summary>
	private	void	ui_popup_bt_ok()
	{
		Util.Log( "push [ o ]" );
		Hide_Popup();
		
		if( m_CallBackFunc != null ){
			Util.Log( "m_CallBackFunc : " + m_CallBackFunc.Method );
			_CallBack_YesNo func = m_CallBackFunc;
			m_CallBackFunc	= null;
			func( true );
		}
		else{
			Util.Log( "ui_popup_bt_ok" );	
		}
	}
	
	/// <summary>
	/// Reports false to the stored callback after Hide_Popup has run.
	/// </summary>
	private	void	ui_popup_bt_cancel()
	{
		Util.Log( "push [ x ]" );
		Hide_Popup();

		if( m_CallBackFunc != null ){
			Util.Log( "m_CallBackFunc : " + m_CallBackFunc.Method );
			m_CallBackFunc( false );
			m_CallBackFunc	= null;
		}
		else{
			Util.Log( "ui_popup_bt_cancel" );	
		}
	}
	
	/// <summary>
	/// The close button is shown only on the server-check and permission-check popups, and it also
	/// reports false.
	/// </summary>
	private	void	ui_popup_bt_close()
	{
		Util.Log( "push [ x ]" );
		Hide_Popup();

		if( m_CallBackFunc != null ){
			Util.Log( "m_CallBackFunc : " + m_CallBackFunc.Method );
			m_CallBackFunc( false );
			m_CallBackFunc	= null;
		}
		else{
			Util.Log( "ui_popup_bt_close" );	
		}
	}
	

	
	public void	ui_touchTo_bt_priv()
	{
		Util.Log( "Push --  ui_touchTo_bt_priv" );
		
		Application.OpenURL( "http://terms.example/termskr_en.php" );
	}
	
	
	/// <summary>
	/// Passes the call straight to the plugin's live page.
	/// </summary>
	public void	ui_touchTo_bt_ralratia()
	{
		PhonePlugin.Gv_Go_Live();
	}

	/// <summary>
	/// Google profile reply. It clears the pending wait, fills the bar and sends the login half a
	/// second later.
	/// </summary>
	public void	__CallBack_MyInfo_by_GP( string _Ukey )
	{
		Util.Log( "__CallBack_MyInfo_by_GP Ukey = " + _Ukey );
		
		Stop_Waiting_Packet();
		// 로그인 성공, 서버체크 시작
		mPatch.___SetLoadingProgressBar( 1f );
		
		Invoke( "Send_CM_LOGIN", 0.5f );
	}
	
	
	/// <summary>
	/// Step two of the Facebook login: it requests the friend list through both the plugin and
	/// FBholder. The plugin callback continues the login.
	/// </summary>
	public void __CallBack_MyInfo_by_FB()
	{
		Util.Log( "__CallBack_OnRequest_by_FB" );
		
		mPatch.___SetLoadingProgressBar( 0.5f );
		PhonePlugin.FB_GetFriend( __CallBack_FriendInfo_by_FB );
		FBholder.GetInstance().GetFriends();
	}
	
	
	/// <summary>
	/// Last Facebook step. It fills the bar and sends the login after 0.5 s.
	/// </summary>
	private void __CallBack_FriendInfo_by_FB()
	{
		mPatch.___SetLoadingProgressBar( 1f );
		Invoke( "Send_CM_LOGIN", 0.5f );
	}
	
	///////////////////////////////////////////// screen shot 업로드 ////////////////////////////////////////////////////////
	
	private void On_UploadScreenShot_Result( bool _Is )
	{
		// Only logs the result, with no effect on the flow.
		Util.Log( "On_UploadScreenShot_Result = " + _Is );
	}
	
	public void OnSelectPhoto( string _str )
	{
		Util.Log( "OnSelectPhoto = " + _str );
	}
	
	/// <summary>
	/// Either result brings back the touch button after 2 seconds. A failure sets the last account
	/// to guest. On a device, the next touch after the UUID check then opens the account dialog
	/// through Connect_By_Last_Linked.
	/// </summary>
	public void CallBack_LetLoginCompelete_GP( bool isOk )
	{
		if (isOk) {
			Invoke( "Show_Button_TouchToScreen", 2 );
		} else {
			Global.m_Last_Connected_Account = eLCA.guest;
			Invoke( "Show_Button_TouchToScreen", 2 );
		}
	}
	
	// 서비스 이용약관
	public void ui_provision_bt_1() {
		// Re-initializes the window script and closes the window only when the first checkbox in
		// its list is checked.
		Util.Log("ui_provision_bt_1");
		C_ui_provision	ui_login_prov = m_pprovisionWindow.GetComponent< C_ui_provision >();
		ui_login_prov.Initiaize( ref m_pprovisionWindow );		
		if( ui_login_prov.m_btList[0].isChecked ){
			ObjLoader.Show_UI( m_pprovisionWindow, false );
		}
	}
	
	/// <summary>
	/// Same as ui_provision_bt_1, but it checks the second checkbox in the list.
	/// </summary>
	public void ui_provision_bt_0() {
		Util.Log("ui_provision_bt_0");
		C_ui_provision	ui_login_prov = m_pprovisionWindow.GetComponent< C_ui_provision >();
		ui_login_prov.Initiaize( ref m_pprovisionWindow );
		if( ui_login_prov.m_btList[1].isChecked ){
			ObjLoader.Show_UI( m_pprovisionWindow, false );
		}
	}
}
