/*
 * Holds one quest slot's state: the held quest ID, its progress state, an earlier quest ID,
 * mission details copied from the quest table, and the running mission count. SetHaveQuestID
 * reloads mission type, ID and target from the table unless the new state is None, and in every
 * case resets the count to 0. SetHaveQuestState changes only the state and keeps mission data and
 * count. Init zeroes every field and sets the state to None.
 */
using UnityEngine;

public class QuestData
{
    public enum HaveQuestState
    {
        HaveQuest_StandBy_State = (int)eDefine.HaveQuest_StandBy_State, 
        HaveQuest_Progress_State = (int)eDefine.HaveQuest_Progress_State,
        HaveQuest_End_State = (int)eDefine.HaveQuest_End_State,
        HaveQuest_End_Complete_State = (int)eDefine.HaveQuest_End_Complete_State,
        /// <summary>
        /// None is fixed at 4, while the other four values take their numbers from eDefine.
        /// </summary>
        HaveQuest_None = 4,
    }


	//내가 가진 퀘스트 ID
	private int m_HaveQuestID;
	//내가 가진 퀘스트의 상태(

	private HaveQuestState m_HaveQuestState;
	
	//부활 퀘스트 ID
	private int m_OldQuestID;


    public byte m_HaveMisson_Type;
    public int m_HaveMisson_ID;
    private int m_HaveMisson_Value;
    private int m_Current_Misson_Value;
	
	public QuestData()
	{
	}
	
	//변수 초기화
	public	void	Init()
	{
		m_HaveQuestID = 0;
		m_HaveQuestState = HaveQuestState.HaveQuest_None;
		m_OldQuestID = 0;

		m_HaveMisson_Type = 0;
		m_HaveMisson_ID = 0;
		m_HaveMisson_Value = 0;
		m_Current_Misson_Value = 0;
	}
	
	public void SetCurrent_Mission_Value(int _Current_Misson_Value)
	{
		m_Current_Misson_Value = _Current_Misson_Value;
	}

	/// <summary>
	/// The count has no upper bound here and can pass the mission target held in
	/// m_HaveMisson_Value. A negative argument lowers it.
	/// </summary>
	public int AddCurrent_Mission_Value(int _AddValue)
	{
		m_Current_Misson_Value	+= _AddValue;
		return	m_Current_Misson_Value;
	}

	public int AddCurrent_Mission_Value()
	{
		m_Current_Misson_Value++;
		return	m_Current_Misson_Value;
	}

	public int GetCurrent_Mission_Value()
	{
		return m_Current_Misson_Value;
	}

	public int GetHaveMisson_Value()
	{
		return m_HaveMisson_Value;
	}

	//퀘스트 셋팅(퀘스트 완료됐을때 서버에 등록하면서)
	public void SetHaveQuestID(int _HaveQuestID, HaveQuestState _HaveQuestState)
	{
		m_HaveQuestID = _HaveQuestID;
		m_HaveQuestState = _HaveQuestState;
		// With state None, the mission fields are zeroed and no table row is read, so ID 0 is fine
		// in that case.
		if (_HaveQuestState == HaveQuestState.HaveQuest_None)
		{
			m_HaveMisson_Type = 0;
			m_HaveMisson_ID = 0;
			m_HaveMisson_Value = 0;
		}
		else
		{
			// For any other state, the quest table row for this ID supplies mission type, mission
			// ID and target value.
			D_quest_attribute._Data _QuestData = csvLoader.m_quest_attribute.GetData(_HaveQuestID);
			m_HaveMisson_Type = _QuestData.Misson_Type;
			m_HaveMisson_ID = _QuestData.Misson_ID;
			m_HaveMisson_Value = _QuestData.Misson_Value;
		}
		// The count resets even when the same quest ID is set again.
		m_Current_Misson_Value = 0;
	}

	//퀘스트 반환
	public int GetHaveQuestID()
	{
		return m_HaveQuestID;
	}

	//퀘스트 상태 반환
    public HaveQuestState GetHaveQuestState()
	{
		return m_HaveQuestState;
	}

	//퀘스트 상태 셋팅
    public void SetHaveQuestState(HaveQuestState _HaveQuestState)
	{
		m_HaveQuestState = _HaveQuestState;
	}


	//부활 퀘스트 반환
	public int GetOldQuestID()
	{
		return m_OldQuestID;
	}
	
	//부활 퀘스트 셋팅
	public void SetOldQuestID(int _OldQuestID)
	{
		m_OldQuestID = _OldQuestID;
	}
}
