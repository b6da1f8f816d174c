using UnityEngine;

public class PK_CM_MOVE_CHEF_STORE : PACKET
{
    public CUserIndex   cUserIdx;	// 고유 아이디
    public int m_ChefBuild_Key;
    public BaseTileInfo m_BaseInfo;	// 업데이트 될 베이스 타일 정보
    public byte byScaleFlag;		// 크기 변경 여부( 0 : 기본, 1: 변경 )
    public byte byScaleValue;		// 변경 가로세로길이. 두자리 숫자. 


    public PK_CM_MOVE_CHEF_STORE()
    {
		// MSG Sequence.
		ptcl = 417;

        cUserIdx = new CUserIndex();
        m_BaseInfo = new BaseTileInfo();
    }

    public override void Send()
    {
        Initialize_REQ();

		// Set User Index.
        cUserIdx = Global.m_MyUserIndex;
        SetData(ref cUserIdx);

        SetData(ref m_ChefBuild_Key);
        SetData(ref m_BaseInfo);
        SetData(ref byScaleFlag);
        SetData(ref byScaleValue);

		NetworkCheckingMgr.SetSendInfo(ptcl);

		Util.Log("PK_CM_MOVE_CHEF_STORE@@@ \n cUserIdx : " + cUserIdx + "\n m_ChefBuild_Key : " + m_ChefBuild_Key
			+ "\n m_BaseInfo : "+m_BaseInfo.m_Item_ID + "\n byScaleFlag : "+byScaleFlag + "\n byScaleValue : "+byScaleValue );
		Release_REQ(ref NetMgr.m_pServer);
	}
}
