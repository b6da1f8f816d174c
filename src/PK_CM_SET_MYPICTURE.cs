/*
 * Request packet with protocol 146 that writes the user index and byPictureFlag, which starts at 1
 * unless the caller changes it.
 */
using UnityEngine;
 
public class PK_CM_SET_MYPICTURE : PACKET 
{
	public CUserIndex m_cUserIdx;
	public byte byPictureFlag = 1;
	
	public PK_CM_SET_MYPICTURE()
	{
		ptcl = 146;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey);
	}
	
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref byPictureFlag);
		Release_REQ(ref NetMgr.m_pServer);
	}	
}
