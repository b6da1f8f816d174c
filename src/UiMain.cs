/*
 * Keeps one lazily built panel per eUI screen in a static array indexed by (int)eUI. On first
 * Show, each panel's prefab is loaded under the uiCamera object and given a component named "C_"
 * plus the prefab name. Show, Get and Get_IsShowing form the hub: the many Open, Show_ and Hide
 * wrappers go through them and then call panel-specific methods. Get, Update, HideAll and the
 * direct array reads have no null check, so Initialize must run before them; Show and Refresh
 * return quietly if it has not. Three fixed eUI lists decide which showing screens keep view mode,
 * block camera control and close on the cancel key.
 */
using UnityEngine;
using System.IO;

/// 다른 ui 참조. 임시
using System.Runtime.InteropServices;

// class UiMain
public static class UiMain
{
	/// <summary>
	/// Indexed by (int)eUI; a null slot means that screen has not been loaded yet. Create fills a
	/// slot once, and ReleaseAll calls Release on each panel but leaves the references in place.
	/// </summary>
	static UiBase[] m_Ui;

	/// <summary>
	/// The uiCamera object that every panel is loaded under. It also serves as the "already
	/// initialized" test in Initialize and IsCamControllerAble.
	/// </summary>
	static GameObject m_parent = null;


	#region Protected_UI
	/// <summary>
	/// ViewMode 상태에서, 유지해야하는 ui 목록
	/// </summary>
	static eUI[] m_ProtectedUI = new eUI[]
	{
		//// social
		eUI.LevelUp,
		eUI.Popup_BigChance,
		eUI.Popup_Reward,
		eUI.Popup_Invite,
		eUI.Kakao_Story,
		eUI.SocialPopup,

		//// NEW UI
		eUI.Info_Manager,
		eUI.Info_Normal,
		eUI.Info_Recipe,
		eUI.DailyEvent_UI,
		eUI.EventPopup_UI,
		eUI.Coop_Buy,	/// 임시
		eUI.Inven_UI,
		eUI.Shop_Renewal,
		eUI.Shop_Preview,
		eUI.SocialWindow,

		eUI.RecipeBook_New,
		eUI.Rose_Give,
		eUI.Rose_GiveFree,
		eUI.Rank,
		eUI.RoseReward,
		eUI.GuestBook,
		eUI.Choice_Recipe,
		eUI.Gotcha,
		eUI.GotchaPlay,
		eUI.QuestUI,


		eUI.AlwayLimit_Quest_UI,
		eUI.Tutorial_UI,
		eUI.AccountUI,
		eUI.Tutorial_Model_UI,
		eUI.EventGuest_GuideUI,
		eUI.Loading_Buy,

		eUI.Material_UI,	/// <- 놓으면 안된다 / 201512 Material UI
		eUI.ChefStore_UI,
		eUI.MaterialTrade_UI
	};
	#endregion

	#region DisableCamControl_UI
	/// <summary>
	/// 원래는 메인카메라가 카메라 콘트롤러에서 가지고 있는데, Input을 일괄적으로 막기위해서, 별도로 뺏음
	/// </summary>
	static eUI[] m_DisableCamControl_UI = new eUI[]
	{
		eUI.Shop_Preview,
		eUI.Shop_Renewal,
		eUI.RecipeBook_New,
		eUI.EventGuest_GuideUI,
		eUI.QuestUI,

		eUI.Blind,
		eUI.LevelUp,
		eUI.SocialPopup,
		eUI.Inven_UI,

		eUI.SocialWindow,
		eUI.Tutorial_UI,
		eUI.AccountUI,

		eUI.Gotcha,
		eUI.GotchaPlay,

		eUI.Rose_Give,

		eUI.Coop_Buy,
		eUI.Material_UI,	/// <- 놓으면 안된다 / 201512 Material UI
		eUI.ChefStore_UI,
		eUI.MaterialTrade_UI
	};
	#endregion

	#region Close_by_CancelKey
	/// <summary>
	/// Cancel key 를 눌럿을때 Close 하는 UI 목록
	/// </summary>
	static eUI[] m_Close_by_CancelKey = new eUI[]
	{
		//// social
		eUI.LevelUp,
		eUI.SocialPopup,

		//// NEW UI
		eUI.Info_Recipe,
		eUI.Info_Manager,
		eUI.Info_Normal,
		eUI.Shop_Renewal,

		eUI.SocialWindow,
		eUI.RecipeBook_New,

		eUI.Rose_Give,
		eUI.Rose_GiveFree,
		eUI.Rank,
		eUI.RoseReward,

		eUI.GuestBook,
		eUI.Coop_Buy,
		eUI.Gotcha,
		eUI.Popup_Invite,
		eUI.Popup_Reward,
		eUI.DailyEvent_UI,
		eUI.EventPopup_UI,
		eUI.EventGuest_GuideUI,

		eUI.Edit_Mode,

		eUI.Shop_Preview,
		eUI.Choice_Recipe,
		eUI.Inven_UI,

		eUI.Material_UI,	/// <- 놓으면 안된다 / 201512 Material UI
		eUI.ChefStore_UI,
		eUI.MaterialTrade_UI

	};
	#endregion




	/// <summary>
	/// Selects which message _CallBack_Post builds. Level_Up is 0, and the other two follow as 1
	/// and 2. A type with the same name also exists at global scope; Open_Post_Image takes that one
	/// through global::.
	/// </summary>
	public enum eTypeOfPost
	{
		Level_Up = 0,
		RoseRanking_Top100,
		ScreenShot
	}

	/// <summary>
	/// The kind of post read by _CallBack_Post's switch.
	/// </summary>
	static eTypeOfPost m_TypeOfPost = eTypeOfPost.Level_Up;

	/// <summary>
	/// Filled into the first format argument of the Level_Up and RoseRanking_Top100 messages by
	/// string.Format.
	/// </summary>
	static int m_ValueOfPost = 0;

	/// <summary>
	/// Passed straight to FBholder.Share for ScreenShot posts.
	/// </summary>
	static bool m_IsWithScreenShot = true;


	/// <summary>
	/// Once uiCamera has been found, any later call returns at once, so the array is not
	/// reallocated and already created panels stay reachable. If uiCamera is absent, m_parent stays
	/// null and the next call repeats the lookup.
	/// </summary>
	public static void Initialize()
	{
		if (null != m_parent)
		{
			return;
		}

		m_parent = GameObject.Find("uiCamera");
		// Panels are stored by (int)eUI, one slot for each screen below eUI.Max.
		m_Ui = new UiBase[(int)eUI.Max];
	}

	/// <summary>
	/// Skips empty slots and calls Release on the rest. The foreach needs the array Initialize
	/// allocates.
	/// </summary>
	public static void ReleaseAll()
	{
		// UI 오브젝트 release
		foreach (UiBase ui in m_Ui)
		{
			if (ui == null)
			{
				continue;
			}

			ui.Release();
		}
	}
	
