/// <summary>
/// Sets the local user's introduction text, sending szIntroduce with 121 as SetData's second
/// argument.
/// </summary>
public class PK_CM_SET_MYINTRODUCE : PACKET
{
	public CUserIndex m_cUserIdx;

	public string szIntroduce;

	public PK_CM_SET_MYINTRODUCE()
	{
		ptcl = 144;
		m_cUserIdx = new CUserIndex();
		m_cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_cUserIdx);
		SetData(ref szIntroduce, 121);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
