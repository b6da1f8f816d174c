using UnityEngine;

/// <summary>
/// Time-limited quest window (ui_multiQuest) over TimeLimit_Constant_QuestMgr: a main quest with
/// up to three sub-quests and a running time. It shows the quest (Open), offers to start one that
/// is not active yet (TestOpen_NotActive_TimeLimit_Quest), and hands out the reward of a finished
/// sub-quest or of the main quest (StartEnd_TimeLimit_Constant_QuestState).
/// </summary>
public class C_ui_multiQuest : UiBase
{
	enum eMode
	{
		Info,
		NotActive,
		End,
	}

	const int MAX_SUB = 3;

	#region MEMBER_VARIABLES
	UILabel m_LB_Data;
	UILabel m_LB_Time;

	GameObject[] m_GO_Sub = new GameObject[MAX_SUB];
	UILabel[] m_LB_SubData = new UILabel[MAX_SUB];
	UILabel[] m_LB_SubCount = new UILabel[MAX_SUB];
	GameObject[] m_Bt_SubCandy = new GameObject[MAX_SUB];

	GameObject m_Bt_Start;
	GameObject m_Bt_Ok;

	eMode m_Mode;
	int m_EndQuestID;
	float m_TimeCheck;
	#endregion

	#region BASIC_FUNCTION
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_Data = Util.FindChild(m_pGO, "ui_multiQuest_txt_data").GetComponent<UILabel>();
		m_LB_Time = Util.FindChild(m_pGO, "ui_multiQuest_txt_time").GetComponent<UILabel>();

		for (int i = 0; i < MAX_SUB; i++)
		{
			m_GO_Sub[i] = Util.FindChild(m_pGO, "ui_multiQuest_quest" + i);
			m_LB_SubData[i] = Util.FindChild(m_pGO, "ui_multiQuest_txt_quest" + i).GetComponent<UILabel>();
			m_LB_SubCount[i] = Util.FindChild(m_pGO, "ui_multiQuest_txt_count" + i).GetComponent<UILabel>();
			m_Bt_SubCandy[i] = Util.FindChild(m_pGO, "ui_multiQuest_bt_candy" + i);
		}

		m_Bt_Start = Util.FindChild(m_pGO, "ui_multiQuest_bt_start");
		m_Bt_Ok = Util.FindChild(m_pGO, "ui_multiQuest_bt_ok");

		Initialize_text(m_pGO, "ui_multiQuest_txt_ok", 70000235);

