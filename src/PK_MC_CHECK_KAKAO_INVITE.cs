/*
 * Reply to the invite check. The constructor reads the result, the friend key and the invite flag.
 * Process forwards the flag and key to the social window's invite tab.
 */
using UnityEngine;

public class PK_MC_CHECK_KAKAO_INVITE : PACKET
{
	public byte 		byResult;	
	public long 		i64Friend_Kakao_Key;		
	public byte			byInviteAble;				//초대 가능 여부 1/가능 0/불가능		
	
	public	 PK_MC_CHECK_KAKAO_INVITE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		// Fields are read in the same order the server writes them.
		GetData( out byResult );
		GetData( out i64Friend_Kakao_Key );
		GetData( out byInviteAble );
		
		Release_ANS();
	}
	
	public override void Process()
	{		
		if( Util.IsLoging )
		{
			string s = GetType().ToString();
			Util.Log ( s + " Process() AnsCode: " + (eAnsCode)byResult + "\n i64Friend_Kakao_Key :"+i64Friend_Kakao_Key + "\n byInviteAble : "+byInviteAble );
		}
		// A result other than 1 is dropped, and so is a success that arrives while a tab other
		// than AddFriend is selected.
		if( byResult == 1 )
		{
			C_ui_social socialUI = (C_ui_social)UiMain.Get( eUI.SocialWindow);
			if(socialUI.SelectIndex==eTaps.AddFriend)
			{
				Tap_AddFriend tabFriend = (Tap_AddFriend)socialUI.GetTap(eTaps.AddFriend);

				tabFriend.GetInviteTab().OnRecvPK_MC_CHECK_KAKAO_INVITE(byInviteAble , i64Friend_Kakao_Key);
			}
		}
	}
}
