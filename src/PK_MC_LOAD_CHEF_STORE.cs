/// <summary>
/// Loads one page of the player's chef stores, adds them through BuildingMgr at their tile
/// positions, and then asks for the next page or for the coop stores. The constructor always reads
/// ten entries, whatever m_CurArrayCnt says; each entry holds a key, tile info, scale, build state,
/// three recipe IDs and four harvest times. Process logs all ten entries and stops on failure.
/// Otherwise it builds up to m_CurArrayCnt buildings, fills their three slots, and requests page
/// m_PageNum + 1 only when the page was full.
/// </summary>
public class PK_MC_LOAD_CHEF_STORE : PACKET 
{
	public byte byResult;
	public int m_Move_UserKey;
	public byte m_PageNum;
	public byte m_CurArrayCnt;
	public CChefStore[] m_CChefStore;
	
	public PK_MC_LOAD_CHEF_STORE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		
		GetData(out byResult);
		GetData(out m_Move_UserKey);
		GetData(out m_PageNum);
		GetData(out m_CurArrayCnt);
		
		m_CChefStore = new CChefStore[10];
		
		for (int i = 0; i < 10; ++i)
		{
			m_CChefStore[i] = new CChefStore();
			
			GetData(out m_CChefStore[i].m_iGemOjbect_Key);
			GetData(out m_CChefStore[i].m_BaseTileInfo);
			GetData(out m_CChefStore[i].m_byScale);
			GetData(out m_CChefStore[i].m_byBuildState);
			
			m_CChefStore[i].m_iRecipeID = new int[3];
			
			for (int j = 0; j < 3; ++j)
			{
				GetData(out m_CChefStore[i].m_iRecipeID[j]);
				
			}
			
			m_CChefStore[i].m_i64Harvest_Time = new long[4];
			
			for (int j = 0; j < 4; ++j)
			{
				GetData(out m_CChefStore[i].m_i64Harvest_Time[j]);
			}
		}
		
		Release_ANS();
	}
	
	public override void Process()
	{
		string sLog = "PK_MC_LOAD_CHEF_STORE "
			+"\n byResult :" + (eAnsCode)byResult
			+"\n m_Move_UserKey : " + m_Move_UserKey
			+"\n m_PageNum : " + m_PageNum
			+"\n m_CurArrayCnt : " + m_CurArrayCnt
			+"\n m_iGemOjbect_Key / m_Item_ID / m_byScale";
		
		for (int i = 0; i < 10; ++i)
		{
			sLog = sLog 
				+"\n " + i +"] " +m_CChefStore[i].m_iGemOjbect_Key 
				+"/ " +m_CChefStore[i].m_BaseTileInfo.m_Item_ID
				+"/ " +m_CChefStore[i].m_byScale;
			
			for (int j = 0; j < 3; ++j)
			{
				sLog = sLog
					+ "\n m_iRecipeID [" + j + "]] " +m_CChefStore[i].m_iRecipeID[j];
			}
			
			for (int j = 0; j < 4; ++j )
			{
				sLog = sLog
					+"\n m_i64Harvest_Time [" + j + "]] " +(m_CChefStore[i].m_i64Harvest_Time[j] - Global.GetServerTime());
			}
		}
		
		Util.Log(sLog);
		
		if (byResult != (int)eAnsCode.eSUCCESS)
		{
			MsgBox.Popup_FAIL(ptcl, byResult );
			return;
		}
		
		for (int i = 0; i < m_CurArrayCnt; ++i)
		{
			CChefStore CStore = m_CChefStore[i];
			
			int iGemOjbect_Key = CStore.m_iGemOjbect_Key;
			int iItemCode = CStore.m_BaseTileInfo.m_Item_ID;
			byte byDir = CStore.m_BaseTileInfo.m_byDir;
			
			short sPosX = CStore.m_BaseTileInfo.m_sPosX;
			short sPosY = CStore.m_BaseTileInfo.m_sPosY;
			Point pPos = new Point(sPosX, sPosY);
			eBS_ByServer iBuildState = eBS_ByServer._0_Normal;
			
			// The state worked out here is passed for all three slots, including the empty ones.
			for (int j = 0; j < 3; j++)
			{
				// 제작중인 레시피가 있으면 생산중, 없으면 수확 시간을 지움
				if (CStore.m_iRecipeID[j] != 0)
				{
					iBuildState = eBS_ByServer._2_Producing;
				} else {
					CStore.m_i64Harvest_Time[j] = 0;
				}
			}
			
			// An item code of 0 ends the loop early, leaving any later entries of the page
			// unbuilt.
			if (iItemCode == 0) break;
			
			BuildingData data = BuildingMgr.Add( iItemCode, ref pPos,  byDir, iGemOjbect_Key, CStore.m_byScale );
			
			BuildingType_CfStore cfStoreData = (BuildingType_CfStore)data.m_BuildingType;

			for (int j = 0; j < 3; j++)
			{
				// The time passed is the remaining time; for example, harvest 1000 against server
				// time 900 gives 100.
				cfStoreData.Set_Info_CfStore(m_CChefStore[i].m_BaseTileInfo.m_Item_ID,
				                             CStore.m_iRecipeID[j], 
				                             CStore.m_i64Harvest_Time[j] - Global.GetServerTime(),
				                             j, 
				                             iBuildState);
			}
		}
		
		// 10개가 꽉 차면 다음 Page 요청
		if (m_CurArrayCnt != 10)
		{
			// A page with fewer than ten entries ends the chef store paging, and the coop store
			// load is sent instead.
			PK_CM_LOAD_STORE_COOP sendData = new PK_CM_LOAD_STORE_COOP();
			sendData.Send(1);   // 협력전시대도 같이 요청
			sendData = null;
		}
		else
		{
			PK_CM_LOAD_CHEF_STORE sendData = new PK_CM_LOAD_CHEF_STORE();
			// The byte cast wraps, so page 255 would request page 0.
			sendData.Send((byte)(m_PageNum + 1));
			sendData = null;
		}
		
	}
}
