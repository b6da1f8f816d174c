/*
 * Loads a store's mepa objects ten per page. It places the first m_CurArrayCnt of the ten slots
 * read and registers each one's picture flags with the friend picture manager. Each building gets
 * its menu, its harvest time and a server state derived from the menu ID, along with its mepa
 * state and partner key. A full page requests the next page. A shorter page first applies the
 * unable pass for a friend's store that no longer accepts mepa, then requests chef store data from
 * page 1.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////
////
//// Client <- Master [ 답변]
//// 미파 정보
///////////////////////////////////////////////////////////////////////////

public class PK_MC_LOAD_STORE_MEPA : PACKET 
{
	public byte 		m_AnsCode;
	
	public int			m_Move_UserKey;
	
	public byte			byPageNum;
	public byte			m_CurArrayCnt;
	
	CStoreMePaObject[] 	cStoreMePaObject;

	public byte[]    	byShow_Picture_Flag;

	public PK_MC_LOAD_STORE_MEPA(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		
		base.GetData(out m_AnsCode);
		base.GetData(out m_Move_UserKey);
		
		base.GetData(out byPageNum);
		base.GetData(out m_CurArrayCnt);

		cStoreMePaObject = new CStoreMePaObject[10];
		for( int i=0; i<10 ; ++i )
		{
			cStoreMePaObject[i] = new CStoreMePaObject();		
			
			base.GetData(out cStoreMePaObject[i].m_UKey);
			base.GetData(out cStoreMePaObject[i].m_BaseTileInfo);    
			base.GetData(out cStoreMePaObject[i].m_byScale);
			base.GetData(out cStoreMePaObject[i].m_iMenu_ID); 
			base.GetData(out cStoreMePaObject[i].m_iMePa_UserKey);
			base.GetData(out cStoreMePaObject[i].m_byMePa_State);						 
			base.GetData(out cStoreMePaObject[i].m_timeHarvestTime);
			base.GetData(out cStoreMePaObject[i].m_byPictureFlag);
		}

		// The picture-show flags follow all ten object slots and are read whether or not the slots
		// are used.
		byShow_Picture_Flag = new byte[10];
		for( int i=0; i<10 ; ++i )
		{
			byShow_Picture_Flag[i] = 0;

			base.GetData(out byShow_Picture_Flag[i]);
		}
	

		base.Release_ANS();
	}

	public override void Process()
	{	
		if(Util.IsLoging)
		{
			string sName = this.GetType().ToString();
			Util.Log(sName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
			         "\n count: " + m_CurArrayCnt + "\n byPageNum: " + byPageNum);
		}

		if (m_AnsCode != (byte)eAnsCode.Success)
		{
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);
			return;
		}

		for( int i=0; i<m_CurArrayCnt ; ++i )
		{
			CStoreMePaObject cStoreMePaObject2 = cStoreMePaObject[i];


			Global.m_FriendPictureURLMgr.Add( cStoreMePaObject2.m_UKey, cStoreMePaObject2.m_byPictureFlag, byShow_Picture_Flag[i] );
			
			
			int			ukey 	= cStoreMePaObject2.m_UKey     ;
			int			id		= cStoreMePaObject2.m_BaseTileInfo.m_Item_ID;
			byte		dir		= cStoreMePaObject2.m_BaseTileInfo.m_byDir;
			short		posX	= cStoreMePaObject2.m_BaseTileInfo.m_sPosX;
			short		posY	= cStoreMePaObject2.m_BaseTileInfo.m_sPosY;
			Point		pos		= new Point(posX, posY);
			

			BuildingData building = BuildingMgr.Add( id, ref pos, dir, ukey, cStoreMePaObject2.m_byScale );
			// The state comes from the menu: a non-zero m_iMenu_ID gives _2_Producing, and zero
			// gives _0_Normal.
			eBS_ByServer state = eBS_ByServer._0_Normal;
			if( cStoreMePaObject2.m_iMenu_ID != 0)
				state = eBS_ByServer._2_Producing;
			building.Set_Info( cStoreMePaObject2.m_iMenu_ID, 
			                  cStoreMePaObject2.m_timeHarvestTime,
			                  state );           
			building.Set_CoopState( (eCoopState)(cStoreMePaObject2.m_byMePa_State) );               
			// The partner name is left empty and the level is 0, because mepa entries carry no
			// level.
			building.Set_FriendInfo( cStoreMePaObject2.m_iMePa_UserKey, string.Empty, 0);
			
			// Every mepa state other than Normal gets the effect. The balloon showing who
			// requested mepa appears only at the player's own house.
			if(cStoreMePaObject2.m_byMePa_State != (byte)eCoopState.Normal)
			{
				building.Create_MepaEffect();
				if(Global.Get_IsMyHouse())
					building.Show_BalloonUI( eBUI_Type.Who_Req_Mepa, true);
			}
		}
		
		UiMain.Refresh(eUI.Loading);
		
		
		// Only a page with fewer than 10 entries ends mepa loading. Because the unable pass runs
		// after every page is placed, it covers all mepa buildings.
		if (m_CurArrayCnt != 10 )
		{	
			NetworkCheckingMgr.SetReceveInfo(ptcl);
			//미파 요청이 불가능 하다면 가게의 미파 버튼들을 숨겨준다.
			if( Global.Get_IsMyHouse() == false)
			{
				if(Util.IsLoging)
				{
					string sName = this.GetType().ToString();
					Util.Log(sName + ",Global.IsMepaAble() : " + Global.IsMepaAble());
				}
				
				if( Global.IsMepaAble() == false )
				{
					BuildingMgr.Hide_BalloonUI_All(eBUI_Type.Req_Mepa);
					BuildingMgr.SetCoopState_All_To_Unable(eDbType.Mepa);
				}
			}
			
			// Chef store loading starts at page 1 whether the player is at home or at a friend's
			// store.
			PK_CM_LOAD_CHEF_STORE pk2 = new PK_CM_LOAD_CHEF_STORE();
			pk2.Send(1);
			pk2 = null;
		}
		else //10 개만큼 받았으면 다시 10개를 더 요청
		{
			PK_CM_LOAD_STORE_MEPA pk = new PK_CM_LOAD_STORE_MEPA();
			pk.Send( (byte)(byPageNum+1));
			pk = null;
		}
	}
}
