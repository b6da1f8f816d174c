/// <summary>
/// Sends a request under ptcl 329 that holds only the local user index. When logging is on, the
/// type name is logged first.
/// </summary>
public class PK_CM_REWARD_ROSE_ITEM : PACKET
{
	public CUserIndex cUserIdx;

	public PK_CM_REWARD_ROSE_ITEM()
	{
		ptcl = 329;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(text + " Process() ");
		}
		SetData(ref cUserIdx);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
