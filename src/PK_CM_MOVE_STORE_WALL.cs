/*
 * Sends protocol 39 with the global user index, object key, base tile info and the two scale
 * bytes. It then logs every field, including each part of the user index, before reporting the
 * send.
 */
using UnityEngine;

public class PK_CM_MOVE_STORE_WALL : PACKET
{
    public CUserIndex cUserIdx;     //User 고유 Index
    public int m_UKey;              //Object 고유 Index
    public BaseTileInfo m_BaseTileInfo;   //베이스 타일 정보
    public byte byScaleFlag;		// 크기 변경 여부( 0 : 기본, 1: 변경 )
    public byte byScaleValue;	// 변경 가로세로길이. 두자리 숫자.

    public PK_CM_MOVE_STORE_WALL()
    {
		// 공방 벽지인테리어.oPM1. 
		ptcl = 39;

        cUserIdx = new CUserIndex();
        m_BaseTileInfo = new BaseTileInfo();
    }

    public override void Send()
    {
        Initialize_REQ();

		// Assigned at send time, so the logged cUserIdx fields show the global index that was
		// actually written.
		cUserIdx = Global.m_MyUserIndex;
		SetData( ref cUserIdx );
		SetData( ref m_UKey );
		SetData( ref m_BaseTileInfo );
        SetData(ref byScaleFlag);
        SetData(ref byScaleValue);
		// This log runs on every send and is not gated on Util.IsLoging.
		Util.Log("@@ CM_MOVE_STORE_WALL_OBJECT \n cUserIdx.m_UKey = " + cUserIdx.m_UKey
			+ "\n cUserIdx.m_sGameDBID= " + cUserIdx.m_sGameDBID
			+ "\n cUserIdx.m_sSubGameID= " + cUserIdx.m_sSubGameID
			+ "\n cUserIdx.m_iSubGameUID= " + cUserIdx.m_iSubGameUID
			+ "\n m_UKey= " + m_UKey
			+ "\n m_BaseTileInfo.m_Item_ID= " + m_BaseTileInfo.m_Item_ID
			+ "\n m_BaseTileInfo.m_byDir= " + m_BaseTileInfo.m_byDir
			+ "\n byScaleFlag= " + byScaleFlag + "\n byScaleValue= " + byScaleValue );
		
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
    }
}
