using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Production, cooking and the economy (jobs 20–29), each through the game's own code as the user
/// taps it: the building's balloon icon, the button bar under it, the windows and message boxes. One
/// cafe is shared; each job has buildings of its own, placed by the server before the login.
/// </summary>
[Collection("Game")]
public class ProductionTest : IClassFixture<ProductionTest.Fixture>
{
	// Keys of the buildings the fixture places (the starting table is key 0).
	const int CoopPowder = 101, CoopCandy = 102, CoopDone = 103, CoopFast = 104;
	const int CoopEarly = 105, CoopBuilt = 106;
	const int TableDone = 111, TableFast = 112, TableBook = 113;
	const int Store = 121;

	public sealed class Fixture : IDisposable
	{
		public readonly Cafe Cafe;

		public Fixture()
		{
			Cafe = new Cafe("production-test-phone", false, (w, a) =>
			{
				Building(w, a, CoopPowder, 30000009, 52, 51);
				Building(w, a, CoopCandy, 30000009, 56, 51);
				// Ready to harvest (job 22) and producing for an hour (job 23).
				GameServer.Building done = Building(w, a, CoopDone, 30000009, 60, 51);
				done.m_BuildState = (byte)eBS_ByServer._2_Producing;
				done.m_HarvestTime = 1;
				GameServer.Building fast = Building(w, a, CoopFast, 30000009, 62, 55);
				fast.m_BuildState = (byte)eBS_ByServer._2_Producing;
				fast.m_HarvestTime = HourFromNow();
				GameServer.Building early = Building(w, a, CoopEarly, 30000010, 60, 55);
				early.m_BuildState = (byte)eBS_ByServer._2_Producing;
				early.m_HarvestTime = HourFromNow();
				// Bought and under construction for two more seconds: it is finished by waiting.
				GameServer.Building built = Building(w, a, CoopBuilt, 30000009, 62, 59);
				built.m_BuildState = (byte)eBS_ByServer._1_Building;
				built.m_HarvestTime = HourFromNow() - 3600 + 2;
				// A dish ready to harvest and one cooking for an hour.
				GameServer.Building dish = Building(w, a, TableDone, 30000200, 52, 62);
				dish.m_MenuId = 40000000;
				dish.m_BuildState = (byte)eBS_ByServer._2_Producing;
				dish.m_HarvestTime = 1;
				GameServer.Building cooking = Building(w, a, TableFast, 30000200, 56, 62);
				cooking.m_MenuId = 40000002;
				cooking.m_BuildState = (byte)eBS_ByServer._2_Producing;
				cooking.m_HarvestTime = HourFromNow() - 3600 + 1700;	// of its 1800 s
				Building(w, a, TableBook, 30000200, 60, 62);
				// Level 3, which the second chef asks; his second mission was passed for candy before.
				a.m_Exp = 350;
				a.m_MissionPassed[1][1] = true;
				// Materials (35000000..04) and a tool (35001000) in stock.
				a.m_Stock[0] = a.m_Stock[1] = a.m_Stock[2] = 10;
				a.m_Stock[3] = a.m_Stock[4] = 1;
				a.m_Stock[100] = 1;
				// The cook-delivery quests on offer (the second one wants more than is in stock).
				a.m_CookQuests = new[] { 54000001, 54000010, 54000002, 54000001, 54000001, 54000001, 54000001, 54000001, 54000001 };
				Building(w, a, Store, 30000900, 53, 58);
				// A street lamp at the door marks the guests' way (they walk in the cafe and show).
				w.Place(a, 30000094, 47, 57, 0);
				// The manager was last harvested two of his periods (Count_Time 600 s) ago.
				a.m_ManagerHarvestTime = a.m_ManagerMiddleTime = HourFromNow() - 3600 - 1250;
			});
			Settle();
		}

		/// <summary>The requests the game sends as the cafe opens (quests, materials, ...) are answered.</summary>
		void Settle()
		{
			Cafe.Host.Wait(2);
		}

		static long HourFromNow()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
		}

		static GameServer.Building Building(GameServer.World _w, GameServer.Account _a, int _UKey, int _Item, int _X, int _Y)
		{
			GameServer.Building b = _w.Place(_a, _Item, _X, _Y, 0);
			b.m_UKey = _UKey;
			return b;
		}

