using UnityEngine;
using Xunit;

/// <summary>What the quest and event tests look at: the quest balloons over the NPCs, the windows.</summary>
static class QuestScreen
{
	/// <summary>The quest balloon over the NPC (a chef, or the time-limited quest's character) while it shows.</summary>
	public static GameObject Balloon(int _NpcId)
	{
		GameObject parent = GameObject.Find("ui_balloon");
		if (parent == null) return null;
		foreach (Transform t in parent.transform)
		{
			UI_L_Quest q = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent<UI_L_Quest>() : null;
			if (q != null && q.m_pGuest != null && q.m_pGuest.m_ID == _NpcId) return t.gameObject;
		}
		return null;
	}

	/// <summary>The user taps the NPC's quest balloon.</summary>
	public static void TapBalloon(GameHost _Host, int _NpcId)
	{
		Assert.True(UICamera.Tap(Balloon(_NpcId)));
		_Host.Frame();
	}

	/// <summary>A street lamp on the ground outside the floors: the way the NPCs walk (WayPtMgr), without
	/// which they stay hidden.</summary>
	public static void Lamp(GameServer.World _w, GameServer.Account _a)
	{
		_w.Place(_a, 30000094, 44, 56, 0);
	}

	/// <summary>The chef's quest is taken on the client too.</summary>
	public static bool Taken(QuestData _Quest)
	{
		return _Quest.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State;
	}

	public static bool Showing(eUI _ui)
	{
		return UiMain.Get_IsShowing(_ui);
	}

	/// <summary>The text of the message box on screen (null: none).</summary>
	public static string MessageBox(GameHost _Host)
	{
		GameObject box = GameObject.Find("ui_msgBox");
		if (box == null || !box.activeInHierarchy) return null;
		return box.transform.Find("ui_msgBox_txt_data").GetComponent<UILabel>().text;
	}
}

/// <summary>Job 35: a chef's quest is taken, counted, ended with candy and rewarded; candy too short.</summary>
[Collection("Game")]
public class MainQuestTest
{
	const int Chamo = 20000006, Darje = 20000008;

	[Fact]
	public void ChefQuestIsTakenCountedEndedWithCandyAndRewarded()
	{
		// Darje gave its last quest before (own two cooking tables); the cafe has one.
		using (Cafe cafe = new Cafe("quest-test-main", false, (w, a) => { QuestScreen.Lamp(w, a); a.m_Candy = 7; a.m_Quests[1].m_Id = 50010004; }))
		{
			GameHost host = cafe.Host;
			GameServer.Account a = cafe.Account;
			// Chamo gives the first quest of its chain.
			Assert.True(host.RunUntil(() => a.m_Quests[0].m_Id == 50000000 && QuestScreen.Balloon(Darje) != null && QuestScreen.Balloon(Chamo) != null, 10));

			QuestScreen.TapBalloon(host, Darje);
			Assert.True(QuestScreen.Showing(eUI.QuestUI));
			Assert.Contains("ui_quest_txt_data: Darje: Own 2 cooking tables.", host.Labels("ui_quest"));
			host.Tap("ui_quest_bt_ok");
			// Taken, and the table there is counted; the shop opens at the table to buy.
			Assert.True(host.RunUntil(() => a.m_Quests[1].m_State == (byte)eDefine.HaveQuest_Progress_State && a.m_Quests[1].m_Count == 1 && QuestScreen.Taken(QuestMgr.m_Darje), 5));
			Assert.True(QuestScreen.Showing(eUI.Shop_Renewal));
			host.Tap("ui_shop_bt_end");

			// The quest's button on the main screen: the quest, and its end for 5 candy.
			host.Tap("ui_mainBt0_scroll_bt_qeust");
			Assert.Contains("ui_quest_txt_data: Darje: How is it going? (Own 2 cooking tables.)", host.Labels("ui_quest"));
			host.Tap("ui_quest_bt_candy");
			Assert.True(host.RunUntil(() => a.m_Quests[1].m_State == (byte)eDefine.HaveQuest_End_State && QuestScreen.Showing(eUI.QuestUI), 5));
			Assert.Equal(2, a.m_Candy);
			Assert.Contains("ui_quest_txt_data: Darje: Well done! Here is your reward.", host.Labels("ui_quest"));
			host.Tap("ui_quest_bt_ok");
			Assert.True(host.RunUntil(() => a.m_Quests[1].m_State == (byte)eDefine.HaveQuest_End_Complete_State && Global.m_MyInfo.GetCoin() == 300, 5));
			Assert.Equal(3, Global.m_MyInfo.GetCandy());
			Assert.Equal(20, Global.m_MyInfo.GetExp());

			// Chamo's quest is taken; 3 candy do not end it: the shop is offered and nothing is sent.
			QuestScreen.TapBalloon(host, Chamo);
			host.Tap("ui_quest_bt_ok");
			Assert.True(host.RunUntil(() => a.m_Quests[0].m_State == (byte)eDefine.HaveQuest_Progress_State && QuestScreen.Taken(QuestMgr.m_Chamo), 5));
			host.Tap("ui_mainBt0_scroll_bt_qeust");
			host.Tap("ui_quest_bt_candy");
			host.Wait(1);
			Assert.StartsWith("Not enough candy.", QuestScreen.MessageBox(host));
			Assert.Equal(1, a.m_Quests[0].m_State);
			Assert.Equal(3, a.m_Candy);
			Assert.Empty(EngineHost.Errors);
		}
	}
}

