/*
 * Sends protocol 126 with only the current user's index, set from the global index at
 * construction.
 */
using UnityEngine;

public class PK_CM_LOAD_ING_QUEST : PACKET
{
    public CUserIndex cUserIdx;				//User 고유 Index

    public PK_CM_LOAD_ING_QUEST()
    {
        ptcl = 126;

        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
    }

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);

		Release_REQ(ref NetMgr.m_pServer);
    }
}
