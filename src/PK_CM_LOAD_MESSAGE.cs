/// <summary>
/// Requests one page of messages, sending only the local user index and the page byte.
/// </summary>
public class PK_CM_LOAD_MESSAGE : PACKET
{
	public CUserIndex m_cUserIdx;

	public byte byPage;

	public PK_CM_LOAD_MESSAGE()
	{
		ptcl = 148;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref byPage);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
