/*
 * Handles the server's answer to an item deletion. It registers the packet with
 * NetworkCheckingMgr, logs the fields, and on success rebuilds the local copy of the affected
 * inventory type from the server before setting the coin total. For the five inventory types
 * handled here, the rebuild marks the inventory as not loaded, clears it and requests page 1.
 * Later pages are requested by PK_MC_INVEN_LOAD's Process, which also calls Send_PK_CM_INVEN_LOAD.
 */
using UnityEngine;

// 아이템 제거
public class PK_MC_DELETE_INVENITEM : PACKET
{
	public byte		byResult;
	public byte		byInvenType;
	public int		iInvenKey;
	public int		iItemID;
	public int		iTotalCoin;
	public PK_MC_DELETE_INVENITEM(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out byInvenType);
		GetData(out iInvenKey);
		GetData(out iItemID);
		GetData(out iTotalCoin);
		Release_ANS();
	}
	
	#region Internal Operation
	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo( ptcl );
		
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() byResult: " + (eAnsCode)byResult +
				"\n byInvenType:" + byInvenType + 
				"\n iInvenKey:" + iInvenKey + 
				"\n iItemID:" + iItemID + 
				"\n iTotalCoin:" + iTotalCoin
				) ;
		}
		
		if( byResult == (byte)eAnsCode.eSUCCESS ) {
			
			// 인벤토리 아이템 리스트 갱신
			if( byInvenType == (byte)eInvenType.Globe ) {
				// Clearing has to come before the reload request, because each returned page is
				// added with InventoryMgr.AddData. Without the clear, the reloaded rows would sit
				// next to the stale ones.
				InventoryMgr.SetCompleteLoad( (byte)eInvenType.Globe, false ) ;
				InventoryMgr.Clear( (byte)eInvenType.Globe ) ;
				PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)eInvenType.Globe, 1 ) ;
			}
			else if( byInvenType == (byte)eInvenType.BGM ) {
				InventoryMgr.SetCompleteLoad( (byte)eInvenType.BGM, false ) ;
				InventoryMgr.Clear( (byte)eInvenType.BGM ) ;
				PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)eInvenType.BGM, 1 ) ;
			}
			else if( byInvenType == (byte)eInvenType.BGI ) {
				InventoryMgr.SetCompleteLoad( (byte)eInvenType.BGI, false ) ;
				InventoryMgr.Clear( (byte)eInvenType.BGI ) ;
				PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)eInvenType.BGI, 1 ) ;
			}
			else if( byInvenType == (byte)eInvenType.NONE ) {
				InventoryMgr.SetCompleteLoad( (byte)eInvenType.NONE, false ) ;
				InventoryMgr.Clear( (byte)eInvenType.NONE ) ;
				PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)eInvenType.NONE, 1 ) ;
			}
			else if( byInvenType == (byte)eInvenType.Building ) {
				// An inventory type outside these five gets no reload but still receives the coin
				// update below.
				InventoryMgr.SetCompleteLoad( (byte)eInvenType.Building, false ) ;
				InventoryMgr.Clear( (byte)eInvenType.Building ) ;
				PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)eInvenType.Building, 1 ) ;
			}
			
			// 보유 코인 갱신
			Global.m_MyInfo.SetCoin( iTotalCoin ) ;
		} else {
			// On failure neither the inventory nor the coin total is touched; Popup_FAIL gets the
			// protocol id and the result code.
			MsgBox.Popup_FAIL( ptcl, byResult ) ;
		}
	}
	#endregion
}
