/// <summary>
/// Requests one page of comments for a language code byte. Send writes the user index, the page and
/// the language code. When logging is on, the log prints the code both as a number and cast to
/// eLanguage.
/// </summary>
public class PK_CM_LOAD_COMMENT : PACKET
{
	public CUserIndex m_cUserIdx;

	public byte byPage;

	public byte byLanguage_Code;

	public PK_CM_LOAD_COMMENT()
	{
		ptcl = 166;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref byPage);
		SetData(ref byLanguage_Code);
		if (Util.IsLoging)
		{
			Util.Log("PK_CM_LOAD_COMMENT Send-----\n m_cUserIdx = " + m_cUserIdx.m_UKey + "\n byPage = " + byPage + "\n  byLanguage_Code= " + byLanguage_Code + "/ (eLanguage)=" + (eLanguage)byLanguage_Code);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
