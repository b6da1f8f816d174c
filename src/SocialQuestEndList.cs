/*
 * Holds one public quest ID, m_QuestID, and no other members.
 */
using UnityEngine;

public class SocialQuestEndList
{
	public int m_QuestID;
}
