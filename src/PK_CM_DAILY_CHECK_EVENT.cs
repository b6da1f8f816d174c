/*
 * Sends protocol 272 with only the current user's index, taken from the global index when the
 * packet is constructed.
 */
using UnityEngine;


public class PK_CM_DAILY_CHECK_EVENT : PACKET
{
	public CUserIndex cUserIdx;						// 고유 아이디

	public PK_CM_DAILY_CHECK_EVENT(  )
	{        
        ptcl = 272;

		cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}
	
	public override void Send( )
	{
        Initialize_REQ();
        SetData( ref cUserIdx );
        Release_REQ(ref NetMgr.m_pServer);
	}

}
