/*
 * Request packet with protocol 120 that writes the user index, object key, base tile info and
 * harvest time. It then writes a trailing byEventType, which the constructor sets to 0.
 */
using UnityEngine;
 
public class PK_CM_INTERIOR_FAST_HARVEST : PACKET 
{
	public CUserIndex m_cUserIdx;
	public int m_i64CoopObject_Key;
	public BaseTileInfo m_cBaseInfo;
	public long i64HarvestTime;
	public byte byEventType;

	public PK_CM_INTERIOR_FAST_HARVEST()
	{
		ptcl = 120;
		m_cUserIdx = new CUserIndex();
        m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		m_cBaseInfo = new BaseTileInfo();
		byEventType = 0;
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref m_i64CoopObject_Key);
		SetData(ref m_cBaseInfo);
		SetData(ref i64HarvestTime);
		SetData(ref byEventType);
		Release_REQ(ref NetMgr.m_pServer);
	}	
}
