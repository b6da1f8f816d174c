using UnityEngine;
using Xunit;

/// <summary>
/// The shop and what is bought outside it (jobs 30–33), through the game's own code as the user taps it,
/// on one cafe: a charge item bought with candy through the top bar's shortcut, candy for real money
/// (the store stand-in answers unpaid unless the test itself approves), an ad for candy (no ad, no
/// reward), coop slots. None of them adds coins, so each test holds in any order.
/// </summary>
[Collection("Game")]
public class ShopTest : IClassFixture<ShopTest.Fixture>
{
	const string Udid = "shop-test-phone";

	public sealed class Fixture : IDisposable
	{
		// Magic powder under its maximum, so a refill shows; candy for the candy purchases of every test.
		public readonly Cafe Cafe = new Cafe(Udid, false, (w, a) =>
		{
			a.m_Candy = 60;
			a.m_Powder = 40;
		});

		public void Dispose()
		{
			Cafe.Dispose();
		}
	}

	readonly Cafe m_Cafe;
	readonly GameHost m_Host;
	readonly GameServer.Account m_Account;

	public ShopTest(Fixture _f)
	{
		m_Cafe = _f.Cafe;
		m_Host = _f.Cafe.Host;
		m_Account = _f.Cafe.Account;
	}

	/// <summary>The text of the message box on screen (null: none).</summary>
	internal static string Popup(GameHost _Host)
	{
		return MsgBox.IsShow() ? _Host.Find("ui_msgBox_txt_data").GetComponent<UILabel>().text : null;
	}

	/// <summary>The shop shows its list (after its loading moment) with the item at the path.</summary>
	bool Listed(string _Item, string _Title)
	{
		return m_Host.RunUntil(() => m_Host.Labels(_Item).Contains("ui_shop_scroll_txt_title: " + _Title), 3);
	}

	void AssertBalances(int _Coin, int _Candy)
	{
		Assert.Equal(_Coin, Global.m_MyInfo.GetCoin());
		Assert.Equal(_Candy, Global.m_MyInfo.GetCandy());
		Assert.Equal(_Coin, m_Account.m_Coin);
		Assert.Equal(_Candy, m_Account.m_Candy);
	}

