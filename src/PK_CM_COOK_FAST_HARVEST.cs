/*
 * Request packet with protocol 122 that writes the user index, object key, cook id, base tile
 * info, harvest time and event type in that order. The harvest time, keys and cook id keep their
 * default values unless the caller sets them before Send.
 */
using UnityEngine;
 
public class PK_CM_COOK_FAST_HARVEST : PACKET 
{
	public CUserIndex m_cUserIdx;
	public int m_i64MePaObject_Key;
	public int m_iCookID;
	public BaseTileInfo m_cBaseInfo;
	public long i64HarvestTime;
	public byte byEventType;

	public PK_CM_COOK_FAST_HARVEST()
	{
		ptcl = 122;
		m_cUserIdx = new CUserIndex();
        m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		m_cBaseInfo = new BaseTileInfo();
		byEventType = 0;
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref m_i64MePaObject_Key);
		SetData(ref m_iCookID);
		SetData(ref m_cBaseInfo);
		SetData(ref i64HarvestTime);
		SetData(ref byEventType);

		// This log call is not wrapped in a Util.IsLoging check.
		Util.Log("PK_CM_COOK_FAST_HARVEST :: \n cLogPayment.m_cUserIdx = " + m_cUserIdx + "\n cLogPayment.m_i64MePaObject_Key = " + m_i64MePaObject_Key + "\n cLogPayment.m_iCookID = " + m_iCookID + "\n cLogPayment.i64HarvestTime = " + i64HarvestTime + "\n cLogPayment.byEventType = " + byEventType);

		Release_REQ(ref NetMgr.m_pServer);
	}	
}
