/*
 * Reply holding the result and the invite count read from the server.
 */
using UnityEngine;

public class PK_MC_LOAD_KAKAO_INVITE_COUNT : PACKET
{
	public byte 		byResult;	
	public int 			iInviteCount;//초대한 횟수		
	
	public	 PK_MC_LOAD_KAKAO_INVITE_COUNT( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData( out byResult );
		GetData( out iInviteCount );
		
		Release_ANS();
	}
	
	public override void Process()
	{		
		// Process only logs the result and count, and only when logging is on.
		if( Util.IsLoging )
		{
			string s = GetType().ToString();
			Util.Log ( s + " Process() AnsCode: " + (eAnsCode)byResult + "\n iInviteCount :"+iInviteCount  );
		}
	}
}
