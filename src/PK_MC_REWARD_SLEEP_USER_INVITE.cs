/*
 * Reads the result of a sleep-user invite reward together with i64MyKakaoKey and
 * i64FriendKakaoKey; success has no effect beyond logging, and failure shows the failure popup
 * with ptcl and the code.
 */
using UnityEngine;

public class PK_MC_REWARD_SLEEP_USER_INVITE : PACKET {
	public byte		byResult;
	public long		i64MyKakaoKey;
	public long		i64FriendKakaoKey;
	
	public PK_MC_REWARD_SLEEP_USER_INVITE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData(out byResult);
		GetData(out i64MyKakaoKey);
		GetData(out i64FriendKakaoKey);
		
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode= " + (eAnsCode)byResult
			    +"\n i64MyKakaoKey = "    + i64MyKakaoKey
			    +"\n i64FriendKakaoKey= "    + i64FriendKakaoKey
			          );
		}
		
		if( byResult == (byte)eAnsCode.Success )
		{
			
		}
		else
		{
			MsgBox.Popup_FAIL( ptcl,byResult );
		}
	}
}
