/// <summary>
/// A store-sale request under ptcl 61. Send overwrites cUserIdx with Global.m_MyUserIndex and
/// records ptcl through NetworkCheckingMgr.SetSendInfo before releasing the request.
/// </summary>
public class PK_CM_SELL_STORE_NORMAL : PACKET
{
	public CUserIndex cUserIdx;

	public int m_UKey;

	public BaseTileInfo m_BaseTileInfo;

	public PK_CM_SELL_STORE_NORMAL()
	{
		ptcl = 61;
		cUserIdx = new CUserIndex();
		m_BaseTileInfo = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();
		cUserIdx = Global.m_MyUserIndex;
		SetData(ref cUserIdx);
		SetData(ref m_UKey);
		SetData(ref m_BaseTileInfo);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
