/*
 * Runs the camera's opening and house-change sequences on top of the RpCam component on the same
 * object, and passes zoom, rotation and boundary settings through to it. Awake works out a center
 * point and gives it to RpCam, and Start creates the cloud effect under the UI camera. SetState
 * starts the cloud and parent-camera animations. Update then polls them each frame: once the
 * opening clips stop it runs OnOpeningEnd and goes back to Normal, and once the closing cloud
 * stops it releases the current house and requests user data for the next one. Update reads
 * m_Ani_Cloud and m_ParentCamAni without null checks, so Start and Set_Cam_Ani must have run
 * before Opening or Visit_to_Friend is set.
 */
using UnityEngine;
using System;
using System.Threading;

public class CameraControl : MonoBehaviour {
	/// <summary>
	/// Cached in Awake; used to reserve the coop load and to release state before loading another
	/// house.
	/// </summary>
	private GameMain m_pGameMainScene = null;

	private RpCam m_pRpCam = null;
	
	/// <summary>
	/// Supplied by Set_Cam_Ani; plays the "camera_in_" clip chosen in SetState(Opening).
	/// </summary>
	private Animation	m_ParentCamAni	= null;
	/// <summary>
	/// Taken from the eff_cloud instance in Start; plays "cloud_open" for Opening and "cloud_close"
	/// for Visit_to_Friend.
	/// </summary>
	private Animation	m_Ani_Cloud		= null;

	public	enum eState
	{
		Normal = 0,
		Opening,
		Visit_to_Friend,
	}

	/// <summary>
	/// Cleared after the first OnOpeningEnd, so later openings on this instance skip the news
	/// banner.
	/// </summary>
	private bool	IsShowRalraTiaBanner = true;

	private eState		m_State	= eState.Normal;

	public	float m_ZoomIn_Speed	= 300f;
	public	float m_ZoomOut_Speed	= 300f;
	
	/// <summary>
	/// Holds the clip name built in SetState(Opening), so Update can poll the same clip.
	/// </summary>
	private string		m_AniString			= string.Empty;
	private Vector3		m_vCenterPos		= new Vector3();

	public void Awake()
	{
		m_pRpCam		= this.gameObject.GetComponent<RpCam>();
		m_pGameMainScene = GameObject.Find("GameMain").GetComponent<GameMain>();

		{	// Center Pos
			// Integer division truncates: a center tile index of 24 gives 24 / 7 = 3, so the
			// center is (3, 0, -3).
			int nCenter = CDefine.CenterTileIndex() / 7;
			m_vCenterPos.x = nCenter;
			m_vCenterPos.y = 0f;
			m_vCenterPos.z = nCenter * -1f;
		}

		// SetInitPos only stores the vector; RpCam applies it later in Initialize_Position, and
		// SetState(Opening) re-centers on the same vector.
		m_pRpCam.SetInitPos( m_vCenterPos );
	}

	public void Start()
	{
		GameObject pGo	= ObjLoader.Create( "3D_data/Prefab/_Effect/", "eff_cloud", Global.GetUICamera().transform );

		{	// Effect
			Vector3 vv	= new Vector3(70, 90f, 270f);
			pGo.transform.localRotation	= Quaternion.Euler(vv);

			pGo.transform.localScale	= new Vector3(70f, 70f, 40f);
		}
		
		// The bool cast uses Unity's object-existence check.
		if( (bool)pGo )
			m_Ani_Cloud	= pGo.animation;
		else
			Util.LogError("eff_cloud ----- set Active --- FALSE ");
	}

	public void Set_Cam_Ani(GameObject _pGO)
	{
		m_ParentCamAni	= _pGO.animation;
	}

//------------------------------------------------------------
	public void	SetBondaryCircleSize( float _value )
	{
		// The square is stored because RpCam compares squared offsets: a radius of 5 is stored as
		// 25.
		m_pRpCam.mBoundRadiusSq	= _value * _value;
	}
//------------------------------------------------------------

	public void SetZoomSensitive(float _value)
	{
		m_pRpCam.SetZoomSensitive(_value);
	}

	/// <summary>
	/// Passed to RpCam.Rotate and called from its FixedUpdate once the rotation has reached its
	/// target.
	/// </summary>
	public void OnRotateEnd()
	{
		BuildingMgr.m_IsNeedSortingBalloonUI	= true;
		CircleGrid.ReDraw();
	}