	/// <summary>
	/// Loads one screen's prefab and registers it. Most prefabs live in 0_panel; the switch
	/// overrides the folder for common and social ones. For example, Choice_Recipe loads
	/// 0_panel/ui_food, while LevelUp loads 1_common/ui_lvUpPopup. An eUI with no case logs an
	/// error and still tries the name "NOT setting". If the slot is already filled, it logs and
	/// returns null instead of the existing panel; Show calls it only for an empty slot.
	/// </summary>
	private static UiBase Create(eUI _ui)
	{
		UiBase ui = m_Ui[(int)_ui];

		if (ui != null)
		{
			Util.Log(" Already Create :: " + _ui);
			return null;
		}

		string path = "UI_data/0_prefab/0_panel/";
		string name = "NOT setting";

		switch (_ui)
		{
			//// Common
			case eUI.MoneyGuide_UI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_moneyGuide";
				break;

			case eUI.AccountUI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_linkagePopup";
				break;

			case eUI.Tutorial_UI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_tutorialText";
				break;

			case eUI.Tutorial_Model_UI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_tutorialTextModel";
				break;

			case eUI.Loading_Buy:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_loading_serverBuy";
				break;

			case eUI.Loading:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_loading_server";
				break;

			case eUI.Notice:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_notice";
				break;

			case eUI.Sliding_Alarm:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_alarmPopUp";
				break;

			case eUI.Popup_Invite:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_textBoxPopup";
				break;

			case eUI.Popup_Reward:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_rewardPopup";
				break;

			case eUI.Popup_BigChance:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_bigchance";
				break;

			case eUI.LevelUp:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_lvUpPopup";
				break;

			case eUI.Blind:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_blind";
				break;

			case eUI.SocialWindow:
				path = "UI_data/0_prefab/4_social/";
				name = "ui_social";
				break;

			case eUI.SocialPopup:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_socialPopup";
				break;

			case eUI.UnderBtMgr:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_underBtMgr";
				break;

			case eUI.View_Mode:
				name = "ui_view";
				break;
			

			//// Show ChoiceRecipe
			case eUI.Choice_Recipe:
				name = "ui_food";
				break;


			//// Edit (Edit Mode)
			case eUI.Edit_Mode:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_edit";
				break;


			//// Operation UI (Edit Mode 에서 하단 ui )
			case eUI.UnderBt:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_underBt";
				break;


			//// recommend
			case eUI.RecipeBook_New:
				name = "ui_recipeNew";
				break;






			//// party ( Only Online )
			case eUI.Coop_Buy:
				name = "ui_coopBuy";
				break;

			
			case eUI.Rose_Give:
				name = "ui_roseGive";
				break;

			case eUI.Rose_GiveFree:
				name = "ui_rosePopup";
				break;

			case eUI.Rank:
				name = "ui_rank";
				break;

			case eUI.RoseReward:
				name = "ui_rewardRank";
				break;

			case eUI.GuestBook:
				name = "ui_guestBook";
				break;



			//// bakery
			case eUI.Shop_Renewal:
				name = "ui_shop_material";
				break;

			case eUI.Shop_Preview:
				name = "ui_shopPreview";
				break;


			case eUI.Info_Normal:
				name = "ui_infoNormal";
				break;

			case eUI.Info_Recipe:
				name = "ui_infoRecipe";
				break;

			case eUI.Info_Manager:
				name = "ui_infoManager";
				break;

			case eUI.UserInfo0:
				name = "ui_userInfo0_rm";
				break;


			//// event
			case eUI.EventGuest_GuideUI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_guideEvent";
				break;
			
			case eUI.QuestUI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_quest";
				break;


			//// social
			/// friends list
			case eUI.FriendList:
				name = "ui_friend";
				break;

			/// financial
			case eUI.Gotcha:
				name = "ui_gotcha";
				break;

			case eUI.GotchaPlay:
				name = "ui_gotchaPlay";
				break;

			/// bottom bt
			case eUI.MainBt0:
				name = "ui_mainBt0_1";
				break;


			/// left
			case eUI.UserInfo1:
				name = "ui_userInfo1";
				break;

			/// right
			case eUI.MainBt1:
				name = "ui_mainBt1";
				break;

			/// recommand
			case eUI.Recommend_UI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_recommend";
				break;

			/// Inventory UI
			case eUI.Inven_UI:
				name = "ui_inventory";
				break;

			/// kakao login
			case eUI.Kakao_Login_UI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_kakaoLogin";
				break;

			case eUI.Kakao_Story:
				name = "ui_kakaoStory";
				break;

			case eUI.AlwayLimit_Quest_UI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_multiQuest";		/// 상점 퀘스트, 한정 퀘스트
				break;


			case eUI.DailyEvent_UI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_dailyEvent";
				break;

			case eUI.EventPopup_UI:
				path = "UI_data/0_prefab/1_common/";
				name = "ui_eventPopup";
				break;

			case eUI.Material_UI:			/// <- 놓으면 안된다 / 201512 Material UI	
				name = "ui_materialBox";
				break;

			case eUI.ChefStore_UI:
				name = "ui_ChefStore";
				break;
			case eUI.MaterialTrade_UI:
				path = "UI_data/0_prefab/0_panel/";
				name = "ui_materialTrade";
				break;

			default:
				Util.LogError("I Don't know its prefab name --> " + _ui);
				break;
		}

		// Loads path plus name, with m_parent's transform as the parent argument. m_parent must
		// therefore have been found by Initialize.
		GameObject go = ObjLoader.Create(path, name, m_parent.transform);


		/// 자식 ui 들 구분을 위해서, UI_... 와 같이 묶음.
		if(name == "ui_mainBt0_1")
		{
			// Three prefab names differ from their script class names. These remaps turn the
			// prefab name into the class suffix. For example, ui_shop_material becomes
			// ui_shop_new, so the component added is C_ui_shop_new.
			name = "ui_mainBt0";
		}


		if (name == "ui_shop_material")
		{
			name = "ui_shop_new";
		}

		if(name == "ui_userInfo0_rm")
		{
			name = "ui_userInfo0";
		}

		/// Add Component. 붙인 이후에는, UiBase 의 구조를 가진다.
		go.AddComponent("C_" + name);

		// The component was added by its string name, so this typed lookup finds it only when that
		// class derives from UiBase. Initialize gives the panel its own eUI.
		UiBase _ui_base = go.GetComponent<UiBase>();
		_ui_base.Initialize(_ui);

		
		/// Map 에 넣는다.
		m_Ui[(int)_ui] = _ui_base;

		// The panel is returned in whatever show state it was created in. Show then calls Show()
		// on it if IsShowing is false.
		return _ui_base;
	}


	
	#region Guide
	public static void CheckRecipeGuide()
	{
	}
	#endregion


	#region 상점, 퀘스트
	/// <summary>
	/// Does nothing once the mystery-letter state is Completion. Otherwise it shows Recommend_UI,
	/// creating it on first use, and calls Open on it.
	/// </summary>
	static public void RecomandOpen()
	{
		if(Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState == (byte)MysteryLetterState.Completion)
		{
			return;
		}

		Show(eUI.Recommend_UI, true);

		C_ui_recommend w = (C_ui_recommend)m_Ui[(int)eUI.Recommend_UI];

		// UiBase is a Unity component, so this implicit bool test is false both for a null slot
		// and for a destroyed object.
		if (w)
		{
			w.Open();
		}
	}
	#endregion


