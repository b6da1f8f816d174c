/*
 * Keeps a local copy of quest IDs and mission counts in six slots. The values are taken from the
 * quest manager's five scenario quests and written out through SaveMgr. The slots start null, so
 * _Init must run before either private method reads the array. _InitProcess calls _Init first,
 * then compares the stored user key and the first slot's quest with the live quest state.
 */
using UnityEngine;

public class LocalQuestData
{
	public int m_QuestID;
	public int m_CurrentCount;


	public int m_QuestID_A;
	public int m_CurrentCount_A;

	public int m_QuestID_B;
	public int m_CurrentCount_B;


	public int m_QuestID_C;
	public int m_CurrentCount_C;

	public LocalQuestData()
	{
	
	}
	
	public void	AllClear()
	{
		m_QuestID = 0;
		m_CurrentCount = 0;
		m_QuestID_A = 0;
		m_CurrentCount_A = 0;
		m_QuestID_B = 0;
		m_CurrentCount_B = 0;
		m_QuestID_C = 0;
		m_CurrentCount_C = 0;
	}
}

public static class LocalQuestMgr
{
    /// <summary>
    /// Six slots are allocated, but the capture step fills only indexes 0 to 4, so slot 5 stays
    /// cleared.
    /// </summary>
    public static LocalQuestData[] m_LocalQuestData = new LocalQuestData[6];

    private static bool m_IsInit = false;
    /// <summary>
    /// Compared in _InitProcess with the logged-in user's key. It stays 0 until something assigns
    /// it.
    /// </summary>
    public	static	int			m_Key = 0;

	public static void _Init()
	{
		// Because of this guard, later calls keep the existing slot data instead of replacing it
		// with fresh cleared objects.
		if(m_IsInit == false)
		{
			m_IsInit = true;
            m_LocalQuestData[0] = new LocalQuestData();
            m_LocalQuestData[0].AllClear();
            m_LocalQuestData[1] = new LocalQuestData ();
            m_LocalQuestData[1].AllClear ();
            m_LocalQuestData[2] = new LocalQuestData ();
            m_LocalQuestData[2].AllClear ();
            m_LocalQuestData[3] = new LocalQuestData ();
            m_LocalQuestData[3].AllClear ();
            m_LocalQuestData[4] = new LocalQuestData ();
            m_LocalQuestData[4].AllClear ();
            m_LocalQuestData[5] = new LocalQuestData ();
            m_LocalQuestData[5].AllClear ();
		}
	}

	/// <summary>
	/// Copies each scenario quest's ID and current mission count into slots 0 to 4 in a fixed order
	/// (Sage, Thyme, Chamo, Darje, Mate), then saves. The slots must already exist, so _Init has to
	/// have run first.
	/// </summary>
	private static void _Client_byServer_Quest()
	{
        m_LocalQuestData[0].m_QuestID = QuestMgr.m_Sage.GetHaveQuestID();
        m_LocalQuestData[0].m_CurrentCount = QuestMgr.m_Sage.GetCurrent_Mission_Value();

        m_LocalQuestData[1].m_QuestID = QuestMgr.m_Thyme.GetHaveQuestID();
        m_LocalQuestData[1].m_CurrentCount = QuestMgr.m_Thyme.GetCurrent_Mission_Value();

        m_LocalQuestData[2].m_QuestID = QuestMgr.m_Chamo.GetHaveQuestID();
        m_LocalQuestData[2].m_CurrentCount = QuestMgr.m_Chamo.GetCurrent_Mission_Value();

        m_LocalQuestData[3].m_QuestID = QuestMgr.m_Darje.GetHaveQuestID();
        m_LocalQuestData[3].m_CurrentCount = QuestMgr.m_Darje.GetCurrent_Mission_Value();

        m_LocalQuestData[4].m_QuestID = QuestMgr.m_Mate.GetHaveQuestID();
        m_LocalQuestData[4].m_CurrentCount = QuestMgr.m_Mate.GetCurrent_Mission_Value();
		SaveMgr.Save();
	}

	private static void _InitProcess()
	{
		bool bRet = false;
		_Init();

		// bRet becomes true in three cases: the user key differs, the first slot holds a different
		// quest than Sage, or Sage's quest is no longer in the progress state.
		if(Global.m_MyUserIndex.m_UKey != m_Key)
			bRet = true;
        else if (m_LocalQuestData[0].m_QuestID == QuestMgr.m_Sage.GetHaveQuestID())
		{

            if (QuestMgr.m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
            {
            }
			else
				bRet = true;
		}
		else
			bRet = true;
	}
}
