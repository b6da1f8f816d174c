/*
 * Handles the server's answer to moving a placed object from the map into the inventory. Process
 * may first re-type the object based on the item's data. On success it updates the powder cap,
 * shows a save effect and removes the object from BuildingMgr. A full inventory leaves the object
 * on the map and clears its reservation flag.
 */
using UnityEngine;
using System.Collections.Generic;

// 인테리어 Load로부터 Input
public class PK_MC_INVEN_INTERIOR_INPUT : PACKET
{
	public byte		byResult;
	public int		iObjectKey;
	public byte		byObjectType;
	public byte		byInvenType;
	public int		iInvenKey;
	public int		iItemID;
	public byte		byScale;
	public int		iMaxPowderPoint;	// 분말획득
	
	public PK_MC_INVEN_INTERIOR_INPUT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out iObjectKey);
		GetData(out byObjectType);
		GetData(out byInvenType);
		GetData(out iInvenKey);
		GetData(out iItemID);
		GetData(out byScale);
		GetData(out iMaxPowderPoint);	// 분말획득
		Release_ANS();
	}
	#region Internal Operation
	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo( ptcl );
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() byResult: " + (eAnsCode)byResult +
				"\n iObjectKey:" + iObjectKey 
				+ "\n byObjectType:" + byObjectType 
				+ "\n byInvenType:" + byInvenType 
				+ "\n iInvenKey:" + iInvenKey 
				+ "\n iItemID:" + iItemID
				+ "\n byScale:" + byScale
					+ "\n iMaxPowderPoint= " + iMaxPowderPoint + ", my:" + Global.m_MyInfo.GetPowderPoint_Max()
				) ;
		}
		
		// This runs before the result check, so the re-typing below applies to every branch.
		D_item_i_attribute._Data d_item = csvLoader.m_item_i_attribute.GetData( iItemID );	// 분말획득
		if( d_item != null )
		{
			// 분말획득 - 분말기계 레이어
			if( byObjectType == (byte)eDbType.Building && d_item.Layer_Type == 4 ) byObjectType = (byte)eDbType.Powder_ML ;
		}
		
		if( byResult == (byte)eAnsCode.eSUCCESS ) {
			// The server's powder cap replaces the local one, because storing the object can
			// change it.
			Global.m_MyInfo.SetPowderPoint_Max( iMaxPowderPoint ) ;	// 분말획득
			
			BuildingData _Building = BuildingMgr.IsExist( iObjectKey, (eDbType)byObjectType ) ;
			// The effect needs the building's position, but Remove is called whether or not the
			// building was found.
			if( _Building != null ) {
				GetEffectMgr.Create_UI_Effect( _Building.GetPos(), eBE_Type._Save_Building ) ;
			}
			
			BuildingMgr.Remove( iObjectKey, (eDbType)byObjectType );
		}
		else if( byResult == (byte)eAnsCode.eIsNotInven ) {
			BuildingData _Building = BuildingMgr.IsExist( iObjectKey, (eDbType)byObjectType ) ;
			if( _Building != null ) {
				// The object stays on the map, so its pending-input flag is reset.
				_Building.m_BuildingType.m_Reserved_Input_Inven = false;
			}
			
			MsgBox.Popup( 73000063 ) ; // 인벤토리가 가득 차서 배치 할 수 없습니다.
		}
		else {
			MsgBox.Popup_FAIL( ptcl, byResult ) ;
		}
	}
	#endregion
}
