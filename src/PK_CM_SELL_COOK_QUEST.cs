/*
 * Sends protocol 429 with the user index, a quest ID and a slot byte, then always logs the ID and
 * slot under the runtime class name.
 */
using UnityEngine;

public class PK_CM_SELL_COOK_QUEST : PACKET
{
    public CUserIndex cUserIdx;				//User 고유 Index
    public int      m_CookQuestID;          //의뢰 ID
    public byte     m_SlotNumber;           //슬롯 번호

	public PK_CM_SELL_COOK_QUEST()
	{
		ptcl = 429;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref m_CookQuestID);
        // The slot is a single byte, so slot numbers must fit in 0 to 255.
        SetData(ref m_SlotNumber);

        string szName = this.GetType().ToString();
        Util.Log(szName + " Process() " + "\n m_CookQuestID : " + m_CookQuestID + "\n m_SlotNumber : " + m_SlotNumber);

        Release_REQ( ref NetMgr.m_pServer );
    }
}
