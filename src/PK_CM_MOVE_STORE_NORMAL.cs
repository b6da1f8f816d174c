using UnityEngine;

public class PK_CM_MOVE_STORE_NORMAL : PACKET
{
	public CUserIndex cUserIdx;
	public int m_UKey;
	public BaseTileInfo m_BaseTileInfo;
    public byte byScaleFlag;		// 크기 변경 여부( 0 : 기본, 1: 변경 )
    public byte byScaleValue;	// 변경 가로세로길이. 두자리 숫자.
	
	public PK_CM_MOVE_STORE_NORMAL()
	{
		ptcl = 41;	// 거래소 Object move
		
		cUserIdx = new CUserIndex();
		m_BaseTileInfo = new BaseTileInfo();
	}
	
	public override void Send()
	{
		Initialize_REQ();
		
		cUserIdx = Global.m_MyUserIndex;
		SetData( ref cUserIdx );
        
		SetData(ref m_UKey);    /// 오브젝트 고유 번호
        SetData(ref m_BaseTileInfo);
        SetData(ref byScaleFlag);
        SetData(ref byScaleValue);
        
        NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}

}
