/// <summary>
/// Sends a request under ptcl 327 that carries only the local user index. PK_CM_REWARD_ROSE_ITEM
/// builds an identical body under ptcl 329.
/// </summary>
public class PK_CM_LOAD_ROSE_REWARD_ABLE : PACKET
{
	public CUserIndex cUserIdx;

	public PK_CM_LOAD_ROSE_REWARD_ABLE()
	{
		ptcl = 327;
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
