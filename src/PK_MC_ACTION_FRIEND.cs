/*
 * Decodes the server's answer to a friend add, accept or remove action and applies it on the
 * client. The constructor reads each field in wire order between Initialize_ANS and Release_ANS,
 * and Process then updates the global friend list, the social window and popups. When the social
 * window is showing, the friend state chooses between adding the friend (1 or 2) and removing
 * them. When the window is not showing, the friend is added whatever the state, and the main
 * button's friend-add button is hidden. A non-MIN result only shows the generic failure popup.
 */
using UnityEngine;

public class PK_MC_ACTION_FRIEND : PACKET
{
	public byte byResult;		// eAnsCode
	public byte byFriendState;		//0=none, 1=Add, 2=Accept
	public int	iFriend_UserKey;
	public string szID;
	public string szGcm_ID;
	public COptionFlag cOption;
	public long i64KakaoKey;    //친구의 카카오Key를 받아온다
	
	public  PK_MC_ACTION_FRIEND( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out byResult );
		GetData( out byFriendState );
		GetData( out iFriend_UserKey );
		// Strings are read with fixed lengths (13 for the ID, 64 for the push ID), so the order
		// and sizes must match the server layout exactly or every later field shifts.
		GetData( out szID, 13);
		GetData( out szGcm_ID, 64);
		GetData( out cOption );
		GetData( out i64KakaoKey );
		Release_ANS();		
    }

	public override void Process()
	{
        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
			Util.Log( 
				s + " Process() AnsCode= " + (eAnsCode)byResult
				+ "\n byFriendState = " + byFriendState
				+ "\n i64Friend_UserKey= " + iFriend_UserKey
				+ "\n szID = " + szID 
				+ "\n szGcm_ID= " + szGcm_ID
				+ "\n i64KakaoKey= " + i64KakaoKey
				);             
			cOption.__Log(s);
        }
		  
		if(byResult == (int)eAnsCode.MIN)
		{            
			C_ui_social c = (C_ui_social)UiMain.Get( eUI.SocialWindow );

			if( c != null && c.IsShowing ){
				if( c.SelectIndex == eTaps.UserInfo )
					((Tap_UserInfo)c.GetTap( eTaps.UserInfo )).UpdateActionFriend( byFriendState, (int)iFriend_UserKey );

				// State 0, or any value other than 1 or 2, takes the else branch and removes the
				// friend.
				if( byFriendState == 1 || byFriendState == 2 ){
					Global.Add_FriendList( iFriend_UserKey, byFriendState, szID );
					Global.SetNewFlag_Friend(iFriend_UserKey,1);
					Global.Sorting_FriendList();
					Global.Refresh_FriendCount();
					UiMain.Refresh( eUI.FriendList );

					// A push goes to the friend's push ID only when their option flags have
					// m_byGameConnect 0 and m_byAdd_Me 1.
					if( cOption.m_byGameConnect == 0 && cOption.m_byAdd_Me == 1 )
						Global.ServerPush(ePushType.S_Add_Me, szGcm_ID);

					MsgBox.Popup(70000134);
					QuestMgr.Checking_AddFriend_QuestCondition();
				}
				else {
					Global.Del_FriendList( iFriend_UserKey );
					MsgBox.Popup(70000135);
					UiMain.OpenSocial(eTaps.UserInfo, Global.m_MyUserIndex.m_UKey);
				}
			}
			else {
				((C_ui_mainBt1)UiMain.Get( eUI.MainBt1 )).HideFriendAddButton();
				Global.Add_FriendList( iFriend_UserKey, byFriendState, szID );
				Global.SetNewFlag_Friend(iFriend_UserKey,1);
				Global.Sorting_FriendList();
				Global.Refresh_FriendCount();
				UiMain.Refresh( eUI.FriendList );
				MsgBox.Popup(70000134);
			}
		}
		else
		{
			MsgBox.Popup_FAIL( ptcl, byResult );
		}       
    }

}