	public void Rotate_To_Side()
	{
		// Adds 45 degrees to RpCam's target angle, so two quick calls queue 90 degrees.
		m_pRpCam.Rotate(45, OnRotateEnd);
	}

	private void EventPopup_Close_Event()	// 1 = 다른 팝업이 호출이 없음, 2 = 다른 팝업이 있어서 튜토리얼을 호출 해준다. 순차적으로.
	{
		if(Global.m_OpenPopupFlag == 2){		// 데일리 이벤트팝업
			// Sends the daily check only if it was not already sent and the count lies in [0,
			// _Max_Daily_Event_Count); otherwise flag 2 also clears the flag and moves on to the
			// tutorial step.
			if(Global.m_Sent_Daily_Event == false && 0 <= DailyEventMgr.m_byDailyEventCount && DailyEventMgr.m_byDailyEventCount < CDefine._Max_Daily_Event_Count){	// 비활성화 되어있지 않다.
				PK_CM_DAILY_CHECK_EVENT pkDailyCheckEvent	= new PK_CM_DAILY_CHECK_EVENT();
				pkDailyCheckEvent.Send();
				pkDailyCheckEvent	= null;
				// Setting the sent flag keeps every later branch that checks it from sending the
				// packet again.
				Global.m_Sent_Daily_Event	= true;
			}else{
				Global.m_OpenPopupFlag		= 0;
				TutorialMgr.ProcessingStep_9_1();
			}
		} else if(Global.m_OpenPopupFlag == 1){	// 일일 출석.
			if(Global.m_Sent_Daily_Event == false && 0 <= DailyEventMgr.m_byDailyEventCount && DailyEventMgr.m_byDailyEventCount < CDefine._Max_Daily_Event_Count){	// 비활성화 되어있지 않다.
				PK_CM_DAILY_CHECK_EVENT pkDailyCheckEvent	= new PK_CM_DAILY_CHECK_EVENT();
				pkDailyCheckEvent.Send();
				pkDailyCheckEvent	= null;
				Global.m_Sent_Daily_Event	= true;
			}else{
				Global.m_OpenPopupFlag		= 0;
			}
		}
	}

