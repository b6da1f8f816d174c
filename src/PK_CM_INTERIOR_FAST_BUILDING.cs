/*
 * Request packet with protocol 118 that writes the user index, object key, base tile info and
 * harvest time in that order, with no event byte.
 */
using UnityEngine;
 
public class PK_CM_INTERIOR_FAST_BUILDING : PACKET 
{
	public CUserIndex m_cUserIdx;
	public int m_i64CoopObject_Key;
	public BaseTileInfo m_cBaseInfo;
	public long i64HarvestTime;

	public PK_CM_INTERIOR_FAST_BUILDING()
	{
		ptcl = 118;
		m_cUserIdx = new CUserIndex();
        m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		m_cBaseInfo = new BaseTileInfo();
	}
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref m_i64CoopObject_Key);
		SetData(ref m_cBaseInfo);
		SetData(ref i64HarvestTime);

		Release_REQ(ref NetMgr.m_pServer);
	}	
}