/// <summary>Job 40: a quest's exp brings a level: the level-up popup with the cross-promotion link, then the
/// rate-the-app question; the link box unticked opens nothing.</summary>
[Collection("Game")]
public class LevelUpTest
{
	[Fact]
	public void LevelUpShowsPopupCrossPromotionAndRateTheApp()
	{
		// Ten exp short of level 15, with Chamo's quest done and its reward waiting.
		using (Cafe cafe = new Cafe("quest-test-levelup", false, (w, a) =>
		{
			a.m_Exp = 51440;
			a.m_Quests[0].m_Id = 50000000;
			a.m_Quests[0].m_State = 2;
		}))
		{
			GameHost host = cafe.Host;
			GameServer.Account a = cafe.Account;
			Assert.Equal(14, Global.m_MyInfo.GetLevel());
			Assert.True(host.RunUntil(() => QuestScreen.Showing(eUI.QuestUI), 5));
			host.Tap("ui_quest_bt_ok");
			// The reward's exp makes level 15: the server pushes the level-up with its candy and powder.
			Assert.True(host.RunUntil(() => QuestScreen.Showing(eUI.LevelUp), 5));
			Assert.Equal(15, Global.m_MyInfo.GetLevel());
			Assert.Equal(10 + 1 + 25, a.m_Candy);
			Assert.Equal(a.m_Candy, Global.m_MyInfo.GetCandy());
			Assert.Equal(380, Global.m_MyInfo.GetPowderPoint_Max());
			Assert.Contains("ui_lvUpPopup_txt_lvNum: 15", host.Labels("ui_lvUpPopup"));

			// The cross-promotion box: ticked it opens the link, unticked nothing.
			host.Tap("ui_lvUpPopup_bt_check");
			host.Tap("ui_lvUpPopup_bt_check");
			Assert.Equal(new[] { "http://crossevent.example/redirect/index.html?seq=260" }, EngineHost.OpenedUrls.ToArray());

			// Closing asks to rate the app; yes opens the store page, and the server keeps that it was asked.
			host.Tap("ui_lvUpPopup_bt_close");
			Assert.True(host.RunUntil(() => QuestScreen.MessageBox(host) != null, 2));
			Assert.Equal("Enjoying the cafe? Please rate us on Google Play!", QuestScreen.MessageBox(host));
			host.Tap("ui_msgBox_bt_yes");
			Assert.True(host.RunUntil(() => a.m_StarPopup == 25 && Global.m_MyInfo.byStarPopUp_Flag == 25, 5));
			Assert.Equal("market://details?id=YOUR_PACKAGE_NAME", EngineHost.OpenedUrls[1]);
			Assert.Empty(EngineHost.Errors);
		}
	}
}

/// <summary>Job 36: the time-limited quest is handed out, started, a sub-quest ended with candy and rewarded,
/// the time runs out, the wait for the next is skipped with candy; a sub-quest's candy end with too little
/// candy is refused.</summary>
[Collection("Game")]
public class TimeLimitQuestTest
{
	const int Timer = 20000010;		// the time-limited quest's character

