/// <summary>
/// Requests one page of gifts for the local user. Send switches the loading indicator on right
/// after the request is released to the server.
/// </summary>
public class PK_CM_LOAD_GIFT : PACKET
{
	public CUserIndex m_cUserIdx;

	public byte byPage;

	public PK_CM_LOAD_GIFT()
	{
		ptcl = 154;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref byPage);
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(text + " Process() \n byPage : " + byPage);
		}
		Release_REQ(ref NetMgr.m_pServer);
		UiMain.Show_Loading(true);
	}
}
