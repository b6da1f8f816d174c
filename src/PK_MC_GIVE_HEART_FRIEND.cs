/*
 * Applies the server's answer to giving a heart to a friend: it updates the friend's cached heart
 * count, refreshes the friend list, takes the server's heart total and runs a quest check.
 */
using UnityEngine;
using System.Collections.Generic;

// 친구에게 주는 하트
public class PK_MC_GIVE_HEART_FRIEND : PACKET
{
	public byte	byResult;
	public int	iFriendUKey;
	public int	iNpcKey;
	public byte	byGive_HeartCount;
	public int	iTotalHeart;
	public PK_MC_GIVE_HEART_FRIEND(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out iFriendUKey);
		GetData(out iNpcKey);
		GetData(out byGive_HeartCount);
		GetData(out iTotalHeart);
		Release_ANS();
	}
	#region Access
	#endregion
	#region Internal Operation
	public override void Process()
	{
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() AnsCode: " + (eAnsCode)byResult +
				"\n iFriendUKey=" + iFriendUKey 
				+ "\n iNpcKey=" + iNpcKey 
				+ "\n byGive_HeartCount=" + byGive_HeartCount 
				+ "\n iTotalHeart=" + iTotalHeart
				) ;
		}
		
		UiMain.Show_Loading(false);
		if( byResult != (byte)eAnsCode.eSUCCESS ) {
			// Unlike the collect reply, the failure path removes the HGMgr entry by iNpcKey.
			HGMgr.Remove( iNpcKey );
			return ;
		}
		
		// The friend's count is only incremented locally, and only when that friend is found in
		// the cached list.
		CFriendList _CFriend = Global.GetFriend_byUkey( iFriendUKey );
		if( _CFriend != null )
			_CFriend.m_byHeartCount++;
		
		// If the friend list screen object exists it refreshes itself in place; otherwise UiMain
		// refreshes it by its enum.
		C_ui_friend _UIFriend = UiMain.Get( eUI.FriendList ) as C_ui_friend ;
		if( _UIFriend != null )
			_UIFriend.Refresh_All_Friend(); // 친구에게 하트 줄때 에러 코드 잡아주기 위해서 그냥 친구창 갱신하자.
		else
			UiMain.Refresh( eUI.FriendList ) ;
		
		// The difference is taken before SetHeartPoint. For example, local 40 and server 42 gives
		// 2, and the value can be negative.
		int _DiffHeart = iTotalHeart - Global.m_MyInfo.GetHeartPoint();
		Global.m_MyInfo.SetHeartPoint( iTotalHeart ) ;
		HGMgr.Receive_Give( iNpcKey, _DiffHeart );
		
		
		
		QuestMgr.Checking_Heart_byFriendRoom_QuestCondition() ;
	}
	#endregion
}
