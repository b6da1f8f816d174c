/// <summary>
/// Posts a comment. The language code is read from Global.Get_Known_LC_for_Server and cast to byte
/// at construction, so a later change to that setting does not reach an existing packet. The
/// message is sent with 121 as SetData's second argument.
/// </summary>
public class PK_CM_SEND_COMMENT : PACKET
{
	public CUserIndex m_cUserIdx;

	public string szMessage;

	public byte byLanguage_Code;

	public PK_CM_SEND_COMMENT()
	{
		ptcl = 164;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		byLanguage_Code = (byte)Global.Get_Known_LC_for_Server();
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref szMessage, 121);
		SetData(ref byLanguage_Code);
		if (Util.IsLoging)
		{
			Util.Log("PK_CM_SEND_COMMENT Send-----\n m_cUserIdx = " + m_cUserIdx.m_UKey + "\n szMessage = " + szMessage + "\n  byLanguage_Code= " + byLanguage_Code + "/ (eLanguage)=" + (eLanguage)byLanguage_Code);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
