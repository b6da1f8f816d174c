/*
 * Reply to a friend invite. It carries the result, the friend key, the invite count, the coin,
 * candy and powder granted, and an item id.
 */
using UnityEngine;

public class PK_MC_KAKAO_FRIEND_INVITE : PACKET
{
	public byte 		byResult;	
	public long 		i64Friend_Kakao_Key;		
	public int 			iInviteCount;//초대한 횟수		
	public int			iGetCoin;
	public int			iGetCandy;
	public int			iGetPowder;//분말 지급 량
	public int			iItemID;//분말로 바꾼 아이템 아이디
	
	public	 PK_MC_KAKAO_FRIEND_INVITE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		// The read order here must match the server's field order.
		GetData( out byResult );
		GetData( out i64Friend_Kakao_Key );
		GetData( out iInviteCount );
		GetData( out iGetCoin );
		GetData( out iGetCandy );
		GetData( out iGetPowder );
		GetData( out iItemID );

		Release_ANS();
	}

	public override void Process()
	{
		if( Util.IsLoging )
		{
			string s = GetType().ToString();
			Util.Log ( s + " Process() AnsCode: " + (eAnsCode)byResult 
			          +"\n i64Friend_Kakao_Key :"+i64Friend_Kakao_Key 
			          +"\n iInviteCount : "+iInviteCount+" , iGetCoin : "+iGetCoin
			          +"\n iGetCandy : " +iGetCandy +", iGetPowder : "+iGetPowder
			          +"\n iItemID:"+iItemID);
		}
		// The loading indicator is hidden before the result is checked, so it clears on failure
		// too.
		UiMain.Show_Loading( false );

		if( byResult == 1 )
		{
			C_ui_social socialUI = (C_ui_social)UiMain.Get( eUI.SocialWindow);
			if(socialUI.SelectIndex==eTaps.AddFriend)
			{
				Tap_AddFriend tabFriend = (Tap_AddFriend)socialUI.GetTap(eTaps.AddFriend);
				// The whole packet is passed on, so the invite tab reads the reward fields itself,
				// and only while the AddFriend tab is selected.
				tabFriend.GetInviteTab().OnRecvPK_MC_KAKAO_FRIEND_INVITE(this);
			}
		}
	}
}