	[Fact]
	public void TimeLimitedQuestRunsOutAndTheWaitIsSkippedWithCandy()
	{
		// Level 13; the quest of the day runs 5 seconds.
		using (Cafe cafe = new Cafe("quest-test-timelimit", false, (w, a) =>
		{
			QuestScreen.Lamp(w, a);
			a.m_Exp = 33100;
			a.m_Candy = 13;
			w.m_Tables.Row("always_limit_quest_attribute", 51000002)[2] = "5";
		}))
		{
			GameHost host = cafe.Host;
			GameServer.Account a = cafe.Account;
			GameServer.QuestSet q = a.m_LimitQuest;
			// Handed out for the level (not started): its character comes with it.
			Assert.True(host.RunUntil(() => q.m_Id[0] == 51000002 && QuestScreen.Balloon(Timer) != null, 10));
			Assert.All(new[] { 1, 2, 3 }, i => Assert.NotEqual(0, q.m_Id[i]));
			QuestScreen.TapBalloon(host, Timer);
			Assert.Contains("ui_multiQuest_txt_data: Weekend rush! Finish these jobs within two hours.", host.Labels("ui_multiQuest"));
			host.Tap("ui_multiQuest_bt_start");
			Assert.True(host.RunUntil(() => q.m_State[0] == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.PLAY && TimeLimit_Constant_QuestMgr.m_MainQuestState == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.PLAY, 5));
			Assert.InRange(q.m_EndTime - q.m_ActionTime, 5, 5);

			// From its button on the main screen: the first sub-quest ended for 3 candy, its reward collected.
			host.Tap("ui_mainBt0_scroll_bt_qeust");
			Assert.True(QuestScreen.Showing(eUI.AlwayLimit_Quest_UI));
			host.Tap("ui_multiQuest_bt_candy0");
			Assert.True(host.RunUntil(() => q.m_State[1] == 2 && QuestScreen.Showing(eUI.AlwayLimit_Quest_UI), 5));
			Assert.Equal(10, a.m_Candy);
			host.Tap("ui_multiQuest_bt_ok");
			Assert.True(host.RunUntil(() => q.m_State[1] == 3 && Global.m_MyInfo.GetCoin() == 200, 5));

			// The time runs out: the window tells the server; the next quest waits an hour.
			Assert.True(host.RunUntil(() => cafe.Server.Now > q.m_EndTime, 10));
			host.Tap("ui_mainBt0_scroll_bt_qeust");
			Assert.True(host.RunUntil(() => q.m_State[0] == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.HURRY && TimeLimit_Constant_QuestMgr.m_MainQuestState == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.HURRY, 5));
			Assert.Equal(q.m_EndTime + 3600, q.m_NextTime);
			host.Tap("ui_multiQuest_bt_end");

			// The wait is skipped for 10 candy: a new quest is handed out.
			host.Tap("ui_mainBt0_scroll_bt_qeust");
			Assert.Equal("Finish this quest now for 10 candy?", QuestScreen.MessageBox(host));
			host.Tap("ui_msgBox_bt_yes");
			Assert.True(host.RunUntil(() => a.m_Candy == 0 && q.m_Id[0] != 0 && q.m_State[0] == 0 && QuestScreen.Balloon(Timer) != null, 5));
			Assert.Equal("The quest was refreshed.", QuestScreen.MessageBox(host));
			host.Tap("ui_msgBox_bt_ok");

			// Started again; with no candy left, a sub-quest's candy end is refused.
			QuestScreen.TapBalloon(host, Timer);
			host.Tap("ui_multiQuest_bt_start");
			Assert.True(host.RunUntil(() => q.m_State[0] == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.PLAY && TimeLimit_Constant_QuestMgr.m_MainQuestState == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.PLAY, 5));
			host.Tap("ui_mainBt0_scroll_bt_qeust");
			host.Tap("ui_multiQuest_bt_candy0");
			host.Wait(1);
			Assert.Equal(1, q.m_State[1]);
			Assert.Equal(0, a.m_Candy);
			Assert.Equal(1, TimeLimit_Constant_QuestMgr.m_SubQuestState_1);
			Assert.Empty(EngineHost.Errors);
		}
	}
}