		public void Dispose()
		{
			Cafe.Dispose();
		}
	}

	readonly Cafe m_Cafe;
	readonly GameHost m_Host;
	readonly GameServer.Account m_Account;

	public ProductionTest(Fixture _f)
	{
		m_Cafe = _f.Cafe;
		m_Host = _f.Cafe.Host;
		m_Account = _f.Cafe.Account;
	}

	static BuildingData Building(int _UKey, eDbType _Kind)
	{
		BuildingData bd = BuildingMgr.IsExist(_UKey, _Kind);
		Assert.NotNull(bd);
		return bd;
	}

	/// <summary>After 30 s without a touch the game shows its idle view; the user's next touch (anywhere)
	/// only brings the cafe back.</summary>
	void Wake()
	{
		UiBase blind = UiMain.Get(eUI.Blind);
		if (GameStateMgr.State != eGameState.ViewMode && (blind == null || !blind.IsShowing)) return;
		m_Host.Touch(new Vector2(2, 2));
		Assert.True(m_Host.RunUntil(() => GameStateMgr.State == eGameState.Playing, 1));
	}

	/// <summary>The user taps the building's balloon icon of that type (it must be on screen).</summary>
	void TapBalloon(BuildingData _bd, eBUI_Type _Type)
	{
		Wake();
		Assert.True(m_Host.RunUntil(() => _bd.m_BuildingType.IsShowing_BalloonUI(_Type), 5), _Type + " balloon not shown");
		UI_L l = null;
		foreach (bool photo in new[] { false, true })
			foreach (UI_L c in Global.Get_BalloonUI_Parent(photo).GetComponentsInChildren<UI_L>(true))
				if (c.m_BuildingData == _bd && c.gameObject.layer == (int)eLAYER.LAYER_UI && IsOfType(c, _Type)) l = c;
		Assert.NotNull(l);
		Assert.True(UICamera.Tap(l.gameObject));
		m_Host.Frame();
	}

	static bool IsOfType(UI_L _l, eBUI_Type _Type)
	{
		switch (_Type)
		{
			case eBUI_Type.Need_Mepa: return _l.name == "ui_icon_newMagic";
			case eBUI_Type.Empty_Table: return _l.name == "ui_icon_EmptyTable";
			case eBUI_Type.ProducingFinish_Coop: return _l.name == "ui_icon_coin";
			case eBUI_Type.ProducingFinish_Mepa: return _l.name == "ui_icon_sw";
			case eBUI_Type.ProducingFinish_RedMepa_1: return _l.name == "ui_icon_endChef";
		}
		return false;
	}

	/// <summary>The user touches the building where it is on screen (the game picks it by a ray cast).</summary>
	void TouchBuilding(BuildingData _bd)
	{
		Wake();
		Vector3 p = Global.GetMainCamera().WorldToScreenPoint(_bd.m_GO_Building.transform.position);
		m_Host.Touch(new Vector2(p.x, p.y));
	}

	/// <summary>The user touches the building until its button bar is up (a second touch of the building
	/// last touched closes the bar instead).</summary>
	void OpenButtons(BuildingData _bd)
	{
		TouchBuilding(_bd);
		if (!m_Cafe.Host.Showing("ui_underBt")) TouchBuilding(_bd);
		Assert.True(m_Cafe.Host.Showing("ui_underBt"));
	}

	bool MsgShowing()
	{
		return MsgBox.IsShow();
	}

	/// <summary>Job 20: a coop object starts with powder; another, for want of powder, with candy once the
	/// user accepts the offer (a first "no" sends nothing); one whose construction ended by waiting starts.</summary>
	[Fact]
	public void CoopObjectStartsWithPowderOrCandy()
	{
		BuildingData a = Building(CoopPowder, eDbType.Coop);
		BuildingData b = Building(CoopCandy, eDbType.Coop);
		int need = a.m_pItemData.Require_Powder;
		Assert.Equal(BuildingType.eState.Normal, a.GetState());

		// Powder enough for one start.
		SetPowder(need);
		TapBalloon(a, eBUI_Type.Need_Mepa);
		Assert.True(m_Host.RunUntil(() => a.GetState() == BuildingType.eState.Producing, 10));
		Assert.Equal(0, Global.m_MyInfo.GetPowderPoint());
		Assert.Equal(0, m_Account.m_Powder);
		Assert.Equal(m_Account.FindBuilding(CoopPowder, eDbType.Coop).m_HarvestTime, a.m_BuildingType.m_Received_Harvest_Time);

		// No powder left: the game offers a candy start; "no" leaves the object idle.
		int candy = m_Account.m_Candy;
		TapBalloon(b, eBUI_Type.Need_Mepa);
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_no");
		m_Host.Wait(4);
		Assert.Equal(BuildingType.eState.Normal, b.GetState());
		Assert.Equal(candy, m_Account.m_Candy);

		TapBalloon(b, eBUI_Type.Need_Mepa);
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => b.GetState() == BuildingType.eState.Producing, 10));
		Assert.Equal(candy - b.m_pItemData.Need_Candy, m_Account.m_Candy);
		Assert.Equal(m_Account.m_Candy, Global.m_MyInfo.GetCandy());

		BuildingData c = Building(CoopBuilt, eDbType.Coop);
		SetPowder(need);
		TapBalloon(c, eBUI_Type.Need_Mepa);
		Assert.True(m_Host.RunUntil(() => c.GetState() == BuildingType.eState.Producing, 10));
		Assert.Equal((byte)eBS_ByServer._2_Producing, m_Account.FindBuilding(CoopBuilt, eDbType.Coop).m_BuildState);
	}

	/// <summary>Job 21: the user taps the empty table, picks the first dish in the recipe book and taps the
	/// table again; it cooks (its price paid), and when it is done and served the guests sit and eat. A dish
	/// the coins do not reach is refused by the game first.</summary>
	[Fact]
	public void TableCooksTheChosenDishAndGuestsSitToEat()
	{
		BuildingData table = Building(0, eDbType.Mepa);
		D_cook_attribute._Data dish = csvLoader.m_cook_attribute.GetData(40000000);

		// Too few coins for the dish: the game says so and nothing is bought.
		SetCoin(dish.Buy_Value - 1);
		TapBalloon(table, eBUI_Type.Empty_Table);
		Assert.True(m_Cafe.Host.Showing("ui_recipeNew"));
		Assert.True(m_Host.Tap("ui_recipeNew_grid_recipe/ui_recipeNew_scroll_bt[0]"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_no");
		Assert.False(UiMain.IsOpen_Choice_Recipe());

		SetCoin(100);
		Assert.True(m_Host.Tap("ui_recipeNew_grid_recipe/ui_recipeNew_scroll_bt[0]"));
		Assert.True(UiMain.IsOpen_Choice_Recipe());
		TapBalloon(table, eBUI_Type.Empty_Table);
		Assert.True(m_Host.RunUntil(() => table.GetState() == BuildingType.eState.Producing, 10));
		Assert.Equal(40000000, table.Get_Cook_ID());
		Assert.Equal(40000000, m_Account.FindBuilding(0, eDbType.Mepa).m_MenuId);
		Assert.Equal(100 - dish.Buy_Value, m_Account.m_Coin);
		Assert.Equal(m_Account.m_Coin, Global.m_MyInfo.GetCoin());
		// The dish chooser stays up while another table is empty: the user closes it.
		if (UiMain.IsOpen_Choice_Recipe()) m_Host.Tap("ui_food_bt_end");

		// Done after the dish's time; served, the guests take the table's chairs and eat (the powder it
		// gives fits under the cap, else the game asks first).
		SetPowder(0);
		Assert.True(m_Host.RunUntil(() => table.GetState() == BuildingType.eState.ProducingEnd, dish.Harvest_Time + 5));
		TapBalloon(table, eBUI_Type.ProducingFinish_Mepa);
		Assert.True(m_Host.RunUntil(() => Eating(table) == table.m_pItemData.Special_Count, 2));
		Assert.True(m_Host.RunUntil(() => m_Account.FindBuilding(0, eDbType.Mepa).m_MenuId == 0, 10));
	}

	/// <summary>Guests eating at the table's chairs.</summary>
	static int Eating(BuildingData _Table)
	{
		int n = 0;
		for (int i = 0; GuestMgr.Get(i) != null; i++)
		{
			Guest g = GuestMgr.Get(i);
			if (g.GetState() == Guest.eState.Eat && g.m_GO.transform.parent != null && g.m_GO.transform.parent.IsChildOf(_Table.m_GO_Building.transform)) n++;
		}
		return n;
	}

	/// <summary>Job 22: a finished coop object and a finished dish are harvested from their balloons: coins,
	/// exp (and the dish's powder and exp) rise as the server counts them, the coin effects fly. A tap on an
	/// object still producing only opens its buttons.</summary>
	[Fact]
	public void FinishedObjectAndDishAreHarvested()
	{
		BuildingData early = Building(CoopEarly, eDbType.Coop);
		BuildingData coop = Building(CoopDone, eDbType.Coop);
		BuildingData table = Building(TableDone, eDbType.Mepa);
		Assert.True(m_Host.RunUntil(() => coop.GetState() == BuildingType.eState.ProducingEnd && table.GetState() == BuildingType.eState.ProducingEnd, 2));

		// Too early: the object is still producing; the tap shows its buttons and harvests nothing.
		OpenButtons(early);
		Assert.Equal(BuildingType.eState.Producing, early.GetState());
		m_Host.Tap("ui_underBt_bt_info");

		int coin = m_Account.m_Coin, exp = m_Account.m_Exp;
		TapBalloon(coop, eBUI_Type.ProducingFinish_Coop);
		Assert.True(m_Host.RunUntil(() => coop.GetState() == BuildingType.eState.Normal && m_Account.m_Coin > coin, 10));
		Assert.Equal(coin + coop.m_pItemData.Harvest_Get_Coin, m_Account.m_Coin);
		Assert.Equal(exp + coop.m_pItemData.Harvest_Get_Exp, m_Account.m_Exp);
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCoin() == m_Account.m_Coin, 2));
		Assert.Equal(m_Account.m_Exp, Global.m_MyInfo.GetExp());

		D_cook_attribute._Data dish = csvLoader.m_cook_attribute.GetData(40000000);
		SetPowder(0);
		coin = m_Account.m_Coin;
		exp = m_Account.m_Exp;
		int dishExp = m_Account.m_MenuExp[0][0];
		TapBalloon(table, eBUI_Type.ProducingFinish_Mepa);
		Assert.True(m_Host.RunUntil(() => m_Account.FindBuilding(TableDone, eDbType.Mepa).m_MenuId == 0, 10));
		Assert.Equal(coin + dish.Harvest_Get_Coin, m_Account.m_Coin);
		Assert.Equal(exp + dish.Harvest_Get_Exp, m_Account.m_Exp);
		Assert.Equal(dishExp + 1, m_Account.m_MenuExp[0][0]);
		Assert.Equal(dish.Harvest_Get_Powder, m_Account.m_Powder);
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCoin() == m_Account.m_Coin && table.GetState() == BuildingType.eState.Normal, 5));
		Assert.Equal(m_Account.m_Powder, Global.m_MyInfo.GetPowderPoint());
		Assert.Equal(dishExp + 1, RecipeMgr.Get_Chef_by_ID(0).Get_Recipe(0).m_Exp);
		// A material the dish may have left is in the material stock.
		for (int i = 0; i < 6; i++)
			Assert.Equal(m_Account.m_Stock[i], MyMaterialMgr.Get_by_Index(i));
	}

	/// <summary>Job 23: a coop object and a dish are finished now for candy from the button bar; the ad
	/// button answers "no ad" and nothing changes; too little candy is refused by the game first.</summary>
	[Fact]
	public void ProductionFinishesNowForCandyAndTheAdButtonShowsNoAd()
	{
		BuildingData coop = Building(CoopFast, eDbType.Coop);
		BuildingData table = Building(TableFast, eDbType.Mepa);
		Assert.Equal(BuildingType.eState.Producing, coop.GetState());

		// The video button: no ad is shown, so nothing is finished.
		OpenButtons(coop);
		Assert.True(m_Host.Tap("ui_underBt_bt_adColony"));
		m_Host.Wait(2);
		Assert.Equal(BuildingType.eState.Producing, coop.GetState());

		// Too little candy: the game says so.
		int cost = coop.m_BuildingType.Get_Fast_Producing_Cost();
		SetCandy(cost - 1);
		OpenButtons(coop);
		Assert.True(m_Host.Tap("ui_underBt_bt_candy"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_no");
		Assert.Equal(BuildingType.eState.Producing, coop.GetState());

		SetCandy(10);
		OpenButtons(coop);
		cost = coop.m_BuildingType.Get_Fast_Producing_Cost();
		Assert.True(m_Host.Tap("ui_underBt_bt_candy"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => coop.GetState() == BuildingType.eState.ProducingEnd, 5));
		Assert.Equal(10 - cost, m_Account.m_Candy);
		Assert.Equal(m_Account.m_Candy, Global.m_MyInfo.GetCandy());

		int candy = m_Account.m_Candy;
		OpenButtons(table);
		cost = table.m_BuildingType.Get_Fast_Producing_Cost();
		Assert.True(m_Host.Tap("ui_underBt_bt_candy"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => table.GetState() == BuildingType.eState.ProducingEnd, 5));
		Assert.Equal(candy - cost, m_Account.m_Candy);
	}

	/// <summary>Job 24: in the recipe book (opened from an empty table) the user passes the second chef's
	/// open mission for candy (the other was passed before: the game loaded that), hires him, and passes a
	/// dish of the first chef to its next grade, whose bonus is paid. Too little candy for a pass is refused
	/// by the game first.</summary>
	[Fact]
	public void ChefIsHiredAfterHisMissionsAndADishPassesItsGrade()
	{
		ChefData chef = RecipeMgr.Get_Chef_by_ID(1);
		Assert.True(chef.m_IsLock);
		Assert.False(chef.m_Is_Pass_Mission[0]);
		Assert.True(chef.m_Is_Pass_Mission[1]);

		TapBalloon(Building(TableBook, eDbType.Mepa), eBUI_Type.Empty_Table);
		Assert.True(m_Cafe.Host.Showing("ui_recipeNew"));
		Assert.True(m_Host.Tap("ui_recipeNew_grid_tab/ui_recipeNew_tab_bt[1]"));
		Assert.True(m_Cafe.Host.Showing("ui_recipeNew_lock"));
		Assert.False(m_Cafe.Host.Showing("ui_recipeNew_bt_buy"));

		int pass = chef.m_Attr.Missions[0].Pass_Value;
		SetCandy(pass - 1);
		Assert.True(m_Host.Tap("ui_recipeNew_bt_pass1"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_no");
		Assert.False(m_Account.m_MissionPassed[1][0]);

		SetCandy(pass + 3);
		Assert.True(m_Host.Tap("ui_recipeNew_bt_pass1"));
		Assert.True(m_Host.RunUntil(() => chef.m_Is_Pass_Mission[0], 2));
		Assert.Equal(3, m_Account.m_Candy);
		Assert.Equal(3, Global.m_MyInfo.GetCandy());
		Assert.True(m_Cafe.Host.Showing("ui_recipeNew_bt_buy"));

		SetCoin(chef.m_Attr.Price + 20);
		Assert.True(m_Host.Tap("ui_recipeNew_bt_buy"));
		Assert.True(m_Host.RunUntil(() => !chef.m_IsLock, 2));
		Assert.Equal(1, m_Account.m_ChefState[1]);
		Assert.Equal(20, m_Account.m_Coin);
		Assert.Equal(20, Global.m_MyInfo.GetCoin());
		while (MsgShowing()) m_Host.Tap("ui_msgBox_bt_ok");

		// The first chef's second dish, grade 0, passed for its candy.
		RecipeData dish = RecipeMgr.Get_Chef_by_ID(0).Get_Recipe(1);
		Assert.Equal(0, dish.m_Grade);
		Assert.True(m_Host.Tap("ui_recipeNew_grid_tab/ui_recipeNew_tab_bt[0]"));
		Assert.True(m_Host.Tap("ui_recipeNew_grid_recipe/ui_recipeNew_scroll_bt[1]/ui_recipeNew_scroll_bt_info"));
		Assert.True(m_Cafe.Host.Showing("ui_infoRecipe"));
		SetCandy(dish.m_Attr._Grade[0].Pass_Value);
		Assert.True(m_Host.Tap("ui_infoRecipe_bt_cash"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => dish.m_Grade == 1, 2));
		Assert.Equal(dish.m_Attr._Grade[0].Upgrade_Count, m_Account.m_MenuExp[0][1]);
		// The grade's bonus (coins) on top of the pass.
		Assert.Equal(0, m_Account.m_Candy);
		Assert.Equal(20 + dish.m_Attr._Grade[0].Bonus_Value, m_Account.m_Coin);
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCoin() == m_Account.m_Coin, 2));
	}

	/// <summary>Job 25: the manager's earnings are reckoned while the user plays (middle calc); the user
	/// taps the manager walking in the cafe, his window shows the sums, and its harvest button pays them.
	/// Right after, nothing more is earned yet: the window offers no harvest.</summary>
	[Fact]
	public void ManagerEarningsAreReckonedAndHarvestedFromHisWindow()
	{
		D_manager_attribute._Data m = csvLoader.m_manager_attribute.GetData(10000000);
		Guest manager = GuestMgr.m_CylonGuest;
		Assert.NotNull(manager);
		Assert.True(m_Host.RunUntil(() => Global.m_MyManagerInfo.GetMiddleSumCoin() == 2 * m.Harvest_Get_Coin, 10));
		Assert.Equal(2 * m.Harvest_Get_Coin, m_Account.m_MiddleSumCoin);
		Assert.Equal(2 * m.Harvest_Get_Exp, m_Account.m_MiddleSumExp);

		TouchGuest(manager);
		Assert.True(m_Cafe.Host.Showing("ui_underBtMgr"));
		Assert.Contains("ui_underBtMgr_txt_coin: " + FIcon._CoinIcon() + 2 * m.Harvest_Get_Coin, m_Host.Labels("ui_underBtMgr"));
		Assert.True(Visible("ui_underBtMgr_bt_harvest"));
		int coin = m_Account.m_Coin, exp = m_Account.m_Exp;
		Assert.True(m_Host.Tap("ui_underBtMgr_bt_harvest"));
		Assert.True(m_Host.RunUntil(() => Global.m_MyManagerInfo.GetMiddleSumCoin() == 0 && Global.m_MyInfo.GetCoin() == coin + 2 * m.Harvest_Get_Coin, 2));
		Assert.Equal(coin + 2 * m.Harvest_Get_Coin, m_Account.m_Coin);
		Assert.Equal(exp + 2 * m.Harvest_Get_Exp, m_Account.m_Exp);
		Assert.Equal(m_Account.m_Exp, Global.m_MyInfo.GetExp());

		// Too early for more: the window shows nothing earned and no harvest button.
		TouchGuest(manager);
		Assert.True(m_Cafe.Host.Showing("ui_underBtMgr"));
		Assert.False(Visible("ui_underBtMgr_bt_harvest"));
		m_Host.Tap("ui_underBtMgr_bt_info");
		m_Host.Tap("ui_infoManager_bt_ok");
	}

	/// <summary>Job 27: the main screen's material button opens the box: the materials the server holds,
	/// then (second tab) the tools, each with its count; loaded when the cafe opened.</summary>
	[Fact]
	public void MaterialBoxShowsTheMaterialsAndToolsHeld()
	{
		Assert.True(m_Host.RunUntil(() => MyMaterialMgr.Get_by_Index(100) == m_Account.m_Stock[100], 2));
		for (int i = 0; i < 6; i++)
			Assert.Equal(m_Account.m_Stock[i], MyMaterialMgr.Get_by_Index(i));

		Assert.True(m_Host.Tap("ui_mainBt0_bt_material"));
		Assert.True(m_Cafe.Host.Showing("ui_materialBox"));
		List<string> shown = m_Host.Labels("ui_materialBox_material_grid");
		Assert.Contains("ui_materialBox_scroll_txt_title: " + csvLoader.m_string_item.GetName(35000000), shown);
		Assert.Contains("ui_materialBox_scroll_txt_count: x" + m_Account.m_Stock[0], shown);
		Assert.True(m_Host.Tap("ui_materialBox_bt_1"));
		shown = m_Host.Labels("ui_materialBox_tool_grid");
		Assert.Contains("ui_materialBox_scroll_txt_title: " + csvLoader.m_string_item.GetName(35001000), shown);
		Assert.Contains("ui_materialBox_scroll_txt_count: x1", shown);
		Assert.True(m_Host.Tap("ui_materialBox/ui_shop_bt_end"));
		Assert.False(m_Cafe.Host.Showing("ui_materialBox"));
	}

	/// <summary>Job 28: the trade window (the main screen's chef-store button) lists the nine delivery
	/// quests; the user delivers one whose materials are in stock for its coins and throws another away for
	/// a candy, each slot then holding a new quest. One whose materials are short cannot be traded.</summary>
	[Fact]
	public void DeliveryQuestIsTradedForItsRewardAndAnotherThrownAway()
	{
		Assert.True(m_Host.Tap("ui_mainBt0_bt_chefStore"));
		Assert.True(m_Cafe.Host.Showing("ui_materialTrade"));

		// Short of materials: the trade button is off.
		Assert.True(m_Host.Tap("ui_materialTrade_scroll_bt1"));
		Assert.False(m_Host.Tap("ui_materialTrade_detail_bt_trade"));
		Assert.Equal(54000010, m_Account.m_CookQuests[1]);

		D_quest_sell_attribute._Data q = csvLoader.m_quest_sell_attribute.GetData(54000001);
		int coin = m_Account.m_Coin, first = m_Account.m_Stock[0], second = m_Account.m_Stock[1];
		Assert.True(m_Host.Tap("ui_materialTrade_scroll_bt0"));
		Assert.True(m_Host.Tap("ui_materialTrade_detail_bt_trade"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_ok");
		Assert.Equal(coin + q.Reward_Value, m_Account.m_Coin);
		Assert.Equal(m_Account.m_Coin, Global.m_MyInfo.GetCoin());
		Assert.Equal(first - q.Sell_Value[0], m_Account.m_Stock[0]);
		Assert.Equal(second - q.Sell_Value[1], m_Account.m_Stock[1]);
		Assert.Equal(m_Account.m_Stock[0], MyMaterialMgr.Get_by_Index(0));
		Assert.NotEqual(0, m_Account.m_CookQuests[0]);

		int candy = m_Account.m_Candy;
		Assert.True(m_Host.Tap("ui_materialTrade_scroll_bt2"));
		Assert.True(m_Host.Tap("ui_materialTrade_detail_bt_del"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCandy() == candy - CDefine._MaterialTrade_SellValue, 2));
		Assert.Equal(candy - CDefine._MaterialTrade_SellValue, m_Account.m_Candy);
		Assert.NotEqual(0, m_Account.m_CookQuests[2]);
		m_Host.Tap("ui_materialTrade/ui_shop_bt_end");

		// Opened again it shows the first slot, and throws that one away, not the one picked before.
		Assert.True(m_Host.Tap("ui_mainBt0_bt_chefStore"));
		int picked = m_Account.m_CookQuests[2];
		candy = m_Account.m_Candy;
		Assert.True(m_Host.Tap("ui_materialTrade_detail_bt_del"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => m_Account.m_Candy == candy - CDefine._MaterialTrade_SellValue, 2));
		Assert.Equal(picked, m_Account.m_CookQuests[2]);
		m_Host.Tap("ui_materialTrade/ui_shop_bt_end");
	}

	/// <summary>Job 29: the chef store (tapped through its balloon) sells a recipe for candy (too little candy
	/// is refused first), cooks it from the materials in stock, finishes it now for candy; another recipe of
	/// its list is picked and bought; once the store is closed its balloon harvests the red powder and exp.</summary>
	[Fact]
	public void ChefStoreBuysARecipeCooksItFinishesNowAndHarvests()
	{
		BuildingData store = Building(Store, eDbType.CfStore);
		D_cook_add_attribute._Data recipe = csvLoader.m_cook_add_attribute.GetData(41000000);
		TapBalloon(store, eBUI_Type.Empty_Table);
		Assert.True(m_Cafe.Host.Showing("ui_ChefStore"));

		SetCandy(recipe.Recipe_Buy_Candy - 1);
		Assert.True(m_Host.Tap("ui_ChefStore_detail_bt_buy"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_no");
		Assert.Empty(m_Account.m_StoreRecipes);

		SetCandy(20);
		Assert.True(m_Host.Tap("ui_ChefStore_detail_bt_buy"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => ChefStoreMgr.Get_ChefStore_by_Index(0).Get_Recipe(0).Get_IsBuy(), 2));
		Assert.Equal(20 - recipe.Recipe_Buy_Candy, m_Account.m_Candy);

		int[] stock = { m_Account.m_Stock[0], m_Account.m_Stock[1], m_Account.m_Stock[2] };
		Assert.True(m_Host.Tap("ui_ChefStore_detail_bt_cook"));
		BuildingType_CfStore type = (BuildingType_CfStore)store.m_BuildingType;
		Assert.True(m_Host.RunUntil(() => type.m_CfStore_Cook_ID[0] == 41000000, 2));
		for (int i = 0; i < 3; i++)
			Assert.Equal(stock[i] - recipe._Recipe_Start[i].Recipe_Start_Value, m_Account.m_Stock[i]);
		Assert.Equal(41000000, m_Account.FindBuilding(Store, eDbType.CfStore).m_RecipeId[0]);

		int candy = m_Account.m_Candy;
		Assert.True(m_Host.Tap("ui_ChefStore_queue_bt_candy0"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => type.Get_Cook_Finish_Count() == 1, 2));
		Assert.Equal(candy - (recipe.Harvest_Time / 1200 + 1), m_Account.m_Candy);

		// The list's second recipe, picked: its details; bought too.
		Assert.True(m_Host.Tap("ui_ChefStore_recipe_scrollbt[1]"));
		Assert.Contains("ui_ChefStore_detail_recipeTitle: " + csvLoader.m_string_item.GetName(41000001), m_Host.Labels("ui_ChefStore"));
		SetCandy(20);
		Assert.True(m_Host.Tap("ui_ChefStore_detail_bt_buy"));
		Assert.True(m_Host.RunUntil(MsgShowing, 2));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => ChefStoreMgr.Get_ChefStore_by_Index(0).Get_Recipe(1).Get_IsBuy(), 2));
		Assert.Contains(new KeyValuePair<int, int>(30000900, 1), m_Account.m_StoreRecipes);

		m_Host.Tap("ui_chefStore_bt_close");
		int exp = m_Account.m_Exp, red = m_Account.m_NewMepa;
		TapBalloon(store, eBUI_Type.ProducingFinish_RedMepa_1);
		Assert.True(m_Host.RunUntil(() => type.m_CfStore_Cook_ID[0] == 0, 5));
		Assert.Equal(exp + recipe.Harvest_Get_Exp, m_Account.m_Exp);
		Assert.Equal(red + recipe.Harvest_Get_Red, m_Account.m_NewMepa);
		Assert.Equal(m_Account.m_NewMepa, Global.m_MyInfo.Get_NewMepa());
		Assert.Equal(0, m_Account.FindBuilding(Store, eDbType.CfStore).m_RecipeId[0]);
	}

	/// <summary>The user touches the guest where he stands on screen.</summary>
	void TouchGuest(Guest _g)
	{
		Wake();
		Vector3 p = Global.GetMainCamera().WorldToScreenPoint(_g.m_GO.transform.position);
		m_Host.Touch(new Vector2(p.x, p.y));
	}

	/// <summary>The object is on screen: active and on a shown layer (the game hides parts by layer).</summary>
	bool Visible(string _Path)
	{
		GameObject go = m_Host.Find(_Path);
		return go != null && go.activeInHierarchy && go.layer != (int)eLAYER.LAYER_NOT_RENDER;
	}

	/// <summary>The account holds this much (the server's and the game's count alike).</summary>
	void SetPowder(int _Powder)
	{
		m_Account.m_Powder = _Powder;
		Global.m_MyInfo.SetPowderPoint(_Powder);
	}

	void SetCoin(int _Coin)
	{
		m_Account.m_Coin = _Coin;
		Global.m_MyInfo.SetCoin(_Coin);
	}

	void SetCandy(int _Candy)
	{
		m_Account.m_Candy = _Candy;
		Global.m_MyInfo.SetCandy(_Candy);
	}
}

/// <summary>
/// Job 26: guest event drops, which happen in a friend's cafe: a held account with one buddy (Mina) visits
/// her from the friend bar, and taps the drop an event guest offers there.
/// </summary>
[Collection("Game")]
public class ProductionVisitTest : IDisposable
{
	readonly Cafe m_Cafe = new Cafe("production-visit-phone", false, (w, a) =>
	{
		GameServer.Account mina = w.FindByUdid("standin-friend-1");
		a.m_Friends.Add(mina.m_UKey);
		mina.m_Friends.Add(a.m_UKey);
		// A second table in her cafe: more guests than the three who carry her hearts.
		w.Place(mina, 30000201, 58, 52, 0);
	});

	public void Dispose()
	{
		m_Cafe.Dispose();
	}

	/// <summary>An event guest in the friend's cafe offers coins (the first event comes after the event's
	/// cool time); the user taps the offer and the coins are paid; the day's count of drops goes up.</summary>
	[Fact]
	public void EventGuestDropIsPickedUpInAFriendsCafe()
	{
		GameHost h = m_Cafe.Host;
		GameServer.Account me = m_Cafe.Account;
		Assert.True(h.Tap("ui_friend_bt_friendTest0"));
		Assert.True(h.RunUntil(() => GameStateMgr.State != eGameState.Playing, 10));
		Assert.True(h.RunUntil(() => GameStateMgr.State == eGameState.Playing && Global.m_HouseType == eHouseType.Other, 30));

		// The first event (cool time 1 minute of play): a guest with a drop to pick up. Events come only
		// while the cafe is in play, so the user touches the idle screen to bring it back.
		EG ev = null;
		for (int i = 0; i < 6 && ev == null; i++)
		{
			if (GameStateMgr.State == eGameState.ViewMode) h.Touch(new Vector2(2, 2));
			h.RunUntil(() => (ev = EGMgr.m_List.Find(e => e.m_State == EG.eState.producingEnd)) != null, 25);
		}
		Assert.NotNull(ev);
		Click_EG icon = null;
		foreach (Click_EG c in Global.Get_BalloonUI_Parent(false).GetComponentsInChildren<Click_EG>(true))
			if (c.m_EG == ev) icon = c;
		Assert.NotNull(icon);
		int coin = me.m_Coin;
		Assert.True(UICamera.Tap(icon.gameObject));
		h.Frame();
		Assert.True(h.RunUntil(() => me.m_Coin > coin && Global.m_MyInfo.GetCoin() == me.m_Coin, 2));
		Assert.Equal(1, me.m_GuestEvents[(int)ev.m_Type].m_Daily);
		Assert.Equal(1, EGMgr.m_Events[(int)ev.m_Type].m_byDailyCount);
		Assert.True(h.RunUntil(() => !EGMgr.m_List.Contains(ev), 5));
	}
}
