/// <summary>
/// Has the same body as the other store-sale requests, under ptcl 57. Send takes the user index
/// from Global.m_MyUserIndex, writes m_UKey and the tile info, and registers ptcl with
/// NetworkCheckingMgr before releasing.
/// </summary>
public class PK_CM_SELL_STORE_FLOOR : PACKET
{
	public CUserIndex cUserIdx;

	public int m_UKey;

	public BaseTileInfo m_BaseTileInfo;

	public PK_CM_SELL_STORE_FLOOR()
	{
		ptcl = 57;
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
