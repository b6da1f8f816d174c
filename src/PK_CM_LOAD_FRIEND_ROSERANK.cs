/// <summary>
/// Requests one page of the friends' rose ranking. The page number byte follows the local user
/// index, which is read when the packet is constructed, not when Send runs.
/// </summary>
public class PK_CM_LOAD_FRIEND_ROSERANK : PACKET
{
	public CUserIndex cUserIdx;

	public byte byPageNum;

	public PK_CM_LOAD_FRIEND_ROSERANK()
	{
		ptcl = 331;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(text + " Process() \n byPageNum : " + byPageNum);
		}
		SetData(ref cUserIdx);
		SetData(ref byPageNum);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
