/*
 * Sends protocol 37 with the global user index, an object key and the new base tile info; unlike
 * the other move packets, it carries no scale bytes.
 */
using UnityEngine;

public class PK_CM_MOVE_STORE_FLOOR : PACKET
{
    public CUserIndex cUserIdx;
    public int m_UKey;
    public BaseTileInfo m_BaseTileInfo;
	
    public PK_CM_MOVE_STORE_FLOOR()
    {
    	// 바닥데코 oPM 1.
		ptcl = 37;
		
		cUserIdx = new CUserIndex();
		m_BaseTileInfo = new BaseTileInfo();
    }
	
    public override void Send()
    {
        Initialize_REQ();
		
		cUserIdx = Global.m_MyUserIndex;
		SetData( ref cUserIdx );
        
		SetData(ref m_UKey);    /// 오브젝트 고유 번호
        SetData(ref m_BaseTileInfo);	// 변경 바닥정보
		
        NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}

}