	/// <summary>
	/// Called from Update once the opening clips have stopped. It resets auto-zoom to its base rate
	/// and syncs RpCam's sizes to the camera's current size, so FixedUpdate does not ease back
	/// toward an older target.
	/// </summary>
	private void OnOpeningEnd()
	{
		if(Util.IsLoging)
		{
			Util.Log("!------------ !------------  OnOpeningEnd()  !------------ !------------ \n!------------ !------------ HouseType = " + Global.m_HouseType + " !------------ !------------");
		}
		
		IgawManager.Instance.OpenNotice();
		
		Global.CleanResource();
		
		m_pRpCam.SetAutoZoomAcc( 1f );
		
		m_pRpCam.Refresh_CamSize();
		
		{	// Load
			// Must come before Refresh_All_Ui, which returns early while the game state is
			// Opening.
			GameStateMgr.SetState(eGameState.Playing);
			
			m_pRpCam.Refresh_All_Ui();
			
			UiMain.Show_DefaultUI(true);
			
			{	// Send - Quest
				switch(Global.m_HouseType)
				{
					case eHouseType.My:
					{
						// While the tutorial runs, only the tutorial step is restored and the
						// quest and inventory loads below are skipped.
						if(Global.m_MyInfo.IsTutorial()==true)		// 튜토리얼중이면, 로딩.
						{
							TutorialMgr.Setting(Global.m_MyInfo.GetTutorialStep());
						}
						else
						{
							PacketSendMgr.Send_PK_CM_LOAD_ING_QUEST();					
							
							if(!Global.m_MyInfo.m_IsFirstLoadInvenFlag)
							{	// InvenType1 : 마고잉벤 Send@@ 나눔장터, 부캐릭 인벤 Send
								// The flag is set before the sends, so the three inventory
								// requests go out at most once while it stays true.
								Global.m_MyInfo.m_IsFirstLoadInvenFlag	= true;
						
								PacketSendMgr.Send_PK_CM_INVEN_LOAD(2, 1);
								PacketSendMgr.Send_PK_CM_INVEN_LOAD(3, 1);
								PacketSendMgr.Send_PK_CM_INVEN_LOAD(4, 1);
							}
						
							CheckkingDrateRelMgr.Init();

							m_pGameMainScene.Reserve_Load_Coop_State(5f);
							TimeLimit_Constant_QuestMgr.Init();
							Social_Constant_QuestMgr.Init();
							BonusBoxMgr.Initialize();
							BonusBoxMgr.Send_Load();

							Global.m_MyInfo.Init_SavingMepa();

							// The manager NPC (in the hired manager's looks) walks in the house; a tap on him opens his window.
							GuestMgr.AddHaveQuest(10000000, QuestData.HaveQuestState.HaveQuest_None);
							GuestMgr.BuyCash();
							GuestMgr.Show_All_By_Zoom();

							// The materials and tools held, then the chef-store recipes bought and the cook-delivery quests.
							MyMaterialMgr.Send_Load();

							if(SocialTutorialMgr.m_IsReceive_Quest == true)
								SocialTutorialMgr.Show_TutorialArrorw_InMyHouse(0);
								
							BillingMgr.CheckingBilling();

							// '일일이벤트 또는 이벤트 팝업이 체크가 되어있다.
							if(Global.m_Is_NoMore_Today == true)
							{
								// [공통] << 일일이벤트 출석체크 팝업창 여는 시간 초기화 스트링
								Global.m_OpenPopupFlag	= 1;
								// Packs the local date into a yyyymmdd integer, so a plain integer
								// comparison orders days.
								int tOpenEvent_Date = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;

								if(Util.IsLoging)
								{	// 날짜확인
									Util.Log("-------   @@@  ---@@@  Event Popup Check---@@@  ---@@@  --- \n" + Global.m_OpenEvent_Date + "<- b4" + tOpenEvent_Date + "<- Today");
								}

								// A later day than the stored date clears the no-more-today choice
								// and shows the popup again; on the same day only the daily check
								// is sent.
								if(tOpenEvent_Date > Global.m_OpenEvent_Date)	// (0) 10/1 > 09/15
								{
									Global.m_Is_NoMore_Today	= false;
									UiMain.OpenEventPopup();
								}
								else	// '일일출석체크 이벤트 하루에 횟수 요청
								{
									if(Global.m_Sent_Daily_Event == false && 0 <= DailyEventMgr.m_byDailyEventCount && DailyEventMgr.m_byDailyEventCount < CDefine._Max_Daily_Event_Count)			// 비활성화 되어있지 않다.
									{	
										PK_CM_DAILY_CHECK_EVENT pkDailyCheckEvent	= new PK_CM_DAILY_CHECK_EVENT();
										pkDailyCheckEvent.Send();
										pkDailyCheckEvent	= null;
										Global.m_Sent_Daily_Event	= true;
									}
								}
							}
							else
							{
								// Without the no-more-today choice, the event popup opens on every
								// opening.
								Global.m_OpenPopupFlag	= 1;
								UiMain.OpenEventPopup();
							}

							PacketSendMgr.Send_PK_CM_LOAD_ROSE_REWARD_ABLE();

							C_ui_mainBt0 ui = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
							if (ui != null) ui.Refresh_Show_Alarm_Rose_or_GuestBook();
						}
						break;
					}
				
					case eHouseType.Other:
						{
						HGMgr.Initialize();
						HGMgr.Add_InFriendHouse();
						EGMgr.Initialize();
						EGMgr.Send_Load();
						}
						break;

					case eHouseType.Model:
						{
							if(SocialTutorialMgr.m_IsIng == true)
							SocialTutorialMgr.SetState(SocialTutorialMgr.eState.ReVisiting_2);
						}
						break;

					case eHouseType.Social_Tutorial_Model:
						{
							SocialTutorialMgr.SetState(SocialTutorialMgr.eState.Get_Heart_1);
						}
						break;
				}
			}
			
			// 친구 정보 받기.
			C_ui_friend ui_FriendInfo	= (C_ui_friend)UiMain.Get(eUI.FriendList);
			// Friend info is requested for every house type, after the type-specific loads.
			ui_FriendInfo.Send_FriendInfo();


			{	// 배너는 1회만 노출된다.
				if(IsShowRalraTiaBanner == true)	// 최초 오픈할 때 
				{
					// Banner and gift requests go through the phone plugin, so they are skipped in
					// the editor.
					if(Util.isEditor == false)
		 				PhonePlugin.showNewsBanner(true, CDefine.Get_BannerNum(eGV_Banner.OnCameraOpeningEnd) );	// 뉴스 배너
					
					IsShowRalraTiaBanner	= false;
				}
			}
			
			if(Util.isEditor == false)
 				PhonePlugin.RequestGift(new PhonePlugin.OnRequestGiftFunc(Global.OnRequestGiftFunc)) ;	// Gift Banner
		}
	}

