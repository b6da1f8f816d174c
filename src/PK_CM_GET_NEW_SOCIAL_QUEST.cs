/*
 * Request packet with protocol 233 for a new social quest. Send copies the friend key, sex and
 * four quest ids into cIngQuest and then writes the user index followed by cIngQuest.
 */
using UnityEngine;
 
public class PK_CM_GET_NEW_SOCIAL_QUEST : PACKET 
{
	public CUserIndex cUserIdx;
    public CSocial_LimitQuest cIngQuest;
	
	public PK_CM_GET_NEW_SOCIAL_QUEST()
	{
		ptcl = 233;
		cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
        // One cIngQuest is reused, so each Send overwrites the values from the previous one.
        cIngQuest = new CSocial_LimitQuest();
	}
	
	public void Send(int FriendKey, byte Sex, int MainQuest, int SubQuest_A, int SubQuest_B, int SubQuest_C)
	{
		Initialize_REQ();
        cIngQuest.m_iFriendKey = FriendKey;
        cIngQuest.m_bySex = Sex;
        // Slot 0 holds the main quest and slots 1 to 3 hold sub quests A, B and C, so
        // m_iIngQuestID needs at least four elements.
        cIngQuest.m_iIngQuestID[0] = MainQuest;
        cIngQuest.m_iIngQuestID[1] = SubQuest_A;
        cIngQuest.m_iIngQuestID[2] = SubQuest_B;
        cIngQuest.m_iIngQuestID[3] = SubQuest_C;
		SetData(ref cUserIdx);
        SetData(ref cIngQuest);

        if (Util.IsLoging)
        {
            string pkt_name = this.GetType().ToString();
            Util.Log(pkt_name + " Process() \n m_iFriendKey : " + cIngQuest.m_iFriendKey + "\n m_bySex : " + cIngQuest.m_bySex + "\n cIngQuest.m_iIngQuestID[0] : " + cIngQuest.m_iIngQuestID[0] + "\n cIngQuest.m_iIngQuestID[1] : " + cIngQuest.m_iIngQuestID[1] + "\n cIngQuest.m_iIngQuestID[2] : " + cIngQuest.m_iIngQuestID[2] + "\n cIngQuest.m_iIngQuestID[3] : " + cIngQuest.m_iIngQuestID[3]);
        }
		Release_REQ(ref NetMgr.m_pServer);
	}	
}
