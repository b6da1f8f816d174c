/*
 * Applies the server's answer to collecting a heart sent by a friend.
 */
using UnityEngine;
using System.Collections.Generic;

// 친구에게 받는 하트
public class PK_MC_GET_HEART_FROM_FRIEND : PACKET
{
	public byte	byResult;
	public int	iHeartKey;
	public int	iFriendUKey;
	public int	iNpcKey;
	public int	iTotalHeart;
	public PK_MC_GET_HEART_FROM_FRIEND(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out iHeartKey);
		GetData(out iFriendUKey);
		GetData(out iNpcKey);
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
				"\n iHeartKey=" + iHeartKey 
				+ "\n iFriendUKey=" + iFriendUKey
				+ "\n iNpcKey=" + iNpcKey 
				+ "\n iTotalHeart=" + iTotalHeart 
				) ;
		}
		
		UiMain.Show_Loading(false);
		if( byResult != (byte)eAnsCode.eSUCCESS ) {
			// On failure the pending heart keyed by iHeartKey is removed from HGMgr, and the heart
			// total is left unchanged.
			HGMgr.Remove( iHeartKey );
			return ;
		}
		
		// The gain is computed before the local total is overwritten. For example, a local value
		// of 30 and a server value of 35 gives HGMgr a difference of 5.
		int _DiffHeart = iTotalHeart - Global.m_MyInfo.GetHeartPoint();
		Global.m_MyInfo.SetHeartPoint( iTotalHeart ) ;
		HGMgr.Receive_Get( iHeartKey, _DiffHeart );
	}
	#endregion
}
