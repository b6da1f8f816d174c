/// <summary>
/// Sends a gift confirmation made of the local user index, the gift key and a confirm flag. The
/// loading indicator is turned on only after the request has been released to the server.
/// </summary>
public class PK_CM_CONFIRM_GIFT : PACKET
{
	public CUserIndex m_cUserIdx;

	public int iGiftKey;

	public byte byConfirmFlag;

	public PK_CM_CONFIRM_GIFT()
	{
		ptcl = 158;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref iGiftKey);
		SetData(ref byConfirmFlag);
		if (Util.IsLoging)
		{
			Util.Log("PK_CM_CONFIRM_GIFT----\n i64GiftKey : " + iGiftKey + "\n byConfirmFlag : " + byConfirmFlag);
		}
		Release_REQ(ref NetMgr.m_pServer);
		UiMain.Show_Loading(true);
	}
}
