/// <summary>
/// Sends a count byte and then all ten slots of i64Kakao_Key, whatever the count is.
/// </summary>
public class PK_CM_REQ_FACEBOOK_FRIEND_STATE : PACKET
{
	public CUserIndex m_cUserIdx;

	public byte byCount;

	public long[] i64Kakao_Key;

	public PK_CM_REQ_FACEBOOK_FRIEND_STATE()
	{
		ptcl = 178;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		// Example: with byCount = 3 and keys in slots 0 to 2, slots 3 to 9 keep their zeros and
		// are still sent. If the array is replaced by one with fewer than ten entries, Send
		// throws.
		i64Kakao_Key = new long[10];
		for (int i = 0; i < 10; i++)
		{
			i64Kakao_Key[i] = 0L;
		}
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref byCount);
		for (int i = 0; i < 10; i++)
		{
			SetData(ref i64Kakao_Key[i]);
		}
		if (Util.IsLoging)
		{
			string text = "PK_CM_REQ_FACEBOOK_FRIEND_STATE + byCount = " + byCount;
			for (int j = 0; j < 10; j++)
			{
				text = text + "\n " + j + "] Key= " + i64Kakao_Key[j];
			}
			Util.Log(text);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
