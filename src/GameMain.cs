/*
 * Drives a Unity scene's game loop. Start sets up screen scaling, the camera, global data and the
 * managers, then enters the Loading state and arms a login timer. Each frame, Update pumps the
 * network queues and dispatches on GameStateMgr.State to per-state handlers, which forward mouse
 * input to the InputProcess variant that ChangeControl picked. The first Loading tick past the
 * timer shows and hides several UI panels, then either logs into the game server or builds an
 * offline demo house and moves to Opening. Pause and resume, the Escape key, quitting, logout and
 * a few timed server requests are also routed through this component.
 */
using UnityEngine;

public class GameMain : MonoBehaviour
{
	//---------------------------------------------------
	private float	m_Tick_For_Try_Login;
	/// <summary>
	/// realtimeSinceStartup stored at the last pause; on resume the difference gives the time away.
	/// It starts at 0, so a resume before any pause measures from launch.
	/// </summary>
	private float	m_PrevTick;
	private float	m_Tick_For_Try_Login_Max = 1.0f;
	/// <summary>
	/// Guards the one-time Loading setup; UpdateState_Loading clears it after running, so later
	/// returns to Loading, such as from TryLogin, skip that setup.
	/// </summary>
	private bool	m_Is_First_Initialize	= true;

	private GameInfo		m_GameInfo;
	private CameraControl	m_CamControl;
	/// <summary>
	/// Input handler for the current house type; ChangeControl replaces it and leaves it null for
	/// house types it does not list.
	/// </summary>
	private InputProcess	m_InputControl;
	
	//---------------------------------------------------
	private void Start()
	{
		Util.Log("--------------------- --------------------- --------------------- ---------------------");
		Util.Log("## --- ## --- ## --- ## --- GameMain 1 ## --- ## --- ## --- ## --- ## ---");
		Util.Log("--------------------- --------------------- --------------------- ---------------------");
		// On non-iOS devices with an aspect ratio of at most 1.34 (1024x768 gives 1.333), the 2D
		// UI root's maximum height is capped at 718.
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
			float _Device_aspect = (float)Screen.width / (float)Screen.height;
			if(_Device_aspect <= 1.34f)
			{
				UIRoot CurUIRoot = GameObject.Find("UI Root (2D)").GetComponent<UIRoot>();
				CurUIRoot.maximumHeight = 718;
			}
		}
		// Opening '카메라 글로벌 설정
		GameObject _Obj = ObjLoader.Create("3D_data/Prefab/", "ParentCamera");
		// The camera component sits on the first child of the loaded prefab, and the prefab root
		// is handed to it through Set_Cam_Ani.
		CameraControl _CamControl = _Obj.transform.GetChild(0).GetComponent<CameraControl>();
		_CamControl.Set_Cam_Ani(_Obj);

		// Find GameInfo
		m_GameInfo = GameObject.Find("GameInfo").GetComponent<GameInfo>();
		// 테스팅 아이디로 접속.
		if(MiberaLoginInfo.m_IsMiberaLogin == false)
		{
			// Without the external login path, the logging switches and the login server type come
			// from the GameInfo scene object.
			Util.initialize(m_GameInfo.______Log______, m_GameInfo._Log_Packet);
			Global.m_LoginServerType = m_GameInfo.m_Type;
		}

		// 게임에 저장했던 데이터를 불러온다.
		int _limit_floor = 8;
		// In the editor, online mode and language come from GameInfo unless the external login set
		// them. Offline play raises CDefine.MaxFloorCount to 20, and the optional test classes
		// initialize. Device builds are always online.
		if(Util.isEditor == true)
		{
			if(MiberaLoginInfo.m_IsMiberaLogin == false)
			{
				Global.__IsOnlineMode = m_GameInfo.TryOnline;
				Global.m_Language = m_GameInfo.Get_Language_String_OnEditor();
			}
			if(Global.__IsOnlineMode == false)
			{
				CDefine.MaxFloorCount = 20;
			}
			if(m_GameInfo.__Test_Midavik == true)
			{
				__TestClass_midavik.Init();
			}
			if(m_GameInfo.__Test_Miremex == true)
			{
				__TestClass_miremex.Init();
			}
		}
		else
		{
			Global.__IsOnlineMode = true;
		}
		// Global and the CSV tables are initialized first, because the following lines read
		// Global.m_MyInfo and the csvLoader tables.
		Global.Initialize();
		csvLoader.Initialize();
		Global.m_MyInfo.SetBackImage(32000001);
		Global.m_MyInfo.SetGlobe(32000000);
		Global.m_MyInfo.SetGlobeScaleID(32000008);

