using UnityEngine;

public class PK_CM_UPDATE_OPENING : PACKET
{
	public CUserIndex		cUserIdx;			//User 고유 Index
	public byte		byOpenFlag;			//오픈 톡 존 활성 여부(0:자동참여안함, 1:오픈톡 자동참가 )

	public PK_CM_UPDATE_OPENING()
	{
		ptcl = 187;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref cUserIdx);
		SetData(ref byOpenFlag);

		Release_REQ(ref NetMgr.m_pServer);
	}
}