	/// <summary>Job 30: the top bar's powder shortcut opens the shop on its tab; a magic-powder refill for
	/// 15 candy fills the powder and makes the next one dearer (BUY_DOLLAR_ITEM). The candy shortcut's
	/// handful of candy costs 50000 coins: the server refuses and the game says so.</summary>
	[Fact]
	public void TopBarShortcutBuysAPowderRefillWithCandyAndCoinsFallShort()
	{
		int coin = Global.m_MyInfo.GetCoin(), candy = Global.m_MyInfo.GetCandy();
		Assert.True(m_Host.Tap("ui_userInfo0_bt_mp"));
		const string Refill = "ui_shop_grid_noaml4_3/ui_shop_scroll_bt_nomal[0]";
		Assert.True(Listed(Refill, "Magic powder refill"));
		Assert.Contains("ui_shop_scroll_txt_coin: 15 candy", m_Host.Labels(Refill));
		Assert.True(m_Host.Tap(Refill));
		Assert.StartsWith("Magic powder refill", Popup(m_Host));
		Assert.True(m_Host.Tap("ui_msgBox_bt_yes"));
		Assert.True(m_Host.RunUntil(() => Popup(m_Host) == "Your magic powder storage was upgraded.", 3));
		AssertBalances(coin, candy - 15);
		Assert.Equal(1, m_Account.m_PowderUpgrades);
		Assert.Equal(m_Account.m_MaxPowder, Global.m_MyInfo.GetPowderPoint());
		Assert.Contains("ui_shop_scroll_txt_coin: 30 candy", m_Host.Labels(Refill));
		Assert.Contains("ui_userInfo0_txt_userCash: " + (candy - 15), m_Host.Labels("ui_userInfo0_rm"));
		m_Host.Tap("ui_msgBox_bt_ok");

		Assert.True(m_Host.Tap("ui_userInfo0_bt_cash"));
		Assert.True(Listed("ui_shop_grid_noaml4_0/ui_shop_scroll_bt_nomal[0]", "Handful of candy"));
		Assert.True(m_Host.Tap("ui_shop_grid_noaml4_0/ui_shop_scroll_bt_nomal[0]"));
		Assert.StartsWith("Handful of candy", Popup(m_Host));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => Popup(m_Host) == "You don't have enough coins.", 3));
		AssertBalances(coin, candy - 15);
		m_Host.Tap("ui_msgBox_bt_ok");
		Assert.True(m_Host.Tap("ui_shop_bt_end"));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Job 31: candy for real money. The store stand-in answers unpaid: the server issued a code
	/// (REQUEST_AUTHENTICODE) but nothing is granted and the game says the purchase failed. Only the test's
	/// own approval makes the store pay: the receipt is verified (REQUEST_RECEIPT), the payment logged with
	/// the store's order id (LOG_PAYMENT), the purchase claimed (BUY_DOLLAR_ITEM) and consumed.</summary>
	[Fact]
	public void CandyForRealMoneyComesOnlyWhenTheStorePays()
	{
		int coin = Global.m_MyInfo.GetCoin(), candy = Global.m_MyInfo.GetCandy();
		const string Jar = "ui_shop_grid_noaml4_0/ui_shop_scroll_bt_nomal[2]";
		Assert.True(m_Host.Tap("ui_userInfo0_bt_cash"));
		Assert.True(Listed(Jar, "Candy jar"));
		Assert.True(m_Host.Tap(Jar));
		Assert.StartsWith("Candy jar", Popup(m_Host));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => Popup(m_Host) == "The purchase failed.", 3));
		GameServer.Purchase unpaid = m_Account.m_Purchases[m_Account.m_Purchases.Count - 1];
		Assert.Equal(60000237, unpaid.m_ShopCode);
		Assert.Null(unpaid.m_OrderId);
		Assert.Empty(m_Account.m_Payments);
		Assert.Empty(PlatformStore.GetOwned());
		AssertBalances(coin, candy);
		m_Host.Tap("ui_msgBox_bt_ok");

		PlatformStore.ApproveNext();
		m_Host.Tap(Jar);
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => Popup(m_Host) == "Purchase complete. The item was sent to your gift box.", 3));
		GameServer.Purchase paid = m_Account.m_Purchases[m_Account.m_Purchases.Count - 1];
		Assert.StartsWith("GPA.", paid.m_OrderId);
		Assert.True(paid.m_Claimed);
		Assert.Equal(paid.m_OrderId, Assert.Single(m_Account.m_Payments).m_TransactionCode);
		Assert.Equal(60000237, m_Account.m_Payments[0].m_ShopCode);
		Assert.Empty(PlatformStore.GetOwned());
		AssertBalances(coin, candy + 500);
		m_Host.Tap("ui_msgBox_bt_ok");
		m_Host.Tap("ui_shop_bt_end");
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Job 32: the free candy of the coin tab asks for an ad; the ad stand-in has none, so no
	/// reward follows and nothing is sent.</summary>
	[Fact]
	public void AnAdForCandyShowsNoAdAndGivesNothing()
	{
		int coin = Global.m_MyInfo.GetCoin(), candy = Global.m_MyInfo.GetCandy(), ads = UnityAdsHelper.m_Requests.Count;
		Assert.True(m_Host.Tap("ui_userInfo0_bt_coin"));
		const string Free = "ui_shop_grid_noaml4_1/ui_shop_scroll_bt_nomal[0]";
		Assert.True(Listed(Free, "Free candy"));
		Assert.Contains("ui_shop_scroll_txt_coin: Free", m_Host.Labels(Free));
		Assert.True(m_Host.Tap(Free));
		Assert.StartsWith("Free candy", Popup(m_Host));
		m_Host.Tap("ui_msgBox_bt_yes");
		m_Host.Wait(2);
		Assert.Equal(ads + 1, UnityAdsHelper.m_Requests.Count);
		Assert.Null(Popup(m_Host));
		AssertBalances(coin, candy);
		// The tab's coin button brings its list back after the candy button has left it.
		Assert.True(m_Host.Tap("ui_shop_bt_subBt4_0"));
		Assert.True(m_Host.Tap("ui_shop_bt_subBt4_1"));
		Assert.Equal((int)eLAYER.LAYER_UI, m_Host.Find("ui_shop_scroll_noaml4_1").layer);
		m_Host.Tap("ui_shop_bt_end");
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Job 33: the friend bar's coop button opens the coop-slot shop (item_ab_attribute). One slot
	/// for 5000 coins is more than the cafe has: the game says so and sends nothing; three slots for 10
	/// candy are bought (SEND_BUY_COOP).</summary>
	[Fact]
	public void CoopSlotsAreBoughtWithCandyAndCoinsFallShort()
	{
		int coin = Global.m_MyInfo.GetCoin(), candy = Global.m_MyInfo.GetCandy(), chances = CoMgr.get_Current();
		Assert.True(m_Host.Tap("ui_friend_bt_coopTime"));
		Assert.True(m_Cafe.Host.Showing("ui_coopBuy"));
		Assert.True(m_Host.Tap("ui_coopBuy_scroll_grid/ui_coopBuy_scroll_bt[0]"));
		Assert.StartsWith("Not enough coins. Go to the shop?", Popup(m_Host));
		m_Host.Tap("ui_msgBox_bt_no");
		Assert.Null(Popup(m_Host));

		Assert.Contains("ui_coopBuy_scroll_txt_title: Co-op slots x3", m_Host.Labels("ui_coopBuy_scroll_grid/ui_coopBuy_scroll_bt[1]"));
		Assert.True(m_Host.Tap("ui_coopBuy_scroll_grid/ui_coopBuy_scroll_bt[1]"));
		Assert.Equal("Buy this co-op slot?", Popup(m_Host));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.True(m_Host.RunUntil(() => CoMgr.get_Current() == chances + 3, 3));
		Assert.Equal(chances + 3, m_Account.m_CoopChances);
		AssertBalances(coin, candy - 10);
		m_Host.Tap("ui_coopBuy_bt_end");
		Assert.Empty(EngineHost.Errors);
	}
}

