/*
 * Sends protocol 132 with the user index, quest category, quest ID, state byte and current count,
 * and increments QuestMgr's checking count on every Send.
 */
using UnityEngine;

public class PK_CM_UPDATE_INGQUEST_STATE : PACKET
{
    public CUserIndex cUserIdx;				//User 고유 Index

    public byte byScenarioType;             // Quest 구분
    public int iQuestID;                    // Quest ID
    public byte byQuestState;               // Quest 상태(별도관리X)          
    public int sCurCount;                   // 현재 진행횟수(유니크 슬레이어, 몬스터 스테이지류만)

    public PK_CM_UPDATE_INGQUEST_STATE()
    {
        ptcl = 132;

        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
    }

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref byScenarioType);
        SetData(ref iQuestID);
        SetData(ref byQuestState);
        SetData(ref sCurCount);

		if (Util.IsLoging == true)
		{
			string szName = this.GetType().ToString();
			Util.Log(szName + " Process() " + "\n byScenarioType: " + byScenarioType + "\n iQuestID : " + iQuestID + "\n byQuestState : " + byQuestState + "\n sCurCount : " + sCurCount);
		}

        // The count-update packet makes the same call, so both kinds of in-progress quest update
        // add one to QuestMgr's count before release.
        QuestMgr.IncreaseCheckingCount();
        
        Release_REQ( ref NetMgr.m_pServer );
    }
}
