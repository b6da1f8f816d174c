/*
 * Loads a store's coop objects ten per page. The constructor always reads ten object slots and
 * then ten picture-show flags, and Process places only the first m_CurArrayCnt of them. Each
 * placed object gets its harvest time, build state, coop state and partner info, and its picture
 * flags are registered with the friend picture manager. A full page requests the next page. A
 * shorter page ends coop loading: at the player's own house it sends the store base request, and
 * at a friend's store it finishes the visit setup and moves to Opening.
 */
using UnityEngine;

public class PK_MC_LOAD_STORE_COOP : PACKET 
{
	public byte 		m_AnsCode;
	
	public int 			m_Move_UserKey;
	
	public byte 		byPageNum;
	public byte 		m_CurArrayCnt;

	CStoreCoopObject[] 	cStoreCoopObject;

	public byte[]    byShow_Picture_Flag;

	public PK_MC_LOAD_STORE_COOP(ref PACKET data) : base()
	{
		base.Initialize_ANS(ref data);
		
		base.GetData(out m_AnsCode);
		base.GetData(out m_Move_UserKey);
		
		base.GetData(out byPageNum);
		base.GetData(out m_CurArrayCnt);

		cStoreCoopObject = new CStoreCoopObject[10];
		for( int i=0; i<10 ; ++i )
		{
			cStoreCoopObject[i] = new CStoreCoopObject();
			
			base.GetData(out cStoreCoopObject[i].m_UKey); 
			base.GetData(out cStoreCoopObject[i].m_BaseTileInfo);    
			base.GetData(out cStoreCoopObject[i].m_byScale);
			
			base.GetData(out cStoreCoopObject[i].m_iCoop_UserKey); 
			base.GetData(out cStoreCoopObject[i].m_byCoop_Level); 
			base.GetData(out cStoreCoopObject[i].m_byCoop_State); 
			base.GetData(out cStoreCoopObject[i].m_byBuildState); 		
			base.GetData(out cStoreCoopObject[i].m_timeHarvestTime); 
			base.GetData(out cStoreCoopObject[i].m_byPictureFlag);
		}
		


		// The picture-show flags follow all ten object slots, so they are read only after every
		// slot, used or not.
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
		if( Util.IsLoging )
		{
			string sName = this.GetType().ToString();
			Util.Log(sName + " Process() AnsCode: " 	+ (eAnsCode)m_AnsCode 
							+ "\n cur receiveCount :" + BuildingMgr.GetCountOf(eDbType.Coop)  
							+"\n count: " + m_CurArrayCnt + "\n byPageNum: " + byPageNum);		
		}

		if (m_AnsCode != (byte)eAnsCode.Success)
		{
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);
			return;
		}

		for( int i=0; i<m_CurArrayCnt ; ++i )
		{

			CStoreCoopObject cStoreCooPObject = cStoreCoopObject[i];


			Global.m_FriendPictureURLMgr.Add( cStoreCooPObject.m_UKey, cStoreCooPObject.m_byPictureFlag, byShow_Picture_Flag[i] );


			int ukey = cStoreCooPObject.m_UKey;
			BuildingData _Object = BuildingMgr.Add( cStoreCooPObject.m_BaseTileInfo, ukey, cStoreCooPObject.m_byScale );
			// If BuildingMgr.Add returns null, the entry is only logged and skipped. Its picture
			// flags were already registered above.
			if (_Object == null)
			{
				if( Util.IsLoging )
				{
					Util.Log("====== What?!?!? -=== Ukey:" + ukey  );
				}
			}
			else
			{
				_Object.Set_Info( 0, cStoreCooPObject.m_timeHarvestTime, (eBS_ByServer)   cStoreCooPObject.m_byBuildState);           
				
				_Object.Set_CoopState( (eCoopState)(cStoreCooPObject.m_byCoop_State) );          
				_Object.Set_FriendInfo( cStoreCooPObject.m_iCoop_UserKey, string.Empty, cStoreCooPObject.m_byCoop_Level );

				// A Deny_Wait state set just above is replaced with Accept.
				if(cStoreCooPObject.m_byCoop_State == eCoopState.Deny_Wait.GetHashCode())
				{
					_Object.Set_CoopState( eCoopState.Accept );
				}

				// While visiting another store, a coop object held by the local player marks this
				// friend as a coop partner.
				if( Global.Get_IsMyHouse() == false && cStoreCooPObject.m_iCoop_UserKey == Global.m_MyUserIndex.m_UKey)
				{
					Global.Set_IsCoopThisFriend(true);
				}
			}
		}

		UiMain.Refresh(eUI.Loading);


		// Example: 23 coop objects arrive as pages of 10, 10 and 3, and only the page of 3 takes
		// this branch. Any page of exactly 10 triggers another request.
		if (m_CurArrayCnt != 10 )
		{	
			NetworkCheckingMgr.SetReceveInfo(ptcl);
			if(Global.Get_IsMyHouse() == true)
			{
				PK_CM_LOAD_STORE_BASE pk2 = new PK_CM_LOAD_STORE_BASE();
				pk2.m_byFriendFlag = 0;
				pk2.Send();				
				pk2 = null;
			}
			else
			{
				eCoopAbleState stateCoop = Global.GetCoopAbleState();
				if (Util.IsLoging)
				{
					Util.Log("PK_MC_LOAD_STORE_BASE CurCoopAbleState =" + stateCoop.ToString());
					CoMgr.__Log("PK_MC_LOAD_STORE_BASE ");
				}
				// When coop is not allowed for this friend, every coop building is set unable and
				// its request balloon is hidden.
				if (stateCoop != eCoopAbleState.Able)
				{
					BuildingMgr.Hide_BalloonUI_All(eBUI_Type.Req_Coop);
					BuildingMgr.SetCoopState_All_To_Unable(eDbType.Coop);
				}


				//친구로드완료
				GameMain _GameMain = ((GameObject)GameObject.Find("GameMain")).GetComponent<GameMain>();
				// The coop-state request is sent only when a GameMain component is found on the
				// object named GameMain.
				if( _GameMain != null)
				{
					_GameMain.Send_Load_Coop_State();
				}

				QuestMgr.Checking_Visit_Friend();

				Global.Send_Friend_BaseInfo( m_Move_UserKey, 0, eFBI_Flag.User_Main_Info);


				GameStateMgr.SetState( eGameState.Opening );
			}
			
		}
		else //10 개만큼 받았으면 다시 10개를 더 요청
		{
			PK_CM_LOAD_STORE_COOP pk = new PK_CM_LOAD_STORE_COOP();
			pk.Send( (byte)(byPageNum+1));
			pk = null;
		}
		
	}
}