		// The floor limit is the expand size that the item table gives for the globe scale ID just
		// set. It is stored and then used to refresh the view attributes.
		_limit_floor = csvLoader.m_item_sg_attribute.GetExpandSize(Global.m_MyInfo.GetGlobeScaleID());
		Global.Set_Limit_Floor_ByBoughtGlobe( _limit_floor );
		// 보기모드와 확장가능 바닥수..
		Global.Refresh_ViewAttribute( Global.Get_Limit_Floor_ByBoughtGlobe() );
		// With logging on, an FPS display is created under the UI camera only if none exists yet,
		// so entering the scene again does not duplicate it.
		if(Util.IsLoging == true)
		{
			GameObject _obj = GameObject.Find("__showFPS");
			if(_obj == null )
			{
				_obj = ObjLoader.Create("LoginScene/forDebuging/", "__showFPS", Global.GetUICamera().transform);
				_obj.transform.localScale = Vector3.one * 20.0f;
			}
		}
		// 위에 조건은 게임종료 후 재접속을 위해 한번만 로딩하게 한다.  
		// 기존에 ALL 리로딩하면 별도 static class의 값이 초기화되지 않으므로
		// 단독으로 runtime alive하게 만들어 관리함...
		Global.Load_SavedFile();
		ObjLoader.Initialize();

		MsgBox.initialize();

		CollisionTileMgr.Initialize();
		SelectMgr.Initialize();
		BG_EtcMgr.Initialize();
		TileMgr.Initialize();

		BuildingMgr.Initialize(Global.m_GameInfo);

		// The camera control is fetched from Global after the managers are set up. Offline,
		// UpdateState_Loading later raises its zoom speed.
		m_CamControl = Global.GetCameraControl();
		ChangeControl(Global.m_HouseType);
		UiMain.Initialize();
		m_Is_First_Initialize = true;	// update문 초기화.
		GuestMgr.Initialize();
		GameStateMgr.Initialize();

		// Start always enters Loading. The login or offline setup happens later, in
		// UpdateState_Loading, once the tick reaches its max.
		GameStateMgr.SetState(eGameState.Loading);
		if(Global.__IsOnlineMode == true)	// 실제 게임서버로 접속.
		{
			// Only in the editor, without the external login and with test login enabled, a test
			// user key from GameInfo becomes the identity. The nickname is built from it, e.g. key
			// 42 gives "Nick_42".
			if(( MiberaLoginInfo.m_IsMiberaLogin == false) && (m_GameInfo.__TestLogin == true) &&
				(Application.isEditor == true))
			{
				Global.m_MyUserIndex.m_UKey = m_GameInfo.__TestLogin_UKey;
				Global.m_MyNickName = "Nick_" + Global.m_MyUserIndex.m_UKey;
				Global.Set_VisitedUserKey( Global.m_MyUserIndex.m_UKey );
			}
			UiMain.Show_Loading(true, false, true);
			// Any earlier keep-alive schedule is cancelled before the new one starts. The new one
			// pings at once and then every 30 seconds, so repeated Start calls do not stack
			// timers.
			CancelInvoke("__Test_KeepAlive");
			InvokeRepeating("__Test_KeepAlive", 0, 30.0f);

			m_Tick_For_Try_Login = 0.0f;	// 서버로그인의 마지막 번만 실행하면되므로..
		}
		else
		{
			// Offline, the tick starts at its max, so setup runs on the first Loading frame.
			m_Tick_For_Try_Login = m_Tick_For_Try_Login_Max;	// 즉시 실행
		}

		Util.Log("Global.m_IsInitIOSFlag : " + Global.m_IsInitIOSFlag);
		
