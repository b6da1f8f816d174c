using UnityEngine;
using Xunit;

/// <summary>
/// Building the cafe (jobs 13–19), each through the game's own code as the user does it: the shop, the
/// edit mode (the finger drags the building over the tiles), the button bar under a tapped building,
/// the message boxes and the warehouse window. One cafe is shared; each job works on buildings and
/// tiles of its own, so the jobs run in any order.
/// </summary>
[Collection("Game")]
public class BuildingTest : IClassFixture<BuildingTest.Fixture>
{
	// Keys of the buildings the fixture places on the floors' lowest rows (the starting table is key 0).
	const int SellKey = 201, MoveKey = 202, StoreKey = 203, SlowKey = 204, FastKey = 205, PotKey = 206;

	public sealed class Fixture : IDisposable
	{
		public readonly Cafe Cafe;

		public Fixture()
		{
			Cafe = new Cafe("building-test-phone", false, (w, a) =>
			{
				// Level 4: ten floors, three cooking tables.
				a.m_Exp = 850;
				a.m_Coin = 50000;
				a.m_Candy = 100;
				Place(w, a, SellKey, 30000040, 50, 62);
				Place(w, a, MoveKey, 30000020, 52, 62);
				Place(w, a, StoreKey, 30000200, 55, 62);
				Place(w, a, PotKey, 30000005, 51, 59);
				// Two coop objects under construction: one for two days, one for about half an hour.
				UnderConstruction(Place(w, a, SlowKey, 30000010, 58, 62), 150 * 1200);
				UnderConstruction(Place(w, a, FastKey, 30000010, 61, 62), 2000);
			});
		}

		static GameServer.Building Place(GameServer.World _w, GameServer.Account _a, int _UKey, int _Item, int _X, int _Y)
		{
			GameServer.Building b = _w.Place(_a, _Item, _X, _Y, 0);
			b.m_UKey = _UKey;
			return b;
		}

		static void UnderConstruction(GameServer.Building _b, int _Seconds)
		{
			_b.m_BuildState = (byte)eBS_ByServer._1_Building;
			_b.m_HarvestTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + _Seconds;
		}

		public void Dispose()
		{
			Cafe.Dispose();
		}
	}

	readonly Cafe m_Cafe;
	readonly GameHost m_Host;
	readonly GameServer.World m_World;
	readonly GameServer.Account m_Account;

	public BuildingTest(Fixture _f)
	{
		m_Cafe = _f.Cafe;
		m_Host = _f.Cafe.Host;
		m_World = _f.Cafe.Server.World;
		m_Account = _f.Cafe.Account;
		Assert.Equal(eGameState.Playing, GameStateMgr.State);
	}

	// ---- what the user sees and does ----

	static Vector3 OnScreen(Vector3 _World)
	{
		Vector3 s = Global.GetMainCamera().WorldToScreenPoint(_World);
		return new Vector3(s.x, s.y, 0f);
	}

	static Vector3 OnScreen(BuildingData _bd)
	{
		return OnScreen(_bd.m_GO_Building.transform.position);
	}

	/// <summary>The middle of a tile on screen.</summary>
	static Vector3 TileOnScreen(int _X, int _Y)
	{
		Vector3 v;
		TileMgr.IndexToPos(_X, _Y, out v, eTPosType.center);
		return OnScreen(v);
	}

	static BuildingData Building(int _UKey, eDbType _Kind)
	{
		BuildingData bd = BuildingMgr.IsExist(_UKey, _Kind);
		Assert.NotNull(bd);
		return bd;
	}

	/// <summary>What the server holds of the account (read as its handlers do, with the world locked).</summary>
	T OnServer<T>(Func<GameServer.Account, T> _Read)
	{
		lock (m_World) return _Read(m_Account);
	}

	GameServer.Building ServerBuilding(int _UKey, eDbType _Kind)
	{
		return OnServer(a => a.FindBuilding(_UKey, _Kind));
	}

	/// <summary>The user taps the building in the cafe; its button bar opens.</summary>
	void TapBuilding(BuildingData _bd)
	{
		m_Host.Touch(OnScreen(_bd));
		Assert.True(UiMain.Get_IsShowing(eUI.UnderBt));
	}

	bool Offered(string _Button)
	{
		return m_Host.Find("ui_underBt_bt_" + _Button).layer == (int)eLAYER.LAYER_UI;
	}