	/// <summary>
	/// Only starts the animations and effects; Update does the switch back to Normal once they
	/// finish.
	/// </summary>
	public void SetState( eState _State )
	{
		m_State		= _State;
		
		switch(_State)
		{
		case	eState.Normal:
			if( m_Ani_Cloud != null )
			{
				// Normal hides the cloud by moving it to a layer that is not rendered; the other
				// states move it back to the UI layer.
				ObjLoader.SetLayer_Not_Render( m_Ani_Cloud.gameObject );
			}
			break;
			
		case	eState.Opening:
			{	// Init
				// Resets the rig's parent to the stored center before the opening clip plays.
				m_pRpCam.SetCenterPos( m_vCenterPos );
			}
			
			if( m_Ani_Cloud != null )
			{
				ObjLoader.SetLayer_UI( m_Ani_Cloud.gameObject );

				m_Ani_Cloud.Play("cloud_open");
			}
			
			// The clip name ends with the floor limit, e.g. a limit of 3 selects "camera_in_3".
			m_AniString	= "camera_in_"+Global.Get_Limit_Floor_ByBoughtGlobe();
			
			if(Util.IsLoging)
				Util.Log("----- OPENING --- ANI = " + m_AniString);
		
			if(m_ParentCamAni != null)
				m_ParentCamAni.Play(m_AniString);
				
            UiMain.Show_Loading(false);
			break;

		case	eState.Visit_to_Friend:
			{
				if( m_Ani_Cloud != null )
				{
					ObjLoader.SetLayer_UI( m_Ani_Cloud.gameObject );

					m_Ani_Cloud.Play("cloud_close");				
				
				}
			}
			break;

		}
	}
	
	// Update is called once per frame
	public void Update () {
		
		switch( m_State )
		{
		case	eState.Normal:
			break;
		case	eState.Opening:
			//	ANi 가 끝나지 않으면 Normal 로 셋하지 않는다.
			if( m_Ani_Cloud.IsPlaying("cloud_open") == false && m_ParentCamAni.IsPlaying(m_AniString) == false )
			{
				// Both clips must have stopped before OnOpeningEnd runs.
				OnOpeningEnd();
				
				SetState( eState.Normal );
			}
			
			// With logging on, the animation is cut short on the first Opening frame, the camera
			// size is fixed at 1.2 and the camera jumps to the center.
			if(Util.IsLoging)		// Editor인경우 Cloud, Cam 애니메이션 끈다.
			{
				m_ParentCamAni.Stop();

				m_pRpCam.SetCamSize(1.2f);
				
				OnOpeningEnd();
				
				Global.Move_Cam_To_Center();			// 에디터인 경우에는 바로 가운데로 이동시킴
				
				SetState( eState.Normal );
			}
			break;
			
		case	eState.Visit_to_Friend:
			//	ANi 가 끝나지 않으면 Normal 로 셋하지 않는다.
			if( m_Ani_Cloud.IsPlaying("cloud_close") == false )
			{
				// Assigned directly, not through SetState(Normal), so the cloud stays on the UI
				// layer while the next house loads.
				m_State	= eState.Normal;
				
				m_pGameMainScene.Release_before_Reconnect();			// 다른 집 들어가기 전 초기화[별도의 인스턴스 사용할 때 변수 Safe처리]
				
				// Blocks the main thread for 0.5 s; the active event timer is reduced by the same
				// 0.5 s.
				Thread.Sleep(500);

					if(Global.m_EventType != 0)
						Global.m_EventRemainTime -= 0.5f;
					
					// Requests the next house's user data; its load leads back into a new opening.
					PK_CM_LOAD_USERDATA_INFO pk	= new PK_CM_LOAD_USERDATA_INFO();
					pk.Send();
					pk	= null;
			}
			break;
		}
	}
}
