/// <summary>
/// Sends a sale request for a chef building, given by its key and tile info. Send replaces the user
/// index with Global.m_MyUserIndex and passes ptcl to NetworkCheckingMgr before releasing the
/// request.
/// </summary>
public class PK_CM_SELL_CHEF_STORE : PACKET
{
	public CUserIndex cUserIdx;

	public int m_ChefBuild_Key;

	public BaseTileInfo m_BaseTileInfo;

	public PK_CM_SELL_CHEF_STORE()
	{
		ptcl = 415;
		cUserIdx = new CUserIndex();
		m_BaseTileInfo = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();
		cUserIdx = Global.m_MyUserIndex;
		SetData(ref cUserIdx);
		SetData(ref m_ChefBuild_Key);
		SetData(ref m_BaseTileInfo);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
