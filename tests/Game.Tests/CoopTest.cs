using UnityEngine;
using Xunit;

/// <summary>
/// The friends' help (jobs 52–58), each through the game's own code as the user taps it: the friend bar
/// to visit, a pinch to zoom in on the cafe, the balloon icons, the windows and message boxes. One cafe
/// is shared; its player is a buddy of the three stand-in cafes, level 20 (roses for pay), with a coop object a friend
/// (Mina) asked to help on and a dish a friend (Yuna) sprinkled powder on. What a friend does while the
/// player plays is the test's own call on the server's world, which pushes it to the player's game.
/// </summary>
[Collection("Game")]
public class CoopTest : IClassFixture<CoopTest.Fixture>
{
	const int MyCoop = 201;

	public sealed class Fixture : IDisposable
	{
		public readonly Cafe Cafe;

		public Fixture()
		{
			Cafe = new Cafe("coop-test-phone", false, (w, a) =>
			{
				GameServer.Account mina = w.FindByUdid("standin-friend-1");
				foreach (string f in new[] { "standin-friend-1", "standin-friend-2", "standin-friend-3" })
				{
					GameServer.Account x = w.FindByUdid(f);
					a.m_Friends.Add(x.m_UKey);
					x.m_Friends.Add(a.m_UKey);
				}
				a.m_Exp = w.m_Tables.Grade(20)[1];
				long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				w.Place(a, GameServer.World.WayOut, 57, 49, 0);
				GameServer.Building coop = w.Place(a, 30000010, 61, 53, 0);
				coop.m_UKey = MyCoop;
				coop.m_BuildState = (byte)eBS_ByServer._2_Producing;
				coop.m_HarvestTime = now + 3600;
				coop.m_CoopState = (byte)eCoopState.Request;
				coop.m_FriendKey = mina.m_UKey;
				coop.m_CoopFailTime1 = coop.m_HarvestTime;
				GameServer.Building table = a.FindBuilding(0, eDbType.Mepa);
				table.m_MenuId = 40000002;
				table.m_BuildState = (byte)eBS_ByServer._2_Producing;
				table.m_HarvestTime = now + 1700;
				table.m_CoopState = (byte)eCoopState.Request;
				table.m_FriendKey = w.FindByUdid("standin-friend-3").m_UKey;
				a.m_Powder = 50;
				a.m_HeartsLeft.Add(new GameServer.Heart { m_Key = 9001, m_From = mina.m_UKey });
			});
		}

		public void Dispose()
		{
			Cafe.Dispose();
		}
	}

	readonly Cafe m_Cafe;
	readonly GameHost m_Host;
	readonly GameServer.World m_World;
	readonly GameServer.Account m_Me;

	public CoopTest(Fixture _f)
	{
		m_Cafe = _f.Cafe;
		m_Host = _f.Cafe.Host;
		m_World = _f.Cafe.Server.World;
		m_Me = _f.Cafe.Account;
	}

	GameServer.Account Friend(int _n)
	{
		return m_World.FindByUdid("standin-friend-" + _n);
	}

	/// <summary>The user taps the friend in the friend bar (or the home button for the own cafe) and the
	/// cafe loads; then zooms in with a pinch (after a visit the camera stands zoomed out), so the
	/// buildings and their balloons can be touched.</summary>
	void Visit(GameServer.Account _a)
	{
		if (_a == m_Me)
		{
			if (Global.Get_IsMyHouse()) return;
			Assert.True(m_Host.Tap("ui_mainBt1_bt_home"));
		}
		else
		{
			if (!Global.Get_IsMyHouse() && Global.m_VisitUser.UKey == _a.m_UKey) return;
			Assert.True(m_Host.Tap("ui_friend_bt_friendTest" + Global.m_FriendList_Ex.FindIndex(f => f.m_UKey == _a.m_UKey)));
		}
		Assert.True(m_Host.RunUntil(() => GameStateMgr.State != eGameState.Playing, 10));
		Assert.True(m_Host.RunUntil(() => GameStateMgr.State == eGameState.Playing, 30));
		m_Host.Pinch(50, 150);
		Assert.True(m_Host.RunUntil(() => Global.Is_Show_BalloonUI == 1, 5));
	}