/// <summary>Job 37: with friends, a social quest is taken with one of them and a friend's gift box in the cafe
/// is opened; with no friend, no social quest.</summary>
[Collection("Game")]
public class SocialQuestTest
{
	[Fact]
	public void SocialQuestWithAFriendAndTheFriendsGiftBox()
	{
		// No friend to do it with: no social quest.
		using (Cafe cafe = new Cafe("quest-test-social-alone"))
		{
			Assert.True(cafe.Host.RunUntil(() => Global.m_MyInfo.SocialQuestKey == -2, 5));
			Assert.Equal(Social_Constant_QuestMgr.SocailLimit_Constant_Mgr_State.NotOperatorMgr_State, Social_Constant_QuestMgr.m_MgrState);
			Assert.Equal(0, cafe.Account.m_SocialQuest.m_Id[0]);
		}

		// Two friends; Theo left a gift box for a social quest done together.
		GameServer.GiftBox box = null;
		using (Cafe cafe = new Cafe("quest-test-social", false, (w, a) =>
		{
			GameServer.Account mina = w.FindByUdid("standin-friend-1"), theo = w.FindByUdid("standin-friend-2");
			a.m_Friends.Add(mina.m_UKey);
			a.m_Friends.Add(theo.m_UKey);
			box = w.AddGiftBox(a, theo.m_UKey, 53000001, 500, 0);
		}))
		{
			GameHost host = cafe.Host;
			GameServer.Account a = cafe.Account;
			// A social quest with one of them; the stand-in friend's part is done at once: its gift box waits.
			Assert.True(host.RunUntil(() => Social_Constant_QuestMgr.m_MgrState == Social_Constant_QuestMgr.SocailLimit_Constant_Mgr_State.StartMgr_State, 5));
			Assert.Equal(a.m_SocialQuest.m_FriendKey, Global.m_MyInfo.SocialQuestKey);
			Assert.Contains(a.m_SocialQuest.m_FriendKey, a.m_Friends);
			Assert.Contains(a.m_GiftBoxes, b => b.m_FriendKey == a.m_SocialQuest.m_FriendKey && b.m_QuestId == a.m_SocialQuest.m_Id[0]);

			// Theo's box stands in the cafe; a tap opens it: 500 coins.
			Assert.True(host.RunUntil(() => BuildingMgr.IsExist(box.m_Key, eDbType.BonusBox) != null, 5));
			host.Tap("ui_icon_photo");
			Assert.True(host.RunUntil(() => Global.m_MyInfo.GetCoin() == 600, 5));
			Assert.Equal(600, a.m_Coin);
			Assert.DoesNotContain(box, a.m_GiftBoxes);
			Assert.Null(BuildingMgr.IsExist(box.m_Key, eDbType.BonusBox));
			Assert.Empty(EngineHost.Errors);
		}
	}
}

/// <summary>Job 38: the first start of a day checks in: the calendar shows the day reached, closing it takes
/// the day's reward; a second check the same day brings nothing.</summary>
[Collection("Game")]
public class DailyCheckTest
{
	[Fact]
	public void FirstStartOfTheDayChecksInAndTakesTheReward()
	{
		using (Cafe cafe = new Cafe("quest-test-daily", false, (w, a) => a.m_DailyDay = -1))
		{
			GameHost host = cafe.Host;
			GameServer.Account a = cafe.Account;
			Assert.True(host.RunUntil(() => QuestScreen.Showing(eUI.DailyEvent_UI), 5));
			Assert.Equal(1, a.m_DailyCount);
			Assert.Equal(200, a.m_Coin);
			// Day 1 is checked; the next days show their rewards (day 2: 200 coins).
			Assert.Contains("ui_dailyEvent_txt_counter1: 200", host.Labels("ui_dailyEvent"));
			Assert.DoesNotContain(host.Labels("ui_dailyEvent"), l => l.StartsWith("ui_dailyEvent_txt_counter0:"));
			Assert.Equal(100, Global.m_MyInfo.GetCoin());
			host.Tap("ui_dailyEvent/ui_systemPopup_bt_ok");
			Assert.False(QuestScreen.Showing(eUI.DailyEvent_UI));
			Assert.Equal(200, Global.m_MyInfo.GetCoin());
			Assert.Empty(EngineHost.Errors);
		}

		// The same day again: no calendar, no reward.
		using (Cafe cafe = new Cafe("quest-test-daily-again", false, (w, a) => a.m_DailyCount = 1))
		{
			cafe.Host.Wait(2);
			Assert.False(QuestScreen.Showing(eUI.DailyEvent_UI));
			Assert.Equal(1, cafe.Account.m_DailyCount);
			Assert.Equal(100, Global.m_MyInfo.GetCoin());
		}
	}
}

