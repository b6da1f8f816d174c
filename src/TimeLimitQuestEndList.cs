using UnityEngine;

/// <summary>
/// A finished time-limited quest waiting for its end notice (TimeLimit_Constant_QuestMgr.m_EndList).
/// </summary>
public class TimeLimitQuestEndList
{
	public int m_QuestID;
}
