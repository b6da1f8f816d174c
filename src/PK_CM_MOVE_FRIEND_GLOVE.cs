/*
 * Sends protocol 138 with the current user's index and a friend's user key; the key stays 0 unless
 * it is set before Send.
 */
using UnityEngine;

public class PK_CM_MOVE_FRIEND_GLOVE : PACKET
{
	public CUserIndex cUserIdx;				// 고유 아이디
	public int iFriend_UserKey;				//친구 U키

	public PK_CM_MOVE_FRIEND_GLOVE(  )
	{
		ptcl = 138;		// 친구 매장 감상하기

		cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}
	
	public override void Send( )
	{
        Initialize_REQ();
		
		SetData(ref cUserIdx);
		SetData(ref iFriend_UserKey);

        Release_REQ(ref NetMgr.m_pServer);
	}
}