/// <summary>A cafe where the day's notice, a buff event and a connect-event window are on at the start.</summary>
public sealed class EventCafe : IDisposable
{
	public readonly Cafe Cafe;
	string[] m_LoginEvent;

	public EventCafe()
	{
		Cafe = new Cafe("quest-test-events", false, (w, a) =>
		{
			w.m_Notice = "The cafe festival starts today!";
			w.m_BuffType = 11;
			w.m_BuffRate = 20;
			w.m_BuffEnd = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
			// Today's connect-event table (the phone's copy and the server's): window 1 all day, 5 candy.
			csvLoader.Initialize();
			D_login_event_popup_attribute._Data today = csvLoader.m_login_event_popup_attribute.GetData(DateTime.Now.Day);
			m_LoginEvent = new[] { today.Start_Time_01.ToString(), today.End_Time_01.ToString(), today.Type_01.ToString(), today.Value_01.ToString() };
			today.Start_Time_01 = 0;
			today.End_Time_01 = 23;
			today.Type_01 = 2;
			today.Value_01 = 5;
			string[] row = w.m_Tables.Row("login_event_popup_attribute", DateTime.Now.Day);
			row[1] = "0";
			row[2] = "23";
			row[3] = "2";
			row[4] = "5";
		});
	}

	public void Dispose()
	{
		Cafe.Dispose();
		D_login_event_popup_attribute._Data today = csvLoader.m_login_event_popup_attribute.GetData(DateTime.Now.Day);
		today.Start_Time_01 = byte.Parse(m_LoginEvent[0]);
		today.End_Time_01 = byte.Parse(m_LoginEvent[1]);
		today.Type_01 = byte.Parse(m_LoginEvent[2]);
		today.Value_01 = int.Parse(m_LoginEvent[3]);
	}
}

/// <summary>Jobs 41 and 43: server notices, buff events and the connect event, all from the server.</summary>
[Collection("Game")]
public class ServerEventTest : IClassFixture<EventCafe>
{
	readonly Cafe m_Cafe;

	public ServerEventTest(EventCafe _Events)
	{
		m_Cafe = _Events.Cafe;
	}

