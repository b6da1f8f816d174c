/*
 * Loads a store's floor tiles ten per page. Each answer carries ten tile slots, and the first
 * m_CurArrayCnt are placed through BuildingMgr.Add with the producing animation. A full page
 * requests the next page, and a shorter one starts wall loading from page 1, so floor, wall and
 * normal objects load in that order.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////
////
//// Client <- Master [ 답변]
//// 바닥 정보
///////////////////////////////////////////////////////////////////////////

public class PK_MC_LOAD_STORE_FLOOR : PACKET 
{
	public byte 		m_AnsCode;	 
	
	public int			m_Move_UserKey;
	
	public byte 		byPageNum;
	public byte 		m_CurArrayCnt;	 
	CStoreFloorTile[] 	cStoreFloorTile;

	
	public PK_MC_LOAD_STORE_FLOOR(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		
		base.GetData(out m_AnsCode);
		base.GetData(out m_Move_UserKey);
		
		base.GetData(out byPageNum);
		base.GetData(out m_CurArrayCnt);	
		
		cStoreFloorTile = new CStoreFloorTile[10];
		// All ten slots are read even when fewer are valid, which keeps the reads aligned with the
		// fixed layout.
		for( int i=0; i<10 ; ++i )
		{
			cStoreFloorTile[i] = new CStoreFloorTile();
			base.GetData(out cStoreFloorTile[i].m_UKey);
			base.GetData(out cStoreFloorTile[i].m_BaseTileInfo);
		}
		
		base.Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging)
		{
			string sName = this.GetType().ToString();
			Util.Log(sName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
								"\nClientCount: " + BuildingMgr.GetCountOf(eDbType.Floor)  +
								"\nReceiveCount: " + m_CurArrayCnt +
								"\u0008yPageNum :" + byPageNum);
		}
		
		if (m_AnsCode != (byte)eAnsCode.Success)
		{
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);
			return;
		}
		
		for( int i=0; i<m_CurArrayCnt ; ++i )
		{
			
			CStoreFloorTile cStoreFloorTile2 = cStoreFloorTile[i];
			int		ukey 	= cStoreFloorTile2.m_UKey     ;
			int		id		= cStoreFloorTile2.m_BaseTileInfo.m_Item_ID;
			byte      dir		= cStoreFloorTile2.m_BaseTileInfo.m_byDir;
			short     posX	= cStoreFloorTile2.m_BaseTileInfo.m_sPosX;
			short     posY	= cStoreFloorTile2.m_BaseTileInfo.m_sPosY;
			Point pos		= new Point(posX, posY);
			


			// Floor entries carry no scale in the answer, so this call passes
			// (byte)eBS_ByClient.Place where the other loaders pass a scale.
			BuildingData building = BuildingMgr.Add( id, ref pos, dir, ukey, (byte)eBS_ByClient.Place );
			building.SetAniState(BuildingType.eAniState.Producing); 
		}
		
		
		UiMain.Refresh(eUI.Loading);
		
		
		// Example: 14 tiles arrive as a page of 10 and then a page of 4, and the page of 4 ends
		// floor loading. The next page number is byPageNum + 1 cast to byte, so page 255 would be
		// followed by 0.
		if (m_CurArrayCnt != 10 )
		{	
			NetworkCheckingMgr.SetReceveInfo(ptcl);
			PK_CM_LOAD_STORE_WALL pk = new PK_CM_LOAD_STORE_WALL();
			pk.Send(1);
			pk = null;
		}
		else //10 개만큼 받았으면 다시 10개를 더 요청
		{
			PK_CM_LOAD_STORE_FLOOR pk = new PK_CM_LOAD_STORE_FLOOR();
			pk.Send( (byte)(byPageNum+1));
			pk = null;
		}
		
	}
}