	/// <summary>The user drags the building in edit mode so that its corner tile is (_X, _Y).</summary>
	void DragPreviewTo(int _X, int _Y)
	{
		m_Host.Drag(OnScreen(BuildingMgr.m_Preview), TileOnScreen(_X, _Y));
		Assert.Equal(_X, BuildingMgr.m_Preview.GetIndex().x);
		Assert.Equal(_Y, BuildingMgr.m_Preview.GetIndex().y);
	}

	static string Text(int _Id)
	{
		return csvLoader.m_string_common.GetName(_Id);
	}

	string MessageText()
	{
		Assert.True(MsgBox.IsShow());
		return m_Host.Find("ui_msgBox_txt_data").GetComponent<UILabel>().text;
	}

	void Answer(string _Button)
	{
		Assert.True(m_Host.Tap("ui_msgBox_bt_" + _Button));
	}

	int ServerCoin()
	{
		return OnServer(a => a.m_Coin);
	}

	void OpenShop()
	{
		Assert.True(m_Host.Tap("ui_mainBt0_bt_shop"));
		Assert.True(m_Host.RunUntil(() => UiMain.Get_IsShowing(eUI.Shop_Renewal), 3));
	}

	/// <summary>A tab of the shop (main and sub tab); the list shows after the shop's loading second.</summary>
	void ShopTab(int _Main, int _Sub)
	{
		Assert.True(m_Host.Tap("ui_shop_bt_mainBt" + _Main));
		Assert.True(m_Host.Tap("ui_shop_bt_subBt" + _Main + "_" + _Sub));
		m_Host.Wait(1.2f);
	}

	string ShopItem(int _Main, int _Sub, int _Index, int _ShopCode)
	{
		string path = "ui_shop_grid_noaml" + _Main + "_" + _Sub + "/ui_shop_scroll_bt_nomal[" + _Index + "]";
		Assert.Equal(_ShopCode, m_Host.Find(path).GetComponent<ShopItemUiData>().m_ShopCode);
		return path;
	}

	/// <summary>
	/// Job 13 for one item: its tab, the item (edit mode with the new building), a drag to (_X, _Y),
	/// ok; the server takes the table's price and the building stands there under a new key. The
	/// shop offers the next one at once: cancel goes back to the shop.
	/// </summary>
	void Buy(int _Main, int _Sub, int _Index, int _ShopCode, eDbType _Kind, int _X, int _Y, bool _FirstOnTakenTiles = false)
	{
		D_shop_renewal_attribute._Data shop = csvLoader.m_shop_renewal_attribute.GetData(_ShopCode);
		ShopTab(_Main, _Sub);
		Assert.True(m_Host.Tap(ShopItem(_Main, _Sub, _Index, _ShopCode)));
		Assert.True(m_Host.RunUntil(() => GameStateMgr.State == eGameState.Editing && BuildingMgr.m_Preview != null, 2));
		Assert.Equal(shop.ItemID, BuildingMgr.m_Preview.GetItemCode());

		if (_FirstOnTakenTiles)
		{
			// Dropped on the starting floors: the game refuses and the building stays in edit mode.
			DragPreviewTo(56, 56);
			Assert.True(m_Host.Tap("ui_edit_bt_ok"));
			Assert.Equal(Text(70000002), MessageText());
			Answer("ok");
			Assert.NotNull(BuildingMgr.m_Preview);
		}

		int coin = ServerCoin();
		DragPreviewTo(_X, _Y);
		Assert.True(m_Host.Tap("ui_edit_bt_ok"));
		GameServer.Building b = null;
		Assert.True(m_Host.RunUntil(() => (b = OnServer(a => a.m_Buildings.Find(x => x.m_X == _X && x.m_Y == _Y && x.m_ItemId == shop.ItemID))) != null && !UiMain.Get_IsShowing(eUI.Loading), 5));
		Assert.Equal(coin - (int)shop.Price, ServerCoin());
		Assert.Equal(ServerCoin(), Global.m_MyInfo.GetCoin());
		BuildingData bd = Building(b.m_UKey, _Kind);
		Assert.Equal(_X, bd.GetIndex().x);
		Assert.Equal(_Y, bd.GetIndex().y);
		Assert.Equal(shop.ItemID, bd.GetItemCode());

		Assert.True(m_Host.Tap("ui_edit_bt_cancel"));
		Assert.Equal(eGameState.Playing, GameStateMgr.State);
		Assert.True(UiMain.Get_IsShowing(eUI.Shop_Renewal));
	}