		ObjLoader.SetInvoke(m_pGO.transform);
	}

	/// <summary>
	/// The remaining time, once a second while the quest runs (started, main state 1); past its end
	/// GetTime reports the time-out and moves to the time-over state, so that is sent once.
	/// </summary>
	public override void Process(float _deltaTime)
	{
		if (m_Mode != eMode.Info)
			return;

		m_TimeCheck += _deltaTime;
		if (m_TimeCheck < 1.0f)
			return;
		m_TimeCheck = 0.0f;

		if (TimeLimit_Constant_QuestMgr.m_MainQuestState == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.PLAY
			&& TimeLimit_Constant_QuestMgr.m_State != TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Timeover_TimeLimit_Constant_State)
			m_LB_Time.text = TimeLimit_Constant_QuestMgr.GetTime();
	}

	public override void Show()
	{
		base.Show();
		GuestMgr.Hide_All();
		BuildingMgr.GuideShow(false);
	}

	public override void Hide()
	{
		base.Hide();
		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow(true);
	}
	#endregion

	#region USER_DEFINE
	/// <summary>
	/// The quest that runs: its talk, the time left and each sub-quest's count.
	/// </summary>
	public void Open()
	{
		m_Mode = eMode.Info;

		D_always_Limit_quest_attribute._Data pMain = csvLoader.m_always_Limit_quest_attribute.GetData(TimeLimit_Constant_QuestMgr.m_MainQuestID);
		m_LB_Data.text = pMain == null ? string.Empty : Get_QuestText(pMain.m_Step_Ing_String_ID);
		m_LB_Time.text = TimeLimit_Constant_QuestMgr.GetTime();

		Refresh_Sub(TimeLimit_Constant_QuestMgr.m_SubQuestID_1, TimeLimit_Constant_QuestMgr.m_SubQuestState_1, TimeLimit_Constant_QuestMgr.m_SubQuestCount_1, 0);
		Refresh_Sub(TimeLimit_Constant_QuestMgr.m_SubQuestID_2, TimeLimit_Constant_QuestMgr.m_SubQuestState_2, TimeLimit_Constant_QuestMgr.m_SubQuestCount_2, 1);
		Refresh_Sub(TimeLimit_Constant_QuestMgr.m_SubQuestID_3, TimeLimit_Constant_QuestMgr.m_SubQuestState_3, TimeLimit_Constant_QuestMgr.m_SubQuestCount_3, 2);

		ObjLoader.Show_UI(m_LB_Time.gameObject, true);
		ObjLoader.Show_UI(m_Bt_Start, false);
		ObjLoader.Show_UI(m_Bt_Ok, true);
	}

	/// <summary>
	/// A quest handed out but not started (main state 0): its start talk and the start button.
	/// </summary>
	public void TestOpen_NotActive_TimeLimit_Quest()
	{
		m_Mode = eMode.NotActive;

		D_always_Limit_quest_attribute._Data pMain = csvLoader.m_always_Limit_quest_attribute.GetData(TimeLimit_Constant_QuestMgr.m_MainQuestID);
		m_LB_Data.text = pMain == null ? string.Empty : Get_QuestText(pMain.m_Step_Start_String_ID_01);

		Refresh_Sub(TimeLimit_Constant_QuestMgr.m_SubQuestID_1, 0, 0, 0);
		Refresh_Sub(TimeLimit_Constant_QuestMgr.m_SubQuestID_2, 0, 0, 1);
		Refresh_Sub(TimeLimit_Constant_QuestMgr.m_SubQuestID_3, 0, 0, 2);

		ObjLoader.Show_UI(m_LB_Time.gameObject, false);
		ObjLoader.Show_UI(m_Bt_Start, pMain != null);
		ObjLoader.Show_UI(m_Bt_Ok, false);
	}

	/// <summary>
	/// A finished quest from the end list: the main quest when QuestID is it, else one sub-quest.
	/// OK collects its reward.
	/// </summary>
	public void StartEnd_TimeLimit_Constant_QuestState(int QuestID)
	{
		m_Mode = eMode.End;
		m_EndQuestID = QuestID;

		string _Text = string.Empty;
		if (QuestID == TimeLimit_Constant_QuestMgr.m_MainQuestID)
		{
			D_always_Limit_quest_attribute._Data pMain = csvLoader.m_always_Limit_quest_attribute.GetData(QuestID);
			if (pMain != null)
				_Text = Get_QuestText(pMain.m_Step_End_String_ID);
		}
		else
		{
			D_always_Limit_questList_attribute._Data pSub = csvLoader.m_always_Limit_questList_attribute.GetData(QuestID);
			if (pSub != null)
				_Text = Get_QuestText(pSub.m_Step_End_String_ID);
		}
		m_LB_Data.text = _Text;

		for (int i = 0; i < MAX_SUB; i++)
		{
			ObjLoader.Show_UI(m_GO_Sub[i], false);
		}
		ObjLoader.Show_UI(m_LB_Time.gameObject, false);
		ObjLoader.Show_UI(m_Bt_Start, false);
		ObjLoader.Show_UI(m_Bt_Ok, true);
	}

	void Refresh_Sub(int _QuestID, byte _State, int _Count, int _Index)
	{
		D_always_Limit_questList_attribute._Data pSub = null;
		if (_QuestID != 0)
			pSub = csvLoader.m_always_Limit_questList_attribute.GetData(_QuestID);

		if (pSub == null)
		{
			ObjLoader.Show_UI(m_GO_Sub[_Index], false);
			return;
		}

		ObjLoader.Show_UI(m_GO_Sub[_Index], true);
		m_LB_SubData[_Index].text = Get_QuestText(pSub.m_Condition_Stirng_ID);
		m_LB_SubCount[_Index].text = _Count + "/" + pSub.m_Misson_Value;

		// The candy pass is offered while the sub-quest runs (state 1) and its row allows it.
		bool _IsPass = m_Mode == eMode.Info && _State == 1 && pSub.m_Pass_Check == 1;
		ObjLoader.Show_UI(m_Bt_SubCandy[_Index], _IsPass);
	}

	static string Get_QuestText(int _StringID)
	{
		if (_StringID == 0)
			return string.Empty;

		D_string_quest._Data pString = csvLoader.m_string_quest.GetData(_StringID);
		if (pString == null)
			return string.Empty;
		return pString.Desc;
	}

	int Get_SubQuestID(int _Index)
	{
		switch (_Index)
		{
			case 0: return TimeLimit_Constant_QuestMgr.m_SubQuestID_1;
			case 1: return TimeLimit_Constant_QuestMgr.m_SubQuestID_2;
			case 2: return TimeLimit_Constant_QuestMgr.m_SubQuestID_3;
		}
		return 0;
	}

	/// <summary>
	/// Ends a running sub-quest for candy; the answer queues its end (PK_MC_USE_CANDY_END_ALWAYS_QUEST).
	/// </summary>
	void Pass_SubQuest(int _Index)
	{
		int _QuestID = Get_SubQuestID(_Index);
		if (_QuestID == 0)
			return;

		Hide();
		PacketSendMgr.Send_PK_CM_USE_CANDY_END_ALWAYS_QUEST(_QuestID, 2);
	}
	#endregion

	#region OTHER_FUNCTION
	/// <summary>
	/// Starts the quest: the answer (PLAY) sets its times and states.
	/// </summary>
	public void ui_multiQuest_bt_start()
	{
		Hide();
		PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, TimeLimit_Constant_QuestMgr.m_MainQuestID, 1);
	}

	public void ui_multiQuest_bt_ok()
	{
		Hide();

		if (m_Mode != eMode.End)
			return;

		if (m_EndQuestID == TimeLimit_Constant_QuestMgr.m_MainQuestID)
		{
			// The main quest is over (state 3) and waits for the next one; the answer sets the
			// times.
			TimeLimit_Constant_QuestMgr.SetQuestState(0, 3);
			TimeLimit_Constant_QuestMgr.m_State = TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complet_TimeLimit_Constant_State;
			PacketSendMgr.Send_PK_CM_COMPLETE_ALWAYS_QUEST(1, m_EndQuestID);
		}
		else
		{
			// A collected sub-quest is complete (state 3); once all are, the answer opens the main
			// quest's end (IsCompleteSubQuest).
			TimeLimit_Constant_QuestMgr.SetQuestID_B(m_EndQuestID, 3);
			PacketSendMgr.Send_PK_CM_COMPLETE_ALWAYS_QUEST(0, m_EndQuestID);
		}
	}

	public void ui_multiQuest_bt_candy0()
	{
		Pass_SubQuest(0);
	}

	public void ui_multiQuest_bt_candy1()
	{
		Pass_SubQuest(1);
	}

	public void ui_multiQuest_bt_candy2()
	{
		Pass_SubQuest(2);
	}

	public void ui_multiQuest_bt_end()
	{
		Hide();
	}
	#endregion
}
