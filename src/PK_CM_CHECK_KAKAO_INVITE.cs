/// <summary>
/// Request with protocol 274 asking whether a friend can be invited. It carries the player's user
/// index, set from the global user key at construction, then the player's and the friend's 64-bit
/// keys. The caller fills both keys before Send, and the write order defines the payload layout.
/// </summary>
public class PK_CM_CHECK_KAKAO_INVITE : PACKET
{
	CUserIndex			cUserIdx;	
	public long 		i64My_Kakao_Key;		
	public long 		i64Friend_Kakao_Key;
	
	public	 PK_CM_CHECK_KAKAO_INVITE()
	{
		ptcl = 274;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();
		
		SetData( ref cUserIdx );
		SetData( ref i64My_Kakao_Key );
		SetData( ref i64Friend_Kakao_Key );

		Util.Log ("Send   PK_CM_CHECK_KAKAO_INVITE\n i64My_Kakao_Key  =" + i64My_Kakao_Key + "\n i64Friend_Kakao_Key  =" + i64Friend_Kakao_Key );
		
		Release_REQ( ref NetMgr.m_pServer );
	}
}