	/// <summary>Job 41: the day's notice comes with the entry into the cafe; a notice sent to everyone
	/// later pops up too.</summary>
	[Fact]
	public void NoticesArePushedAndShown()
	{
		GameHost host = m_Cafe.Host;
		Assert.True(host.RunUntil(() => QuestScreen.Showing(eUI.Notice), 5));
		Assert.Contains("ui_notice_txt_title: GM", host.Labels("ui_notice"));
		Assert.Contains("ui_notice_txt_data: The cafe festival starts today!", host.Labels("ui_notice"));
		host.Tap("ui_notice_bt_ok");
		Assert.False(QuestScreen.Showing(eUI.Notice));

		m_Cafe.Server.Notice("GM", "Servers restart at 3 am.");
		Assert.True(host.RunUntil(() => QuestScreen.Showing(eUI.Notice), 5));
		Assert.Contains("ui_notice_txt_data: Servers restart at 3 am.", host.Labels("ui_notice"));
		host.Tap("ui_notice_bt_ok");
		Assert.False(QuestScreen.Showing(eUI.Notice));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Job 43: the buff running at the load shows on the main screen and holds in the shop and on the
	/// server; a new one is pushed and runs out in its time; the connect event of the hour pays once.</summary>
	[Fact]
	public void BuffEventsAndConnectEvent()
	{
		GameHost host = m_Cafe.Host;
		GameServer.Account a = m_Cafe.Account;
		// The connect-event window of the hour paid its 5 candy at the entry.
		Assert.True(host.RunUntil(() => Connect_EventMgr.m_TotalCandy == 15, 5));
		Assert.Equal(15, a.m_Candy);
		Assert.Single(a.m_ConnectEvents);

		// Loaded at the entry: the interior sale. The cotton candy machine (10 coins) costs 8 in the shop,
		// and the server takes 8.
		Assert.Equal(11, Global.m_EventType);
		Assert.Contains("ui_mainBt0_txt_buffTitle: Interior 20% off!", host.Labels("ui_mainBt0_1"));
		int coin = a.m_Coin;
		Assert.True(OfflineTest.ShopCoopObject(host));
		string price = host.Find("ui_shop_grid_noaml1_0/ui_shop_scroll_bt_nomal[0]/ui_shop_scroll_txt_coin").GetComponent<UILabel>().text;
		Assert.Equal(string.Format(csvLoader.m_string_common.GetName(70000251), 8), price);
		Assert.True(host.Tap("ui_edit_bt_ok"));
		Assert.True(host.RunUntil(() => Global.m_MyInfo.GetCoin() == coin - 8, 5));
		Assert.Equal(coin - 8, a.m_Coin);
		Assert.True(host.Tap("ui_edit_bt_cancel"));
		Assert.True(host.Tap("ui_shop_bt_end"));

		// A card-draw sale for ten seconds, pushed; it ends by itself.
		m_Cafe.Server.StartBuff(50, 30, 10, 0);
		Assert.True(host.RunUntil(() => Global.m_EventType == 50, 5));
		Assert.Contains("ui_mainBt0_txt_buffTitle: Card draws 30% off!", host.Labels("ui_mainBt0_1"));
		Assert.True(host.RunUntil(() => Global.m_EventType == 0, 15));
		Assert.Empty(EngineHost.Errors);
	}
}

/// <summary>Job 42: a mystery letter comes at level 7; read, it suggests a player, who is added as a friend;
/// with no one left to suggest the letter stays closed.</summary>
[Collection("Game")]
public class MysteryLetterTest
{
	[Fact]
	public void MysteryLetterSuggestsAFriendToAdd()
	{
		GameServer.Account yuna = null;
		using (Cafe cafe = new Cafe("quest-test-letter", false, (w, a) =>
		{
			a.m_Exp = 4850;
			// Mina and Theo are friends already: Yuna is the one left to suggest.
			a.m_Friends.Add(w.FindByUdid("standin-friend-1").m_UKey);
			a.m_Friends.Add(w.FindByUdid("standin-friend-2").m_UKey);
			yuna = w.FindByUdid("standin-friend-3");
			yuna.m_Introduce = "Come and try my cakes!";
		}))
		{
			GameHost host = cafe.Host;
			GameServer.Account a = cafe.Account;
			// Level 7: the letter is asked for, and the first one comes at once.
			Assert.True(host.RunUntil(() => a.m_LetterTime != 0 && UnkownLetterEventMgr.m_IsShowIcon == false, 5));
			Assert.Equal(0, a.m_LetterState);
			Assert.Equal(yuna.m_UKey, a.m_LetterFrom);

			host.Tap("ui_mainBt0_bt_randomF");
			Assert.True(host.RunUntil(() => QuestScreen.Showing(eUI.Recommend_UI), 5));
			Assert.Contains("ui_recommend_txt_name: Yuna", host.Labels("ui_recommend"));
			Assert.Contains("ui_recommend_txt_oneText: Come and try my cakes!", host.Labels("ui_recommend"));
			host.Tap("ui_recommend_bt_addFriend");
			Assert.True(host.RunUntil(() => QuestScreen.MessageBox(host) == "Friend added!", 5));
			Assert.Contains(yuna.m_UKey, a.m_Friends);
			Assert.Equal(2, a.m_LetterState);
			host.Tap("ui_msgBox_bt_ok");

			// No one left to suggest: the letter stays closed.
			host.Tap("ui_mainBt0_bt_randomF");
			Assert.True(host.RunUntil(() => a.m_LetterState == (byte)MysteryLetterState.Completion
				&& Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState == (byte)MysteryLetterState.Completion, 5));
			Assert.False(QuestScreen.Showing(eUI.Recommend_UI));
			Assert.Empty(EngineHost.Errors);
		}
	}
}

/// <summary>Job 44: the platform's gifts (offerwall) become coin and candy at the entry; the same gifts
/// again, when the shop asks, pay nothing more.</summary>
[Collection("Game")]
public class PlatformGiftTest
{
	[Fact]
	public void PlatformGiftsBecomeCurrencyOnce()
	{
		string none = PhoneBridge.GiftJson;
		PhoneBridge.GiftJson = "{\"gifts\":[{\"name\":\"VC1\",\"value\":10,\"sequence\":7},{\"name\":\"GOLD\",\"value\":300,\"sequence\":8}]}";
		try
		{
			using (Cafe cafe = new Cafe("quest-test-gifts"))
			{
				GameHost host = cafe.Host;
				GameServer.Account a = cafe.Account;
				Assert.True(host.RunUntil(() => QuestScreen.MessageBox(host) == "You received 10 candy!", 5));
				Assert.Equal(20, a.m_Candy);
				Assert.Equal(400, a.m_Coin);
				Assert.Equal(20, Global.m_MyInfo.GetCandy());
				Assert.Equal(400, Global.m_MyInfo.GetCoin());
				host.Tap("ui_msgBox_bt_ok");

				// The shop asks the platform again: the same gifts, already paid.
				host.Tap("ui_mainBt0_bt_shop");
				Assert.True(host.RunUntil(() => QuestScreen.Showing(eUI.Shop_Renewal), 5));
				host.Wait(1);
				Assert.Null(QuestScreen.MessageBox(host));
				Assert.Equal(20, a.m_Candy);
				Assert.Equal(400, Global.m_MyInfo.GetCoin());
				Assert.Empty(EngineHost.Errors);
			}
		}
		finally
		{
			PhoneBridge.GiftJson = none;
		}
	}
}

/// <summary>Job 39: the login event popup at the entry into the own cafe: its pages, the players who named
/// this one as referrer on the referral page, the last page's link (none on another page), "not again
/// today" kept with today's date, and ok, which then asks for the day's check-in.</summary>
[Collection("Game")]
public class EventPopupTest
{
	[Fact]
	public void LoginEventPopupShowsTheReferralsAndTheLinkAndRestsForTheDay()
	{
		using (Cafe cafe = new Cafe("quest-test-eventpopup", false, (w, a) =>
		{
			// This phone has not ticked "not again today"; two players named this one as their referrer.
			Global.m_Is_NoMore_Today = false;
			w.FindByUdid("standin-friend-1").m_RecommendedBy = a.m_UKey;
			w.FindByUdid("standin-friend-2").m_RecommendedBy = a.m_UKey;
		}))
		{
			GameHost host = cafe.Host;
			Assert.True(host.RunUntil(() => QuestScreen.Showing(eUI.EventPopup_UI), 5));
			host.Tap("ui_eventPopup_bt_event1");
			Assert.True(host.RunUntil(() => host.Labels("ui_eventPopup").Contains("ui_eventPopup_txt_data: Friends invited: 2"), 5));

			// The link is on the last page only.
			int opened = EngineHost.OpenedUrls.Count;
			host.Tap("ui_eventPopup_bt_go");
			Assert.Equal(opened, EngineHost.OpenedUrls.Count);
			host.Tap("ui_eventPopup_bt_event3");
			Assert.DoesNotContain(host.Labels("ui_eventPopup"), l => l.StartsWith("ui_eventPopup_txt_data:"));
			host.Tap("ui_eventPopup_bt_go");
			Assert.Equal("http://127.0.0.1/event", EngineHost.OpenedUrls[EngineHost.OpenedUrls.Count - 1]);

			// "Not again today", then ok: today's date is kept and the day's check-in goes out only now.
			Assert.False(Global.m_Sent_Daily_Event);
			host.Tap("ui_eventPopup_bt_check");
			host.Tap("ui_eventPopup_bt_ok");
			Assert.False(QuestScreen.Showing(eUI.EventPopup_UI));
			Assert.True(Global.m_Is_NoMore_Today);
			Assert.Equal(DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day, Global.m_OpenEvent_Date);
			Assert.True(Global.m_Sent_Daily_Event);
			Assert.Empty(EngineHost.Errors);
		}
	}
}
