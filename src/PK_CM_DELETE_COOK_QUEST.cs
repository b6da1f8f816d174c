/*
 * Sends protocol 431 with the user index, a quest ID, a slot byte and a consumed point value, and
 * logs them on every send.
 */
using UnityEngine;

public class PK_CM_DELETE_COOK_QUEST : PACKET
{
    public CUserIndex   m_UserIdx;          //User 고유 식별자
    public int          m_CookQuestID;      //의뢰 ID
    public byte         m_SlotNumber;       //슬롯 번호
    public int			m_UseValue;			//소비한 의뢰 포인트

	public PK_CM_DELETE_COOK_QUEST()
	{
		ptcl = 431;
		
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref m_UserIdx);
        SetData(ref m_CookQuestID);
        SetData(ref m_SlotNumber);
		SetData(ref m_UseValue);
		
		// This log runs on every send; most packets here first check Util.IsLoging.
		Util.Log(" PK_CM_DELETE_COOK_QUEST Process() " + "\n m_UserIdx : " + m_UserIdx + "\n m_CookQuestID : " + m_CookQuestID 
						+ "\n m_SlotNumber : " + m_SlotNumber + "\n m_UseValue : " + m_UseValue);

        Release_REQ( ref NetMgr.m_pServer );
    }
}
