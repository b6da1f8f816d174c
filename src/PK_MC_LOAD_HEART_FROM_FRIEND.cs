/*
 * Receives one page of hearts sent by friends. Each of the ten slots holds a heart key, a friend
 * key and a picture flag, followed by ten show flags. Process registers every friend's picture
 * flags. In the player's own house it reserves heart pickups up to a limit. It then always adjusts
 * the reservations and starts the EG load.
 */
using UnityEngine;

// 친구가 주는 하트
public class PK_MC_LOAD_HEART_FROM_FRIEND : PACKET
{
	public byte		byResult;
	public byte		byPageNum;
	public byte		byCurArrayCnt;
	public int[]	iHeartKey = new int[10];
	public int[]	iFriendUKey = new int[10];
	public byte[]	byPictureFlag = new byte[10];
	public byte[]	byShow_Picture_Flag = new byte[10];

	public PK_MC_LOAD_HEART_FROM_FRIEND(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out byPageNum);
		GetData(out byCurArrayCnt);
		// Unlike the inventory list, the first three arrays are read interleaved, slot by slot.
		for( int n = 0; n < 10; ++n ) {
			GetData(out iHeartKey[n]);
			GetData(out iFriendUKey[n]);
			GetData(out byPictureFlag[n]);
		}
		for( int n = 0; n < 10; ++n ) {
			GetData(out byShow_Picture_Flag[n]);
		}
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
				"\n byFinishFlag=" + byPageNum 
				+ "\n byCurArrayCnt=" + byCurArrayCnt
				) ;
		}
		
		if( byResult != (byte)eAnsCode.eSUCCESS ) {
			return ;
		}
		
		for( int i = 0; i < byCurArrayCnt; ++i ) {
			// Picture flags are registered for every real row, whether or not the player is at
			// home.
			Global.m_FriendPictureURLMgr.Add( iFriendUKey[i], byPictureFlag[i], byShow_Picture_Flag[i] ) ;
		}
		
		if( Global.Get_IsMyHouse() == true ) {
			
			// The limit is the number of normal guests minus the hearts already received. For
			// example, 6 guests and 2 received gives 4.
			int _HeartCount = Global.m_MyInfo.ReceiveHeartCount;
			int _NormalCount = GuestMgr.GetCountOfNormal();
			
			// 이미 받은 상황들 빼기(_HeartCount)
			int _TargetCount = _NormalCount - _HeartCount;
			
			// The reservation count is re-read on every pass because Reserve raises it. The loop
			// stops at the limit or after byCurArrayCnt rows, and with a limit of 0 and nothing
			// reserved it stops at once.
			for( int i = 0; i < byCurArrayCnt; i++ ) {
				// 예약 한것들 더한것들 빼기(Get_Reservation_Count)
				int _ReservationCount = HGMgr.GetCount_Reservation();
				if( _ReservationCount >= _TargetCount ) {
					break;
				}
				
				HGMgr.Reserve( iHeartKey[i], iFriendUKey[i], HG.eState.get_heart);
			}
		}
		
		// Adjustment runs inside or outside the player's house.
		HGMgr.Adjust_Reservation();
		
		// EG도 읽어오고
		EGMgr.Initialize() ;
		// EGMgr is initialized and told to load only after the heart reservations are settled.
		EGMgr.Send_Load() ;
	}
	#endregion
}
