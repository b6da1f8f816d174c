/// <summary>
/// Searches for a friend by ID text, sending the user index, a page byte and szID, with 13 as
/// SetData's second argument. szID gets no value in the constructor, so set it before Send.
/// </summary>
public class PK_CM_SEARCH_FRIEND_ID : PACKET
{
	public CUserIndex m_cUserIdx;

	public byte byPage;

	public string szID;

	public PK_CM_SEARCH_FRIEND_ID()
	{
		ptcl = 174;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref byPage);
		SetData(ref szID, 13);
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(string.Concat(text, " Process() \n byPage : ", byPage, "\n szID : ", szID));
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
