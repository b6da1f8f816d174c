/// <summary>
/// Writes a guestbook entry for a friend: the user index, the friend key, the send type byte and
/// the message, with 121 as SetData's second argument. The fields are logged before any of them is
/// written.
/// </summary>
public class PK_CM_SEND_GUESTBOOK : PACKET
{
	public CUserIndex cUserIdx;

	public int iFriend_UserKey;

	public byte bySendType;

	public string szMessage;

	public PK_CM_SEND_GUESTBOOK()
	{
		ptcl = 321;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(string.Concat(text, " Process() \n iFriend_UserKey : ", iFriend_UserKey, "\n bySendType : ", bySendType, "\n szMessage : ", szMessage));
		}
		SetData(ref cUserIdx);
		SetData(ref iFriend_UserKey);
		SetData(ref bySendType);
		SetData(ref szMessage, 121);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
