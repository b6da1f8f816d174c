using UnityEngine;

/// <summary>
/// Named NPC walking in the house: the quest characters (Sage, Thyme, Chamo, Darje, Mate), the
/// time-limited quest character and the manager Ceylon. It is never seated, carries a quest
/// balloon, and a tap on it or its balloon opens what it stands for.
/// </summary>
public class Guest_Special : Guest
{
	const int ID_MANAGER = 10000000;		// Ceylon; hired managers are 10000000..10000009
	const int ID_ALWAYS_QUEST = 20000010;	// time-limited quest character

	Guest_Icon m_Icon = new Guest_Icon();

	//===================================================
	public override void Create(int _id, bool IsUpgrade)
	{
		m_ID = _id;
		// The model is the prefab named after the id; the manager's model changes with BuyCash.
		m_UID = _id;
		m_IsWorking = true;		// never picked for events or seats

		Load_Model();
		SetIsManager(_id >= ID_MANAGER && _id < ID_MANAGER + 10);

		m_Icon.Create(this);
	}

	void Load_Model()
	{
		m_GO = ObjLoader.Create("3D_data/Prefab/_Cha/", m_UID.ToString(), GuestMgr.m_ParentTransform);
		m_pAni = m_GO.transform.GetChild(0).animation;
		m_Movement = m_GO.GetComponent<GuestMove>();
		m_Movement.Initialize(this);
	}

	public override bool IsInviteAble()
	{
		return false;
	}

	public void SetQuestState(Guest_Icon.QuestState _State)
	{
		m_Icon.SetState(_State);
	}

	/// <summary>
	/// The manager's earnings were collected: a sparkle over him.
	/// </summary>
	public void SetComplete(bool _IsComplete)
	{
		if (_IsComplete && m_GO != null)
		{
			Refresh_Effect();
		}
	}

	/// <summary>
	/// A manager was bought: Ceylon takes the new manager's model where he stands.
	/// </summary>
	public override void BuyCash()
	{
		int _ManagerID = Global.m_MyManagerInfo.GetManager_ID();
		if (_ManagerID == m_UID)
		{
			return;
		}

		Point _Index = m_Index;
		base.Release();

		m_UID = _ManagerID;
		Load_Model();
		SetIndex(_Index);
		SetState(eState.Walk);
		Refresh_Effect();
		Show(GuestMgr.m_IsShow);
	}

	public override void Show(bool _IsShow)
	{
		if (m_NotShow == true)
			return;

		base.Show(_IsShow);
		m_Icon.Show(_IsShow);
	}

	public override void Refresh_UIPos()
	{
		if (false == Global.Get_BalloonUI_Dp_by_User())
			return;

		if (0 == Global.Is_Show_BalloonUI)
			return;

		Refresh_UIPos_Force();
		m_Icon.Refresh_Pos(m_vUIPos);
	}

	/// <summary>
	/// In the own house: the manager opens the manager window, the time-limited quest character
	/// its quest window, and a quest character its quest by the quest's state (new, in progress or
	/// ended). Nothing in a friend's house.
	/// </summary>
	public override void Click()
	{
		if (Util.IsLoging) Util.Log("== Click Guest Special == " + m_ID);

		if (Global.Get_IsMyHouse() == false)
			return;

		if (m_IsManager)
		{
			UiMain.Show_Manager(true);
			return;
		}

		if (m_ID == ID_ALWAYS_QUEST)
		{
			// A quest handed out but not started offers its start; a running one shows its window.
			if (TimeLimit_Constant_QuestMgr.m_MainQuestState == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.CANCEL)
				UiMain.OpenTestOpen_NotActive_TimeLimit_Quest();
			else if (TimeLimit_Constant_QuestMgr.m_MainQuestState == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.PLAY)
				UiMain.OpenAlway_Limit_Quest();
			return;
		}

		// QuestMgr's slots: Chamo 0, Darje 1, Sage 2, Thyme 3, Mate 4 (GuestMgr.ChangeQuest).
		QuestData _Data = null;
		int _Slot = 0;
		switch (m_ID)
		{
		case 20000006:	_Data = QuestMgr.m_Chamo;	_Slot = 0;	break;
		case 20000008:	_Data = QuestMgr.m_Darje;	_Slot = 1;	break;
		case 20000009:	_Data = QuestMgr.m_Sage;	_Slot = 2;	break;
		case 20000005:	_Data = QuestMgr.m_Thyme;	_Slot = 3;	break;
		case 20000004:	_Data = QuestMgr.m_Mate;	_Slot = 4;	break;
		}
		if (_Data == null)
			return;

		switch (_Data.GetHaveQuestState())
		{
		case QuestData.HaveQuestState.HaveQuest_StandBy_State:
			UiMain.Show_Quest(_Data.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_First);
			break;
		case QuestData.HaveQuestState.HaveQuest_Progress_State:
			UiMain.Show_Quest(_Data.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_Ing);
			break;
		case QuestData.HaveQuestState.HaveQuest_End_State:
			QuestMgr.End(_Slot);
			break;
		}
	}

	public override void Release()
	{
		base.Release();
		m_Icon.Release();
	}
}
