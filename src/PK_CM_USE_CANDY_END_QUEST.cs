/*
 * Sends protocol 136 with the user index, quest category, quest ID and a state byte; unlike the
 * in-progress quest updates, it writes no count fields.
 */
using UnityEngine;

public class PK_CM_USE_CANDY_END_QUEST : PACKET
{
    public CUserIndex cUserIdx;				//User 고유 Index

    public byte byScenarioType;             // Quest 구분
    public int iQuestID;                    // Quest ID
    public byte byQuestState;               // Quest 상태(별도관리X)

	public PK_CM_USE_CANDY_END_QUEST()
	{
		ptcl = 136;
		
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

		if( Util.IsLoging == true )
		{
			string szName = this.GetType().ToString();
			// Logs under the runtime class name, only when Util.IsLoging is true.
			Util.Log( szName + " Process() " + "\n byScenarioType: " + byScenarioType  + "\n iQuestID : " + iQuestID + "\n byQuestState : " + byQuestState );
		}
		
        Release_REQ( ref NetMgr.m_pServer );
    }
}