	/// <summary>Job 13: a floor (first dropped on tiles already taken), a wall, a decoration, a coop
	/// object, a cooking table and a chef store, each bought from the shop and placed; the store of a
	/// chef not hired is refused.</summary>
	[Fact]
	public void BuysAndPlacesEachKindFromTheShop()
	{
		OpenShop();
		Buy(2, 0, 0, 60000000, eDbType.Floor, 48, 56, true);
		Buy(2, 0, 4, 60000004, eDbType.Wall, 56, 51);
		Buy(2, 2, 0, 60000006, eDbType.Normal, 57, 50);
		Buy(1, 0, 0, 60000009, eDbType.Coop, 59, 51);
		Buy(1, 0, 1, 60000081, eDbType.Mepa, 61, 51);
		Buy(1, 2, 0, 60000020, eDbType.CfStore, 62, 55);

		// Leo's store: Leo is not hired; the list shows it locked ("Hire the chef first") and a tap
		// opens no edit mode.
		Assert.True(m_Host.Tap(ShopItem(1, 2, 1, 60000021)));
		Assert.False(m_Host.RunUntil(() => BuildingMgr.m_Preview != null, 2));
		Assert.Equal(eGameState.Playing, GameStateMgr.State);
		Assert.True(m_Host.Tap("ui_shop_bt_end"));
		Assert.False(UiMain.Get_IsShowing(eUI.Shop_Renewal));
	}

	/// <summary>Job 14: a wall is moved (first onto a plant: refused), turned and made bigger; the
	/// bigger scale costs the coins of scale_price_attribute.</summary>
	[Fact]
	public void MovesTurnsAndRescalesAWall()
	{
		BuildingData wall = Building(MoveKey, eDbType.Wall);
		TapBuilding(wall);
		Assert.True(m_Host.Tap("ui_underBt_bt_edit"));
		Assert.Equal(eGameState.Editing, GameStateMgr.State);

		// The plant at (58,58) takes the tile.
		DragPreviewTo(58, 58);
		Assert.True(m_Host.Tap("ui_edit_bt_ok"));
		Assert.Equal(Text(70000002), MessageText());
		Answer("ok");

		DragPreviewTo(61, 58);
		Assert.True(m_Host.Tap("ui_edit_bt_rotate"));
		Assert.True(m_Host.Tap("ui_edit_bt_big"));
		byte scale = wall.GetScaleStep();
		D_scale_price_attribute._Data price = csvLoader.m_scale_price_attribute.GetData(scale);
		Assert.Equal(1, price.payType);
		int coin = ServerCoin();
		Assert.True(m_Host.Tap("ui_edit_bt_ok"));
		Assert.Equal(string.Format(Text(70000086), price.value), MessageText());
		Answer("yes");

		Assert.True(m_Host.RunUntil(() => ServerBuilding(MoveKey, eDbType.Wall).m_X == 61 && !UiMain.Get_IsShowing(eUI.Loading), 5));
		GameServer.Building b = ServerBuilding(MoveKey, eDbType.Wall);
		Assert.Equal(58, b.m_Y);
		Assert.Equal((byte)eDir.Left, b.m_Dir);
		Assert.Equal(scale, b.m_Scale);
		Assert.Equal(coin - price.value, ServerCoin());
		Assert.Equal(ServerCoin(), Global.m_MyInfo.GetCoin());
		Assert.Equal(eGameState.Playing, GameStateMgr.State);
		Assert.Equal(61, wall.GetIndex().x);
		Assert.Equal(58, wall.GetIndex().y);
		Assert.Equal(eDir.Left, wall.GetDirection());
		Assert.Equal(scale, wall.GetScaleStep());
	}

	/// <summary>Job 15: a decoration is sold for its Sale_Coin_Value; a floor with things on it offers
	/// no sale.</summary>
	[Fact]
	public void SellsADecoration()
	{
		TapBuilding(Building(1, eDbType.Floor));
		Assert.False(Offered("sell"));

		BuildingData deco = Building(SellKey, eDbType.Normal);
		TapBuilding(deco);
		Assert.True(Offered("sell"));
		Assert.True(m_Host.Tap("ui_underBt_bt_sell"));
		int sale = deco.m_pItemData.Sale_Coin_Value;
		Assert.Equal(string.Format(Text(70000085), sale), MessageText());
		int coin = ServerCoin();
		Answer("yes");
		Assert.True(m_Host.RunUntil(() => BuildingMgr.IsExist(SellKey, eDbType.Normal) == null, 5));
		Assert.Null(ServerBuilding(SellKey, eDbType.Normal));
		Assert.Equal(coin + sale, ServerCoin());
		Assert.Equal(ServerCoin(), Global.m_MyInfo.GetCoin());
	}

