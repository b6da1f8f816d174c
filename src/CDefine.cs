using UnityEngine;

/// <summary>
/// Fixed game limits and item-ID bases shared by the managers, tables and windows.
/// </summary>
public static class CDefine
{
	public enum MoneyGuideTypeEnum
	{
		None_GuideType,
		Exp_GuideType,
		Gold_GuideType,
		Candy_GuideType,
		Heart_GuideType,
		MagicPowder_GuideType,
		SweatSuger_GuideType,
		Coop_GuideType,
		NewMepa_GuideType,
	}

	// Shop main tabs, the Type1 column of shop_new_attribute (C_ui_shop_new.AddItem).
	public enum ShopRenewalTypeEnum
	{
		Miffy_Type = 0,
		Interior_Type,
		Decoration_Type,
		Snowglove_Type,
		Cash_Type,
		Heart_Type,
	}

	#region Tile / Floor
	// Seven tiles per floor unit on each axis (Global.Get_Limit_Tile_Count).
	public const int FloorTileXCnt = 7;

	// Floors per side of the whole tile grid. The biggest globe (Expand_Size of item_sg_attribute)
	// must fit in it; offline editor sessions raise it to 20 (GameMain.Start).
	public static int MaxFloorCount = 16;

	public static int MaxTileCount()
	{
		return MaxFloorCount * FloorTileXCnt;
	}

	// Centre tile on both axes; it sits on a floor border, so the unlocked square of an even floor
	// count around it (start = centre - limit / 2) starts on a whole floor. 16 floors give 56.
	public static int CenterTileIndex()
	{
		return (MaxFloorCount / 2) * FloorTileXCnt;
	}
	#endregion

	// Level of the last maxgrade row (D_maxgrade.SetData).
	public static int maxLevel = 0;

	// Idle seconds in Playing before the view mode starts (InputProcess.Update_GotoViewMode).
	public const float DeltaTimeForViewMode_Max = 30.0f;

	// Days of the daily check event; the window shows 20 cells and later days show the lock text.
	public const int _Max_Daily_Event_Count = 30;

	#region Chef store / Material
	// Chef store buildings: the normal store of chef n is Recipe_Building_ID + n and its cash store
	// Recipe_CashBuilding_ID + n, so both sets index the 2 * chef-count recipe lists of
	// D_cook_add_attribute (seven chefs, Chef_State_Data_Table._CHEF_ID).
	public const int Recipe_Building_ID = 30000900;
	public const int Recipe_CashBuilding_ID = Recipe_Building_ID + 7;

	// Materials are stock slots 0..99 (ID - Recipe_Material_ID); tools are slots 100..129
	// (ID - Recipe_Tool_ID + 100). A sell ID 1000 or more past the material base is a tool.
	public const int Recipe_Material_ID = 35000000;
	public const int Recipe_Tool_ID = Recipe_Material_ID + 1000;

	// Materials and tools in use: the box shows slots below these counts.
	public const int _End_Material_Num = 30;
	public const int _End_Tool_Num = 10;

	// Most of one material or tool held (MyMaterialMgr.Fill).
	public const int _Max_Material_Num = 999;

	// Material and tool slots of a chef-store recipe (D_cook_add_attribute, three each).
	public const int _Max_Need_Material = D_cook_add_attribute._Max_Recipe_Start;

	// Drop icons of a recipe: one per material of its probability row.
	public const int _Max_Obtain_Material = D_material_p_attribute._Max_Material_Probability;

	// Sell ID / value pairs of a cook-delivery quest (quest_sell_attribute columns 2..5).
	public const int _Max_Sell_Etc = 2;

	// Candy spent to drop a cook-delivery quest (PK_CM_DELETE_COOK_QUEST.m_UseValue).
	public const int _MaterialTrade_SellValue = 1;
	#endregion

	// The candy maker may be built only once.
	public const int _Candy_Maker = 30000300;

	/// <summary>
	/// Banner slot of the phone plugin's news banner for each place it is shown.
	/// </summary>
	public static int Get_BannerNum(eGV_Banner _Banner)
	{
		switch (_Banner)
		{
		case eGV_Banner.OnLoginLogo_1:			return 1;
		case eGV_Banner.OnCameraOpeningEnd:		return 2;
		}
		return 0;
	}

	/// <summary>
	/// Store page of the game for the market of this build (update and rating popups, feed link).
	/// </summary>
	public static string Get_URL_DownLoad()
	{
		if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Apple)
		{
			return "itms-apps://itunes.apple.com/app/id" + "YOUR_APPLE_APP_ID";
		}
		return "market://details?id=" + "YOUR_PACKAGE_NAME";
	}
}
