/*
 * Request packet with protocol 243 that carries only the user index, and keeps that index private.
 */
using UnityEngine;

public class PK_CM_LOAD_SOCIAL_FRIEND_GIFT : PACKET 
{	
	private CUserIndex cUserIdx;
	
	public PK_CM_LOAD_SOCIAL_FRIEND_GIFT()
	{
		ptcl = 243;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey);
	}
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