	/// <summary>The user taps the building's balloon icon of that type (it must be on screen).</summary>
	void TapBalloon(BuildingData _bd, eBUI_Type _Type, string _Icon)
	{
		Assert.True(m_Host.RunUntil(() => _bd.m_BuildingType.IsShowing_BalloonUI(_Type), 5), _Type + " balloon not shown");
		UI_L l = null;
		foreach (bool photo in new[] { false, true })
			foreach (UI_L c in Global.Get_BalloonUI_Parent(photo).GetComponentsInChildren<UI_L>(true))
				if (c.m_BuildingData == _bd && c.gameObject.layer == (int)eLAYER.LAYER_UI && c.name == _Icon) l = c;
		Assert.NotNull(l);
		Assert.True(UICamera.Tap(l.gameObject));
		m_Host.Frame();
	}

	bool Showing(string _Path)
	{
		return m_Cafe.Host.Showing(_Path) && m_Host.Find(_Path).layer != (int)eLAYER.LAYER_NOT_RENDER;
	}

	string Text(string _Path)
	{
		return m_Host.Find(_Path).GetComponent<UILabel>().text;
	}

	/// <summary>Job 52: the player, out of coop chances, is offered to buy more; the chances come back at
	/// their refill time and it asks a friend's cafe for help; the friend accepts and harvests, and the
	/// player's share arrives at once. In its own cafe the player accepts a friend's request; a request
	/// left unanswered lapses at the next poll.</summary>
	[Fact]
	public void CoopWithAFriend()
	{
		GameServer.Account theo = Friend(2);
		GameServer.Building theirs = theo.OfKind(eDbType.Coop)[0];
		lock (m_World)
		{
			m_Me.m_CoopChances = 0;
			m_Me.m_CoopRefillTime = m_Cafe.Server.Now + 30;
		}
		Visit(theo);
		Visit(m_Me);
		Assert.True(CoMgr.isEmpty());

		// Mina's request on the own coop object: accepted, it is done sooner by its coop time.
		GameServer.Building mine = m_Me.FindBuilding(MyCoop, eDbType.Coop);
		long before = mine.m_HarvestTime;
		BuildingData bd = BuildingMgr.IsExist(MyCoop, eDbType.Coop);
		TapBalloon(bd, eBUI_Type.Who_Req_Coop, "ui_icon_coopNew");
		Assert.True(Showing("ui_socialPopup"));
		Assert.True(m_Host.Tap("ui_socialPopup_bt_ok"));
		Assert.True(m_Host.RunUntil(() => bd.GetCoopState() == eCoopState.Accept, 5));
		Assert.Equal((byte)eCoopState.Accept, mine.m_CoopState);
		Assert.Equal(before - 360, mine.m_HarvestTime);

		// No chance left: the game offers the coop shop instead.
		Visit(theo);
		BuildingData target = BuildingMgr.IsExist(theirs.m_UKey, eDbType.Coop);
		TapBalloon(target, eBUI_Type.Req_Coop, "ui_icon_coop");
		Assert.Equal(csvLoader.m_string_common.GetName(70000039), Text("ui_msgBox_txt_data"));
		Assert.True(m_Host.Tap("ui_msgBox_bt_no"));
		Assert.Equal((byte)eCoopState.Normal, theirs.m_CoopState);

		// The chances come back at the refill time; the request goes out.
		Assert.True(m_Host.RunUntil(CoMgr.isFull, 40));
		TapBalloon(target, eBUI_Type.Req_Coop, "ui_icon_coop");
		Assert.True(Showing("ui_socialPopup"));
		Assert.True(m_Host.Tap("ui_socialPopup_bt_ok"));
		Assert.True(m_Host.RunUntil(() => target.GetCoopState() == eCoopState.Request, 5));
		Assert.Equal((byte)eCoopState.Request, theirs.m_CoopState);
		Assert.Equal(m_Me.m_UKey, theirs.m_FriendKey);
		Assert.Equal(m_World.m_Tables.Grade(20)[3] - 1, m_Me.m_CoopChances);
		Assert.True(m_Host.RunUntil(() => Global.m_FriendCoopStateList.Exists(s => s.m_CoopObjectKey == theirs.m_UKey), 2));

		// Theo accepts, then harvests: the player's share (Harvest_Coop_F_*) comes pushed.
		int coin = m_Me.m_Coin, exp = m_Me.m_Exp;
		lock (m_World)
		{
			Assert.Equal(1, m_World.CoopAnswer(theo, theirs, m_Me.m_UKey, true, m_Cafe.Server.Now, m_Cafe.Server.Push));
			m_World.CoopHarvested(theo, theirs, m_Cafe.Server.Push);
		}
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCoin() == coin + 50, 5));
		Assert.Equal(exp + 6, m_Me.m_Exp);
		Assert.Equal(m_Me.m_Exp, Global.m_MyInfo.GetExp());
		Assert.True(m_Host.RunUntil(() => Showing("ui_socialPopup"), 5));
		Assert.Contains("Theo", Text("ui_socialPopup_txt_data"));
		Assert.True(m_Host.Tap("ui_socialPopup_bt_back"));
		Assert.Empty(m_Me.m_CoopFinish);

		// A request Yuna leaves unanswered past its deadline: the own cafe's poll of the requests
		// (5 s after its opening) finds it and the game lets it lapse.
		GameServer.Account yuna = Friend(3);
		GameServer.Building hers = yuna.OfKind(eDbType.Coop)[0];
		Visit(yuna);
		TapBalloon(BuildingMgr.IsExist(hers.m_UKey, eDbType.Coop), eBUI_Type.Req_Coop, "ui_icon_coop");
		Assert.True(m_Host.Tap("ui_socialPopup_bt_ok"));
		Assert.True(m_Host.RunUntil(() => hers.m_CoopState == (byte)eCoopState.Request, 5));
		lock (m_World) hers.m_CoopFailTime1 = m_Cafe.Server.Now;
		Visit(m_Me);
		Assert.True(m_Host.RunUntil(() => hers.m_CoopState == (byte)eCoopState.Normal, 10));
		Assert.Equal(0, hers.m_FriendKey);
	}

	/// <summary>The building of that kind the account has (the first).</summary>
	static BuildingData Loaded(GameServer.Account _a, eDbType _Kind)
	{
		BuildingData bd = BuildingMgr.IsExist(_a.OfKind(_Kind)[0].m_UKey, _Kind);
		Assert.NotNull(bd);
		return bd;
	}

	/// <summary>Job 53: the player sprinkles magic powder on a friend's table and gets powder for it; the
	/// table takes no second sprinkle; on its own table it accepts a friend's powder.</summary>
	[Fact]
	public void MagicPowder()
	{
		GameServer.Account yuna = Friend(3);
		Visit(yuna);
		BuildingData table = Loaded(yuna, eDbType.Mepa);
		int powder = m_Me.m_Powder;
		TapBalloon(table, eBUI_Type.Req_Mepa, "ui_icon_mp");
		Assert.Equal(csvLoader.m_string_common.GetName(70000031), Text("ui_socialPopup_txt_title"));
		Assert.True(m_Host.Tap("ui_socialPopup_bt_ok"));
		Assert.True(m_Host.RunUntil(() => table.GetCoopState() == eCoopState.Accept, 5));
		Assert.Equal(powder + GameServer.World.PowderForHelp, m_Me.m_Powder);
		Assert.Equal(m_Me.m_Powder, Global.m_MyInfo.GetPowderPoint());
		Assert.Equal((byte)eCoopState.Request, yuna.FindBuilding(0, eDbType.Mepa).m_CoopState);
		Assert.Equal(1, Global.Get_MepaCount());

		// The table has its powder: a touch on it shows its buttons, nothing is sprinkled again.
		Assert.False(table.m_BuildingType.IsShowing_BalloonUI(eBUI_Type.Req_Mepa));
		Vector3 p = Global.GetMainCamera().WorldToScreenPoint(table.m_GO_Building.transform.position);
		m_Host.Touch(new Vector2(p.x, p.y));
		m_Host.Wait(1);
		Assert.Equal(1, GameServer.World.PowderGiven(m_Me, yuna, m_Cafe.Server.Now));
		Assert.Equal(powder + GameServer.World.PowderForHelp, m_Me.m_Powder);

		// Yuna's powder on the own table: the player takes it.
		Visit(m_Me);
		BuildingData mine = BuildingMgr.IsExist(0, eDbType.Mepa);
		TapBalloon(mine, eBUI_Type.Who_Req_Mepa, "ui_icon_mpNew");
		Assert.True(m_Host.RunUntil(() => m_Me.FindBuilding(0, eDbType.Mepa).m_CoopState == (byte)eCoopState.Accept, 5));
		Assert.Equal(eCoopState.Accept, mine.GetCoopState());
	}

	/// <summary>Job 54: in a friend's cafe the guests carry hearts to give; the player gives one (once, however
	/// often it is tapped) and gets a heart point; at home it collects the heart a friend left.</summary>
	[Fact]
	public void HeartsInAFriendsCafe()
	{
		GameServer.Account theo = Friend(2);
		Visit(theo);
		Click_HG give = null;
		Assert.True(m_Host.RunUntil(() => (give = Heart("ui_icon_heart_friend")) != null, 20), "no heart on a guest");
		int hearts = m_Me.m_Heart, left = theo.m_HeartsLeft.Count;
		Assert.True(UICamera.Tap(give.gameObject));
		Assert.True(UICamera.Tap(give.gameObject));
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetHeartPoint() == hearts + 1, 5));
		m_Host.Wait(1);
		Assert.Equal(hearts + 1, m_Me.m_Heart);
		Assert.Equal(left + 1, theo.m_HeartsLeft.Count);
		Assert.Equal(m_Me.m_UKey, theo.m_HeartsLeft[left].m_From);
		Assert.Equal(1, GameServer.World.HeartsGiven(m_Me, theo, m_Cafe.Server.Now));

		Visit(m_Me);
		Click_HG get = null;
		Assert.True(m_Host.RunUntil(() => (get = Heart("ui_icon_heart")) != null, 30), "no heart at home");
		Assert.True(UICamera.Tap(get.gameObject));
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetHeartPoint() == hearts + 2, 5));
		Assert.Empty(m_Me.m_HeartsLeft);
		Assert.Equal(1, GameServer.World.HeartsGot(m_Me, m_Cafe.Server.Now));
	}

	/// <summary>A heart icon of that name on a guest, on screen.</summary>
	static Click_HG Heart(string _Name)
	{
		foreach (Click_HG h in Global.Get_BalloonUI_Parent(false).GetComponentsInChildren<Click_HG>(true))
			if (h.name == _Name && h.gameObject.layer == (int)eLAYER.LAYER_UI && h.m_HG.m_State != HG.eState.finish) return h;
		return null;
	}

	/// <summary>The button of the rose window for that rose item.</summary>
	GameObject RoseButton(int _Id)
	{
		foreach (Transform t in m_Host.Find("ui_roseGive_scroll_grid").transform)
			if (t.GetComponent<UIButtonMessage>().functionParam == _Id.ToString()) return t.gameObject;
		return null;
	}

	/// <summary>The labels of a row of the rank window.</summary>
	string RankRow(int _i)
	{
		return string.Join(" ", m_Host.Labels("ui_socialBoard_bt_list" + _i));
	}

	/// <summary>Job 55: in a friend's cafe the player gives the free rose of the day, then one for candy
	/// (one for coin it cannot pay); the rose and exp rankings and the friends' ranking show them; when
	/// the month ends, its place and roses pay the monthly reward.</summary>
	[Fact]
	public void RosesAndRankings()
	{
		GameServer.Account mina = Friend(1);
		Visit(mina);
		int minaRoses = mina.m_MonthRoses;
		Assert.True(Global.m_MyInfo.mFreeRose);
		Assert.True(m_Host.Tap("ui_mainBt1_bt_roseGive"));
		Assert.True(Showing("ui_rosePopup"));
		Assert.True(m_Host.Tap("ui_rosePopup/ui_systemPopup_bt_ok"));
		Assert.True(m_Host.RunUntil(() => Showing("ui_msgBox"), 5));
		Assert.Equal(string.Format(csvLoader.m_string_common.GetName((int)string_common.free_rose_get_str), "Mina"), Text("ui_msgBox_txt_data"));
		Assert.True(m_Host.Tap("ui_msgBox_bt_close"));
		Assert.Equal(minaRoses + 1, mina.m_MonthRoses);
		Assert.False(Global.m_MyInfo.mFreeRose);

		// A rose for 1000 coins: the player has 100.
		int coin = m_Me.m_Coin, candy = m_Me.m_Candy;
		Assert.True(m_Host.Tap("ui_mainBt1_bt_roseGive"));
		Assert.True(Showing("ui_roseGive"));
		Assert.True(UICamera.Tap(RoseButton(36000002)));
		Assert.True(m_Host.Tap("ui_msgBox_bt_yes"));
		Assert.StartsWith("Not enough coins", Text("ui_msgBox_txt_data"));
		Assert.True(m_Host.Tap("ui_msgBox_bt_no"));
		// Five roses for ten candy: five come back.
		Assert.True(UICamera.Tap(RoseButton(36000003)));
		Assert.True(m_Host.Tap("ui_msgBox_bt_yes"));
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCandy() == candy - 10, 5));
		Assert.Equal(coin, m_Me.m_Coin);
		Assert.Equal(minaRoses + 6, mina.m_MonthRoses);
		Assert.Equal(5, m_Me.m_MonthRoses);
		Assert.True(m_Host.RunUntil(() => Showing("ui_msgBox"), 5));
		Assert.True(m_Host.Tap("ui_msgBox_bt_close"));

		// The month's rose ranking, the exp ranking, the friends' exp ranking.
		Visit(m_Me);
		Assert.True(m_Host.Tap("ui_mainBt0_bt_rank"));
		Assert.True(m_Host.RunUntil(() => RankRow(1).Contains("Tester"), 5));
		Assert.Contains("Mina", RankRow(0));
		Assert.Contains(string.Format(csvLoader.m_string_common.GetName(70000529), minaRoses + 6), RankRow(0));
		Assert.True(m_Host.RunUntil(() => Text("ui_socialBoard_txt_myLank") == string.Format(csvLoader.m_string_common.GetName(70000503), 2), 5));
		Assert.True(m_Host.Tap("ui_rank_bt_tap1"));
		// Theo and the player are level 20 (the player a little ahead after a coop).
		Assert.True(m_Host.RunUntil(() => (RankRow(0) + RankRow(1)).Contains("Theo") && (RankRow(0) + RankRow(1)).Contains("Tester"), 5));
		int place = RankRow(0).Contains("Tester") ? 1 : 2;
		Assert.True(m_Host.RunUntil(() => Text("ui_socialBoard_txt_myLank") == string.Format(csvLoader.m_string_common.GetName(70000503), place), 5));
		Assert.True(m_Host.Tap("ui_rank_bt_rank1"));
		Assert.True(m_Host.RunUntil(() => RankRow(3).Contains("Mina"), 5));
		Assert.True(m_Host.Tap("ui_rank_bt_end"));

		// The month ends: second place with five roses pays 100 candy (rose_rank_attribute) and
		// 1000 coins (rose_gift_attribute) once, at the next opening of the own cafe.
		lock (m_World) m_World.CloseRoseMonth();
		Visit(mina);
		Visit(m_Me);
		Assert.True(m_Host.RunUntil(() => Showing("ui_rewardRank"), 10));
		Assert.Equal(string.Format(csvLoader.m_string_common.GetName(70000505), 5, 2), Text("ui_rewardRank_txt_data"));
		coin = m_Me.m_Coin;
		candy = m_Me.m_Candy;
		Assert.True(m_Host.Tap("ui_rewardRank_bt_ok"));
		Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCoin() == coin + 1000, 5));
		Assert.Equal(candy + 100, Global.m_MyInfo.GetCandy());
		Assert.False(m_Me.m_RoseRewardReady);
		Assert.True(m_Host.RunUntil(() => MsgBox.IsShow(), 5));
		Assert.Equal(csvLoader.m_string_common.GetName(70000540), Text("ui_msgBox_txt_data"));
		Assert.True(m_Host.Tap("ui_msgBox_bt_ok"));
	}

	/// <summary>Job 56: the player reads its guestbook, writes in it (an empty line is not sent) and
	/// deletes its line again.</summary>
	[Fact]
	public void GuestBook()
	{
		GameServer.Account mina = Friend(1);
		Visit(m_Me);
		lock (m_World) m_World.WriteGuestBook(mina, m_Me, "Hello from Mina", m_Cafe.Server.Now);
		Assert.True(m_Host.Tap("ui_mainBt0_bt_guestBook"));
		Assert.True(m_Host.RunUntil(() => Showing("ui_guestBook_board0"), 5));
		Assert.Equal("Mina", Text("ui_guestBook_board0/ui_guestBook_txt_name0"));
		Assert.Equal("Hello from Mina", Text("ui_guestBook_board0/ui_guestBook_txt_talk0"));

		Assert.True(m_Host.Tap("ui_guestBook_bt_write"));
		Assert.True(Showing("ui_writeBox"));
		Assert.True(m_Host.Tap("ui_writeBox_bt_ok"));
		m_Host.Wait(1);
		Assert.Single(m_Me.m_GuestBook);

		Assert.True(m_Host.Tap("ui_guestBook_bt_write"));
		Assert.True(m_Host.Type("ui_writeBox_input", "Welcome!"));
		Assert.True(m_Host.Tap("ui_writeBox_bt_ok"));
		Assert.True(m_Host.RunUntil(() => Text("ui_guestBook_board0/ui_guestBook_txt_talk0") == "Welcome!", 5));
		Assert.Equal("Tester", Text("ui_guestBook_board0/ui_guestBook_txt_name0"));
		Assert.Equal("Hello from Mina", Text("ui_guestBook_board1/ui_guestBook_txt_talk0"));
		Assert.Equal(2, m_Me.m_GuestBook.Count);

		Assert.True(m_Host.Tap("ui_guestBook_board0/ui_guestBook_bt_del0"));
		Assert.True(m_Host.RunUntil(() => Text("ui_guestBook_board0/ui_guestBook_txt_talk0") == "Hello from Mina", 5));
		Assert.Single(m_Me.m_GuestBook);
		Assert.True(m_Host.Tap("ui_guestBook_bt_exit"));
	}

	/// <summary>Job 57: the friends to win back (Kakao friends who stopped playing): the game loads
	/// none (the loader has no caller), so the list stays empty; the invite tab is empty code.</summary>
	[Fact]
	public void InvitesShowNoFriendsToWinBack()
	{
		Visit(m_Me);
		Assert.True(m_Host.Tap("ui_friend_bt_friendAdd1"));
		Assert.True(Showing("ui_socialFind_list2"));
		Assert.True(m_Host.Find("ui_socialFind_bt_topBt2").GetComponent<UICheckbox>().isChecked);
		m_Host.Wait(1);
		Assert.False(Global.m_SleepIsLoad);
		Assert.Empty(Global.m_KakaoRestUser);
		// The search tab after it has its field and button again.
		Assert.True(m_Host.Tap("ui_socialFind_bt_topBt3"));
		Assert.True(Showing("ui_socialFind_bt_search") && Showing("ui_socialFind_bt_searchText"));
		Assert.True(m_Host.Tap("ui_socialFind_bt_topBt0"));
		Assert.False(Showing("ui_socialFind_list2"));
		Assert.True(m_Host.Tap("ui_social_bt_close"));
	}

	/// <summary>Job 58: the capture button hides the screen's buttons, the phone saves the screen (a blank
	/// image here) and the game says so and brings the buttons back; posting it is empty code.</summary>
	[Fact]
	public void Screenshot()
	{
		Visit(m_Me);
		int calls = PhoneBridge.m_Calls.Count;
		Assert.True(m_Host.Tap("ui_mainBt0_bt_capture"));
		Assert.True(m_Host.RunUntil(() => PhoneBridge.m_Calls.Count > calls && PhoneBridge.m_Calls.FindLastIndex(c => c.StartsWith("CaptureScreenshot ")) >= calls, 5));
		Assert.False(Global.GetUICamera().enabled);
		string file = PhoneBridge.m_Calls.FindLast(c => c.StartsWith("CaptureScreenshot ")).Substring("CaptureScreenshot ".Length);
		byte[] png = File.ReadAllBytes(file);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.True(m_Host.RunUntil(() => Global.GetUICamera().enabled, 3));
		Assert.True(m_Host.RunUntil(() => Text("ui_alarmPopUp_txt_data") == csvLoader.m_string_common.GetName((int)eString.Msg_Capture_Ok), 5));
		Assert.True(UiMain.Get_IsShowing(eUI.MainBt0));
	}
}
