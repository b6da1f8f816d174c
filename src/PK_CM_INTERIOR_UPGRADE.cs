/*
 * Request packet with protocol 124 that writes the user index, interior type byte, object key and
 * base tile info in that order.
 */
using UnityEngine;
 
public class PK_CM_INTERIOR_UPGRADE : PACKET 
{
	public CUserIndex m_cUserIdx;
	public byte m_byInteriorType;
	public int m_i64Object_Key;
	public BaseTileInfo m_cBaseInfo;

	public PK_CM_INTERIOR_UPGRADE()
	{
		ptcl = 124;
		m_cUserIdx = new CUserIndex();
        m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		m_cBaseInfo = new BaseTileInfo();
	}
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref m_byInteriorType);
		SetData(ref m_i64Object_Key);
		SetData(ref m_cBaseInfo);

		Release_REQ(ref NetMgr.m_pServer);
	}	
}
