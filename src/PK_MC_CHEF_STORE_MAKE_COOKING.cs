/// <summary>
/// Handles the answer to starting a cook in a chef store slot. The constructor reads the fields in
/// the server's order, with three material IDs followed by their three totals. Process hides
/// loading first. On success it sets candy, corrects material stock, writes the new recipe and
/// remaining time into the BuildingType_CfStore held by the open ChefStore UI, and redraws that UI.
/// e_Fail_NotUsingChef gets its own popup, and other codes go to Popup_FAIL.
/// </summary>
public class PK_MC_CHEF_STORE_MAKE_COOKING : PACKET 
{
	public byte			byResult;

	public int			m_ChefBuild_Key;
	public BaseTileInfo m_cBaseInfo;
	public int			m_RecipeID;
	public byte			m_SlotNumber;
	public byte			m_SelectNumber;

	public int[]		m_UseMaterialID = new int[3];
	public short[]		m_TotalMaterial = new short[3];

	public long			m_Harvest_Time;
	public int			m_TotalCandy;

	public PK_MC_CHEF_STORE_MAKE_COOKING(ref PACKET data)
    {
        Initialize_ANS( ref data );
		
		GetData(out  byResult );
		
		GetData(out  m_ChefBuild_Key  );
		GetData(out  m_cBaseInfo  );
		GetData(out  m_RecipeID  );
		GetData(out  m_SlotNumber  );
		GetData(out  m_SelectNumber  );
		
		for (int i = 0; i < 3; ++i)	GetData(out  m_UseMaterialID[i]  );
		for (int i = 0; i < 3; ++i)	GetData(out  m_TotalMaterial[i]  );
		
		GetData(out  m_Harvest_Time  );
		GetData(out  m_TotalCandy  );
		
		Release_ANS();
	}
	
	public override void Process()
	{
		Util.Log("PK_MC_CHEF_STORE_MAKE_COOKING"
			+"\n byResult : " + (eAnsCode)byResult 
			+"\n m_ChefBuild_Key : " + m_ChefBuild_Key 
			+"\n m_cBaseInfo : " + m_cBaseInfo 
			+"\n m_RecipeID : " + m_RecipeID 
			+"\n m_SlotNumber : " + m_SlotNumber 
			+"\n m_SelectNumber : " + m_SelectNumber
			+"\n m_UseMaterialID[0] : " + m_UseMaterialID[0] 
			+"\n m_UseMaterialID[1] : " + m_UseMaterialID[1] 
			+"\n m_UseMaterialID[2] : " + m_UseMaterialID[2] 
			+"\n m_TotalMaterial[0] : " + m_TotalMaterial[0] 
			+"\n m_TotalMaterial[1] : " + m_TotalMaterial[1] 
			+"\n m_TotalMaterial[2] : " + m_TotalMaterial[2] 
			+"\n m_Harvest_Time : " + m_Harvest_Time 
			+"\n m_TotalCandy : " + m_TotalCandy); 
			
		UiMain.Show_Loading(false);
			
		if (byResult == (byte)eAnsCode.eSUCCESS)
		{
			Global.m_MyInfo.SetCandy(m_TotalCandy);
			
			// 재료 수량 보정
			for (int i = 0; i < 3; ++i)
			{
				// Unlike the recipe purchase, material IDs are shifted by Recipe_Material_ID
				// alone, with no 100 added.
				MyMaterialMgr.Fill(m_UseMaterialID[i] - CDefine.Recipe_Material_ID, m_TotalMaterial[i]);
			}

			C_ui_ChefStore ui = (C_ui_ChefStore)UiMain.Get(eUI.ChefStore_UI);
						
			// The building data comes from the UI object, so this branch depends on UiMain.Get
			// returning a C_ui_ChefStore; the cast above throws for any other type.
			BuildingType_CfStore data = ui.GetBuildingType();
				
				// The absolute harvest time becomes a remaining time: harvest 5000 against server
				// time 4700 stores 300, and the long difference is cast to int.
				int waitTime = (int)(m_Harvest_Time - Global.GetServerTime() );
				data.Set_Info_CfStore(m_cBaseInfo.m_Item_ID, m_RecipeID, waitTime, m_SlotNumber, eBS_ByServer._2_Producing);
			
			ui.Turn_Off_Exist_Cook();
			ui.Refresh_ChefStore_UI(m_SelectNumber);
		}
		else if (byResult == (byte)eAnsCode.e_Fail_NotUsingChef)
		{
			MsgBox.Popup(70000848);     // 요리를 시작하려면 마법사를 요리대에 배치해주세요!
		}
		else
		{
			MsgBox.Popup_FAIL(ptcl, byResult );
		}
	}
}
