/// <summary>
/// Sells a store object identified by m_UKey, together with its tile info. At send time cUserIdx is
/// replaced by Global.m_MyUserIndex, so the instance built in the constructor is never written.
/// </summary>
public class PK_CM_SELL_STORE_COOP : PACKET
{
	public CUserIndex cUserIdx;

	public int m_UKey;

	public BaseTileInfo m_BaseTileInfo;

	public PK_CM_SELL_STORE_COOP()
	{
		ptcl = 63;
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
