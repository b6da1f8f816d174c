/// <summary>
/// Sends a gift-receive request: the user index, then the gift key, the product code, the inventory
/// type and the scale bytes, in that order. None of the four extra fields is set in the
/// constructor, so each must be assigned before Send.
/// </summary>
public class PK_CM_RECEIVE_GIFT : PACKET
{
	public CUserIndex m_cUserIdx;

	public int iGiftKey;

	public int m_ProductCode;

	public byte byInvenType;

	public byte byScale;

	public PK_CM_RECEIVE_GIFT()
	{
		ptcl = 160;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref iGiftKey);
		SetData(ref m_ProductCode);
		SetData(ref byInvenType);
		SetData(ref byScale);
		if (Util.IsLoging)
		{
			string text = GetType().ToString();
			Util.Log(string.Concat(text, " Process() \n iGiftKey : ", iGiftKey, "\n m_ProductCode : ", m_ProductCode, "\n byInvenType : ", byInvenType, "\n byScale : ", byScale));
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
