/// <summary>
/// Requests introduction info for the user whose key is m_iView_UserKey. That int is written after
/// the local user index and is logged when logging is on.
/// </summary>
public class PK_CM_LOAD_INTRODUCE_INFO : PACKET
{
	public CUserIndex m_cUserIdx;

	public int m_iView_UserKey;

	public PK_CM_LOAD_INTRODUCE_INFO()
	{
		ptcl = 170;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref m_iView_UserKey);
		if (Util.IsLoging)
		{
			Util.Log("PK_CM_LOAD_INTRODUCE_INFO Send m_i64View_UserKey : " + m_iView_UserKey);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
