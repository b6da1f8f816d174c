/// <summary>
/// Sends a product as a gift to another user, with a message, then turns on the loading indicator.
/// Despite the i64 in its name, i64Recv_UserKey is an int and is written as one.
/// </summary>
public class PK_CM_SEND_GIFT : PACKET
{
	public CUserIndex m_cUserIdx;

	public int i64Recv_UserKey;

	public int m_ProductCode;

	public string szMessage;

	public PK_CM_SEND_GIFT()
	{
		ptcl = 156;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref i64Recv_UserKey);
		SetData(ref m_ProductCode);
		SetData(ref szMessage, 121);
		if (Util.IsLoging)
		{
			Util.Log("PK_CM_SEND_GIFT----\n ReceiveUser : " + i64Recv_UserKey + "\n m_ProductCode : " + m_ProductCode + "\n szMessage : " + szMessage);
		}
		Release_REQ(ref NetMgr.m_pServer);
		UiMain.Show_Loading(true);
	}
}
