/// <summary>
/// A store-sale request under ptcl 65. The user index is swapped for Global.m_MyUserIndex in Send,
/// and m_UKey and m_BaseTileInfo follow it, in that order.
/// </summary>
public class PK_CM_SELL_STORE_MEPA : PACKET
{
	public CUserIndex cUserIdx;

	public int m_UKey;

	public BaseTileInfo m_BaseTileInfo;

	public PK_CM_SELL_STORE_MEPA()
	{
		ptcl = 65;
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
