/// <summary>
/// Requests friend recommendations for a level byte and a recommend flag. Both are written after
/// the local user index and are logged when logging is enabled.
/// </summary>
public class PK_CM_RECOMMEND_FRIEND : PACKET
{
	public CUserIndex m_cUserIdx;

	public byte byLevel;

	public byte byRecommend_Flag;

	public PK_CM_RECOMMEND_FRIEND()
	{
		ptcl = 176;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref byLevel);
		SetData(ref byRecommend_Flag);
		if (Util.IsLoging)
		{
			Util.Log("PK_CM_RECOMMEND_FRIEND Send byLevel : " + byLevel + " / byRecommend_Flag : " + byRecommend_Flag);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