	/// <summary>The user taps the warehouse slot that shows the item (it picks it by its icon), once the
	/// window shows the loaded list.</summary>
	void TapSlot(byte _Type, Predicate<InventoryItem> _Is)
	{
		Transform grid = m_Host.Find("ui_inventory_scroll_grid").transform;
		int slot = -1;
		Assert.True(m_Host.RunUntil(() =>
		{
			slot = -1;
			for (int i = 0; i < InventoryMgr.GetDataCount(_Type) && slot < 0; i++)
				if (_Is(InventoryMgr.GetData(_Type, i))) slot = i;
			return slot >= 0 && InventoryMgr.IsCompleteLoad(_Type) && grid.childCount == InventoryMgr.GetDataCount(_Type);
		}, 5));
		Assert.True(m_Host.Tap("ui_inventory_scroll_grid/ui_inventory_scroll_bt[" + slot + "]"));
	}

	/// <summary>The warehouse window (on a tab other than the first).</summary>
	void OpenWarehouse(string _Tab)
	{
		if (!UiMain.Get_IsShowing(eUI.Inven_UI)) Assert.True(m_Host.Tap("ui_mainBt0_bt_inven"));
		Assert.True(UiMain.Get_IsShowing(eUI.Inven_UI));
		if (_Tab != null) Assert.True(m_Host.Tap(_Tab));
	}

