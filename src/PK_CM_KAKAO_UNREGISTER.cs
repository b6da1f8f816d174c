/*
 * Sends protocol 259 with only the current user's index, taken from the global index at
 * construction.
 */
using UnityEngine;

public class PK_CM_KAKAO_UNREGISTER : PACKET
{
	private CUserIndex m_UserIdx;

	public PK_CM_KAKAO_UNREGISTER()
	{
		ptcl = 259;
		
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		
		SetData(ref m_UserIdx);
		
		Release_REQ(ref NetMgr.m_pServer);
	}
}
