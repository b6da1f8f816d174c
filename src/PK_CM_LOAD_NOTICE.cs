/// <summary>
/// Requests notices. The only field sent is the local user index read at construction.
/// </summary>
public class PK_CM_LOAD_NOTICE : PACKET
{
	public CUserIndex m_cUserIdx;

	public PK_CM_LOAD_NOTICE()
	{
		ptcl = 162;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
