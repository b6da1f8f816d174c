/*
 * Sends protocol 130 to update the current count of a running quest, and increments QuestMgr's
 * checking count once per Send.
 */
using UnityEngine;

public class PK_CM_UPDATE_INGQUEST_CURCOUNT : PACKET
{
    public CUserIndex cUserIdx;				//User 고유 Index

    public byte     byScenarioType;         // Quest 구분
    public int      iQuestID;               // Quest ID
    /// <summary>
    /// An int despite the s prefix, so SetData is called through its int overload.
    /// </summary>
    public int      sCurCount;              // cur count(유니크 슬레이어, 몬스터 스테이지류만)

    public PK_CM_UPDATE_INGQUEST_CURCOUNT()
    {
        ptcl = 130;

        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
    }

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref byScenarioType);
        SetData(ref iQuestID);
        SetData(ref sCurCount);

		if (Util.IsLoging == true)
		{
			string szName = this.GetType().ToString();
			Util.Log(szName + " Process() " + "\n byScenarioType: " + byScenarioType + "\n iQuestID : " + iQuestID + "\n sCurCount : " + sCurCount);
		}

        // Called after all fields are written and before Release_REQ, so each Send of this packet
        // adds one to the count.
        QuestMgr.IncreaseCheckingCount();

        Release_REQ( ref NetMgr.m_pServer );
    }
}
