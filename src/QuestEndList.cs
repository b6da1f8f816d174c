/*
 * Pairs a quest ID with a completion flag; the empty constructor leaves them at 0 and false.
 */
using UnityEngine;

public class QuestEndList
{
	public int m_QuestID;
	public bool m_IsComplete;

	public QuestEndList()
	{
	
	}
}
