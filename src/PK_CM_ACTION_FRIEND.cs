/// <summary>
/// Builds a friend-action request from the local user's key, an action flag byte, an ID string and
/// a friend key. Send writes them in that order, with 13 as the string's second SetData argument,
/// then releases the request to the server.
/// </summary>
public class PK_CM_ACTION_FRIEND : PACKET
{
	public CUserIndex m_cUserIdx;

	public byte byActionFlag;

	public string SzID;

	public int iFriend_UserKey;

	public PK_CM_ACTION_FRIEND()
	{
		ptcl = 142;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(string.Concat(text, " Process() \n byActionFlag : ", byActionFlag, "\n SzID : ", SzID, "\n iFriend_UserKey : ", iFriend_UserKey));
		}
		SetData(ref m_cUserIdx);
		SetData(ref byActionFlag);
		SetData(ref SzID, 13);
		SetData(ref iFriend_UserKey);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