		// Global.m_IsInitIOSFlag is static state surviving scene reloads. On iPhone it is set
		// after each cash item's index and payment are logged, which limits listener registration
		// to the first Start there. Other platforms never set it, so they register again on every
		// Start.
		if(Global.m_IsInitIOSFlag == false)
		{
			PhonePlugin.setUnityListerner(this.gameObject);
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Debug.Log("m_IsInitIOSFlag");
				for(int i=0 ; i<csvLoader.m_item_cash_attribute.m_mapStr.Count ; ++i)
				{
					Util.Log("addPurchasesItem : index : " + csvLoader.m_item_cash_attribute.GetDataIndex(i).m_Index + " / m_Payment : " + csvLoader.m_item_cash_attribute.GetDataIndex(i).m_Payment);
				}
				Global.m_IsInitIOSFlag = true;
			}
		}
		Util.Log("GameMain 3 ");
	}

	/// <summary>
	/// Own house, another user's house, and both model-house types (which share
	/// InputProcess_ModelHouse) each get their own handler. Any unlisted type leaves m_InputControl
	/// null.
	/// </summary>
	public void ChangeControl( eHouseType _HouseType)
	{
		m_InputControl	= null;
		switch(_HouseType)
		{
			case eHouseType.My:
				m_InputControl = new InputProcess();
				break;
			case eHouseType.Other:
				m_InputControl = new InputProcess_Friend();
				break;
			case eHouseType.Model:
			case eHouseType.Social_Tutorial_Model:
				m_InputControl = new InputProcess_ModelHouse();
				break;
		}
	}
	// @ Functions
	void TryLogin_true()
	{
		// Called from UpdateState_Loading to start a login as if the answer were yes.
		TryLogin(true);
	}
	public void TryLogin( bool _IsOk )
	{
		// Returns at once on a negative answer. Otherwise it re-enters Loading, shows the loading
		// overlay, connects using either GameInfo's address or the address the external login
		// stored in Global, and on success sends a join packet carrying the nickname.
		if(_IsOk == false)	{	return;	}
		GameStateMgr.SetState(eGameState.Loading);
		UiMain.Show_Loading(true, false, true);

		bool _IsConnected = false;

		if(MiberaLoginInfo.m_IsMiberaLogin == false)
		{
			_IsConnected = NetMgr.Connect_ReTry(m_GameInfo.Ip_byType(), m_GameInfo.Port_byType(), eSortOfServer.Game);
		}
		else
		{
			// 로비 로그인 시 서버에서 넘어온 IP와 Port를 사용한다.
			_IsConnected = NetMgr.Connect_ReTry(Global.GameServerIp, Global.GameServerPort, eSortOfServer.Game);
		}
		if(_IsConnected == true)
		{
			// Keep-alive handling and the first-time friend list flag are switched on, and the
			// thread sleeps 100 ms, before the join packet is sent.
			KeepAliveEventor.IsOn = true;
			Global.m_Sent_FriendList_AtFirstTime = true;
			System.Threading.Thread.Sleep(100);
			PK_CM_NATIVE_SERVER_USER_JOIN _packet = new PK_CM_NATIVE_SERVER_USER_JOIN();
			_packet.UserID = Global.m_MyNickName;
			_packet.Send();
			_packet = null;		// 패킷 쏜경우가 아닌이상...
		}
		else	// SERVER ERROR
		{
			// 로그인 실패해도 로그인 박스 안띄우게 함.
			Util.Log(" NetMgr.Connect ----------- Fail....  ");
		}
	}

	//---------------------------------------------------
	void OnApplicationQuit()
	{
		// Runs the pause path first, which records the time and schedules push notifications. It
		// then tears down scene objects and managers, and finally stops keep-alive and
		// disconnects. OnLogOut reuses this whole sequence.
		Util.Log("-------------------------- OnApplicationQuit-------------------");
		OnApplicationPause(true);

		Release_before_Reconnect();

		GotchaMgr.Release();
		RecipeMgr.Release();
		CircleGrid.Release();
		BG_EtcMgr.Release();

		ObjLoader.Release();

		KeepAliver.Quit("Application Quit");
		NetMgr.DisConnect(5);
	}
	void OnApplicationPause(bool _pause)
	{
		// 현재시간
		float CurrentTime = Time.realtimeSinceStartup;
		// 지금-지난 시간 = 지난번 포즈에서 현재까지의 시간차
		float diff = CurrentTime - m_PrevTick;
		// diff is computed before m_PrevTick is overwritten, so on resume it is the time since the
		// last pause; on pause it is not used.
		if(Util.IsLoging == true)
		{
			if(_pause == true)	{	Util.Log("- - - - - Pause - - - - - ");	}
			else	{	Util.Log("- - - - - Resume - - - - - ");}
		}
		if(_pause == true)
		{
			m_PrevTick = Time.realtimeSinceStartup;
			Global.Set_Push_Notification();
		}
		else
		{
			Global.Cancel_Push_Notification();

			// 시간 30분 이상을 경과 했다면
			if( diff >= 1800.0f )
			{
				MsgBox.Popup(70000458, ePopupStyle.Close, this._CallBack_Always_Quit);
				return;
			}
			// 시간 차이만큼 보정.
			CoMgr.refresh_Time(diff);

			BuildingMgr.Refresh_Time_All();

			NetworkCheckingMgr.Reset();
			if(Application.isEditor == false)
			{
				UiMain.Show_Loading_bySec(true, 5.0f);
				PK_CM_TEST_PING _ping = new PK_CM_TEST_PING();
				_ping.byPingType = 1;
				_ping.Send();
				_ping = null;
			}
		}
	}
	
	/// <summary>
	/// Clears per-house state so the scene can be rebuilt. It releases several managers, hides the
	/// selection overlays, removes buildings and guests, releases the UI, re-initializes TileMgr
	/// and resets the camera's position and rotation.
	/// </summary>
	public void Release_before_Reconnect()
	{
		WayPtMgr.Release();
		BonusBoxMgr.Release();
		EGMgr.Release();
		HGMgr.Release();
		Global.Set_IsCoopThisFriend(false);

		CollisionTileMgr.Show(false);
		SelectMgr.Show(false);

		BuildingMgr.RemoveAll();
		GuestMgr.RemoveAll();

		GetEffectMgr.Release();
		
		UiMain.ReleaseAll();
		
		TileMgr.Initialize();			// 종료 시 돌려놈.
		RpCam _RpCam = Global.Get_RpCam();
		_RpCam.Initialize_Position();
		_RpCam.Initialize_Rotation();
	}
	
	void Update()
	{
		// Network processing runs first each frame, before the state machine, the UI and the other
		// managers update.
		PACKET packet = NetMgr.Process();
		if(packet != null)
		{
		}
		DrateRelNetMgr.Process();
		float DeltaTime = Time.deltaTime;

		UpdateState(DeltaTime);
		UiMain.Update(DeltaTime);

		GetEffectMgr.Update(DeltaTime);

		BG_EtcMgr.Update();
		QuestMgr.Update();
		TimeLimit_Constant_QuestMgr.Update();

		NetworkCheckingMgr.Update();

		CoMgr.process(DeltaTime);

		update_CancelKeyProcess();
		__DebugTest();
		MsgMgr.Update();
		EventBuffSystem.Update();
	}

	// 팝업이 있을 경우 제일 먼저 닫히고, 없으면 닫혀있지않은 제일 위의 UI를 닫아준다.
	void update_CancelKeyProcess()
	{
		// Acts only on the frame Escape is released. During either tutorial it just closes the
		// reward popup and the daily event panel if they are showing.
		if( Input.GetKeyUp(KeyCode.Escape) == false )	return;

		if(Global.m_MyInfo.IsTutorial() == true || SocialTutorialMgr.m_IsIng == true)
		{
			// 튜토리얼 중에 X버튼 누를 경우 Reward_UI 띄우고 있는 경우 Reward_UI 닫고, DailyEvent_UI띄우고 있는 경우 DailyEvent_UI 닫는다.
			eUI[] _show_UI_list = {eUI.Popup_Reward, eUI.DailyEvent_UI};
			for(int i=0 ; i<_show_UI_list.Length ; ++i)
			{
				if(UiMain.Get_IsShowing(_show_UI_list[i]) == true)
				{
					UiMain.Show(_show_UI_list[i], false);
				}
			}
		}
		else
		{
			// Nebi System Banner가 Visible일 경우
			if(PhonePlugin.IsBannerVisible(CDefine.Get_BannerNum(eGV_Banner.OnCameraOpeningEnd)) == true)
			{
				PhonePlugin.showNewsBanner( /*banner visible*/false,CDefine.Get_BannerNum(  eGV_Banner.OnCameraOpeningEnd ) );
			}
			// 팝업이 나타나있다면
			else if(MsgBox.GetCount() > 0)
			{
				MsgBox.Close(false);
			}
			// WriteBox가 나타나있다면
			else if(WriteBox.IsShowing() == true)
			{
				WriteBox.Hide();
			}
			else
			{
				// UiMain에게 Close 명령을 보낸다.
				bool _IsXButton_Closed = UiMain.Close_By_Cancel();
				if(_IsXButton_Closed == false)
				{
					// 닫을 UI가 없는 상황이라면 나가자
					MsgBox.Popup(70000157, ePopupStyle.YesNo, this._CallBack_Quit);
				}
			}
		}
	}
	void _CallBack_Always_Quit( bool _IsOk )
	{
		// Quits whatever the popup answer is; OnApplicationPause uses this after a long absence.
		Util.Log("_CallBack_Always_Quit  _IsOk =" + _IsOk);
		_CallBack_Quit(true);
	}
	void _CallBack_Quit(bool _IsOk)
	{
		// Quits only on a yes answer.
		if(_IsOk == true)
		{
			Application.Quit();
		}
	}
	
	void UpdateState(float _deltaTime)
	{
		// The moment timer and building updates run in every state before the switch. The event
		// notice, letter and value-check managers run after it in every state, including states
		// with no case such as Opening.
		Util.UpdateMomment(_deltaTime);

		BuildingMgr.Update(_deltaTime);

		switch(GameStateMgr.State)
		{
		case eGameState.Loading:
			UpdateState_Loading(	_deltaTime);
			break;
		case eGameState.Playing:
			UpdateState_Playing(	_deltaTime);
			// Only in Playing do view-mode timing, the two managers below and the social tutorial
			// advance each frame.
			m_InputControl.Update_GotoViewMode(_deltaTime);		// "보기" 모드
			EGMgr.Update(_deltaTime);
			HGMgr.Update(_deltaTime);
			SocialTutorialMgr.Update(_deltaTime);
			break;
		case eGameState.Editing:
			UpdateState_Editing();
			break;
		case eGameState.ViewMode:
			UpdateState_ViewMode(_deltaTime);
			break;
		}

		ManagerEventMgr.Update(_deltaTime);	// 이벤트 공지사항
		UnkownLetterEventMgr.Update();		// 쪽지 이벤트! 의도 : 이벤트 중에 AutoLoadMgr과 연계해서 작동해야 하므로 갱신순서 문제로 이곳에 따로 추가..
		CheckkingDrateRelMgr.Update();		// 게임 수치변조 체크!
	}
	
	public void ResetTimeForViewMode()
	{
		// Forwards to the current input handler, so ChangeControl must already have set one.
		m_InputControl.ResetTime_ForViewMode();
	}
	
	private void UpdateState_Loading(float _deltaTime)
	{
		// Initialize
		if(m_Is_First_Initialize == false)	return;
		m_Tick_For_Try_Login += _deltaTime;
		if(m_Tick_For_Try_Login < m_Tick_For_Try_Login_Max)	return;
		m_Is_First_Initialize = false;
		m_Tick_For_Try_Login = 0.0f;

		// Each panel is shown and then hidden at once. The recipe book and chef store panels are
		// then fetched and handed to their managers.
		UiMain.Show(eUI.UnderBt, true);
		UiMain.Show(eUI.UnderBt, false);

		UiMain.Show(eUI.Shop_Renewal, true);
		UiMain.Show(eUI.Shop_Renewal, false);

		UiMain.Show(eUI.RecipeBook_New, true);
		UiMain.Show(eUI.RecipeBook_New, false);

		UiMain.Show(eUI.Popup_BigChance, true);
		UiMain.Show(eUI.Popup_BigChance, false);

		GotchaMgr.Initialize();
		C_ui_recipeNew _UI_Rnew = (C_ui_recipeNew)UiMain.Get(eUI.RecipeBook_New);
		RecipeMgr.Initialize(_UI_Rnew);

		UiMain.Show(eUI.ChefStore_UI, true);		UiMain.Show(eUI.ChefStore_UI, false);
		C_ui_ChefStore _UI_ChefStore = (C_ui_ChefStore)UiMain.Get(eUI.ChefStore_UI);
		ChefStoreMgr.Initialize(_UI_ChefStore);

		UiMain.Show(eUI.Choice_Recipe, true);		UiMain.Show(eUI.Choice_Recipe, false);

		UiMain.Show(eUI.UserInfo0, true);		UiMain.Show(eUI.UserInfo0, false);

		UiMain.Show(eUI.MainBt0, true);		UiMain.Show(eUI.MainBt0, false);

		UiMain.Show(eUI.FriendList, true);		UiMain.Show(eUI.FriendList, false);

		UiMain.Show(eUI.MaterialTrade_UI, true);		UiMain.Show(eUI.MaterialTrade_UI, false);

		SocialTutorialMgr.Initialize();

		MyMaterialMgr.Initialize();
		UiMain.Show(eUI.Material_UI, true);		UiMain.Show(eUI.Material_UI, false);

		// Online without the external login, TryLogin_true connects first. With it, no connect
		// call is made here, and only the join packet is sent.
		if(Global.__IsOnlineMode == true)
		{
			// Online
			if(MiberaLoginInfo.m_IsMiberaLogin == false)
			{
				TryLogin_true();
			}
			else
			{
				KeepAliveEventor.IsOn = true;
				Global.m_Sent_FriendList_AtFirstTime = true;
				System.Threading.Thread.Sleep(100);
				PK_CM_NATIVE_SERVER_USER_JOIN _packet = new PK_CM_NATIVE_SERVER_USER_JOIN();
				_packet.UserID = Global.m_MyNickName;
				_packet.Send();
				_packet = null;		// 패킷 쏜경우가 아닌이상...
			}
		}
		else
		{
			// Offline!!
			RecipeMgr.Receive_Buy_Chef(0, false);
			ManagerEventMgr.Clear();			// Event를 받아오지 못하게 셋팅함.
			BG_EtcMgr.Load_Globe(32000000);	
			BG_EtcMgr.Load_BGI(32000001);
			BG_EtcMgr.Load_BGM(32000002, false);

			Global.m_MyNickName = "Offline_Nick";
			Global.m_MyInfo.SetCandy(100);			// 자급자족..
			Global.m_MyInfo.SetCoin(1);				// 자급자족..
			Global.m_MyInfo.SetPowderPoint(10);				// 파우더 회복포인트
			Global.m_MyInfo.SetPowderPoint_Max(300);		// 파우더 회복포인트 최대치
			
			long _offlineTime = 0;
			Global.Refresh_PrevRealTime(_offlineTime);

			Global.m_MyInfo.SetExp_Init(10000);	// 디버깅..
			BG_EtcMgr.Refresh_BGG_immediately(true, 1);
			CoMgr.initialize(3, 30, _offlineTime);

			m_CamControl.m_ZoomIn_Speed = 1000.0f;	// 빠른 줌!
			
			int InitIndex = 0;

			// Ground
			Point _CurIndex;

			int FloorLength = 1;
			int FloorWidth = 1;
			
			// With length 1, FloorLength/2 is 0 in integer division, so this is just
			// CenterTileIndex()/7 (a centre index of 140 gives 20).
			int _FloorIndex = CDefine.CenterTileIndex()/7 - FloorLength/2;
			
			_CurIndex = TileMgr.FloorIndex_To_FloorCenterIndex( _FloorIndex, _FloorIndex );
			
			// A 1x1 floor means one building at the centre of floor (_FloorIndex, _FloorIndex). It
			// gets InitIndex 0, and InitIndex then becomes 1.
			for(int y = 0; y < FloorWidth; ++y)
			{
				for(int x = 0; x < FloorLength; ++x)
				{
					_CurIndex = TileMgr.FloorIndex_To_FloorCenterIndex( _FloorIndex+x, _FloorIndex+y);
					// 도넛
					BuildingMgr.Add(30000000, ref _CurIndex, 0, InitIndex++);
				}
			}

			GuestMgr.Add_Chef(0);
			GuestMgr.Add_Chef(1);

			_CurIndex = TileMgr.FloorIndex_To_FloorCenterIndex( _FloorIndex, _FloorIndex );

			// The remaining buildings go at floor-centre indices shifted by fixed tile offsets,
			// each taking the next InitIndex (1, 2, and so on).
			_CurIndex.x += 13;
			BuildingMgr.Add(30000094, ref _CurIndex, 0, InitIndex++);

			_CurIndex = TileMgr.FloorIndex_To_FloorCenterIndex( _FloorIndex+1, _FloorIndex+1 );
			_CurIndex.x += 7;
			_CurIndex.y += 7;
			BuildingMgr.Add(30000009, ref _CurIndex, 0, InitIndex++);
			
			_CurIndex = TileMgr.FloorIndex_To_FloorCenterIndex( _FloorIndex+1, _FloorIndex-1 );
			BuildingMgr.Add(30000100, ref _CurIndex, 0, InitIndex++);

			_CurIndex = TileMgr.FloorIndex_To_FloorCenterIndex( _FloorIndex, _FloorIndex );
			_CurIndex.x += 20;
			BuildingMgr.Add(30000005, ref _CurIndex, 0, InitIndex++);
			
			_CurIndex = TileMgr.FloorIndex_To_FloorCenterIndex( _FloorIndex+1, _FloorIndex+1 );
			_CurIndex.x -= 10;
			_CurIndex.y += 8;

			BuildingMgr.Add(30000057, ref _CurIndex, 0, InitIndex++);	// 니미츠

			// 꽃
			_CurIndex = TileMgr.FloorIndex_To_FloorCenterIndex( _FloorIndex+1, _FloorIndex+1 );
			_CurIndex.x -= 5;
			_CurIndex.y += 8;

			GameStateMgr.SetState(eGameState.Opening);
		}
	}
	private void UpdateState_Playing(float _deltaTime)
	{
		// Only one left-button phase is forwarded per frame (press, hold with delta time, or
		// release) in that priority. Guests update on every Playing frame.
		if(Input.GetMouseButtonDown(0))
		{
			m_InputControl.Playing_MouseDown_L();	// "보기" 모드 시작
		}
		else if(Input.GetMouseButton(0))
		{
			m_InputControl.Playing_Mouse_L(_deltaTime);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			m_InputControl.Playing_MouseUp_L();	// "보기" 모드 시작
		}
		GuestMgr.Update();
	}
	
	private void UpdateState_ViewMode(float _DeltaTime)
	{
		// "보기" 모드 종료
		if(Input.GetMouseButtonUp(0))
		{
			// Only a left-button release is forwarded, reusing the Playing release handler. The
			// background rotates on every ViewMode frame.
			m_InputControl.Playing_MouseUp_L();	// "보기" 모드 종료
		}
		BG_EtcMgr.Rotate_BGG(_DeltaTime);
	}

	private void UpdateState_Editing()
	{
		// Same press, hold, release priority as Playing, but no delta time is passed.
		if(Input.GetMouseButtonDown(0))
		{
			m_InputControl.Editing_MouseDown_L();
		}
		else if(Input.GetMouseButton(0))
		{
			m_InputControl.Editing_Mouse_L();
		}
		else if(Input.GetMouseButtonUp(0))
		{
			m_InputControl.Editing_MouseUp_L();
		}
	}
	
	private void __DebugTest()
	{
		// Each test hook's per-frame Testing runs only when logging is on and its GameInfo switch
		// is set.
		if(Util.IsLoging == false ) {	return; }
		
		if(m_GameInfo.__Test_Miremex == true)
		{
			__TestClass_miremex.Testing();
		}
		if(m_GameInfo.__Test_Midavik == true)
		{
			__TestClass_midavik.Testing();
		}
	}

	// 굿즈 or 가이드 건설버튼
	public void Create_Building_From(int _productCode, eEnterType _EnterFrom, byte _ScaleStep)
	{
		// Enters Editing, hides the main panels and shows the edit panel, then previews the
		// product at the tile under the screen centre.
		GameStateMgr.SetState(eGameState.Editing);

		// Hide Window
		UiMain.Show(eUI.FriendList, false);
		UiMain.Show(eUI.UnderBt, false);
		UiMain.Show(eUI.Inven_UI, false);
		UiMain.Show_DefaultUI(true);
		UiMain.Show(eUI.MainBt0, false);
		C_ui_mainBt0 _mainbt0 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
		_mainbt0.Show_Buttons(false);
		_mainbt0.Show_Button_Rotate(true);

		// Show Window
		UiMain.Show(eUI.Edit_Mode, true);
		UiMain.Refresh(eUI.Edit_Mode);

		Point _IndexStart;
		Vector3 _WorldPos;
		TileMgr.GetCenterIndex_byScreen(out _IndexStart, out _WorldPos);
		
		BuildingMgr.Clear_History();
		BuildingMgr.Cancel_Preview();
		BuildingMgr.m_IsEmptyOnSelectedFloor = true;
		BuildingMgr.Add_Preview(_productCode, ref _IndexStart, 0, _EnterFrom, _ScaleStep);
		BuildingData _CachedData = BuildingMgr.m_Preview;
		
		// 중앙 9*9가 비어있지 않다면..
		if(_IndexStart.x == -1 || _IndexStart.y == -1)
		{
			_CachedData.SetPos(ref _WorldPos);
		}
		else
		{
			Point _EmptyIndex;
			TileMgr.GetEmptyIndex(_CachedData, out _EmptyIndex);
			_CachedData.SetIndex(ref _EmptyIndex);
			BuildingMgr.Refresh_Preview();
		}
		
		C_ui_edit _edit = (C_ui_edit)UiMain.Get(eUI.Edit_Mode);
		// Rotation in the edit panel follows the item data. Camera scrolling is turned off while
		// editing, and the tutorial advances one step.
		_edit.Enable_Rotate( _CachedData.m_pItemData.IsRotate);
		_edit.Refresh_Animation();

		Global.Set_EnableCamScroll(	false);

		// 튜토리얼
		TutorialMgr.NextTutorialStep();
	}

	public void Reserve_Load_Coop_State(float _Time)
	{
		// Cancelling first keeps a single pending call, timed from the latest request.
		Cancel_Load_Coop_State();
		Invoke("Send_Load_Coop_State", _Time);
	}
	public void Cancel_Load_Coop_State()
	{
		CancelInvoke("Send_Load_Coop_State");
	}
	public void Send_Load_Coop_State()
	{
		// The coop state request is always sent. The finish packet is sent only when Global says
		// the current house is the player's own.
		PK_CM_LOAD_COOPSTATE _packet4 = new PK_CM_LOAD_COOPSTATE();
		_packet4.Send(1);	/// PK_CM_LOAD_COOPSTATE/PK_CM_LOAD_FINISH_COOP 는 아직 동기화 되지 않음.
		_packet4 = null;// 패킷 쏜경우가 아닌이상...
		
		if(Global.Get_IsMyHouse() == true)
		{
			// 자신집일 때 패킷 보낸다.
			PK_CM_LOAD_FINISH_COOP _packet3 = new PK_CM_LOAD_FINISH_COOP();
			_packet3.Send(1);	/// PK_CM_LOAD_COOPSTATE/PK_CM_LOAD_FINISH_COOP 는 아직 동기화 되지 않음.
			_packet3 = null;// 패킷 쏜경우가 아닌이상...
		}	
	}

	// 로그아웃한 후 다시 로그인창으로 돌아감.
	public void OnLogOut( bool _IsOk )
	{
		// Saves first, then runs the full quit teardown and disconnect, then loads the login scene
		// asynchronously. _IsOk is not checked.
		SaveMgr.Save();

		OnApplicationQuit();

		Application.LoadLevelAsync("MiberaLogin");
	}

	public void __Test_KeepAlive()
	{
		PK_CM_TEST_PING _packet = new PK_CM_TEST_PING();
		// Type-0 ping. Start schedules it every 30 seconds online, while the resume path sends
		// type 1 instead.
		_packet.byPingType = 0;
		_packet.Send();
		_packet = null;
	}

	//	초대된 작업이 카카오로 완료되었다고 여기 공문에 일단 알려줌. 여기선 콜!만!해줌
	public void Send_PK_CM_LOAD_CHECK_SLEEP_USER()
	{
		// 로딩바는 텀을 두고 기다려준다~~
		UiMain.Show_Loading(true);
		Util.Log("***** Send_PK_CM_LOAD_CHECK_SLEEP_USER");
		// Resets the send counter and restarts two timers: Send_RepeatingPaket now and every 0.2
		// s, and Checking after 1 s and every 0.5 s. Cancelling both first stops repeated calls
		// from doubling them.
		Global.m_SleepSendCount = 0;

		CancelInvoke("Send_RepeatingPaket");
		CancelInvoke("Checking");

		InvokeRepeating("Send_RepeatingPaket",	0, 0.2f);		// 서버로 받아오는 텀을 두고 디테일하게 보내준다~~
		InvokeRepeating("Checking",				1, 0.5f);	// 로딩바는 0.5f초까지 기다려준다~~~~!
	}

	public void Checking()
	{
		Util.Log("***** Checking");
		Util.Log("***** m_SleepIsLoad : " + Global.m_SleepIsLoad);
		Util.Log("***** m_KakaoRestUser.Count : " + Global.m_KakaoRestUser.Count);
		
		// Once Global reports the list loaded, Checking stops itself and fills the first page only
		// when the page index is 0. Before that, it stops and fills a page as soon as 8 entries,
		// one full page, have arrived.
		if(Global.m_SleepIsLoad == true)
		{
			// 첨에만 컨트롤 한 번 해준다~~
			CancelInvoke("Checking");
			if(Global.m_SleepPage == 0)
			{
				Send_Settting();
			}
		}
		else
		{
			// 데이터받아오자마자 로딩바 클로즈~~~
			if(Global.m_KakaoRestUser.Count >= 8)
			{
				// 보여진 후 로딩바는 없애버리자~~~!
				CancelInvoke("Checking");
				Send_Settting();
			}
		}
	}
	public void Send_Settting()
	{
		int _num = 0;
		Util.Log("***** Send_Settting");

		// Page p covers indices 8p to 8p+7 (page 2 gives 16 to 23). Indices past the end of the
		// list, or a missing social window, add nothing, and the loading overlay is hidden
		// afterwards either way.
		for(int i = Global.m_SleepPage * 8 ; i < Global.m_SleepPage * 8 + 8 ; ++i)
		{
			if(i < Global.m_KakaoRestUser.Count)
			{
				C_ui_social _ui_social = (C_ui_social)UiMain.Get( eUI.SocialWindow );
				if(_ui_social != null )
				{
					_ui_social.Add_Kakao_Friend(Global.m_KakaoRestUser[i].m_Key, Global.m_KakaoRestUser[i].m_Nickname, Global.m_KakaoRestUser[i].m_IsInviteUser, Global.m_KakaoRestUser[i].m_Picture);
					_num++;
				}
			}

		}

		UiMain.Show_Loading(false);
	}

	private void OnGUI()
	{
	}

	private void ScreenShot_RightNow()
	{
        // Takes the capture through the plugin and schedules ReturnUI one second later.
        PhonePlugin.CaptureScreenshot();	// 화면을 캡처해서 저장함.
		Invoke("ReturnUI", 1);
	}

	private void ReturnUI()
	{
		// Re-enables the UI camera and shows the sliding message from the string table. It then
		// records the last connected account and opens a screenshot post with the default UI
		// shown.
		Global.GetUICamera().enabled = true;
		// 스크린샷이 완료되었다는 문구 출력~!
		string _message = csvLoader.m_string_common.GetName( 73000057 );
		UiMain.Show_PopUp_Sliding(_message);

		Global.m_Last_Connected_Account = eLCA.facebook;
		UiMain.Open_Post_Image(eTypeOfPost.ScreenShot, 0);
		UiMain.Show_DefaultUI(true);
	}
}
