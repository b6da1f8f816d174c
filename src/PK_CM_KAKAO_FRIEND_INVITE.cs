/// <summary>
/// Invite request with protocol 276. Its layout is the same as the invite check: the player's user
/// index from the global key at construction, then the player's key, then the friend's key. Both
/// keys must be set before Send is called.
/// </summary>
public class PK_CM_KAKAO_FRIEND_INVITE : PACKET
{
	public CUserIndex	cUserIdx;
	public long 		i64My_Kakao_Key;			
	public long 		i64Friend_Kakao_Key;		
	
	public	 PK_CM_KAKAO_FRIEND_INVITE()
	{
		ptcl = 276;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();
		
		SetData( ref cUserIdx );
		SetData( ref i64My_Kakao_Key );
		SetData( ref i64Friend_Kakao_Key );

		Util.Log ("Send CM_KAKAO_FRIEND_INVITE i64My_Kakao_Key : "+i64My_Kakao_Key +" i64Friend_Kakao_Key:"+i64Friend_Kakao_Key);

		
		Release_REQ( ref NetMgr.m_pServer );
	}
}
