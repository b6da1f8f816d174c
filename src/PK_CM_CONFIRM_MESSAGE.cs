/// <summary>
/// Sends the local user's index, a message key and a confirm flag to the server, in that order, as
/// one request.
/// </summary>
public class PK_CM_CONFIRM_MESSAGE : PACKET
{
	public CUserIndex m_cUserIdx;

	public int Message_Key;

	public byte byConfirmFlag;

	public PK_CM_CONFIRM_MESSAGE()
	{
		ptcl = 152;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref Message_Key);
		SetData(ref byConfirmFlag);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
