/// <summary>
/// Requests one page of a viewed user's guestbook, sending the view key, the page and the rose flag
/// after the local user index. Unlike most requests here, the loading indicator is raised before
/// the request is released rather than after.
/// </summary>
public class PK_CM_LOAD_GUESTBOOK : PACKET
{
	public CUserIndex cUserIdx;

	public int iView_UserKey;

	public byte byPage;

	public byte byRoseFlag;

	public PK_CM_LOAD_GUESTBOOK()
	{
		ptcl = 319;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(string.Concat(text, " Process() \n iView_UserKey : ", iView_UserKey, "\n byPage : ", byPage, "\n byRoseFlag : ", byRoseFlag));
		}
		SetData(ref cUserIdx);
		SetData(ref iView_UserKey);
		SetData(ref byPage);
		SetData(ref byRoseFlag);
		UiMain.Show_Loading_Test(true, true);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
