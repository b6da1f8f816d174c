/// <summary>
/// Sends the local user index followed by two 64-bit keys, the caller's and then a friend's. Both
/// keys default to zero, so callers fill them in before calling Send.
/// </summary>
public class PK_CM_LOAD_CHECK_SLEEP_USER : PACKET
{
	public CUserIndex m_cUserIdx;

	public long i64MyKakaoKey;

	public long i64FriendKakaoKey;

	public PK_CM_LOAD_CHECK_SLEEP_USER()
	{
		ptcl = 349;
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
