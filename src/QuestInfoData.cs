/*
 * Holds one quest entry's type, id and flags, plus a comparer that orders entries by the numeric
 * value of their type.
 */
using System.Collections.Generic;

public class QuestInfoData
{
    public enum QuestInfoData_enum
    {
        Always_Limite_QuestInfoDataType,
        Sage_QuestInfoDataType,
        Thyme_QuestInfoDataType,
        Chamo_QuestInfoDataType,
        Darje_QuestInfoDataType,
        Mate_QuestInfoDataType,
        Max_QuestInfoDataType,
        TimeLimit_Constant_Quest = Always_Limite_QuestInfoDataType,	// MainBtQuest's name for it
    }

    public QuestInfoData_enum m_QuestInfoDataType;
    public bool m_IsNew;
    public bool m_IsIng;
    public int m_QuestID;
    public TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State m_State;

    public void Init()
    {
        m_State = TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.None_TimeLimit_Constant_State;
        // Max_QuestInfoDataType marks an unset type and sorts after every real type. m_QuestID is
        // left unchanged by Init.
        m_QuestInfoDataType = QuestInfoData_enum.Max_QuestInfoDataType;
        m_IsNew = false;
        m_IsIng = false;
    }
}

public class ComparerOfQuestInfoDataByDisplay_No : IComparer<QuestInfoData>
{
    public int Compare(QuestInfoData x, QuestInfoData y)
    {
        if(x.m_QuestInfoDataType < y.m_QuestInfoDataType)
        {
            return -1;
        }
        // Ties return 0 and List.Sort is not stable, so entries of the same type may come out in
        // any order.
        if(x.m_QuestInfoDataType == y.m_QuestInfoDataType)
        {
            return 0;
        }
        return 1;
    }
}
