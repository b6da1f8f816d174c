/// <summary>
/// Request with protocol 278 for the player's invite count; its only field is the player's user
/// index.
/// </summary>
public class PK_CM_LOAD_KAKAO_INVITE_COUNT : PACKET
{
	public CUserIndex	cUserIdx;
	
	public	 PK_CM_LOAD_KAKAO_INVITE_COUNT()
	{
		ptcl = 278;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}
	
	public override void Send()
	{
		Initialize_REQ();
		
		SetData( ref cUserIdx );
		
		Util.Log ("Send CM_LOAD_KAKAO_INVITE_COUNT");
		
		Release_REQ(ref NetMgr.m_pServer);
	}
}