/// <summary>
/// Job 34, the card draw, on a cafe of its own (its prizes add coins and candy at random): a retired chef
/// gives a free draw a day, the other decks cost coins or candy, less for each draw in a row.
/// </summary>
[Collection("Game")]
public class GotchaTest : IClassFixture<GotchaTest.Fixture>
{
	const string Udid = "gotcha-test-phone";

	public sealed class Fixture : IDisposable
	{
		// One retired chef (chef state 2): one free draw a day.
		public readonly Cafe Cafe = new Cafe(Udid, false, (w, a) =>
		{
			a.m_Candy = 30;
			a.m_ChefState[1] = 2;
		});

		public void Dispose()
		{
			Cafe.Dispose();
		}
	}

	readonly Cafe m_Cafe;
	readonly GameHost m_Host;
	readonly GameServer.Account m_Account;

	public GotchaTest(Fixture _f)
	{
		m_Cafe = _f.Cafe;
		m_Host = _f.Cafe.Host;
		m_Account = _f.Cafe.Account;
	}

	/// <summary>Picks a card once the shuffle is over and waits for the result (ACTION_GOTCHA); then the
	/// balances are the ones before, less the price, plus the prize, on both sides.</summary>
	void Draw(int _Card, int _Price)
	{
		int coin = Global.m_MyInfo.GetCoin(), candy = Global.m_MyInfo.GetCandy();
		string card = "ui_gotchaPlay_bt_choice" + _Card;
		Assert.True(m_Host.RunUntil(() => m_Host.Find(card).GetComponent<UIButton>().isEnabled, 3));
		Assert.True(m_Host.Tap(card));
		Assert.True(m_Host.RunUntil(() => m_Host.Find("ui_gotchaPlay_end").layer == (int)eLAYER.LAYER_UI, 20));
		D_item_roulette_attribute._Data._Pair prize = GotchaMgr.m_Result_Item;
		Assert.Equal(coin + (prize._Type == 1 ? prize._Value : 0), Global.m_MyInfo.GetCoin());
		Assert.Equal(candy - _Price + (prize._Type == 2 ? prize._Value : 0), Global.m_MyInfo.GetCandy());
		Assert.Equal(m_Account.m_Coin, Global.m_MyInfo.GetCoin());
		Assert.Equal(m_Account.m_Candy, Global.m_MyInfo.GetCandy());
	}

	[Fact]
	public void ARetiredChefGivesAFreeDrawAndCandyPaysForDrawsInARow()
	{
		Assert.True(m_Host.Tap("ui_mainBt0_bt_gotcha"));
		Assert.True(m_Host.RunUntil(() => m_Host.Labels("ui_gotcha_scroll_grid").Contains("ui_gotcha_scroll_txt_coin: Draws x 1"), 2));

		// The coin deck costs 3000 coins; the cafe has 100.
		Assert.True(m_Host.Tap("ui_gotcha_scroll_grid/ui_gotcha_scroll_bt1[1]"));
		Assert.Equal("You have no draws left.", ShopTest.Popup(m_Host));
		m_Host.Tap("ui_msgBox_bt_ok");

		// The free deck: the chef's draw of the day; the prize is announced to everyone playing.
		Assert.True(m_Host.Tap("ui_gotcha_scroll_grid/ui_gotcha_scroll_bt1[0]"));
		Draw(3, 0);
		Assert.Equal(1, m_Account.m_FreeDraws);
		Assert.Equal(0, GotchaMgr.m_Opportunity_Free);
		Assert.True(m_Host.RunUntil(() => m_Host.Labels("ui_alarmPopUp").Exists(l => l.StartsWith("ui_alarmPopUp_txt_data: Tester won ")), 5));
		Assert.True(m_Host.Tap("ui_gotchaPlay_bt_end"));
		Assert.DoesNotContain("ui_gotcha_scroll_txt_coin: Draws x 1", m_Host.Labels("ui_gotcha_scroll_grid"));

		// The candy deck: 10 candy, and 9 for the next draw in a row.
		Assert.True(m_Host.Tap("ui_gotcha_scroll_grid/ui_gotcha_scroll_bt1[2]"));
		Draw(5, 10);
		Assert.Contains("ui_gotchaPlay_txt_more: :candy:9", m_Host.Labels("ui_gotchaPlay"));
		Assert.True(m_Host.Tap("ui_gotchaPlay_bt_more"));
		Draw(0, 9);
		Assert.Equal(2, m_Account.m_DrawsInRow);
		Assert.True(m_Host.Tap("ui_gotchaPlay_bt_end"));
		Assert.Equal("Leave the card draw?", ShopTest.Popup(m_Host));
		m_Host.Tap("ui_msgBox_bt_yes");
		Assert.Empty(EngineHost.Errors);
	}
}
