/*
 * Applies the server's confirmation that an inventory item has been equipped as the globe, the
 * background music or the background image. For each of these three types, Process applies the
 * item through BG_EtcMgr, records it in Global.m_MyInfo, runs the matching quest check, and then
 * reloads that inventory starting at page 1. Any other inventory type succeeds without any client
 * change. Failures go to Popup_FAIL.
 */
using UnityEngine;

// 인벤토리 아이템 장착으로 배경 변경
public class PK_MC_EQUIP_INVENITEM : PACKET
{
	public byte		byResult;
	public byte		byInvenType;
	public int		iInvenKey;
	public int		iItemID;
	
	public PK_MC_EQUIP_INVENITEM(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out byInvenType);
		GetData(out iInvenKey);
		GetData(out iItemID);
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
				"\n iItemID:" + iItemID
				) ;
		}
		
		if( byResult == (byte)eAnsCode.eSUCCESS ) {

			if( byInvenType == (byte)eInvenType.Globe ) {
				// The item is applied through BG_EtcMgr before MyInfo and quests see it, and the
				// inventory is reloaded last so the equipped flags come from the server.
				BG_EtcMgr.Buy_Globe( iItemID ) ;
				Global.m_MyInfo.SetGlobe( iItemID ) ;
				
				QuestMgr.Checking_SnowGlove_Change( iItemID );
				
				InventoryMgr.SetCompleteLoad( (byte)eInvenType.Globe, false ) ;
				InventoryMgr.Clear( (byte)eInvenType.Globe ) ;
				PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)eInvenType.Globe, 1 ) ;
			}
			else if( byInvenType == (byte)eInvenType.BGM ) {
				BG_EtcMgr.Buy_BGM( iItemID ) ;
				// Music is the only type that also starts playback here, right after the new track
				// id is applied.
				BG_EtcMgr.Play_BGM( true ) ;
				Global.m_MyInfo.SetBackMusic( iItemID ) ;
				
				QuestMgr.Checking_Music_Change( iItemID );
				
				InventoryMgr.SetCompleteLoad( (byte)eInvenType.BGM, false ) ;
				InventoryMgr.Clear( (byte)eInvenType.BGM ) ;
				PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)eInvenType.BGM, 1 ) ;
			}
			else if( byInvenType == (byte)eInvenType.BGI ) {
				BG_EtcMgr.Buy_BGI( iItemID ) ;
				Global.m_MyInfo.SetBackImage( iItemID ) ;
				
				QuestMgr.Checking_BackGround_Change( iItemID );
				
				InventoryMgr.SetCompleteLoad( (byte)eInvenType.BGI, false ) ;
				InventoryMgr.Clear( (byte)eInvenType.BGI ) ;
				PacketSendMgr.Send_PK_CM_INVEN_LOAD( (byte)eInvenType.BGI, 1 ) ;
			}
			
		} else {
			MsgBox.Popup_FAIL( ptcl, byResult ) ;
		}
	}
	#endregion
}
