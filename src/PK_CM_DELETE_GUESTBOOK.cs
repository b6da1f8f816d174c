/// <summary>
/// Requests removal of a guestbook entry. Send may first log the entry key and flag, then writes
/// the user index, the entry key and the confirm flag and releases the request to the server.
/// </summary>
public class PK_CM_DELETE_GUESTBOOK : PACKET
{
	public CUserIndex cUserIdx;

	public int iGuestBox_Key;

	public byte byConfirmFlag;

	public PK_CM_DELETE_GUESTBOOK()
	{
		ptcl = 323;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(string.Concat(text, " Process() \n iGuestBox_Key : ", iGuestBox_Key, "\n byConfirmFlag : ", byConfirmFlag));
		}
		SetData(ref cUserIdx);
		SetData(ref iGuestBox_Key);
		SetData(ref byConfirmFlag);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
