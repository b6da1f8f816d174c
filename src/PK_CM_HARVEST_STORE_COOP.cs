/// <summary>
/// Request for a co-op harvest on a store tile. Send reloads the user index from
/// Global.m_MyUserIndex on every call before writing it, and iFriend_UserKey goes out as 0 unless
/// the caller sets it.
/// </summary>
public class PK_CM_HARVEST_STORE_COOP : PACKET
{
	public CUserIndex	cUserIdx;
	public int			m_UKey;
	public BaseTileInfo m_BaseTileInfo;
	public byte			byCoopFlag;
	public int			iFriend_UserKey;

	public PK_CM_HARVEST_STORE_COOP()
	{
		ptcl				= (short)PROTOCOL.CM_HARVEST_STORE_COOP;
		cUserIdx			= new CUserIndex();
		m_BaseTileInfo		= new BaseTileInfo();
		iFriend_UserKey		= 0;
	}

	public override void Send()
	{
		Initialize_REQ();

		cUserIdx = Global.m_MyUserIndex;
		SetData(ref cUserIdx);
		SetData(ref m_UKey);
		SetData(ref m_BaseTileInfo);
		SetData(ref byCoopFlag);
		SetData(ref iFriend_UserKey);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
