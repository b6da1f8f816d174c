/// <summary>
/// Handles the answer to buying a recipe for a chef store. The constructor reads the result,
/// building ID, recipe index and recipe ID, then three tool IDs, three tool totals and finally the
/// candy total, in the order the server writes them. Process hides the loading indicator for every
/// result. On success it corrects tool stock, marks the recipe as bought in ChefStoreMgr, refreshes
/// the ChefStore UI and sets candy. Results other than success and e_Fail_UsingChef show nothing.
/// </summary>
public class PK_MC_BUY_CHEF_STORE_RECIPE : PACKET
{
    public byte byResult;
	public int iChefBuild_ID;
	public int iRecipeIdx;
	public int iRecipeID;
    public int iTotalCandy;
	
	public int[] m_UseToolID = new int[3];
	public short[] m_TotalTool = new short[3];

    public PK_MC_BUY_CHEF_STORE_RECIPE(ref PACKET data)
    {
        Initialize_ANS( ref data );
		
		GetData(out byResult);
        GetData(out iChefBuild_ID);
		GetData(out iRecipeIdx);
		GetData(out iRecipeID);
		
		for (int i = 0; i < 3; ++i)		GetData(out m_UseToolID[i]);
		for (int i = 0; i < 3; ++i)		GetData(out m_TotalTool[i]);
        GetData(out iTotalCandy);
		
        Release_ANS();
    }

    public override void Process()
    {
		Util.Log("PK_MC_BUY_CHEF_STORE_RECIPE"
            +"\n byResult : " + (eAnsCode)byResult 
            +"\n iChefBuild_ID : " + iChefBuild_ID 
            +"\n iRecipeIdx : " + iRecipeIdx 
            +"\n iRecipeID : " + iRecipeID 
            +"\n m_UseToolID[0] : " + m_UseToolID[0] 
            +"\n m_UseToolID[1] : " + m_UseToolID[1] 
            +"\n m_UseToolID[2] : " + m_UseToolID[2] 
            +"\n m_TotalTool[0] : " + m_TotalTool[0] 
            +"\n m_TotalTool[1] : " + m_TotalTool[1] 
            +"\n m_TotalTool[2] : " + m_TotalTool[2] 
            +"\n iTotalCandy : " + iTotalCandy); 
        
		UiMain.Show_Loading(false);
		
		if (byResult == (byte)eAnsCode.eSUCCESS)
		{
			// 재료 수량 보정
			for (int i = 0; i < 3; ++i)
			{
				// Tool IDs are shifted into the material table: an ID of Recipe_Tool_ID + 2 fills
				// slot 102 with the server's total.
				MyMaterialMgr.Fill(m_UseToolID[i] - CDefine.Recipe_Tool_ID + 100, m_TotalTool[i]);
			}

			// 레시피 구매
			ChefStore chefStore = ChefStoreMgr.Get_ChefStore_by_Index(iChefBuild_ID - CDefine.Recipe_Building_ID);
			Add_Recipe recipe = chefStore.Get_Recipe(iRecipeIdx);
			
			recipe.Set_IsBuy(true);
			
			C_ui_ChefStore ui = (C_ui_ChefStore)UiMain.Get(eUI.ChefStore_UI);
			ui.Refresh_ChefCook(iChefBuild_ID, (byte)iRecipeIdx);
			
			Global.m_MyInfo.SetCandy(iTotalCandy);
		}
		else if (byResult == (int)eAnsCode.e_Fail_UsingChef)
		{
			MsgBox.Popup(70000847);     // 마을에 마법사가 배치되어있어 변경이 불가능합니다.
		}
	}
}
