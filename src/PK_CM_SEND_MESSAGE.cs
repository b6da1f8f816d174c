/// <summary>
/// Sends a text message to a friend's int key, after the local user index, with 121 as the string's
/// second SetData argument.
/// </summary>
public class PK_CM_SEND_MESSAGE : PACKET
{
	public CUserIndex m_cUserIdx;

	public int iFriend_UserKey;

	public string szMessage;

	public PK_CM_SEND_MESSAGE()
	{
		ptcl = 150;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref iFriend_UserKey);
		SetData(ref szMessage, 121);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
