/// <summary>
/// A store-sale request under ptcl 59. It writes Global.m_MyUserIndex, m_UKey and the tile info,
/// and notifies NetworkCheckingMgr just before the request is released.
/// </summary>
public class PK_CM_SELL_STORE_WALL : PACKET
{
	public CUserIndex cUserIdx;

	public int m_UKey;

	public BaseTileInfo m_BaseTileInfo;

	public PK_CM_SELL_STORE_WALL()
	{
		ptcl = 59;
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