	/// <summary>
	/// The central entry point for showing or hiding a screen. An empty slot is created only when
	/// showing, so hiding a never-created screen returns null without loading anything. Show() and
	/// Hide() run only when the state actually changes, so two Show calls in a row do not rerun the
	/// panel's Show. Returns the panel, or null when Initialize has not run.
	/// </summary>
	public static UiBase Show(eUI _ui, bool _IsShow = true)
	{
		if (m_Ui == null)
		{
			return null;
		}

		UiBase ui = m_Ui[(int)_ui];

		if (ui == null)
		{
			if (_IsShow)
			{
				ui = Create(_ui);
			}
			else
			{
				return null;
			}
		}
		
		if (_IsShow)
		{
			if (ui.IsShowing == false)
			{
				ui.Show();
			}
		}
		else
		{
			//// 화면에 보여줄 필요 없다면 숨김
			if (ui.IsShowing)
			{
				ui.Hide();
			}
		}

		return ui;
	}



	
	#region intercepion

	/// <summary>
	/// These MainBt0 helpers read the slot directly and drop the call when the button bar has not
	/// been created or has been destroyed. The Unity bool test covers both cases.
	/// </summary>
	public static void MainBt0_DelQuest(int QuestID)
	{
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.DelQuest(QuestID);
		}

	}

	public static void DelAlwayLimitQuest()
	{
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.DelAlwaysQuestReflesh();
		}
	}

	public static void AddAlwayLimitQuest()
	{
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.AddAlwayLimitQuest();
		}
	}

	public static void MainBt0_AddQuest(int QuestID, bool IsNewFlag)
	{
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.AddQuest(QuestID, IsNewFlag);
		}
	}

	/// <summary>
	/// The log line records every call, even when MainBt0 does not exist and nothing is forwarded.
	/// </summary>
	public static void MainBt0_IngQuest(int QuestID, bool IsIng, bool IsChangeValue = false)
	{
		Util.Log("MainBt0_IngQuest : QuestID : " + QuestID + " / IsIng : " + IsIng + " / IsChangeValue : " + IsChangeValue);
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.SetIngQuest(QuestID, IsIng, IsChangeValue);
		}
	}

	public static void MainBt0_RefleshQuest()
	{
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.QuestReflesh();
		}
	}

	public static void MainBt0_RefleshNewQuest()
	{
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.QuestNewReflesh();
		}
	}

	#endregion
	

	/// <summary>
	/// Returns the slot as it is: null when the screen has not been created. Unlike Show, it never
	/// creates a panel.
	/// </summary>
	public static UiBase Get(eUI _ui)
	{
		UiBase ui = m_Ui[(int)_ui];

		if (ui == null)
		{
			return null;
		}

		return ui;
	}

	/// <summary>
	/// Refreshes only a panel that exists, whether it is showing or hidden. An uncreated screen is
	/// not loaded.
	/// </summary>
	public static void Refresh(eUI _ui)
	{
		if(m_Ui == null)
		{
			return;
		}

		UiBase ui = m_Ui[(int)_ui];

		if(ui == null)
		{
			return;
		}

		ui.Refresh();
	}

	/// <summary>
	/// Camera control is allowed only after Initialize found uiCamera and while no screen in
	/// m_DisableCamControl_UI is showing. The first showing entry ends the scan with false. Screens
	/// that were never created count as not showing.
	/// </summary>
	public static bool IsCamControllerAble()
	{
		if (m_parent == null)
		{
			return false;
		}


		for (int i = 0; i < m_DisableCamControl_UI.Length; i++)
		{
			if (Get_IsShowing(m_DisableCamControl_UI[i]))
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// A never-created screen reports false instead of creating anything.
	/// </summary>
	public static bool Get_IsShowing(eUI _ui)
	{
		UiBase ui = m_Ui[(int)_ui];

		if (ui == null)
		{
			return false;
		}

		return ui.IsShowing;
	}

	/// <summary>
	/// Passes the frame's delta time only to panels that exist and are showing. A hidden panel
	/// receives no Process calls until it is shown again.
	/// </summary>
	public static void Update(float _deltaTime)
	{
		foreach (UiBase ui in m_Ui)
		{
			if (ui == null)
			{
				continue;
			}

			if (ui.IsShowing == false)
			{
				continue;
			}

			ui.Process(_deltaTime);
		}
	}

	/// <summary>
	/// Hides every showing panel, including the default info panels and button bars. Panels are
	/// hidden, not released, so a later Show reuses the same objects.
	/// </summary>
	public static void HideAll()
	{
		Util.Log("+++++++++++++++HideAll");

		foreach (UiBase ui in m_Ui)
		{
			if (ui == null)
			{
				continue;
			}

			if (ui.IsShowing == false)
			{
				continue;
			}

			ui.Hide();
		}
	}

	public static void Hide_GuideType_1()
	{
		Util.Log("&&&&&&&&&&&&&&&&&&&Call UiMain.Hide_GuideType_1 () ");

		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.Hide_GuideType_1();
		}
	}
	
	public static void ReSetGuideType_1()
	{
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.ReSetGuideType_1();
		}
	}

	/// <summary>
	/// QuestID goes only to the log. C_ui_mainBt0.SetGuideType_1 is called without it.
	/// </summary>
	public static void SetGuideType_1(int QuestID)
	{
		Util.Log("&&&&&&&&&&&&&&&&&&&Call UiMain.SetGuideType_1 : " + QuestID);

		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.SetGuideType_1();
		}
	}

	public static void EndGuideType_14(int QuestID)
	{

	}

	public static void EndGuideType_1(int QuestID)
	{
		C_ui_mainBt0 mainbt0 = (C_ui_mainBt0)m_Ui[(int)eUI.MainBt0];

		if (mainbt0)
		{
			mainbt0.EndGuideType_1();
		}
	}


	#region Default UI
	/// <summary>
	/// _Caller only goes to the log before delegating.
	/// </summary>
	public static void Show_DefaultUI(bool _IsShow, int _Caller)
	{
		Util.Log("Show_DefaultUI Caller =" + _Caller);
		Show_DefaultUI(_IsShow);
	}

	/// <summary>
	/// Chooses the panel set by whose house is being viewed. Your own house uses UserInfo0 and
	/// MainBt0; another house uses UserInfo1 and MainBt1. The info panel and the friend list are
	/// always shown; only the button bar follows _IsShow. Each Show is followed by Refresh so that
	/// a reused panel redraws current data. The method ends by resetting the UI camera mode and
	/// view mode through Show_All_By_Zoom.
	/// </summary>
	public static void Show_DefaultUI(bool _IsShow)
	{
		bool _Is_My_Home = Global.Get_IsMyHouse();

		if(_Is_My_Home)
		{
			Show(eUI.UserInfo0, true);
			Refresh(eUI.UserInfo0);

			Show(eUI.MainBt0, _IsShow);
			Refresh(eUI.MainBt0);

			MainBt0_RefleshNewQuest();
		}
		else
		{

			Show(eUI.UserInfo1, true);
			Refresh(eUI.UserInfo1);

			Show(eUI.MainBt1, _IsShow);
			Refresh(eUI.MainBt1);
		}

		Show(eUI.FriendList, true);
		Refresh(eUI.FriendList);

#region Show_All_By_Zoom
		Show_All_By_Zoom();
#endregion
	}
	#endregion


	
	#region Test
	public static void Test_SecretTable()
	{
	}
	#endregion


	#region Specifi UIs
	/// <summary>
	/// Show runs first, so the recipe book exists before Get and the cast. Open then receives the
	/// selected building type.
	/// </summary>
	public static void Show_RecipeBook(BuildingType SelectedBuildingType)
	{
		Show(eUI.RecipeBook_New, true);
		
		C_ui_recipeNew ui = (C_ui_recipeNew)Get(eUI.RecipeBook_New);
		ui.Open(SelectedBuildingType);
	}


	public static void Open_Coop_Buy()
	{
		Show(eUI.Coop_Buy, true);
	}



	/// <summary>
	/// The first call creates the panel by showing it. After that, it calls the panel's own Show or
	/// Hide directly, not UiMain.Show, so Show_Guide(true) is applied on every show.
	/// </summary>
	public static void ShowLoadingBuy(bool _IsShow)
	{
		Util.Log("++++++++++++++++++++++++++ShowLoadingBuy : " + _IsShow);

		C_ui_loading_serverBuy ls = (C_ui_loading_serverBuy)Get(eUI.Loading_Buy);

		if(ls == null)
		{
			Util.Log("p == null");
			Show(eUI.Loading_Buy, true);
			ls = (C_ui_loading_serverBuy)Get(eUI.Loading_Buy);
		}

		if (_IsShow)
		{
			Util.Log("_IsShow == true");
			ls.Show();
			ls.Show_Guide(true);
		}
		else
		{
			Util.Log("p.Hide()");
			ls.Hide();
		}
	}


	/// <summary>
	/// When the panel is missing, it is first created by showing it; the second Show then applies
	/// _IsShow. Hiding an uncreated panel therefore creates it and hides it at once. When showing,
	/// the guide is turned off, which sets this apart from ShowLoadingBuy.
	/// </summary>
	public static void Show_Loading_Ranking(bool _IsShow)
	{
		C_ui_loading_serverBuy ls = (C_ui_loading_serverBuy)Get(eUI.Loading_Buy);

		if (ls == null)
		{
			Show(eUI.Loading_Buy, true);
		}

		Show(eUI.Loading_Buy, _IsShow);
		
		if(_IsShow)
		{
			ls = (C_ui_loading_serverBuy)Get(eUI.Loading_Buy);
			ls.Show_Guide(false);
		}
	}



	/// 레시피북 바로 띄우기 
	public static void Show_RecipeBook(int _Recipe_Code)
	{
		// p comes from Get before any Show, so the recipe book must already have been created. If
		// it is hidden, it is opened first, and then the recipe code is reserved for direct
		// display.
		C_ui_recipeNew p = (C_ui_recipeNew)Get(eUI.RecipeBook_New);

		if (!p.IsShowing)
		{
			Show_RecipeBook(null);
		}

		p.Reserve_Direct_Diplay(_Recipe_Code);
	}

	public static void EnableRecipeDragpanel(bool IsEnable)
	{
		// Needs the recipe book to exist already; Get does not create it.
		C_ui_recipeNew p = (C_ui_recipeNew)Get(eUI.RecipeBook_New);
		p.EnableRecipeDragpanel(IsEnable);
	}
	

	public static void Show_UnderBt()
	{
		Show(eUI.UnderBt, true);
		Refresh(eUI.UnderBt);
	}

	/// <summary>
	/// Hides both the edit-mode bar and the manager bar. Show with false never loads a screen that
	/// was not created.
	/// </summary>
	public static void Hide_UnderBt()
	{
		Show(eUI.UnderBt, false);
		Show(eUI.UnderBtMgr, false);
	}

	public static void Show_ManagerInfo()
	{
		Show(eUI.Info_Manager, true);
		C_ui_infoManager mi = (C_ui_infoManager)Get(eUI.Info_Manager);
		mi.Open();
	}

	/// <summary>
	/// Forwards the update only while the shop is showing. Otherwise the update is dropped.
	/// </summary>
	public static void ShoprenewalAnsUpdate()
	{
		C_ui_shop_new g = (C_ui_shop_new)Get(eUI.Shop_Renewal);

		if (g == null)
		{
			return;
		}

		if (g.IsShowing)
		{
			g.UpdateAnsUpdate();
		}
	}

	public static void ShowGuideShoprenewal(int ShopCode)
	{
	}

	/// <summary>
	/// Hides the inventory and calls Global.CleanResource before the shop is shown and opened at
	/// ShopCode. Outside the editor it also asks PhonePlugin for gifts, with
	/// Global.OnRequestGiftFunc as the callback.
	/// </summary>
	public static void ShowShopRenewal(int ShopCode)
	{
		Util.Log("Call ShowShoprenewal( " + ShopCode + " )");

		HideInventory();
		Global.CleanResource();

		Show(eUI.Shop_Renewal, true);
		C_ui_shop_new p = (C_ui_shop_new)Get(eUI.Shop_Renewal);
		p.Open(ShopCode);

		if (!Application.isEditor)
		{
			PhonePlugin.RequestGift(Global.OnRequestGiftFunc);
		}

	}

	/// <summary>
	/// Reaches the shop through Get, so the shop must already have been created by ShowShopRenewal
	/// or ShowShoprenewal_EditMode.
	/// </summary>
	public static void ShowShopPreview(bool IsShowFlag, int ShopCode)
	{
		C_ui_shop_new p = (C_ui_shop_new)Get(eUI.Shop_Renewal);
		p.ShowPreview(IsShowFlag, ShopCode);
	}

	public static void ShowShoprenewal_EditMode()
	{
		Util.Log("+++++++++++++++ShowShoprenewal_EditMode()");

		// HideAll runs first, so the shop is the only showing panel managed here when
		// EditMode_ShopOpen is called.
		HideAll();
		Show(eUI.Shop_Renewal, true);

		C_ui_shop_new p = (C_ui_shop_new)Get(eUI.Shop_Renewal);
		p.EditMode_ShopOpen();
	}





	#region ShoprenewalClose
	public static void HideShop()
	{
		C_ui_shop_new g = (C_ui_shop_new)Get(eUI.Shop_Renewal);

		if (g != null)
		{
			g.Hide();
		}

	}

	public static void HideEdit()
	{
		C_ui_edit g = (C_ui_edit)Get(eUI.Edit_Mode);

		if (g != null)
		{
			g.Hide();
		}
	}

	public static void HideInventory()
	{
		C_ui_inventory p = (C_ui_inventory)Get(eUI.Inven_UI);

		if (p != null)
		{
			p.Hide();
		}

	}


	public static void HideMaterialBox()
	{
		C_ui_materialBox p = (C_ui_materialBox)Get(eUI.Material_UI);

		if (p != null)
		{
			p.Hide();
		}
	}
	#endregion

	/// <summary>
	/// Show creates the quest panel if needed, so the cast after Get always has a panel to open
	/// with the quest and state.
	/// </summary>
	public static void Show_Quest(int QuestID, C_ui_quest.Quest_Ui_State _State)
	{
		Util.Log("++++++++++Call Show_Quest() QuestID:" + QuestID + " // _State : " + _State);
		Show(eUI.QuestUI, true);

		C_ui_quest quest = (C_ui_quest)Get(eUI.QuestUI);
		quest.Open(QuestID, _State);
	}
	#endregion


	/// <summary>
	/// Shows or hides the loading panel. Unlimited waiting is set only when showing and
	/// _UnlimitWaiting is true. Unlike Show_Loading(bool), it leaves m_IsNotConnect and the guide
	/// as they were.
	/// </summary>
	public static void Show_Loading(bool _ShowFlag, bool _UnlimitWaiting)
	{
		Show(eUI.Loading, _ShowFlag);

		if (_ShowFlag == false)
		{
			return;
		}

		// 무한 대기 상태
		if (_UnlimitWaiting == false)
		{
			return;
		}

		C_ui_loading_server p = (C_ui_loading_server)Get(eUI.Loading);

		if (p == null)
		{
			return;
		}

		p.Set_UnlimitWaiting();
	}

	public static void Show_Loading(bool _ShowFlag, bool _UnlimitWaiting, bool _ShowGuide)
	{
		// Goes through Show_Loading(bool), which clears m_IsNotConnect and hides the guide. The
		// guide is turned back on below only when _ShowGuide is true.
		Show_Loading(_ShowFlag);

		if (_ShowGuide)
		{
			C_ui_loading_server p = (C_ui_loading_server)Get(eUI.Loading);

			if (p == null)
			{
				return;
			}

			p.Show_Guide(_ShowGuide);
		}
	}

	/// <summary>
	/// Same as Show_Loading(bool), except that m_IsNotConnect is taken from the argument. Hiding a
	/// never-created panel leaves Get returning null, so the method returns early.
	/// </summary>
	public static void Show_Loading_Test(bool _ShowFlag, bool IsNotConnect)
	{
		if (Util.IsLoging)
		{
			Util.Log("&&&&&&&&&Show_Loading : " + _ShowFlag);
		}

		Show(eUI.Loading, _ShowFlag);

		C_ui_loading_server p = (C_ui_loading_server)Get(eUI.Loading);
		if (p == null)
		{
			return;
		}

		p.m_IsNotConnect = IsNotConnect;
		p.Show_Guide(false);

	}

	/// <summary>
	/// The waiting time is set after every call, including a hide, provided the panel exists.
	/// </summary>
	public static void Show_Loading_bySec(bool _Is, float _Sec)
	{
		Show_Loading(_Is);

		C_ui_loading_server p = (C_ui_loading_server)Get(eUI.Loading);
		if (p == null)
		{
			return;
		}

		p.Set_WaitingTime(_Sec);
	}

	/// <summary>
	/// Every call on an existing panel, show or hide, clears m_IsNotConnect and hides the guide.
	/// The other Show_Loading variants build on this reset.
	/// </summary>
	public static void Show_Loading(bool _Is)
	{
		if (Util.IsLoging)
		{
			Util.Log("&&&&&&&&&Show_Loading : " + _Is);
		}

		Show(eUI.Loading, _Is);

		C_ui_loading_server p = (C_ui_loading_server)Get(eUI.Loading);
		if(p == null)
		{
			return;
		}

		p.m_IsNotConnect = false;
		p.Show_Guide(false);
	}

	/// <summary>
	/// When showing, hides both the guide and the center mark. Hiding only hides the panel.
	/// </summary>
	public static void Show_Loading_NoMark(bool _ShowFlag)
	{
		Show(eUI.Loading, _ShowFlag);

		if (_ShowFlag == false)
		{
			return;
		}

		C_ui_loading_server p = (C_ui_loading_server)Get(eUI.Loading);

		if (p == null)
		{
			return;
		}

		p.Show_Guide(false);
		p.Hide_Center_Mark();
	}





	#region Manager Button
	public static void Show_Manager(bool IsShow)
	{
		// Shows the default UI with its button bar, then creates and opens the manager bar on top
		// of it.
		if (IsShow)
		{
			Show_DefaultUI(true);
			Show(eUI.UnderBtMgr, true);

			C_ui_underBtMgr ubm = (C_ui_underBtMgr)Get(eUI.UnderBtMgr);
			ubm.Open();

			return;
		}

	}
	#endregion


	#region Shop Page Jump (Point 100% refill)
	/// <summary>
	/// The platform picks the shop code. The iPhone player and Android each have their own code;
	/// every other platform, the editor included, falls through to the iPhone code.
	/// </summary>
	public static void MoveToShop_Candy(bool _IsOk = true)
	{	
		if (_IsOk)
		{

			/// IOS
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				ShowShopRenewal(60000327); //// 캔디+2600
				return;
			}

			/// AOS
			if (Application.platform == RuntimePlatform.Android)
            {
				ShowShopRenewal(60000236);	//// 캔디+2600
				return;
            }

			ShowShopRenewal(60000327);
		}
	}

	public static void MoveToShop_Coin(bool _IsOk = true)
	{	
		// With _IsOk false, nothing happens.
		if (_IsOk)
		{
			ShowShopRenewal(60000241);		//// 코인 +3,300,000 패키지
		}
	}

	public static void MoveToShop_Mepa(bool _IsOk = true)
	{
		if (_IsOk)
		{
			ShowShopRenewal(60000246);		//// 메파 +20,000 패키지
		}
	}
	#endregion


	#region PapUp (v) 192529
	/// <summary>
	/// 어떠한식으로라도 팝업이 뜰경우, 배경을 엶.
	/// </summary>
	public static void Show_All_By_Zoom()
	{
		// Sets the UI camera to popups only when Is_Show_BalloonUI equals IsPopupOnlu; any other
		// value selects both UI and popups.
		if(Global.Is_Show_BalloonUI == (byte)eShowBalloonUITypes.IsPopupOnlu)
		{
			Global.SetUICam_To_Only_Popup();	/// 레시피 북으로 들어가면 말풍선이안뜨게 (v) 194218 검수
		}
		else 
		{
			Global.SetUICam_To_Ui_and_Popup();	/// 레시피 북으로 들어가면 말풍선이안뜨게 (v) 194218 검수
		}

		// Unless the camera distance is Long, a game in ViewMode returns to the state saved in
		// PrevStateToViewMode. Other states are left untouched.
		if (Global.Get_DistanceType() != eDistanceType.Long)
		{
			if (GameStateMgr.State == eGameState.ViewMode)
			{
				GameStateMgr.SetState(GameStateMgr.PrevStateToViewMode);
			}
		}
	}
	#endregion


	#region Friend_List
	public static void Hide_FriendList(byte _caller)
	{
		Hide_FriendList();
	}

	public static void Hide_FriendList()
	{
		// Reads the slot directly, so the friend list must already exist. Show_DefaultUI creates
		// it.
		C_ui_friend p = (C_ui_friend)m_Ui[(int)eUI.FriendList];

		p.List_Down();
	}
	#endregion

	#region OpenSocial
	/// <summary>
	/// Opens the window on TabIndex first, then looks up a scene object named ui_social and sets
	/// the nickname on its Gift_Send tab, whichever tab was opened.
	/// </summary>
	public static void OpenSocial(eTaps TabIndex, int _UKey, string Nickname)
	{
		/// 창 열기
		OpenSocial(TabIndex, _UKey);

		GameObject go = null;
		C_ui_social ss = null;

		go = GameObject.Find("ui_social");
		ss = go.GetComponent<C_ui_social>();

		/// 가제트 보내기 탭이므로, 닉네임을 설정
		Tap_Gift_Send _Gift_Send_Tap = (Tap_Gift_Send)ss.GetTap(eTaps.Gift_Send);
		_Gift_Send_Tap.Set_NickName(Nickname);
	}

	public static void OpenSocial(eTaps TabIndex, int _UKey)
	{
		// Show creates the social window on first use before OpenTap selects the tab for the given
		// key.
		Show(eUI.SocialWindow, true);

		C_ui_social p = (C_ui_social)m_Ui[(int)eUI.SocialWindow];
		p.OpenTap(TabIndex, _UKey);
	}

	public static void Open_Social_Load_KakaoFriend()
	{
		// Opens the AddFriend tab with the player's own UKey, then runs the panel's second
		// top-button handler.
		OpenSocial(eTaps.AddFriend, Global.m_MyUserIndex.m_UKey);
		C_ui_social p = (C_ui_social)m_Ui[(int)eUI.SocialWindow];
		p.ui_socialFind_bt_topBt2();
	}
	#endregion



	#region Inven
	public static void OpenInven(int OpenIndex = 0)
	{
		if (Util.IsLoging)
		{
			Util.Log("++++++++++OpenInven : " + OpenIndex);
		}
		// The shop is hidden first; ShowShopRenewal does the reverse with the inventory, so the
		// two are not left showing together.
		HideShop();
		Show(eUI.Inven_UI, true);

		C_ui_inventory p = (C_ui_inventory)m_Ui[(int)eUI.Inven_UI];
		p.Open(OpenIndex);
	}

	public static void DelItemInven(byte InvenType, int InvenKey, int ItemID, int TotalCoin)
	{
		// Drops the removal when the inventory has never been created.
		C_ui_inventory p = (C_ui_inventory)m_Ui[(int)eUI.Inven_UI];
		if (p != null)
		{
			p.DelInvenRecvData(InvenType, InvenKey, ItemID, TotalCoin);
		}
	}

	#endregion

	#region MaterialBox
	public static void OpenMaterialBox()
	{
		if (Util.IsLoging)
		{
			Util.Log("++++++++++OpenMaterial : ");
		}
		Show(eUI.Material_UI, true);

		C_ui_materialBox p = (C_ui_materialBox)m_Ui[(int)eUI.Material_UI];
		p.Open();
	}
	#endregion

	#region ChefHome
	public static void OpenUIChefStore(int ItemCode, int ChefStore_UKey)
	{
		
		if (Util.IsLoging)
		{
			Util.Log("++++++++++OpenUIChefHome: " + ItemCode);
		}
		// The store is shown even when ItemCode is 0; only a nonzero ItemCode goes on to Open with
		// the store key.
		Show(eUI.ChefStore_UI, true);

		C_ui_ChefStore p = (C_ui_ChefStore)m_Ui[(int)eUI.ChefStore_UI];

		if (p == null)
		{
			return;
		}

		if (ItemCode == 0)
		{
			return;
		}

		p.Open(ItemCode, ChefStore_UKey);
	}
	#endregion

	public static void OpenKakaoLogin(C_ui_kakaoLogin.OpenType _OpenType)
	{
		Show(eUI.Kakao_Login_UI, true);

		C_ui_kakaoLogin p = (C_ui_kakaoLogin)Get(eUI.Kakao_Login_UI);
		p.Open(_OpenType);
	}

	public static void InvenSetting()
	{
		// Needs an existing inventory panel. Clear runs before Setting, so the list is rebuilt
		// from empty.
		C_ui_inventory p = (C_ui_inventory)Get(eUI.Inven_UI);
		p.Clear();
		p.Setting();
	}


	public static void OpenTestOpen_NotActive_TimeLimit_Quest()
	{
		Show(eUI.AlwayLimit_Quest_UI, true);

		C_ui_multiQuest p = (C_ui_multiQuest)Get(eUI.AlwayLimit_Quest_UI);
		p.TestOpen_NotActive_TimeLimit_Quest();
	}


	public static void OpenAlway_Limit_Quest()
	{
		Show(eUI.AlwayLimit_Quest_UI, true);

		C_ui_multiQuest p = (C_ui_multiQuest)Get(eUI.AlwayLimit_Quest_UI);
		p.Open();
	}

	public static void OpenEndAlway_Limit_Quest(int QuestID)
	{
		if (Util.IsLoging)
		{
			Util.Log("OpenEndAlway_Limit_Quest : " + QuestID);
		}

		// Show creates the quest panel if needed before the end state is started for QuestID.
		Show(eUI.AlwayLimit_Quest_UI, true);

		C_ui_multiQuest p = (C_ui_multiQuest)Get(eUI.AlwayLimit_Quest_UI);
		p.StartEnd_TimeLimit_Constant_QuestState(QuestID);
	}



	public static bool IsOpen_Choice_Recipe()
	{
		// Behaves like Get_IsShowing: an uncreated recipe choice screen counts as closed.
		UiBase ui = UiMain.Get(eUI.Choice_Recipe);

		if (ui == null)
		{
			return false;
		}

		return ui.IsShowing;
	}





	public static void Refresh_MoneyInfo_Z(bool _Is)
	{
	}




	public static void OpenTutorial(eTutorialStep _eStep, bool _IsException)
	{
		// Show runs only when the panel is missing. An existing tutorial panel is opened without
		// Show being called on it.
		C_ui_tutorialText p = (C_ui_tutorialText)Get(eUI.Tutorial_UI);

		if (p == null)
		{
			Show(eUI.Tutorial_UI, true);
			p = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		}

		p.Open(_eStep, _IsException);
	}

	public static void OpenTutorial(eTutorialStep _eStep)
	{
		C_ui_tutorialText p = (C_ui_tutorialText)Get(eUI.Tutorial_UI);

		if (p == null)
		{
			Show(eUI.Tutorial_UI, true);
			p = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		}

		// Delegates the same steps as the two-argument overload, with _IsException fixed to true.
		p.Open(_eStep, true);
	}

	public static void HideTutorial()
	{
		// Needs the tutorial panel to exist; Get does not create it.
		C_ui_tutorialText p = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		p.Hide();
	}

	/// <summary>
	/// _Pos 는 3D 월드 좌표계
	/// y축은 +0.6f, x축은 -0.22f 만큼 해당 버튼 중앙보다 위쪽과 좌측에 표시
	/// </summary>
	/// <param name="_Pos"></param>
	public static void Tutorial_OnArrow_SetPos(Vector3 _Pos)
	{
		Vector3 pos3d;
		pos3d = new Vector3();

		#region Arrow Offset X, Y
		// The offsets are applied in main-camera world space before projection. For example, a
		// button at (1.0, 2.0, 0) becomes (0.78, 2.6, 0).
		_Pos.x -= 0.22f;
		_Pos.y += 0.6f;
		#endregion

		// Projects through the main camera to viewport coordinates (0 to 1 on screen), then back
		// out through the UI camera, so the arrow lands over the same screen point. z is then
		// fixed at -1.
		pos3d = Global.GetUICamera().ViewportToWorldPoint(Global.GetMainCamera().WorldToViewportPoint(_Pos));
		pos3d.z = -1.0f;

		C_ui_tutorialText p = (C_ui_tutorialText)Get(eUI.Tutorial_UI);
		p.OnArrow_SetPos(pos3d);
	}

	public static void OpenMoneyGuide(CDefine.MoneyGuideTypeEnum GuideType, int TypeA = 0, int TypeB = 0)
	{
		// Show creates the money guide before Open receives the guide type and its two values.
		Show(eUI.MoneyGuide_UI, true);
		C_ui_moneyGuide w = (C_ui_moneyGuide)Get(eUI.MoneyGuide_UI);
		w.Open(GuideType, TypeA, TypeB);
	}


	public static void HideMoneyGuide()
	{
		C_ui_moneyGuide w = (C_ui_moneyGuide)Get(eUI.MoneyGuide_UI);

		// Hides only a money guide that exists and has not been destroyed.
		if (w)
		{
			w.Hide();
		}
	}



	/// <summary>
	/// 숨기지 않은 상태로 팝업을 띄울떄, 팝업을 보여주지 않는 문제가 자주 발생함.
	/// 해결방안으로 강제로 숨겨야함.
	/// depth 때문에 발생하는 문제.
	/// </summary>
	/// <param name="_eUI"></param>
	/// <param name="_Is"></param>
	public static void Enable(eUI _eUI, bool _Is)
	{
		// Toggles the panel's transform through ObjLoader.SetEnable without calling Show or Hide,
		// so IsShowing is left unchanged. Uncreated screens are ignored.
		if (Util.IsLoging)
		{
			Util.Log("Enable : " + _eUI + " / _Is : " + _Is);
		}

		UiBase ui = Get(_eUI);

		if (ui == null)
		{
			return;
		}

		ObjLoader.SetEnable(ui.transform, _Is);
	}

	public static void Enable(eUI _eUI, string _prefab_ID, bool _Is)
	{
		// Passes _prefab_ID on to ObjLoader.SetEnable together with the panel transform. Uncreated
		// screens are ignored.
		UiBase ui = Get(_eUI);
		if (ui == null)
		{
			if (Util.IsLoging)
			{
				Util.Log("Enable == null");
			}
			return;
		}

		ObjLoader.SetEnable(ui.transform, _prefab_ID, _Is);
	}


	public static bool Is_ViewMode_ProtectedUI()
	{
		// Returns true as soon as any screen in m_ProtectedUI is showing. Uncreated screens count
		// as not showing.
		for (int i = 0; i < m_ProtectedUI.Length; i++)
		{
			if (Get_IsShowing(m_ProtectedUI[i]))
			{
				return true;
			}
		}

		return false;
	}



	#region PopUp_Invite
	public static void Show_PopUp_Invite(string _KT_Ukey, string _nick)
	{
		if (Util.IsLoging)
		{
			Util.Log("Show_PopUp_Invite  _KT_Ukey : " + _KT_Ukey + " / _nick :" + _nick);
		}
		// Invite and comeback both use the Popup_Invite slot and differ only in the Open call made
		// after Show.
		Show(eUI.Popup_Invite, true);

		C_ui_textBoxPopup w = (C_ui_textBoxPopup)Get(eUI.Popup_Invite);

		w.Open_by_Invite(_KT_Ukey, _nick);
	}

	public static void Show_PopUp_ComeBack(string _nick, _CallBack _Func)
	{
		if (Util.IsLoging)
		{
			Util.Log("Show_PopUp_ComeBack _nick :" + _nick);
		}

		Show(eUI.Popup_Invite, true);

		C_ui_textBoxPopup w = (C_ui_textBoxPopup)Get(eUI.Popup_Invite);
		w.Open_by_ComeBack(_nick, _Func);
	}
	#endregion

	public static void Show_PopUp_Reward(eRewardsType _Type, int _Value, bool _Is_Receive_Inven)
	{
		// Show creates the reward popup before Reserve queues the reward. The two-argument
		// overload passes false for _Is_Receive_Inven.
		Show(eUI.Popup_Reward, true);

		C_ui_rewardPopup rw = (C_ui_rewardPopup)Get(eUI.Popup_Reward);
		rw.Reserve(_Type, _Value, _Is_Receive_Inven);
	}
	public static void Show_PopUp_Reward(eRewardsType _Type, int _Value)
	{
		Show_PopUp_Reward(_Type, _Value, false);
	}

	public static void Show_PopUp_Notice(string _strNick, string _strMessage)
	{
		Show(eUI.Notice, true);

		C_ui_notice alarmPopup = (C_ui_notice)Get(eUI.Notice);
		alarmPopup.SetText(_strNick, _strMessage);
	}

	public static void Show_PopUp_Sliding(ePushType _type, string _strNick)
	{
		// Both sliding overloads share one panel and only reserve content after showing it.
		Show(eUI.Sliding_Alarm, true);

		C_ui_alarmPopUp p = (C_ui_alarmPopUp)Get(eUI.Sliding_Alarm);
		p.Reserve(_type, _strNick);
	}

	public static void Show_PopUp_Sliding(string _str)
	{
		Show(eUI.Sliding_Alarm, true);
		
		C_ui_alarmPopUp p = (C_ui_alarmPopUp)Get(eUI.Sliding_Alarm);
		p.Reserve(_str);
	}

	public static void Show_PopUp_Info_Recipe(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{
		Show(eUI.Info_Recipe, true);
		C_ui_infoRecipe p = (C_ui_infoRecipe)Get(eUI.Info_Recipe);
		p.Popup(_pRecipeData, _Chef_ID, _cook_Index);
		
	}

	public static void Show_PopUp_Info_Recipe_Pass(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{
		// Opens the recipe popup normally, then calls Pass_Slot with the recipe's grade.
		Show_PopUp_Info_Recipe(_pRecipeData, _Chef_ID, _cook_Index);

		C_ui_infoRecipe p = (C_ui_infoRecipe)Get(eUI.Info_Recipe);
		p.Pass_Slot(_pRecipeData.m_Grade);
	}

	public static void Show_PopUp_Event()
	{

	}

	public static void Show_PopUp_BigChance(bool _IsTable)
	{
		// Unlike most wrappers, this gets the panel before any Show, so the big-chance popup must
		// already exist. The panel's own check then decides whether it is shown: the table check
		// when _IsTable is true, the interior check otherwise.
		C_ui_bigchance p = (C_ui_bigchance)Get(eUI.Popup_BigChance);

		if (_IsTable)
		{
			if (p.Check_Open_Table())
			{
				Show(eUI.Popup_BigChance, true);
				p.Open(_IsTable);
			}
		}
		else
		{
			//// 인테리어 팝업
			if (p.Check_Open_Interior())
			{
				Show(eUI.Popup_BigChance, true);
				p.Open(_IsTable);
			}

		}
	}

	public static void __Show_Popup_BigChance(bool _IsTable)
	{
		// Shows and opens without either check.
		C_ui_bigchance p = (C_ui_bigchance)Get(eUI.Popup_BigChance);

		Show(eUI.Popup_BigChance, true);
		p.__Open(_IsTable);
	}

	public static void Clear_PopUp_Alarm()
	{
		C_ui_alarmPopUp p = (C_ui_alarmPopUp)Get(eUI.Sliding_Alarm);

		if (p != null)
		{
			p.Clear();
		}
	}


	#region Event
	public static void OpenDailyEvent()
	{
		Show(eUI.DailyEvent_UI, true);

		C_ui_dailyEvent p = (C_ui_dailyEvent)Get(eUI.DailyEvent_UI);
		p.Open();
	}

	public static void OpenEventPopup()
	{
		Show(eUI.EventPopup_UI, true);

		C_ui_eventPopup p = (C_ui_eventPopup)Get(eUI.EventPopup_UI);
		p.Open();
	}
	#endregion



	public static void Open_Gotcha()
	{
		Show(eUI.Gotcha, true);
		C_ui_gotcha p = (C_ui_gotcha)Get(eUI.Gotcha);
		p.Open();
	}

	public static void Open_Gotcha_Play(byte _Index)
	{
		Show(eUI.GotchaPlay, true);
		C_ui_gotchaPlay p = (C_ui_gotchaPlay)Get(eUI.GotchaPlay);
		p.Open(_Index);
	}


	/// <summary>
	/// Hides at most one screen per call: the first showing one in m_Close_by_CancelKey order. For
	/// example, with LevelUp and Inven_UI both showing, the first call hides LevelUp and the second
	/// hides Inven_UI. Returns false when none is showing.
	/// </summary>
	public static bool Close_By_Cancel()
	{
		for (int i = 0; i < m_Close_by_CancelKey.Length; i++)
		{
			if (Get_IsShowing(m_Close_by_CancelKey[i]))
			{
				Show(m_Close_by_CancelKey[i], false);

				return true;
			}
		}
		
		return false;
	}


	public static void OpenRoseReward(int _ranking, int _roseCount)
	{
		// Uses the panel returned by Show, which has just created or shown RoseReward.
		C_ui_rewardRank w = (C_ui_rewardRank)Show(eUI.RoseReward, true);
		w.Setting(_ranking, _roseCount);
	}








	#region Account

	public static void Open_AccountFrom(eAccountOpenFrom _type)
	{
		Util.Log("Open_AccountFrom \n _type = " + _type + "\n Last Account = "+ Global.m_Last_Connected_Account);

		// Continues only when the last connected account is eLCA.facebook.
		if (Global.m_Last_Connected_Account != eLCA.facebook)
		{
			return;
		}

		// Starts from a default text key; the switch replaces it for LevelUp and BuyCandy, and any
		// other source keeps the default.
		int TextKeyValue = 70000780;

		switch (_type)
		{
			case eAccountOpenFrom.LevelUp:
				TextKeyValue = 70000781;
				break;

			case eAccountOpenFrom.BuyCandy:
				TextKeyValue = 70000782;
				break;

			default:
				TextKeyValue = 70000780;
				break;
		}

		MsgBox.Popup(TextKeyValue, ePopupStyle.YesNo, _CallBack_LogOut);
	}

	/// <summary>
	/// On yes, sets the direct link to eLCA.facebook and marks the last account as logout before
	/// calling GameMain.OnLogOut(true). If no GameMain object is found, nothing changes.
	/// </summary>
	static void _CallBack_LogOut(bool _Is)
	{
		if (_Is)
		{
			GameObject go = GameObject.Find("GameMain");

			if (go)
			{
				Global.m_Direct_Link = eLCA.facebook;
				Global.m_Last_Connected_Account = eLCA.logout;

				GameMain p = go.GetComponent<GameMain>();
				p.OnLogOut(true);
			}
		}
	}

	#endregion



	#region POSTING WITH IMAGE
	public static void Open_Post_Image(global::eTypeOfPost _type, int _value = 0, bool _withScreenShot = true)
	{
	}

	/// <summary>
	/// Builds the text from m_TypeOfPost and m_ValueOfPost: the level and ranking messages format
	/// the value, and the screenshot message is fixed. The account chooses the route. eLCA.facebook
	/// uses a feed with the image and text fields. eLCA.google posts the plain message for level
	/// and ranking, and also uses FBholder.Share for screenshots. Any other account posts nothing.
	/// </summary>
	static void _CallBack_Post(bool _Is)
	{
		if (!_Is)
		{
			return;
		}

		string strMsg = string.Empty;
		string image = CDefine.Get_URL_DownLoad();
		string name = csvLoader.m_string_common.GetName(70000802);
		string desc = csvLoader.m_string_common.GetName(70000803);
		string cation = csvLoader.m_string_common.GetName(70000805);
		
		switch (m_TypeOfPost)
		{
			case eTypeOfPost.Level_Up :
				   strMsg = string.Format(csvLoader.m_string_common.GetName(70000794), m_ValueOfPost);
				
				if(Global.m_Last_Connected_Account == eLCA.facebook)
				{
					FBholder.GetInstance().CallFBFeed(strMsg, image, name, desc, cation, _CallBack_Post_result);
				}
				else if(Global.m_Last_Connected_Account == eLCA.google)
				{
					PhonePlugin.GP_Post_Message(strMsg);
				}
				break;
			
			case eTypeOfPost.RoseRanking_Top100 :
				   strMsg = string.Format(csvLoader.m_string_common.GetName(70000795), m_ValueOfPost);
						
				if(Global.m_Last_Connected_Account == eLCA.facebook)
				{
					FBholder.GetInstance().CallFBFeed(strMsg, image, name, desc, cation, _CallBack_Post_result);
				}
				else if(Global.m_Last_Connected_Account == eLCA.google)
				{
					PhonePlugin.GP_Post_Message(strMsg);
				}
				break;
			
			case eTypeOfPost.ScreenShot :
				   strMsg = csvLoader.m_string_common.GetName(70000796);

				if(Global.m_Last_Connected_Account == eLCA.facebook)
				{
					FBholder.GetInstance().Share(strMsg, _CallBack_Post_result, m_IsWithScreenShot);
				}
				else if(Global.m_Last_Connected_Account == eLCA.google)
				{
					FBholder.GetInstance().Share(strMsg, _CallBack_Post_result, m_IsWithScreenShot);
				}
				break;

			default :
				return;
		}
	}

	static void _CallBack_Post_result(bool _Is)
	{
		Util.Log("_CallBack_Post_result  Is =" + _Is);

		// Starts from the success text and switches to the failure text when _Is is false, then
		// shows it as a sliding popup.
		string strMsg = csvLoader.m_string_common.GetName(70000805);
		if (!_Is)
		{
			strMsg = csvLoader.m_string_common.GetName(70000806);
		}
		Show_PopUp_Sliding(strMsg);
	}
	#endregion
}