	/// <summary>
	/// Job 16: a cooking table goes into the warehouse's production list, a flower pot into the other
	/// buildings' list; the window shows them (their new marks cleared), an empty slot offers nothing,
	/// the table is placed back, the pot sold from its tab, and one more slot there is bought with candy.
	/// </summary>
	[Fact]
	public void StoresPlacesBackSellsAndExpandsTheWarehouse()
	{
		const byte Type = (byte)eInvenType.Building, Other = (byte)eInvenType.NONE;
		foreach ((int key, eDbType kind) in new[] { (StoreKey, eDbType.Mepa), (PotKey, eDbType.Normal) })
		{
			TapBuilding(Building(key, kind));
			Assert.True(Offered("inven"));
			Assert.True(m_Host.Tap("ui_underBt_bt_inven"));
			Assert.True(m_Host.RunUntil(() => BuildingMgr.IsExist(key, kind) == null, 5));
			Assert.Null(ServerBuilding(key, kind));
		}
		List<GameServer.InvenItem> stored = OnServer(a => a.m_Inven.FindAll(i => i.m_Type == Type || i.m_Type == Other));
		Assert.Equal(2, stored.Count);
		Assert.Equal(Other, stored[1].m_Type);

		OpenWarehouse(null);
		Assert.True(m_Host.RunUntil(() => stored[0].m_New == 0, 5));

		// An empty slot: neither use nor sell is offered.
		TapSlot(Type, i => i.m_iInvenKey == -1);
		Assert.Equal((int)eLAYER.LAYER_NOT_RENDER, m_Host.Find("ui_inventory_bt_use").layer);
		Assert.Equal((int)eLAYER.LAYER_NOT_RENDER, m_Host.Find("ui_inventory_bt_del").layer);

		// The first table back into the cafe; the window opens again.
		TapSlot(Type, i => i.m_iInvenKey == stored[0].m_Key);
		Assert.Contains("ui_inventory_txt_title: " + csvLoader.m_string_item.GetData(30000200).Name, m_Host.Labels("ui_inventory"));
		Assert.True(m_Host.Tap("ui_inventory_bt_use"));
		Assert.Equal(eGameState.Editing, GameStateMgr.State);
		DragPreviewTo(55, 59);
		Assert.True(m_Host.Tap("ui_edit_bt_ok"));
		GameServer.Building back = null;
		Assert.True(m_Host.RunUntil(() => (back = OnServer(a => a.m_Buildings.Find(b => b.m_X == 55 && b.m_Y == 59))) != null && BuildingMgr.IsExist(back.m_UKey, eDbType.Mepa) != null, 5));
		Assert.Equal(30000200, back.m_ItemId);
		Assert.Equal(55, Building(back.m_UKey, eDbType.Mepa).GetIndex().x);
		Assert.True(UiMain.Get_IsShowing(eUI.Inven_UI));

		// The pot on the other buildings' tab, sold from there.
		OpenWarehouse("ui_inventory_bt_tab1");
		Assert.True(m_Host.RunUntil(() => stored[1].m_New == 0, 5));
		TapSlot(Other, i => i.m_iInvenKey == stored[1].m_Key);
		Assert.Contains("ui_inventory_txt_title: " + csvLoader.m_string_item.GetData(30000005).Name, m_Host.Labels("ui_inventory"));
		Assert.True(m_Host.Tap("ui_inventory_bt_del"));
		int sale = csvLoader.m_item_i_attribute.GetData(30000005).Sale_Coin_Value;
		Assert.Equal(string.Format(Text(70000085), sale), MessageText());
		int coin = ServerCoin();
		Answer("yes");
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCoin() == coin + sale, 5));
		Assert.Equal(coin + sale, ServerCoin());
		Assert.False(OnServer(a => a.m_Inven.Exists(i => i.m_Type == Type || i.m_Type == Other)));

		// The "+" slot opens one more for candy.
		int open = OnServer(a => a.m_InvenOpen[Other]);
		int candy = OnServer(a => a.m_Candy);
		TapSlot(Other, i => i.m_iInvenKey == -2 && InventoryMgr.GetDataCount(Other) == open + 1);
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCandy() < candy, 5));
		Assert.Equal(open + 1, OnServer(a => a.m_InvenOpen[Other]));
		Assert.Equal(OnServer(a => a.m_Candy), Global.m_MyInfo.GetCandy());
		Assert.Equal(open + 2, InventoryMgr.GetDataCount(Other));

		// Short of candy: the server refuses, says so, and the candy stays.
		candy = OnServer(a => a.m_Candy);
		OnServer(a => a.m_Candy = 3);
		Global.m_MyInfo.SetCandy(3);
		TapSlot(Other, i => i.m_iInvenKey == -2);
		Assert.True(m_Host.RunUntil(MsgBox.IsShow, 5));
		Answer("ok");
		Assert.Equal(3, Global.m_MyInfo.GetCandy());
		OnServer(a => a.m_Candy = candy);
		Global.m_MyInfo.SetCandy(candy);
		Assert.True(m_Host.Tap("ui_inventory_bt_end"));
	}

	/// <summary>Job 17: a construction is finished at once for candy (one per started 1200 s left); one
	/// that would cost more candy than the user has is refused.</summary>
	[Fact]
	public void FinishesAConstructionWithCandy()
	{
		BuildingData slow = Building(SlowKey, eDbType.Coop);
		TapBuilding(slow);
		Assert.True(Offered("candy"));
		Assert.True(m_Host.Tap("ui_underBt_bt_candy"));
		int cost = slow.m_BuildingType.Get_Fast_Building_Cost();
		Assert.True(cost > Global.m_MyInfo.GetCandy());
		Assert.Equal(string.Format(Text(70000061), cost), MessageText());
		Answer("yes");
		Assert.StartsWith(Text(70000950), MessageText());		// not enough candy: to the shop?
		Answer("no");
		Assert.Equal(BuildingType.eState.Building, slow.GetState());

		BuildingData fast = Building(FastKey, eDbType.Coop);
		TapBuilding(fast);
		Assert.True(m_Host.Tap("ui_underBt_bt_candy"));
		cost = fast.m_BuildingType.Get_Fast_Building_Cost();
		Assert.Equal(2, cost);
		int candy = OnServer(a => a.m_Candy);
		Answer("yes");
		Assert.True(m_Host.RunUntil(() => fast.GetState() == BuildingType.eState.Normal, 5));
		Assert.Equal(candy - cost, OnServer(a => a.m_Candy));
		Assert.Equal(OnServer(a => a.m_Candy), Global.m_MyInfo.GetCandy());
		Assert.Equal((byte)eBS_ByServer._0_Normal, ServerBuilding(FastKey, eDbType.Coop).m_BuildState);
	}

	/// <summary>
	/// Job 19: a background is previewed and bought, music bought from its preview, a bigger globe
	/// (two more floors) bought (the biggest costs more coins than the user has); then the old
	/// background is put back from the warehouse, and the bought one sold there.
	/// </summary>
	[Fact]
	public void BuysBackgroundMusicAndGlobeAndEquipsFromTheWarehouse()
	{
		int oldBackground = Global.m_MyInfo.GetBackImage();
		OpenShop();
		ShopTab(3, 2);
		string background = ShopItem(3, 2, 0, 60000113);
		Assert.True(m_Host.Tap(background + "/ui_shop_scroll_bt_preview"));
		Assert.True(UiMain.Get_IsShowing(eUI.Shop_Preview));
		Assert.True(m_Host.Tap("ui_shopPreview_bt_end"));
		Assert.True(m_Host.RunUntil(() => UiMain.Get_IsShowing(eUI.Shop_Renewal), 3));
		// The preview zoomed the camera out; it zooms back in a second later (far out, the main
		// buttons do nothing).
		Assert.True(m_Host.RunUntil(() => Global.Get_DistanceType() != eDistanceType.Long, 5));

		int coin = ServerCoin();
		Assert.True(m_Host.Tap(background));
		Assert.Equal(Text(70000524), MessageText());
		Answer("yes");
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetBackImage() == 32000004, 5));
		Assert.Equal(Text(70000007), MessageText());
		Answer("ok");
		Assert.Equal(32000004, OnServer(a => a.m_BgImage));
		Assert.Equal(coin - 3000, ServerCoin());

		// Music: its preview popup has the buy button. Under a half-price sale of its kind (event 13)
		// it shows and takes the sale price, which the user can pay though not the full one.
		ShopTab(3, 3);
		Assert.True(m_Host.Tap(ShopItem(3, 3, 0, 60000115)));
		Assert.Contains("ui_shop_txt_coin: " + string.Format(Text(70000251), 2000), m_Host.Labels("ui_shop_img_popup"));
		Assert.True(m_Host.Tap("ui_shop_img_popup/ui_shop_bt_cancel"));
		m_Cafe.Server.StartBuff(13, 50, 3600, 0);
		Assert.True(m_Host.RunUntil(() => Global.m_EventType == 13, 5));
		coin = ServerCoin();
		OnServer(a => a.m_Coin = 1500);
		Global.m_MyInfo.SetCoin(1500);
		Assert.True(m_Host.Tap(ShopItem(3, 3, 0, 60000115)));
		Assert.Contains("ui_shop_txt_coin: " + string.Format(Text(70000251), 1000), m_Host.Labels("ui_shop_img_popup"));
		Assert.True(m_Host.Tap("ui_shop_img_popup/ui_shop_bt_buy"));
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetBackMusic() == 32000005, 5));
		Answer("ok");
		Assert.Equal(32000005, OnServer(a => a.m_BgMusic));
		Assert.Equal(500, ServerCoin());
		m_Cafe.Server.StartBuff(0, 0, 0, 0);
		OnServer(a => a.m_Coin = coin);
		Global.m_MyInfo.SetCoin(coin);

		// The biggest globe costs 100000 coins: not enough.
		ShopTab(3, 0);
		Assert.True(m_Host.Tap(ShopItem(3, 0, 8, 60000108)));
		Assert.Equal(Text(70000000), MessageText());
		Answer("ok");
		int floors = Global.Get_Limit_Floor_ByBoughtGlobe();
		coin = ServerCoin();
		Assert.True(m_Host.Tap(ShopItem(3, 0, 0, 60000100)));
		Answer("yes");
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetGlobeScaleID() == 32000009, 5));
		Answer("ok");
		Assert.Equal(floors + 2, Global.Get_Limit_Floor_ByBoughtGlobe());
		Assert.Equal(32000009, OnServer(a => a.m_GlobeScale));
		Assert.Equal(coin - 20000, ServerCoin());
		Assert.Equal(ServerCoin(), Global.m_MyInfo.GetCoin());
		Assert.True(m_Host.Tap("ui_shop_bt_end"));

		// The old background from the warehouse.
		const byte Type = (byte)eInvenType.BGI;
		OpenWarehouse("ui_inventory_bt_tab4");
		TapSlot(Type, i => i.m_iItemID == oldBackground);
		Assert.True(m_Host.Tap("ui_inventory_bt_use"));
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetBackImage() == oldBackground, 5));
		Assert.Equal(oldBackground, OnServer(a => a.m_BgImage));

		// The bought one, no longer in use, sold from its tab for its price in item_sg_attribute.
		TapSlot(Type, i => i.m_iItemID == 32000004);
		Assert.True(m_Host.Tap("ui_inventory_bt_del"));
		int sale = csvLoader.m_item_sg_attribute.GetData(32000004).Sale_Coin_Value;
		Assert.Equal(string.Format(Text(70000085), sale), MessageText());
		coin = ServerCoin();
		Answer("yes");
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCoin() == coin + sale, 5));
		Assert.Equal(coin + sale, ServerCoin());
		Assert.True(m_Host.Tap("ui_inventory_bt_end"));
	}
}
