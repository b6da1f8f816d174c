/// <summary>
/// Sends the local user index followed by two 64-bit keys, the caller's and then the friend's. It
/// shares this field layout with the sleep-user check and invite requests and differs from them
/// only in ptcl.
/// </summary>
public class PK_CM_REWARD_SLEEP_USER_INVITE : PACKET
{
	public CUserIndex m_cUserIdx;

	public long i64MyKakaoKey;

	public long i64FriendKakaoKey;

	public PK_CM_REWARD_SLEEP_USER_INVITE()
	{
		ptcl = 353;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(string.Concat(text, " Process() \n i64MyKakaoKey : ", i64MyKakaoKey, "\n i64FriendKakaoKey : ", i64FriendKakaoKey));
		}
		SetData(ref m_cUserIdx);
		SetData(ref i64MyKakaoKey);
		SetData(ref i64FriendKakaoKey);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
