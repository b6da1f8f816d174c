/*
 * Handles the server's answer to placing an inventory item on the map. On success it takes the new
 * powder cap, adds the object to BuildingMgr from the tile info with the given key and scale, and
 * puts it into a normal producing state. It then refreshes the zoom-based balloons and reopens the
 * inventory at the saved tab. Failures go to Popup_FAIL.
 */
using UnityEngine;

// 인테리어 Load로부터 Output
public class PK_MC_INVEN_INTERIOR_OUTPUT : PACKET
{
	public	byte		byResult;
	public	int			iInvenKey;
	public	byte		byInvenType;
	public	int			iObjectKey;
	public	byte		byObjectType;
	public	byte		byScale;
	public	BaseTileInfo cBaseInfo;
	public	int			iMaxPowderPoint;	// 분말획득
	
	public PK_MC_INVEN_INTERIOR_OUTPUT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out iInvenKey);
		GetData(out byInvenType);
		GetData(out iObjectKey);
		GetData(out byObjectType);
		GetData(out byScale);
		GetData(out cBaseInfo);
		GetData(out iMaxPowderPoint);	// 분말획득
		Release_ANS();
	}
	#region Internal Operation
	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo( ptcl );
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() byResult: " + (eAnsCode)byResult 
					+ "\n iInvenKey:" + iInvenKey 
					+ "\n byInvenType:" + byInvenType 
					+ "\n iObjectKey:" + iObjectKey 
					+ "\n byObjectType:" + byObjectType 
					+ "\n byScale:" + byScale
					+ "\n iMaxPowderPoint= " + iMaxPowderPoint + ", my:" + Global.m_MyInfo.GetPowderPoint_Max()
				) ;
		}
		if( byResult == (byte)eAnsCode.eSUCCESS ) {
			Global.m_MyInfo.SetPowderPoint_Max( iMaxPowderPoint ) ;	// 분말획득
			
			short _sPosX = cBaseInfo.m_sPosX ;
			short _sPosY = cBaseInfo.m_sPosY ;

			Point _cPoint = new Point( _sPosX, _sPosY ) ;

			// The new building is reset to a normal server state with zero values, set to the
			// Producing animation, and its friend info is cleared.
			BuildingData _BuildingData = BuildingMgr.Add( cBaseInfo, iObjectKey, byScale );
			_BuildingData.Set_Info( 0, 0, eBS_ByServer._0_Normal ) ;
			_BuildingData.SetAniState( BuildingType.eAniState.Producing ) ;
			_BuildingData.Initialize_FriendInfo() ;

			// Balloons are recomputed for every building so the new one follows the current zoom
			// level.
			BuildingMgr.Show_BalloonUI_All_By_Zoom() ;

			// The inventory reopens at backupInvenIndex, which Global.m_MyInfo holds.
			UiMain.OpenInven( Global.m_MyInfo.backupInvenIndex ) ;
		}
		else {
			MsgBox.Popup_FAIL( ptcl, byResult ) ;
		}
	}
	#endregion
}
