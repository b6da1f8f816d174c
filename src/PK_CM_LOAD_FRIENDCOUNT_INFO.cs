/// <summary>
/// Requests friend-count information for the user whose 64-bit key is in i64View_UserKey. That key
/// is sent after the local user index in a single request.
/// </summary>
public class PK_CM_LOAD_FRIENDCOUNT_INFO : PACKET
{
	public CUserIndex m_cUserIdx;

	public long i64View_UserKey;

	public PK_CM_LOAD_FRIENDCOUNT_INFO()
	{
		ptcl = 172;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref i64View_UserKey);
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(text + " Process() i64View_UserKey: " + i64View_UserKey);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
