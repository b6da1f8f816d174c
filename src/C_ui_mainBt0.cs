/*
 * Drives the main screen's button bar. Initialize looks up the buttons, badges, labels and
 * animations under m_pGO once; Refresh and the per-frame Process then keep them in step with
 * global game state. m_QuestList holds at most one entry per chef quest type plus one always-limit
 * entry, and each add or delete ends in QuestReflesh, which sorts the list and resizes the scroll
 * grid so that grid child i shows list entry i. The sale badges and buff timer follow
 * Global.m_EventType and Global.m_EventRemainTime. Many button handlers return early when the
 * distance type is Long, and several steps run after delays through Invoke with method names
 * passed as strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ui_mainBt0 : UiBase
{
	#region _Enum_
	#endregion

	#region _Field_

	/// <summary>
	/// Indexed by eUIBtn; eUIBtn.Max is the last enum member, so it sizes the array to exactly one
	/// slot per button.
	/// </summary>
	GameObject[] m_btn = new GameObject[(int)eUIBtn.Max];

	/// <summary>
	/// Both slots are filled by Refresh_DestinationPos, each with the world position of the
	/// material button.
	/// </summary>
	public Vector3[] m_vDest = new Vector3[2];

	#endregion

	#region _Cache_
	/// <summary>
	/// Kept sorted by ComparerOfQuestInfoDataByDisplay_No inside QuestReflesh; indexes into it
	/// match grid child indexes only after that call.
	/// </summary>
	List<QuestInfoData> m_QuestList = new List<QuestInfoData>();
	/// <summary>
	/// Gates the diagnostic Util.Log calls in the quest and animation code; it stays false unless
	/// changed here.
	/// </summary>
	private bool m_IsLog = false;
	private GameObject m_pGO_Alarm_Gift = null;
	private GameObject m_pGO_Alarm_Msg = null;
	private GameObject m_pGO_Alarm_GuestBookNew = null;
	private GameObject m_pGO_Alarm_RoseNew = null;
	private GameObject m_pGO_BuffTime = null;
	private GameObject m_pGO_ShopSale = null;
	private GameObject m_pGO_GotchaSale = null;

	/// <summary>
	/// These flags outlive the badge objects' visibility: Refresh re-applies them, so a badge
	/// hidden directly reappears on the next Refresh while its flag is still true.
	/// </summary>
	public bool m_Is_Alarm_Gift = false;
	public bool m_Is_Alarm_Msg = false;
	/// <summary>
	/// Parent and spawn point for the mail effects created by Start_Alarm_Mail and
	/// ui_mainBt0_bt_rotate.
	/// </summary>
	Transform m_pTrans_RandomFriend = null;
	GameObject m_pGO_RandomFriend_1 = null;

	//guide
	GameObject m_pGO_GuideQuest = null;

	//scroll
	private UIDraggablePanel 	m_ui_mainBt0_scroll_list_UIDraggablePanel = null;
	private UIPanel 			m_ui_mainBt0_scroll_list_UIPanel 		  = null;
	private UIGrid 				m_ui_mainBt0_scroll_grid 				  = null;

	/// <summary>
	/// Bound to the same object as the randomFriend button, which Refresh shows or hides by player
	/// level.
	/// </summary>
	private GameObject 			m_GO_Post = null;

	//up, down
	private bool m_IsUp_Center = false;
	/// <summary>
	/// The side bars start up and the center menu starts down; the Ani_* methods use these flags so
	/// that no animation replays into the state it is already in.
	/// </summary>
	private bool m_IsUp_Side = true;

	/// <summary>
	/// Cleared in Initialize when the rose title string is empty; Refresh, Show_Buttons and
	/// ui_mainBt0_bt_rank then keep the ranking button hidden and inert.
	/// </summary>
	private bool m_IsShow_Rose_Ranking = true;


	private UISprite m_SP_BalloonUI = null;
	private UILabel m_LB_BalloonUI = null;

	//alway
	private GameObject pAlwayLimiteQuestpIconObj = null;
	private GameObject pAlwayLimiteQuestpNewObj = null;
	/// <summary>
	/// Counts Process calls, not time; every 20th call while showing refreshes the always-limit
	/// quest row.
	/// </summary>
	private int m_DeltaTime = 0;

	private Animation m_Ani_UpDown_Center = null;
	private Animation m_Ani_UpDown_Left = null;
	private Animation m_Ani_UpDown_Right = null;

	private UILabel m_LB_Rotation = null;
	private UILabel m_LB_BuffTime = null;
	private UILabel m_LB_ShopSale = null;
	private UILabel m_LB_GotchaSale = null;
	private UILabel m_LB_BuffTitle = null;

	/// <summary>
	/// Last whole-degree angle written to m_LB_Rotation, so the label is reformatted only when the
	/// angle changes.
	/// </summary>
	private int _prevRot = 0;

	#endregion

	#region _MenoBehaviour_
	#endregion

	#region _Inherit_

	public override void Initialize(eUI _ui)
	{
		// The base call must run first, because every lookup below searches under m_pGO.
		base.Initialize(_ui);

		m_btn[(int)eUIBtn.letter]		= Util.FindChild(m_pGO, "ui_mainBt0_bt_letter");
		m_btn[(int)eUIBtn.option]		= Util.FindChild(m_pGO, "ui_mainBt0_bt_option");
		m_btn[(int)eUIBtn.rotate]		= Util.FindChild(m_pGO, "ui_mainBt0_bt_rotate");
		m_btn[(int)eUIBtn.shop]			= Util.FindChild(m_pGO, "ui_mainBt0_bt_shop");
		m_btn[(int)eUIBtn.randomFriend]	= Util.FindChild(m_pGO, "ui_mainBt0_bt_randomF");
		m_btn[(int)eUIBtn.inven]		= Util.FindChild(m_pGO, "ui_mainBt0_bt_inven");
		m_btn[(int)eUIBtn.menu]			= Util.FindChild(m_pGO, "ui_mainBt0_bt_menu");
		m_btn[(int)eUIBtn.ranking]		= Util.FindChild(m_pGO, "ui_mainBt0_bt_rank");		//rank
		m_btn[(int)eUIBtn.material]		= Util.FindChild(m_pGO, "ui_mainBt0_bt_material");
		m_btn[(int)eUIBtn.google]		= Util.FindChild(m_pGO, "ui_mainBt0_bt_google");

		string _Str_RoseTitle = csvLoader.m_string_common.GetName((int)eString.Title_Of_Rose);
		if ("" == _Str_RoseTitle)
			m_IsShow_Rose_Ranking = false;

	// Relies on m_btn being filled above; a missing randomF child would throw here.
	m_pTrans_RandomFriend			= m_btn[(int)eUIBtn.randomFriend].transform;

		// Refers to the same child as the randomFriend button above, so the post visibility in
		// Refresh acts on that button.
		m_GO_Post = Util.FindChild(m_pGO, "ui_mainBt0_bt_randomF");
		m_SP_BalloonUI		= Util.FindChild(m_pGO, "ui_mainBt0_img_balloon").GetComponent<UISprite>();
		m_LB_BalloonUI		= Util.FindChild(m_pGO, "ui_mainBt0_txt_balloon").GetComponent<UILabel>();

		// The message badge is the letter button itself, so Show_Alarm_Msg shows or hides the
		// whole button object.
		m_pGO_Alarm_Gift = Util.FindChild(m_pGO, "ui_mainBt0_bt_gift");
		m_pGO_Alarm_Msg = Util.FindChild(m_pGO, "ui_mainBt0_bt_letter");
		m_pGO_Alarm_GuestBookNew = Util.FindChild(m_pGO, "ui_mainBt0_img_new0");
		m_pGO_Alarm_RoseNew = Util.FindChild(m_pGO, "ui_mainBt0_img_newRose");
		m_pGO_BuffTime = Util.FindChild(m_pGO, "ui_mainBt0_bt_buffTime");
		m_pGO_ShopSale = Util.FindChild(m_pGO, "ui_mainBt0_img_shopSale");
		m_pGO_GotchaSale = Util.FindChild(m_pGO, "ui_mainBt0_img_gotchaSale");

		// Both alarm flags are reset so a later Refresh starts with the gift and message badges
		// hidden until something sets them again.
		m_Is_Alarm_Gift = false;
		m_Is_Alarm_Msg = false;

		Show_Alarm_Gift(false);
		Show_Alarm_Msg(false);
		Show_Alarm_Rose(false);
		Show_Alarm_GuestBook(false);

		//scroll
		m_ui_mainBt0_scroll_list_UIDraggablePanel = GameObject.Find("ui_mainBt0_scroll_list").GetComponent<UIDraggablePanel>();
		m_ui_mainBt0_scroll_list_UIPanel = GameObject.Find("ui_mainBt0_scroll_list").GetComponent<UIPanel>();
		m_ui_mainBt0_scroll_grid = GameObject.Find("ui_mainBt0_scroll_grid").GetComponent<UIGrid>();
		m_QuestList.Clear();


		m_Ani_UpDown_Center = Util.FindChild(m_pGO, "ui_mainBt0_menuOn_Ani").GetComponent<Animation>();
		m_Ani_UpDown_Left = Util.FindChild(m_pGO, "ui_mainBt0_under_left_Ani").GetComponent<Animation>();
		m_Ani_UpDown_Right = Util.FindChild(m_pGO, "ui_mainBt0_under_right_Ani").GetComponent<Animation>();

		//// Title ////
		m_LB_Rotation = Util.FindChild(m_pGO, "ui_mainBt0_txt_rotateTitle").GetComponent<UILabel>();
		// Starts the rotation label at 0; Process rewrites it once the camera angle differs from
		// _prevRot.
		m_LB_Rotation.text = string.Format(csvLoader.m_string_common.GetName((int)eString.Camera_Base_Point), 0);
		Initialize_text(m_pGO, "ui_mainBt0_txt_giftBoxTitle", (int)eString.Title_Of_GiftBox);
		Initialize_text(m_pGO, "ui_mainBt0_txt_invenTitle", (int)eString.Title_Of_Inventory);
		Initialize_text(m_pGO, "ui_mainBt0_txt_materialTitle", (int)eString.Title_Of_Material);
		Initialize_text(m_pGO, "ui_mainBt0_txt_chefStore", (int)eString.Title_Of_Trade);
		Initialize_text(m_pGO, "ui_mainBt0_txt_optionTitle", (int)eString.Title_Of_Setting);
		Initialize_text(m_pGO, "ui_mainBt0_txt_eventTitle", (int)eString.Title_Of_Event);
		Initialize_text(m_pGO, "ui_mainBt0_txt_giftTitle", (int)eString.Title_Of_GiftBox);
		Initialize_text(m_pGO, "ui_mainBt0_txt_letterTitle", (int)eString.Title_Of_Invite);
		Initialize_text(m_pGO, "ui_mainBt0_txt_shopTitle", (int)eString.Title_Of_Shop);
		Initialize_text(m_pGO, "ui_mainBt0_txt_fentemexTitle", (int)eString.Title_Of_Fentemex_Cafe);
		Initialize_text(m_pGO, "ui_mainBt0_txt_gusetBookTitle", (int)eString.Title_Of_Guestbook);
		Initialize_text(m_pGO, "ui_mainBt0_txt_balloon", (int)eString.Btn_Title_Brunch);
		Initialize_text(m_pGO, "ui_mainBt0_txt_gotchaTitle", (int)eString.Title_Of_Gotcha);
		Initialize_text(m_pGO, "ui_mainBt0_txt_rankTitle", (int)eString.Title_Of_Rank_Rose);

		m_LB_BuffTitle = Util.FindChild(m_pGO, "ui_mainBt0_txt_buffTitle").GetComponent<UILabel>();
		m_LB_ShopSale = Util.FindChild(m_pGO, "ui_mainBt0_txt_shopSale").GetComponent<UILabel>();
		m_LB_BuffTime = Util.FindChild(m_pGO, "ui_mainBt0_txt_time").GetComponent<UILabel>();
		m_LB_GotchaSale = Util.FindChild(m_pGO, "ui_mainBt0_txt_gotchaSale").GetComponent<UILabel>();

		// Must come after m_LB_ShopSale is assigned, since it writes to that label whenever an
		// event is active.
		AlterShopDiscountRate();

		Show_ShopSale(false);
		Show_GotchaSale(false);
		Show_BuffTime(false);
	}

	public void Show_ShopSale(bool _Is)	{ ObjLoader.Show_UI(m_pGO_ShopSale,_Is); }
	public void Show_BuffTime(bool _Is)	{ ObjLoader.Show_UI(m_pGO_BuffTime,_Is); }
	public void Show_GotchaSale(bool _Is)	{ ObjLoader.Show_UI(m_pGO_GotchaSale,_Is); }

	/// <summary>
	/// Picks which sale badges and timer show for the current event type. Case 0 hides everything.
	/// The listed shop event types show the shop sale and timer while time remains. Type 50 shows
	/// the gotcha sale and timer. Any other nonzero type shows only the timer. _deltaTime is not
	/// read.
	/// </summary>
	public void Update_BuffTime( float _deltaTime )
	{
		switch( Global.m_EventType )
		{
		case 0:
			{
				Show_ShopSale(false);
				Show_GotchaSale(false);
				Show_BuffTime(false);
			}
			break;
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 1011:
		case 1012:
		case 1013:
		case 1014:
		case 1015:
		case 1112:
		case 1113:
		case 1114:
		case 1115:
		case 1213:
		case 1214:
		case 1215:
		case 1314:
		case 1315:
		case 1415:
		{
			// Zero remaining time still counts as running; once it goes negative, the type is
			// reset to 0 so later calls take case 0 and hide everything.
			if( Global.m_EventRemainTime >= 0 )
			{
				AlterShopDiscountRate();
				Show_ShopSale(true);
				Show_BuffTime(true);
				Show_GotchaSale(false);
			}else
			{
				Show_ShopSale(false);
				Show_BuffTime(false);
				Global.m_EventType = 0;
			}
			
		}break;
		case 50:
			{
				if( Global.m_EventRemainTime >= 0 )
				{
					AlterGotchaDiscountRate();
					Show_GotchaSale(true);
					Show_ShopSale(false);
					Show_BuffTime(true);
				}else
				{
					Show_GotchaSale(false);
					Show_BuffTime(false);
					Global.m_EventType = 0;
				}
			}
			break;
		// Covers types with no sale badge (for example 20, 30 or 40, which have titles in
		// AlterEventTitle) and any unlisted value.
		default:
			{
				Show_BuffTime(true);
				Show_ShopSale(false);
				Show_GotchaSale(false);
			}break;
		}
	}

	public void AlterShopDiscountRate()
	{
		if( Global.m_EventType != 0 )
		{
			// Appends a percent sign to the raw rate, e.g. a rate of 30 gives "30%"; with type 0
			// the label keeps its previous text.
			m_LB_ShopSale.text = Global.m_EventRate + "%";
		}
	}

	/// <summary>
	/// Each event type has its own string-table entry, used as a format string with
	/// Global.m_EventRate as argument {0}. A nonzero type missing from the switch leaves m_StrTemp
	/// empty and clears the title; type 0 leaves the title unchanged.
	/// </summary>
	public void AlterEventTitle()
	{
		string m_StrTemp = string.Empty;

		if( Global.m_EventType != 0 )
		{
			switch(Global.m_EventType)
			{
			case 10:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000816), Global.m_EventRate);
				}
				break;
			case 11:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000817), Global.m_EventRate);
				}
				break;
			case 12:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000818), Global.m_EventRate);
				}
				break;
			case 13:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000819), Global.m_EventRate);
				}
				break;
			case 14:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000820), Global.m_EventRate);
				}
				break;
			case 15:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000821), Global.m_EventRate);
				}
				break;
			case 16:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000822), Global.m_EventRate);
				}
				break;
			case 20:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000823), Global.m_EventRate);
				}
				break;
			case 30:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000824), Global.m_EventRate);
				}
				break;
			case 40:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000825), Global.m_EventRate);
				}
				break;
			case 50:
				{
					m_StrTemp = string.Format( csvLoader.m_string_common.GetName(70000826), Global.m_EventRate);
				}
				break;
			case 1011:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000827), Global.m_EventRate);
				}break;
			case 1012:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000828), Global.m_EventRate);
				}break;
			case 1013:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000829), Global.m_EventRate);
				}break;
			case 1014:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000830), Global.m_EventRate);
				}break;
			case 1015:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000831), Global.m_EventRate);
				}break;
			case 1112:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000832), Global.m_EventRate);
				}break;
			case 1113:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000833), Global.m_EventRate);
				}break;
			case 1114:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000834), Global.m_EventRate);
				}break;
			case 1115:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000835), Global.m_EventRate);
				}break;
			case 1213:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000836), Global.m_EventRate);
				}break;
			case 1214:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000837), Global.m_EventRate);
				}break;
			case 1215:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000838), Global.m_EventRate);
				}break;
			case 1314:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000839), Global.m_EventRate);
				}break;
			case 1315:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000840), Global.m_EventRate);
				}break;
			case 1415:
				{
					m_StrTemp= string.Format( csvLoader.m_string_common.GetName(70000841), Global.m_EventRate);
				}break;
			}
			m_LB_BuffTitle.text = m_StrTemp;
		}
	}

	public void AlterGotchaDiscountRate()
	{
		if( Global.m_EventType != 0 )
		{
			m_LB_GotchaSale.text = Global.m_EventRate + "%";
		}
	}

	/// <summary>
	/// Logs unconditionally, unlike the m_IsLog-gated logs elsewhere.
	/// </summary>
	public void Show_Alarm_GuestBook(bool _Is)
	{
		Util.Log("Show_Alarm_GuestBook: " + _Is);
		ObjLoader.Show_UI(m_pGO_Alarm_GuestBookNew,_Is);
	}

	public void Show_Alarm_Rose(bool _Is)
	{
		ObjLoader.Show_UI(m_pGO_Alarm_RoseNew,_Is);
	}

	public void Show_Alarm_Gift(bool _Is)
	{
		ObjLoader.Show_UI(m_pGO_Alarm_Gift,_Is);
	}
	public void Show_Alarm_Msg(bool _Is)
	{
		ObjLoader.Show_UI(m_pGO_Alarm_Msg,_Is);
	}
	/// <summary>
	/// Updates the in-progress flag on the first entry whose ID matches. The grid is redrawn only
	/// when the flag actually changed and IsChangeValue is false, so callers batching several
	/// changes can pass true and call QuestReflesh themselves. No matching ID means no change.
	/// </summary>
	public void SetIngQuest(int QuestID, bool IsIng , bool IsChangeValue)
	{
		if(m_IsLog) Util.Log("SetIngQuest : QuestID : " + QuestID + "/ IsIng : " + IsIng + " / IsChangeValue : " + IsChangeValue);
		for (int i= 0 ;  i < m_QuestList.Count; i++) 
		{
			if(m_QuestList[i].m_QuestID == QuestID)
			{
				if(m_QuestList[i].m_IsIng != IsIng)
				{
					if(m_IsLog) Util.Log("m_QuestList[i].m_IsIng != IsIng");
					m_QuestList[i].m_IsIng = IsIng;
					// The break sits inside the changed branch, so an entry that already had this
					// flag does not stop the search.
					if(!IsChangeValue) QuestReflesh();
					break;
				}
				else 
				{
					if(m_IsLog) Util.Log("m_QuestList[i].m_IsIng == IsIng");
				}
			}
		}
	}
	public bool IsAlwaysLimitQuest()
	{
		for (int i= 0 ;  i < m_QuestList.Count; i++) 
		{
			if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Always_Limite_QuestInfoDataType)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Returns the position in m_QuestList, or -1 when there is none; the position is valid only
	/// until the next sort in QuestReflesh.
	/// </summary>
	public int GetAlwaysLimitQuestIndex()
	{
		if(IsAlwaysLimitQuest())
		{
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Always_Limite_QuestInfoDataType)
				{
					return i;
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// Gift-box button alias that runs the same handler, including its distance check.
	/// </summary>
	public void ui_mainBt0_bt_giftBox()		{	ui_mainBt0_bt_gift();		}
	
	/// <summary>
	/// Second step of the capture sequence: disables the UI camera and hides all UI so the
	/// screenshot contains only the scene, then waits one second before shooting.
	/// </summary>
	void Do_Capture()
	{
		Global.GetUICamera().enabled = false;
		UiMain.HideAll();
		// Invoke resolves the method by its string name, so renaming ScreenShot_RightNow breaks
		// this step silently.
		Invoke("ScreenShot_RightNow", 1.0f);
	}

	void ScreenShot_RightNow()
	{
		PhonePlugin.CaptureScreenshot();	
		// Waits another second after capturing before restoring the UI.
		Invoke("ReturnUI_after_ScreenShot", 1f);
	}
	void ReturnUI_after_ScreenShot()
	{
		// Final step: turns the UI camera back on, shows the capture-OK popup, opens the
		// post-image screen for the screenshot and restores the default UI.
		Global.GetUICamera().enabled = true;

		string str = csvLoader.m_string_common.GetName((int)eString.Msg_Capture_Ok);
		UiMain.Show_PopUp_Sliding(str);

		UiMain.Open_Post_Image(eTypeOfPost.ScreenShot);

		UiMain.Show_DefaultUI(true);
	}


	/// <summary>
	/// Starts the capture sequence: lowers the center menu, raises the side bars, then after one
	/// second Do_Capture hides the UI. The full sequence spans about three seconds.
	/// </summary>
	public  void ui_mainBt0_bt_capture	()
	{
		Ani_Down_Center();
		Ani_Up_Side();

		Invoke("Do_Capture", 1f);
	}

	public override void Refresh()
	{
		// The post button renders only from player level 7; below that it is moved to a
		// non-rendered layer rather than deactivated.
		if( Global.m_MyInfo.GetLevel() >= 7 )
		{
			ObjLoader.SetLayer_UI(m_GO_Post);
		}else
		{
			ObjLoader.SetLayer_Not_Render(m_GO_Post);
		}

		if(pAlwayLimiteQuestpIconObj !=null)
		{
			ObjLoader.SetLayer_Not_Render(pAlwayLimiteQuestpNewObj);
		}

		// Rebuilds the quest rows before the badge state below is applied.
		QuestReflesh();
		// Runs the event switch once so the badges are right even before the next Process.
		Update_BuffTime(0f);

		Refresh_BalloonUI_Mark();
		Refresh_Show_Alarm_Rose_or_GuestBook();

		Show_Alarm_Gift(m_Is_Alarm_Gift);
		Show_Alarm_Msg(m_Is_Alarm_Msg);

		// Reapplies the ranking button visibility decided in Initialize, in case Show_Buttons
		// turned it on.
		ObjLoader.Show_UI(m_btn[(int)eUIBtn.ranking], m_IsShow_Rose_Ranking);

		ObjLoader.Show_UI(m_btn[(int)eUIBtn.google], true);

	}

	/// <summary>
	/// Shows at most one of the two badges. When both flags equal 1, the rose badge wins and the
	/// guest-book badge is hidden.
	/// </summary>
	public void Refresh_Show_Alarm_Rose_or_GuestBook()
	{
		if( 1 == Global.m_MyInfo.byGuestBookFlag && 1 == Global.m_MyInfo.byRoseBookFlag )
		{
			Show_Alarm_Rose(true);
			Show_Alarm_GuestBook(false);
		}else
		if( 1 == Global.m_MyInfo.byGuestBookFlag )
		{
			Show_Alarm_Rose(false);
			Show_Alarm_GuestBook(true);
		}else
		if( 1 == Global.m_MyInfo.byRoseBookFlag )
		{
			Show_Alarm_Rose(true);
			Show_Alarm_GuestBook(false);
		}else
		{
			Show_Alarm_Rose(false);
			Show_Alarm_GuestBook(false);
		}
	}

	//------------
	public void ui_mainBt0_scroll_bt_qeust()
	{
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;
	}
	/// <summary>
	/// Passing false does nothing. Otherwise the candy gap is checked before sending the purchase
	/// packet.
	/// </summary>
	public void BuyDirectAlwayLimiteQuest(bool _IsOk)
	{
		if(_IsOk)
		{
			if(m_IsLog) Util.Log("++++++++++BuyDirectAlwayLimiteQuest");
			int gapValue = 0;

			// Gap = current candy minus the pass cost. For example, 30 candy against a cost of 50
			// gives -20, so the popup reports 20 missing. A gap of 0 or more goes on to send.
			gapValue = Global.m_MyInfo.GetCandy()- csvLoader.m_limit_quest_attribute.GetData((int)LIMIT_QUEST_ATTRIBUTE.PASSVALUE).Pass_Value;
			if(m_IsLog) Util.Log("++++++++++Candy : " + Global.m_MyInfo.GetCandy());
			if(m_IsLog) Util.Log("++++++++++PassValue : " + csvLoader.m_limit_quest_attribute.GetData((int)LIMIT_QUEST_ATTRIBUTE.PASSVALUE).Pass_Value);
			if(m_IsLog) Util.Log("++++++++++Gap : " + gapValue);
			
			if(gapValue <= -1)
			{
				// Negates the gap to report the missing amount as a positive number.
				MsgBox.Popup_NotEnough_Candy(gapValue*-1);
				return;
			}


			PK_CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME pg = new PK_CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME();
			pg.Send();
			pg = null;
		}
		return;
	}
	/// <summary>
	/// Sets each row's new mark from its list entry by index, so it must run only after
	/// QuestReflesh has made the grid child count equal the list count.
	/// </summary>
	public void QuestNewReflesh()
	{
		Transform child = null;
		MainBtQuest pGO_MainBtQuest = null;

		for(int i =0;i<m_QuestList.Count;i++)
		{
			child = m_ui_mainBt0_scroll_grid.transform.GetChild(i);
			pGO_MainBtQuest = child.gameObject.GetComponent<MainBtQuest>();
			pGO_MainBtQuest.NewReflesh(m_QuestList[i].m_IsNew);
		}
	}
	/// <summary>
	/// Removes always-limit entries, then rebuilds the grid to the new count.
	/// </summary>
	public void DelAlwaysQuestReflesh()
	{
		for(int i =0;i<m_QuestList.Count;i++)
		{
			if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Always_Limite_QuestInfoDataType)
			{
				m_QuestList.RemoveAt(i);
			}
		}
		QuestReflesh();
	}
	/// <summary>
	/// Sorts the list, grows or shrinks the grid to match its count, then binds row i to entry i.
	/// Rows are rebound afterwards, so which rows get created or destroyed does not matter.
	/// </summary>
	public void QuestReflesh()
	{

		if(m_IsLog) Util.Log("+++++++++++++QuestReflesh()");
		// The count is taken before the sort, which reorders entries but does not change the
		// count.
		int QuestListCount 		= m_QuestList.Count;
		int GradChildCount 		= m_ui_mainBt0_scroll_grid.transform.GetChildCount();
		GameObject child 		= null;
		Transform ChildTransform = null;
		MainBtQuest pGO_MainBtQuest = null;

		m_QuestList.Sort(new ComparerOfQuestInfoDataByDisplay_No());

		if(m_IsLog) Util.Log("+++++++++++++QuestListCount : " + QuestListCount);
		if(m_IsLog) Util.Log("+++++++++++++GradCount : " + GradChildCount);

		if( QuestListCount == GradChildCount )
		{

		}
		else if( QuestListCount  > GradChildCount)
		{
			if(m_IsLog) Util.Log("+++++++++++++�߰�");
			for(int i = 0; i< QuestListCount-GradChildCount; i++)
			{
				// Each new row is a fresh prefab under the grid with a MainBtQuest component;
				// Setup and SetInvoke prepare it before Reflesh fills it below.
				child = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_mainBt0_scroll_bt_qeust", m_ui_mainBt0_scroll_grid.transform, false);
				Initialize_text(child, "ui_mainBt0_scroll_txt_continue", (int)eString.Btn_Title_Inning);
				MainBtQuest asc = child.AddComponent<MainBtQuest>();
				asc.Setup(child ,0);
				asc.SetInvoke( child.transform );
			}

			// Reposition, the panel refresh and the bounds restriction relayout the grid and keep
			// the scroll list inside its panel after the row count changes.
			m_ui_mainBt0_scroll_grid.Reposition();
			m_ui_mainBt0_scroll_list_UIPanel.Refresh();
			m_ui_mainBt0_scroll_list_UIDraggablePanel.RestrictWithinBounds(false);
			if(m_IsLog) Util.Log("+++++++++++++GradCount : " + m_ui_mainBt0_scroll_grid.transform.GetChildCount() );
		}
		else
		{
			if(m_IsLog) Util.Log("+++++++++++++����");
			// Destroys surplus rows starting from child 0 until the counts match.
			for(int i = 0; i< GradChildCount-QuestListCount; i++)
			{
				ChildTransform =m_ui_mainBt0_scroll_grid.transform.GetChild(i);
				ObjLoader.Destroy(ChildTransform.gameObject);
			}
			m_ui_mainBt0_scroll_grid.Reposition();
			m_ui_mainBt0_scroll_list_UIPanel.Refresh();
			m_ui_mainBt0_scroll_list_UIDraggablePanel.RestrictWithinBounds(false);
			if(m_IsLog) Util.Log("+++++++++++++GradCount : " + m_ui_mainBt0_scroll_grid.transform.GetChildCount() );
		}

		for(int i =0;i<m_QuestList.Count;i++)
		{
			ChildTransform = m_ui_mainBt0_scroll_grid.transform.GetChild(i);
			pGO_MainBtQuest = ChildTransform.gameObject.GetComponent<MainBtQuest>();
			// Pushes every field the row displays (ID, new flag, type, state, in-progress flag),
			// so the row depends only on the list entry at its index.
			pGO_MainBtQuest.Reflesh(m_QuestList[i].m_QuestID, m_QuestList[i].m_IsNew ,m_QuestList[i].m_QuestInfoDataType, m_QuestList[i].m_State , m_QuestList[i].m_IsIng);
		}

		QuestNewReflesh();
		m_ui_mainBt0_scroll_grid.Reposition();
		m_ui_mainBt0_scroll_list_UIPanel.Refresh();
		m_ui_mainBt0_scroll_list_UIDraggablePanel.RestrictWithinBounds(false);
	}
	
	public void DelQuest(int QuestID)
	{
		
		// The chef type is the digit in the ten-thousands place of the ID. For example, 123456 /
		// 10000 = 12, and 12 % 10 = 2. Only an entry with both the matching chef type and the
		// exact ID is removed.
		int ChefID = (QuestID/10000)%10;
		switch(ChefID)
		{
		case (int)eCHEF_TYPE.Sage:
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Sage_QuestInfoDataType && m_QuestList[i].m_QuestID == QuestID)
				{
					m_QuestList.RemoveAt(i);
					break;
				}
			}
			break;

		case (int)eCHEF_TYPE.Thyme:
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Thyme_QuestInfoDataType && m_QuestList[i].m_QuestID == QuestID)
				{
					m_QuestList.RemoveAt(i);
					break;
				}
			}
			break;
			
		case (int)eCHEF_TYPE.Chamo:
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Chamo_QuestInfoDataType&& m_QuestList[i].m_QuestID == QuestID)
				{
					m_QuestList.RemoveAt(i);
					break;
				}
			}
			break;		
		case (int)eCHEF_TYPE.Darje:
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Darje_QuestInfoDataType&& m_QuestList[i].m_QuestID == QuestID)
				{
					m_QuestList.RemoveAt(i);
					break;
				}
			}
			break;
			
		case (int)eCHEF_TYPE.Mate:
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Mate_QuestInfoDataType&& m_QuestList[i].m_QuestID == QuestID)
				{
					m_QuestList.RemoveAt(i);
					break;
				}
			}
			break;
			
		}
		// Runs even if nothing was removed or the digit matched no chef type, so the grid is
		// always re-synced.
		QuestReflesh();
	}
	/// <summary>
	/// Adds a single always-limit entry with ID 0 and no new mark, and returns early if one already
	/// exists, so there is never more than one.
	/// </summary>
	public void AddAlwayLimitQuest()
	{
		for (int i= 0 ;  i < m_QuestList.Count; i++) 
		{
			if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Always_Limite_QuestInfoDataType)
			{
				return;
			}
		}
		QuestInfoData newQuestData = new QuestInfoData();

		newQuestData.m_IsNew  					= false;
		newQuestData.m_QuestInfoDataType 		= QuestInfoData.QuestInfoData_enum.Always_Limite_QuestInfoDataType;
		newQuestData.m_QuestID 					= 0;
		__AddQuest(newQuestData);

		if(m_IsLog) Util.Log("&&&&&&&&&&&__AddQuest : AlwaysQuest  // TotalCount : " + m_QuestList.Count);
		QuestReflesh();
	}
	/// <summary>
	/// Keeps one entry per chef type, chosen by the same ten-thousands digit as DelQuest. An
	/// existing entry of that type takes the new ID and new flag; otherwise a new entry is
	/// appended. An ID whose digit matches no chef type changes nothing but still re-syncs the
	/// grid.
	/// </summary>
	public void AddQuest(int QuestID ,bool IsnewFlag)
	{
		if(m_IsLog) Util.Log("AddQuest ==> QuestID : " + QuestID + "/ IsnewFlag : " + IsnewFlag);
		int ChefID = (QuestID/10000)%10;
		switch(ChefID)
		{
		case (int)eCHEF_TYPE.Sage:
			bool IsHaveSageQuest = false;
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Sage_QuestInfoDataType)
				{
					// For Sage only, the entry is updated when the ID differs, so repeating the
					// same ID keeps its current new mark. The other chef types always overwrite
					// it.
					if(m_QuestList[i].m_QuestID != QuestID)
					{
						m_QuestList[i].m_IsNew =  IsnewFlag;
						m_QuestList[i].m_QuestID = QuestID;
					}
					IsHaveSageQuest = true;
					break;
				}
			}
			if(!IsHaveSageQuest)
			{
				QuestInfoData newQuestData = new QuestInfoData();
				newQuestData.m_IsNew =  IsnewFlag;
				newQuestData.m_QuestInfoDataType = QuestInfoData.QuestInfoData_enum.Sage_QuestInfoDataType;
				newQuestData.m_QuestID = QuestID;
				__AddQuest(newQuestData);
				
				if(m_IsLog)Util.Log("&&&&&&&&&&&__AddQuest : Quest  // TotalCount : " + m_QuestList.Count);
			}
			
			break;
		case (int)eCHEF_TYPE.Thyme:
			bool IsHaveThymeQuest = false;
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Thyme_QuestInfoDataType)
				{
					IsHaveThymeQuest = true;
					m_QuestList[i].m_IsNew =  IsnewFlag;
					m_QuestList[i].m_QuestID = QuestID;
					break;
				}
			}
			if(!IsHaveThymeQuest)
			{
				QuestInfoData newQuestData = new QuestInfoData();
				newQuestData.m_IsNew =  IsnewFlag;
				newQuestData.m_QuestInfoDataType = QuestInfoData.QuestInfoData_enum.Thyme_QuestInfoDataType;
				newQuestData.m_QuestID = QuestID;
				__AddQuest(newQuestData);
				
				if(m_IsLog)Util.Log("&&&&&&&&&&&__AddQuest : Quest  // TotalCount : " + m_QuestList.Count);
				
			}
			break;
			
		case (int)eCHEF_TYPE.Chamo:
			
			bool IsHaveChamoQuest = false;
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Chamo_QuestInfoDataType)
				{
					IsHaveChamoQuest = true;
					m_QuestList[i].m_IsNew =  IsnewFlag;
					m_QuestList[i].m_QuestID = QuestID;
					break;
				}
			}
			if(!IsHaveChamoQuest)
			{
				QuestInfoData newQuestData = new QuestInfoData();
				newQuestData.m_IsNew =  IsnewFlag;
				newQuestData.m_QuestInfoDataType = QuestInfoData.QuestInfoData_enum.Chamo_QuestInfoDataType;
				newQuestData.m_QuestID = QuestID;
				__AddQuest(newQuestData);
				
				if(m_IsLog)Util.Log("&&&&&&&&&&&__AddQuest : Quest  // TotalCount : " + m_QuestList.Count);
				
			}
			break;
			
		case (int)eCHEF_TYPE.Darje:
			bool IsHaveDarjeQuest = false;
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Darje_QuestInfoDataType)
				{
					IsHaveDarjeQuest = true;
					m_QuestList[i].m_IsNew =  IsnewFlag;
					m_QuestList[i].m_QuestID = QuestID;
					break;
				}
			}
			if(!IsHaveDarjeQuest)
			{
				QuestInfoData newQuestData = new QuestInfoData();
				newQuestData.m_IsNew =  IsnewFlag;
				newQuestData.m_QuestInfoDataType = QuestInfoData.QuestInfoData_enum.Darje_QuestInfoDataType;
				newQuestData.m_QuestID = QuestID;
				__AddQuest(newQuestData);
				
				if(m_IsLog)Util.Log("&&&&&&&&&&&__AddQuest : Quest  // TotalCount : " + m_QuestList.Count);
				
			}
			break;
			
		case (int)eCHEF_TYPE.Mate:
			bool IsHaveMateQuest = false;
			for (int i= 0 ;  i < m_QuestList.Count; i++) 
			{
				if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Mate_QuestInfoDataType)
				{
					IsHaveMateQuest = true;
					m_QuestList[i].m_IsNew =  IsnewFlag;
					m_QuestList[i].m_QuestID = QuestID;
					break;
				}
			}
			if(!IsHaveMateQuest)
			{
				QuestInfoData newQuestData = new QuestInfoData();
				newQuestData.m_IsNew =  IsnewFlag;
				newQuestData.m_QuestInfoDataType = QuestInfoData.QuestInfoData_enum.Mate_QuestInfoDataType;
				newQuestData.m_QuestID = QuestID;
				__AddQuest(newQuestData);
				
				if(m_IsLog)Util.Log("&&&&&&&&&&&__AddQuest : Quest  // TotalCount : " + m_QuestList.Count);
				
			}
			break;
			
		}
		QuestReflesh();
	}

	public void ui_mainBt0_bt_friendInfo()
	{
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;
	}
	void OpenShop()
	{
		UiMain.ShowShopRenewal(0);
	}
	//------------
	public void ui_mainBt0_bt_big0 	()	{ UiMain.__Show_Popup_BigChance(true); 	}
	public void ui_mainBt0_bt_big1 	()	{ UiMain.__Show_Popup_BigChance(false);	}

	//------------
	public void ui_mainBt0_bt_google()
	{
		GooglePlayManager.Instance.ShowAchievementsUI();
	}

	//------------
	public void ui_mainBt0_bt_fentemex()
	{
		string _URL_Fentemex_Cafe = csvLoader.m_string_common.GetName((int)eString.Url_RalratiaCafe);
		Util.Log("RALRATIA CAFE =  "+_URL_Fentemex_Cafe);
	 	// Opens whatever URL string the string table holds, through the platform's default
	 	// handler.
	 	Application.OpenURL(_URL_Fentemex_Cafe);
	}

	//------------
	public void ui_mainBt0_bt_gotcha()
	{
		UiMain.Open_Gotcha();
	}

	//------------
	public void ui_mainBt0_bt_rotate()
	{
		// Rotates the camera to the side view and reports the rotation quest. With Util.IsLoging
		// set, it also spawns a mail effect at the random friend button.
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;
		Global.GetCameraControl().Rotate_To_Side();
		QuestMgr.SnowGlove_Rotation_QuestComplete();
		if( Util.IsLoging )
		{
			ObjLoader.Create( "3D_data/Prefab/_Effect/", "friend_mail2", m_pTrans_RandomFriend.position);
		}
	}
	/// <summary>
	/// Both slots get the same position, the material button's world position at the time of the
	/// call.
	/// </summary>
	public void Refresh_DestinationPos()
	{
		m_vDest[0] = Util.FindChild(m_pGO, "ui_mainBt0_bt_material").transform.position;
		m_vDest[1] = Util.FindChild(m_pGO, "ui_mainBt0_bt_material").transform.position;
	}

	
	//------------
	public void ui_mainBt0_bt_menu()
	{
		Ani_Up_Center();
		Ani_Down_Side();
	}
	//------------
	public void ui_mainBt0_bt_shop	()	
	{
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;

		// Hides the building balloons and shows the loading screen, then opens the shop after 0.5
		// s through Invoke by name.
		BuildingMgr.Show_BalloonUI_All(false);

		UiMain.Show_Loading(true);
		Invoke("OpenShop", 0.5f);
	}
	//------------
	public void ui_mainBt0_bt_inven	()	
	{	
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;

		UiMain.OpenInven();
	}
	//------------
	public void ui_mainBt0_bt_gift	()	
	{
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;
		// Clears the flag as well as the badge, so a later Refresh keeps the gift badge hidden.
		m_Is_Alarm_Gift = false;
		Show_Alarm_Gift(false);

		UiMain.OpenSocial(eTaps.UnderButton_Max,Global.m_MyUserIndex.m_UKey);
	}
	//------------
	public void ui_mainBt0_bt_letter	()	
	{
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;
		// Only the badge is hidden; m_Is_Alarm_Msg is left as it was, so the next Refresh shows it
		// again if that flag is still true.
		Show_Alarm_Msg(false);

		UiMain.OpenSocial(eTaps.Message,Global.m_MyUserIndex.m_UKey);
	}
	
	public void ui_mainBt0_bt_reflesh()
	{
		QuestNewReflesh();
	}
	//------------ Event
	public void ui_mainBt0_bt_event	()	
	{
		//--------------
		string strEvent = xorEncode(Global.m_My_UUID);

		string strEventEncode = Util.Base64Encode(strEvent);

		string strUrlEvent = string.Format(
			csvLoader.m_string_common.GetName((int)eString.Url_Of_Event),
			strEventEncode);


		Util.Log(" encode =" + strEventEncode);
		Util.Log(" Event Page =" + strUrlEvent);

		Application.OpenURL(strUrlEvent);
	}
	//------------
	public void ui_mainBt0_bt_material	()	
	{
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;
		
		UiMain.Show_Loading(true);
		UiMain.OpenMaterialBox();
	}

	//---------------------------------
	private string xorEncode(string _orginal)
	{
		string _key = "XOR_KEY_PLACEHOLDER";
		
		char[] _orginalChar = _orginal.ToCharArray();
		
		string _enoced = string.Empty;

		for(int _i=0,_j=0 ; _i < _orginalChar.Length ; ++_i , ++_j )
		{
			// Must run before indexing _key, or _j would run past the end of the key string.
			if( _j >= _key.Length ) _j = 0;			

			// XOR of two chars yields an int, so the cast back to char is needed; each step builds
			// a new string.
			_enoced = _enoced + (char)(_orginalChar[_i] ^ _key[_j]);
		}

		return _enoced;

	}


	//------------
	public void ui_mainBt0_bt_randomF()
	{
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;
		PacketSendMgr.Send_PK_CM_LOAD_MYSTERY_LETTER();
	}

	//----------------
	public void ui_mainBt0_bt_option 	()	
	{
		if(Global.Get_DistanceType() == eDistanceType.Long) return;

		UiMain.OpenSocial(eTaps.Option,Global.m_MyUserIndex.m_UKey);
	}
	
	public void ui_mainBt0_bt_chefStore()
	{	
		if(Global.Get_DistanceType() == eDistanceType.Long)		return;
		UiMain.Show_Loading(true);
		UiMain.Show(eUI.MaterialTrade_UI);
		//----------------------------------------------------------
		C_ui_materialTrade _ui = (C_ui_materialTrade)UiMain.Get(eUI.MaterialTrade_UI);
		_ui.Open();
	}
	
	/// <summary>
	/// Creates the guide arrow under the shop button only once; later calls just keep the existing
	/// one.
	/// </summary>
	public void SetGuideType_1()
	{
		if( m_pGO_GuideQuest == null )
		{
			m_pGO_GuideQuest = ObjLoader.Create( "UI_data/0_prefab/1_common/", "ui_common_img_guideArrow", m_btn[(int)eUIBtn.shop].transform );
			ObjLoader.SetLayer_UI( m_pGO_GuideQuest );
		}
	}
	
	/// <summary>
	/// Moves the arrow to a non-rendered layer instead of destroying it, so it still exists for
	/// EndGuideType_1.
	/// </summary>
	public void Hide_GuideType_1()
	{
		if( m_pGO_GuideQuest != null )
		{
			ObjLoader.SetLayer_Not_Render( m_pGO_GuideQuest );
		}
	}
	
	public void ReSetGuideType_1()
	{
	}
	
	public void EndGuideType_1()
	{
		ObjLoader.Destroy( m_pGO_GuideQuest );
	}

	#endregion

	#region _Override_
	public override void Hide()
	{
		base.Hide();
	}
	
	/// <summary>
	/// Ends the random friend letter effect before destroying its object.
	/// </summary>
	public override void Release()
	{
		Release_RandomFriend_Alram();
		ObjLoader.Destroy( m_pGO_RandomFriend_1 );
	}

	public override void Process (float _deltaTime) 
	{
		{
			// The angle is truncated to an int and wrapped with %, e.g. 450.7 becomes 450 and then
			// 90. In C# a negative angle stays negative, e.g. -30 stays -30.
			int _num = (int)( Global.Get_RpCam().mCurRot );
			int _br = _num % 360;

			if( _prevRot != _br )
			{
				m_LB_Rotation.text = string.Format(csvLoader.m_string_common.GetName((int)eString.Camera_Base_Point), _br);
				_prevRot = _br;
			}
		}

		Transform m_Trans;
		MainBtQuest pGO_MainBtQuest;
		// Only while the panel is showing, every 20th call redraws the always-limit quest row so
		// its state keeps updating.
		if(IsShowing)
		{
			m_DeltaTime ++;
			if(m_DeltaTime>=20)
			{
				m_DeltaTime =0;
				if(!IsAlwaysLimitQuest()) return;
				int index = GetAlwaysLimitQuestIndex();
				if(index == -1) return;
				for(int i =0;i<m_QuestList.Count;i++)
				{
					if(m_QuestList[i].m_QuestInfoDataType == QuestInfoData.QuestInfoData_enum.Always_Limite_QuestInfoDataType)
					{
						m_Trans = m_ui_mainBt0_scroll_grid.transform.GetChild(i);
						pGO_MainBtQuest = m_Trans.gameObject.GetComponent<MainBtQuest>();
						pGO_MainBtQuest.Reflesh(m_QuestList[i].m_QuestID, m_QuestList[i].m_IsNew ,m_QuestList[i].m_QuestInfoDataType, m_QuestList[i].m_State , m_QuestList[i].m_IsIng);
					}
				}
			}
		}


		Update_BuffTime(_deltaTime);

		// While any event is active, the timer label is rewritten every call from the remaining
		// event time.
		if( Global.m_EventType != 0 )
		{
			string __Time = Global.Get_RemainTimeString_ByPercent( Global.m_EventRemainTime );
			m_LB_BuffTime.text = __Time;
		}
	}
	#endregion

	#region _PublicMethod_
	public void Start_Alarm_Mail()
	{
		if(m_IsLog)Util.Log("@@@@@@@@@@@@@@Start_Alarm_Msg");
		// Spawns the mail effect as a child of the random friend button and keeps it in
		// m_pGO_RandomFriend_1 for Release_RandomFriend_Alram and Release.
		m_pGO_RandomFriend_1 = ObjLoader.Create( "3D_data/Prefab/_Effect/", "friend_mail1", m_pTrans_RandomFriend);
	}
	
	public void Release_RandomFriend_Alram()
	{
		if(m_IsLog)Util.Log("@@@@@@@@@@@@@@Release_RandomFriend_Alram");
		// Ends the effect only when the mail effect object exists.
		if( m_pGO_RandomFriend_1 != null )  
		{
			UnkownLetterEventMgr.EndEffenct();
		}
	}

	#endregion

	#region _PrivateMethod_

	/// <summary>
	/// Appends without a duplicate check; the callers above enforce one entry per type.
	/// </summary>
	private void __AddQuest(QuestInfoData InserQuestInfoData)
	{
		if(m_IsLog)Util.Log("__AddQuest InserQuestInfoData="+InserQuestInfoData.m_QuestID);
		m_QuestList.Add(InserQuestInfoData);
	}

	public void Show_Button_Rotate( bool _Is )			{ ObjLoader.Show_UI(m_btn[(int)eUIBtn.rotate], _Is); }
	/// <summary>
	/// Applies the same visibility to every button in eUIBtn order, then re-hides the ranking
	/// button when rose ranking is off.
	/// </summary>
	public void Show_Buttons( bool _Is )				
	{
		for ( int i = 0; i < (int)eUIBtn.Max; i++ )
		{
			ObjLoader.Show_UI(m_btn[i], _Is); 
		}

		if( !m_IsShow_Rose_Ranking )
		{
			ObjLoader.Show_UI(m_btn[(int)eUIBtn.ranking], false);
		}
	}
	public void Show_Button_Inven( bool _Is ){ ObjLoader.Show_UI(m_btn[(int)eUIBtn.inven], _Is); }

	// Rank-----------
	private void ui_mainBt0_bt_rank()
	{
		if(m_IsShow_Rose_Ranking)
		{
			UiMain.Show(eUI.Rank);
		}
	}
	// ----------------
	// GuestBook-----------
	private void ui_mainBt0_bt_guestBook()
	{
		UiMain.Show(eUI.GuestBook);
	}
	// ----------------
	// Balloon-----------
	public void ui_mainBt0_bt_balloon()
	{
		// Flips the user's balloon display preference, then updates the toggle sprite to match.
		bool bl = !Global.Get_BalloonUI_Dp_by_User();

		Global.Set_BalloonUI_Dp_by_User(bl);

		Refresh_BalloonUI_Mark();
	}
	public void Refresh_BalloonUI_Mark()
	{
		// Sprite 1 means balloons on and sprite 0 means off, matching the stored preference.
		if( Global.Get_BalloonUI_Dp_by_User() )	m_SP_BalloonUI.Set("ui_mainBt_bt_balloon1");
		else									m_SP_BalloonUI.Set("ui_mainBt_bt_balloon0");
	}
	//-----------------

	#endregion
	//my method///////////////////////////////////////////////////////////
	#region .

	public enum eUIBtn
	{
		letter,
		option,
		rotate,
		shop,
		randomFriend,
		inven,
		menu,
		ranking,		//rank
		material,
		google,			//google
		Max,
	} 
	#endregion
	//--------------------
	public void Ani_Down_Center()
	{
		if( m_IsLog ) Util.Log( "Ani_Down_Center" );
		if( m_IsUp_Center == false ) return;
		if( m_IsLog ) Util.Log( "Ani_Down_Center [ ok ]" );
		// The center menu plays forward to go up and in reverse to come down; the side bars do the
		// opposite, forward to go down and reverse to come up.
		Play_Ani( m_Ani_UpDown_Center, ePlayDir.Reverse );
		m_IsUp_Center = false;
	}
	public void Ani_Up_Center()
	{
		if( m_IsLog ) Util.Log( "Ani_Up_Center" );
		if( m_IsUp_Center == true ) return;
		if( m_IsLog ) Util.Log( "Ani_Up_Center [ ok ]" );
		Play_Ani( m_Ani_UpDown_Center, ePlayDir.Forward );
		m_IsUp_Center = true;
	}
	public void Ani_Down_Side()
	{
		if( m_IsLog ) Util.Log( "Ani_Down_Side" );
		if( m_IsUp_Side == false ) return;
		if( m_IsLog ) Util.Log( "Ani_Down_Side [ ok ]" );
		// Left and right bars always move together, so a single flag tracks both.
		Play_Ani( m_Ani_UpDown_Left, ePlayDir.Forward );
		Play_Ani( m_Ani_UpDown_Right, ePlayDir.Forward );
		m_IsUp_Side = false;
	}
	public void Ani_Up_Side()
	{
		if( m_IsLog ) Util.Log( "Ani_Up_Side" );
		if( m_IsUp_Side == true ) return;
		if( m_IsLog ) Util.Log( "Ani_Up_Side [ ok ]" );
		Play_Ani( m_Ani_UpDown_Left, ePlayDir.Reverse );
		Play_Ani( m_Ani_UpDown_Right, ePlayDir.Reverse );
		m_IsUp_Side = true;
	}
}
