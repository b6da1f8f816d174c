/*
 * Sends protocol 134 with the current user's index, a quest category byte and a quest ID, and
 * reports the send to NetworkCheckingMgr before the packet is released.
 */
using UnityEngine;

public class PK_CM_COMPLETE_QUEST : PACKET
{
    public CUserIndex cUserIdx;				//User 고유 Index

    public byte     byScenarioType;         // Quest 구분
    public int      iQuestID;               // Quest ID

	public PK_CM_COMPLETE_QUEST()
	{
		ptcl = 134;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref byScenarioType);
        SetData(ref iQuestID);

		NetworkCheckingMgr.SetSendInfo(ptcl);

		Release_REQ(ref NetMgr.m_pServer);
	}
}
