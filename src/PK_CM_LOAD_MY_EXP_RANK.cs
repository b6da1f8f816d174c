/*
 * Sends protocol 339 with only the current user's index; unlike the page-based ranking requests,
 * it takes no other input.
 */
using UnityEngine;

public class PK_CM_LOAD_MY_EXP_RANK : PACKET
{
    private CUserIndex cUserIdx;				//User 고유 Index

    public PK_CM_LOAD_MY_EXP_RANK()
    {
        ptcl = 339;

        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
    }

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);

		if( Util.IsLoging == true )
		{
			Util.Log("Send   PK_CM_LOAD_MY_EXP_RANK" );
		}
        Release_REQ(ref NetMgr.m_pServer);
    }
}
