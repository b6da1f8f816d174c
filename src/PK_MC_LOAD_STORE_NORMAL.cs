/*
 * Loads a store's ordinary objects ten per page. All ten slots of key, tile info and scale are
 * read, and the first m_CurArrayCnt are placed through BuildingMgr.Add at their tile position and
 * direction with the producing animation. A full page requests the next page. A shorter one ends
 * paging and sends the chef state request, which follows the floor and wall loads in the chain.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////
////
//// Client <- Master [ 답변]
//// 가게 일반 오브젝트 정보
///////////////////////////////////////////////////////////////////////////

public class PK_MC_LOAD_STORE_NORMAL : PACKET 
{
	public byte 		m_AnsCode;
	
	public int 			m_Move_UserKey;
	
	public byte 		byPageNum;
	public byte 		m_CurArrayCnt;		
	
	CStoreNormalObject[] cStoreNormalObject;

	public PK_MC_LOAD_STORE_NORMAL(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		
		base.GetData(out m_AnsCode);
		base.GetData(out m_Move_UserKey);
		
		base.GetData(out byPageNum);
		base.GetData(out m_CurArrayCnt);		


		cStoreNormalObject = new CStoreNormalObject[10];
		// Slots beyond m_CurArrayCnt are read to keep the layout aligned but are never placed.
		for( int i=0; i<10 ; ++i )
		{
			cStoreNormalObject[i] = new CStoreNormalObject();

			base.GetData(out cStoreNormalObject[i].m_UKey);
			base.GetData(out cStoreNormalObject[i].m_BaseTileInfo);
			base.GetData(out cStoreNormalObject[i].m_byScale);
		}	
	

		base.Release_ANS();
	}

	public override void Process()
	{
		
		if(Util.IsLoging)
		{
			string sName = this.GetType().ToString();
			Util.Log(sName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
								", count: " + m_CurArrayCnt + ", byPageNum: " + byPageNum);
		}
	
		// A failure shows the popup and returns here, so no further page request and no chef state
		// request is sent.
		if (m_AnsCode != (byte)eAnsCode.Success)
		{
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);
			return;
		}

		for( int i=0; i<m_CurArrayCnt ; ++i )
		{
			CStoreNormalObject cStoreNormalObject2 = cStoreNormalObject[i];

			int     ukey 	= cStoreNormalObject2.m_UKey     ;
			int     id		= cStoreNormalObject2.m_BaseTileInfo.m_Item_ID;
			byte    dir		= cStoreNormalObject2.m_BaseTileInfo.m_byDir;
			short   posX	= cStoreNormalObject2.m_BaseTileInfo.m_sPosX;
			short   posY	= cStoreNormalObject2.m_BaseTileInfo.m_sPosY;
			Point   pos		= new Point(posX, posY);
			

			BuildingData building = BuildingMgr.Add( id, ref pos, dir, ukey, cStoreNormalObject2.m_byScale );
			building.SetAniState(BuildingType.eAniState.Producing); 

		}


		UiMain.Refresh(eUI.Loading);


		// Example: 7 objects fit on one page, so chef state is requested at once. With exactly 10
		// objects, a second page is requested first.
		if (m_CurArrayCnt != 10 )
		{	
			NetworkCheckingMgr.SetReceveInfo(ptcl);

			PK_CM_LOAD_CHEF_STATE pk = new PK_CM_LOAD_CHEF_STATE();
			pk.Send();
			pk = null;

		}
		else //10 개만큼 받았으면 다시 10개를 더 요청
		{
            PK_CM_LOAD_STORE_NORMAL pk = new PK_CM_LOAD_STORE_NORMAL();
			pk.Send( (byte)(byPageNum+1));
			pk = null;
		}

	}
}
