/// <summary>
/// Requests one page of the overall rose ranking, writing the local user index and then the page
/// byte. It has the same layout as PK_CM_LOAD_FRIEND_ROSERANK under a different ptcl.
/// </summary>
public class PK_CM_LOAD_ROSE_RANKING : PACKET
{
	public CUserIndex cUserIdx;

	public byte byPage;

	public PK_CM_LOAD_ROSE_RANKING()
	{
		ptcl = 325;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(text + " Process() \n byPage : " + byPage);
		}
		SetData(ref cUserIdx);
		SetData(ref byPage);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
