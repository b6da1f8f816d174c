/*
 * Receives one page of an inventory list. Each page is a fixed block of ten slots, with
 * byCurArrayCnt telling how many are real. Process adds the real rows to InventoryMgr. A full page
 * of ten requests the next page. A shorter page ends the load: the list is padded with empty slots
 * up to the opened count, one extra marker slot may be added, the list is sorted, and the
 * inventory screen is refreshed if it is showing.
 */
using System;

// 인벤토리 리스트
public class PK_MC_INVEN_LOAD : PACKET
{
	public	byte		byResult;
	public	byte		byInvenType;
	public 	byte		byPageNum;
	public 	byte		byOpenInvenCnt;
	public 	byte		byCurArrayCnt;
	public	int[]		m_iInvenKey;
	public	int[]		m_iItemID;
	public	long[]		m_i64InputTime;
	public	byte[]		m_byEquipFlag;
	public	byte[]		m_byNewFlag;
	public	byte[]		m_byScale;
	
	public PK_MC_INVEN_LOAD(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out byInvenType);
		GetData(out byPageNum);
		GetData(out byOpenInvenCnt);
		GetData(out byCurArrayCnt);
		
		// All six arrays are sized to ten and always read in full, so the packet has the same
		// length whatever byCurArrayCnt is.
		m_iInvenKey = new int[10];
		m_iItemID = new int[10];
		m_i64InputTime = new long[10] ;
		m_byEquipFlag = new byte[10] ;
		m_byNewFlag = new byte[10];
		m_byScale = new byte[10] ;
		
		// The data is laid out by column: all ten keys, then all ten item ids, and so on.
		for( int i = 0; i < 10 ; ++i ) {
			GetData(out m_iInvenKey[i]);
		}
		for( int i = 0; i < 10 ; ++i ) {
			GetData(out m_iItemID[i]);
		}
		for( int i = 0; i < 10 ; ++i ) {
			GetData(out m_i64InputTime[i]);
		}
		for( int i = 0; i < 10 ; ++i ) {
			GetData(out m_byEquipFlag[i]);
		}
		for( int i = 0; i < 10 ; ++i ) {
			GetData(out m_byNewFlag[i]);			
		}
		for( int i = 0; i < 10 ; ++i ) {
			GetData(out m_byScale[i]);
		}
		Release_ANS();
	}
	#region Internal Operation
	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo( ptcl );
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() byResult: " + (eAnsCode)byResult
				 + "\n byInvenType:" + byInvenType
				 + "\n byPageNum:" + byPageNum
				 + "\n byOpenInvenCnt:" + byOpenInvenCnt
				 + "\n byCurArrayCnt:" + byCurArrayCnt
				 ) ;
		}
		
		if( byResult == (byte)eAnsCode.eSUCCESS ) {
			
			if( Util.IsLoging == true ) {
				for(int i= 0; i < byCurArrayCnt; ++i) {
					Util.Log("m_iInvenKey[" + i + "] : " + m_iInvenKey[i] + 
							"\n m_iItemID[" + i + "] : " + m_iItemID[i] + 
							"\n m_i64InputTime[" + i + "] : " + m_i64InputTime[i] + 
							"\n m_byEquipFlag[" + i + "] : " + m_byEquipFlag[i] + 
							"\n m_byNewFlag[" + i + "] : " + m_byNewFlag[i] + 
							"\n m_byScale[" + i + "] : " + m_byScale[i]
							);
				}				
			}
			// Only the first byCurArrayCnt slots hold data; the rest of each array is ignored.
			for( int i = 0; i < byCurArrayCnt; ++i ) {
				InventoryMgr.AddData(byInvenType, m_iInvenKey[i], m_iItemID[i], m_i64InputTime[i], m_byEquipFlag[i], m_byNewFlag[i], m_byScale[i]);
			}
			
			// 다음 10개를 받을 수 있는지 파악하여 그에 따라 10개가 넘으면 다음 패킷을 요청한다.
			// 10개가 넘지 않는다면 추가적인 계산을 하여 InventoryMgr.DataArray을 채워준다.
			if( byCurArrayCnt == 10 ) {
				// A full page may have more after it, so the load stays marked incomplete and asks
				// for byPageNum + 1. For example, 23 items arrive as pages of 10, 10 and 3.
				InventoryMgr.SetBasicData(byInvenType, byOpenInvenCnt, false);
				PacketSendMgr.Send_PK_CM_INVEN_LOAD(byInvenType, (byte)(byPageNum + 1));
			}
			else if( byCurArrayCnt != 10 ) {
				
				InventoryMgr.SetBasicData(byInvenType, byOpenInvenCnt, true);
				int _TotalCount = InventoryMgr.MaxCount(byInvenType);
			
				if( Util.IsLoging == true ) {
					Util.Log("&&&&&&&&&&&&&&&&&&TotalCount : " + _TotalCount );
				}

				// The list is padded with -1 empty slots until it reaches the opened count. For
				// example, with byOpenInvenCnt 8 and _TotalCount 3, five slots are added; if
				// _TotalCount is 8 or more, none are added.
				for(int i =0; i < byOpenInvenCnt - _TotalCount; ++i) {
					InventoryMgr.AddData(byInvenType, -1, -1, (long)eReceiveType.eInven_EmptyItem, 0, 0, 0);
				}
				
				if( InventoryMgr.GetMaxCount( byInvenType ) != InventoryMgr.GetDataCount( byInvenType ) ) { // 강제로 MaxCount 보다 부족하면 마지막 1칸을 강제로 나타내자. 2013. 9. 26
					// The -2 key and id keep this marker separate from the -1 empty slots.
					InventoryMgr.AddData(byInvenType, -2, -2, 0, 0, 0, 0);
				}
				
				// Sorting waits until all pages and padding are in place.
				InventoryMgr.Sort( (eInvenType)byInvenType );
				
				
				// 게스트 하우스의 인터페이스 보유개수를 갱신
				if( UiMain.Get_IsShowing( eUI.Inven_UI ) == true ) {
					// The screen refresh and the new-flag reset are only sent when the inventory
					// screen is showing.
					UiMain.InvenSetting();
					PacketSendMgr.Send_PK_CM_RESETNEW_INVEN( byInvenType ) ;
				}
				
			}
		} else {
			MsgBox.Popup_FAIL( ptcl, byResult ) ;
		}
	}
	#endregion
}
