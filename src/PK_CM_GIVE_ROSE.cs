/// <summary>
/// Sends a rose item to a friend. The local user's index, the friend's key and the rose item ID are
/// written in that order and released to the server.
/// </summary>
public class PK_CM_GIVE_ROSE : PACKET
{
	public CUserIndex cUserIdx;

	public int iFriend_UKey;

	public int iRoseItemID;

	public PK_CM_GIVE_ROSE()
	{
		ptcl = 317;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(string.Concat(text, " Process() \n iFriend_UKey : ", iFriend_UKey, "\n iRoseItemID : ", iRoseItemID));
		}
		SetData(ref cUserIdx);
		SetData(ref iFriend_UKey);
		SetData(ref iRoseItemID);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
