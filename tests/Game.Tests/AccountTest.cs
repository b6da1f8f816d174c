using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// A phone on a server stand-in of its own, started as the app is (GameHost, from the logos); the test
/// sets the server and the phone's sign-in accounts. Dispose closes both.
/// </summary>
sealed class LoginPhone : IDisposable
{
	public readonly GameServer.Server Server;
	public readonly GameHost Host;
	readonly string m_Data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	// The phone settings the host sets from the options (and later options take as defaults), given back at the end.
	readonly string[] m_Phone = { PhoneBridge.UUID, PhoneBridge.Language, FB.TestAccountId, GooglePlayManager.TestAccountId, PhoneBridge.GvTestAccountId };

	public LoginPhone(string _Udid, Action<GameHost.Options> _Options = null, Action<GameServer.Server> _Server = null)
	{
		GameStatics.Restore();
		Server = new GameServer.Server(0, Path.Combine(AppContext.BaseDirectory, "Resources")) { Logger = null };
		_Server?.Invoke(Server);
		Server.Start();
		GameHost.Options o = new GameHost.Options { m_Udid = _Udid, m_DataFolder = m_Data, m_LogLevel = 0, m_FacebookAccount = null, m_GoogleAccount = null, m_GvAccount = null };
		_Options?.Invoke(o);
		Host = new GameHost(o, Server) { m_Out = TextWriter.Null };
		Host.Start();
	}

	public void Until(Func<bool> _Done, float _MaxSeconds)
	{
		Assert.True(Host.RunUntil(_Done, _MaxSeconds));
	}

	public string Text(string _Path)
	{
		return Host.Find(_Path).GetComponent<UILabel>().text;
	}

	/// <summary>The logos, the load balancer, the game server's check of the phone; the touch button, then
	/// the account dialog.</summary>
	public void ToAccountDialog()
	{
		Until(() => Host.Showing("ui_touchTo"), 15);
		Assert.True(Host.Tap("ui_touchTo_bt_touchTo"));
		Until(() => Host.Showing("ui_account"), 5);
	}

	/// <summary>The sign-up form (its first edit clears the field, so the name is typed twice), then the
	/// cafe.</summary>
	public void SignUp(string _Nick)
	{
		Until(() => Host.Showing("ui_nickname_ios"), 5);
		Host.Type("ui_nickname_bt_nickname", _Nick);
		Host.Type("ui_nickname_bt_nickname", _Nick);
		Assert.True(Host.Tap("ui_nickname_bt_sign"));
		Until(Steps.InCafe, 30);
	}

	public void Dispose()
	{
		Host.Dispose();
		Server.Stop();
		if (Directory.Exists(m_Data)) Directory.Delete(m_Data, true);
		PhoneBridge.UUID = m_Phone[0];
		PhoneBridge.Language = m_Phone[1];
		FB.TestAccountId = m_Phone[2];
		GooglePlayManager.TestAccountId = m_Phone[3];
		PhoneBridge.GvTestAccountId = m_Phone[4];
	}
}

static class Steps
{
	public static bool InCafe()
	{
		return GameStateMgr.State == eGameState.Playing && BuildingMgr.GetCountOf(eDbType.Floor) > 0;
	}

	public static string Str(int _Id)
	{
		return csvLoader.m_string_common.GetName(_Id);
	}

	/// <summary>The message box's text (null: none is up).</summary>
	public static string Popup(GameHost _Host)
	{
		return MsgBox.IsShow() ? _Host.Find("ui_msgBox_txt_data").GetComponent<UILabel>().text : null;
	}
}

/// <summary>
/// The start and the login (jobs 1–5 and 7), each as a new phone's user does it: the load balancer and the
/// patch, the terms, the sign-in platforms, the sign-up form, a platform id another account has, the
/// Facebook friends.
/// </summary>
[Collection("Game")]
public class LoginTest
{
	/// <summary>Job 1: a maintenance answer quits; with patching on, a missing patch list gives the
	/// retry/quit popup, and the retry patches the four bundle slots from the patch server; a Japanese
	/// phone passes the ad SDK check.</summary>
	[Fact]
	public void StartPatchesAndPicksTheServer()
	{
		using (LoginPhone p = new LoginPhone("start-patch-phone", null, s => s.Maintenance = true))
		{
			p.Until(() => p.Host.Showing("ui_popup"), 10);
			Assert.StartsWith("Our servers are down for maintenance.", p.Text("ui_popup_txt_data"));
			Assert.True(p.Host.Tap("ui_popup_bt_close"));
			Assert.True(EngineHost.QuitRequested);
		}
		using (LoginPhone p = new LoginPhone("start-patch-phone", o => o.m_Patch = true, s => s.PatchListMissing = true))
		{
			p.Until(() => p.Host.Showing("ui_popup"), 10);
			Assert.Equal("ui_popup_img_fail1_en", p.Host.Find("ui_popup_img_error").GetComponent<UISprite>().spriteName);
			p.Server.PatchListMissing = false;
			Assert.True(p.Host.Tap("ui_popup_bt_ok"));
			p.Until(() => p.Host.Showing("ui_touchTo"), 10);
			Assert.Equal("100% (4/4)", p.Text("ui_patch_text"));
			Assert.All(BundleMgr.mBundles, b => Assert.NotNull(b.mBundle));
			Assert.Equal("127.0.0.1", Global.GameServerIp);
			Assert.Equal(p.Server.Port, Global.GameServerPort);
			Assert.Equal("L_1.0.0", p.Text("SR_version"));
		}
		// A phone in Japanese is checked for the ad SDK first (no account yet: it is started), then goes on
		// to the game server and in.
		using (LoginPhone p = new LoginPhone("start-ja-phone", o => o.m_Language = "ja"))
		{
			eeatPlugin.m_Calls.Clear();
			p.ToAccountDialog();
			Assert.Equal("ADINIT", eeatPlugin.m_Calls[0]);
			Assert.StartsWith("CPI ", eeatPlugin.m_Calls[1]);
			Assert.True(p.Host.Tap("ui_account_guest"));
			p.SignUp("Aoi");
		}
	}

	/// <summary>Job 2: the Korean fast login shows the terms; one box is not enough, both go on to the
	/// Google Play sign-in and a new account linked to it.</summary>
	[Fact]
	public void KoreanFastLoginAgreesToTheTermsThenSignsInWithGoogle()
	{
		using (LoginPhone p = new LoginPhone("terms-phone", o => { o.m_Language = "ko"; o.m_GoogleAccount = "gp-terms-1"; }))
		{
			p.Until(() => p.Host.Showing("ui_provision"), 15);
			p.Host.Wait(0.5f);
			// The left page is shut by its own close button (the plugin asks the game); the right one
			// still goes when the terms are agreed.
			const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
			UniWebView[] views = (UniWebView[])typeof(C_ui_provision).GetField("_webView", Private).GetValue(p.Host.Find("ui_provision").GetComponent<C_ui_provision>());
			UniWebView right = views[1];
			Assert.True(((Func<UniWebView, bool>)typeof(UniWebView).GetField("OnWebViewShouldClose", Private).GetValue(views[0]))(views[0]));
			Assert.True(p.Host.Tap("ui_provision_bt_1"));
			Assert.Null(Steps.Popup(p.Host));
			Assert.True(p.Host.Tap("ui_provision_bt_0"));
			Assert.StartsWith("Terms agreed on ", Steps.Popup(p.Host));
			Assert.True(right == null);
			Assert.True(p.Host.Tap("ui_msgBox_bt_close"));
			Assert.False(p.Host.Showing("ui_provision"));
			p.Until(() => p.Host.Showing("ui_touchTo"), 5);
			Assert.True(p.Host.Tap("ui_touchTo_bt_touchTo"));
			p.SignUp("Minji");
			GameServer.Account a = p.Server.World.FindByUdid("terms-phone");
			Assert.Equal("gp-terms-1", a.m_GpId);
			Assert.Equal((byte)eLCA.google, a.m_LoginType);
		}
	}

	/// <summary>Job 3: the GV platform's sign-in, then its button again logs in with the GV id; a client
	/// older than the server allows gets the update popup, whose yes opens the store and quits.</summary>
	[Fact]
	public void LogsInThroughTheGvPlatformAndIsToldToUpdateWhenTooOld()
	{
		using (LoginPhone p = new LoginPhone("gv-phone", o => o.m_GvAccount = "gv-live-9"))
		{
			p.ToAccountDialog();
			Assert.True(p.Host.Tap("ui_account_ralratia"));
			p.Until(() => p.Host.Showing("ui_touchTo"), 5);
			Assert.True(PhonePlugin.GV_IsLogin());
			Assert.True(p.Host.Tap("ui_touchTo_bt_touchTo"));
			p.Until(() => p.Host.Showing("ui_account"), 5);
			Assert.True(p.Host.Tap("ui_account_ralratia"));
			p.SignUp("Gavin");
			Assert.Equal("gv-live-9", p.Server.World.FindByUdid("gv-phone").m_GvId);
		}
		using (LoginPhone p = new LoginPhone("old-client-phone", null, s => s.MinGameVersion = 22))
		{
			p.ToAccountDialog();
			Assert.True(p.Host.Tap("ui_account_guest"));
			p.Until(() => MsgBox.IsShow(), 5);
			Assert.Equal(Steps.Str(70000704), Steps.Popup(p.Host));
			Assert.True(p.Host.Tap("ui_msgBox_bt_yes"));
			Assert.True(EngineHost.QuitRequested);
			Assert.Equal(new[] { CDefine.Get_URL_DownLoad() }, EngineHost.OpenedUrls);
			Assert.Null(p.Server.World.FindByUdid("old-client-phone"));
		}
	}

	/// <summary>Job 4: a nickname too short and one of the bad words are refused by the form; an unknown
	/// referrer is refused by the server, a player's name is taken; the account is made with the form's
	/// age and sex, and the referrer gets its bonus.</summary>
	[Fact]
	public void CreatesAnAccountCheckingTheNicknameAndTheReferrer()
	{
		using (LoginPhone p = new LoginPhone("signup-phone"))
		{
			GameServer.Account mina = p.Server.World.FindByUdid("standin-friend-1");
			int candy = mina.m_Candy;
			p.ToAccountDialog();
			Assert.True(p.Host.Tap("ui_account_guest"));
			p.Until(() => p.Host.Showing("ui_nickname_ios"), 5);
			p.Host.Type("ui_nickname_bt_nickname", "A");
			p.Host.Type("ui_nickname_bt_nickname", "A");
			Assert.True(p.Host.Tap("ui_nickname_bt_sign"));
			Assert.Equal(Steps.Str(70000097), Steps.Popup(p.Host));
			Assert.True(p.Host.Tap("ui_msgBox_bt_ok"));
			p.Host.Type("ui_nickname_bt_nickname", "idiot");
			Assert.True(p.Host.Tap("ui_nickname_bt_sign"));
			Assert.Equal(Steps.Str(70000186), Steps.Popup(p.Host));
			Assert.True(p.Host.Tap("ui_msgBox_bt_ok"));

			Assert.True(p.Host.Tap("ui_nickname_bt_event"));
			p.Host.Type("ui_nickname_bt_popupNick", "Nobody");
			Assert.True(p.Host.Tap("ui_nickname_bt_popupOk"));
			p.Until(() => MsgBox.IsShow(), 2);
			Assert.Equal(Steps.Str(70000467), Steps.Popup(p.Host));
			Assert.True(p.Host.Tap("ui_msgBox_bt_ok"));
			p.Host.Type("ui_nickname_bt_popupNick", "Mina");
			Assert.True(p.Host.Tap("ui_nickname_bt_popupOk"));
			p.Until(() => MsgBox.IsShow(), 2);
			Assert.Equal(Steps.Str(70000476), Steps.Popup(p.Host));
			Assert.True(p.Host.Tap("ui_msgBox_bt_ok"));
			Assert.Equal("Referrer: Mina", p.Text("ui_nickname_txt_eventData"));

			p.Host.Type("ui_nickname_bt_nickname", "Alice");
			Assert.True(p.Host.Tap("ui_nickname_bt_age2"));
			Assert.True(p.Host.Tap("ui_nickname_bt_sex0"));
			Assert.True(p.Host.Tap("ui_nickname_bt_sign"));
			p.Until(Steps.InCafe, 30);
			GameServer.Account a = p.Server.World.FindByUdid("signup-phone");
			Assert.Equal("Alice", a.m_Nick);
			Assert.Equal((byte)eAge._30s, a.m_Age);
			Assert.Equal((byte)eSex._female, a.m_Sex);
			Assert.True(p.Host.RunUntil(() => a.m_RecommendedBy == mina.m_UKey, 2));
			Assert.Equal(candy + GameServer.World.RecommenderBonusCandy, mina.m_Candy);
		}
	}

	/// <summary>Job 5: a new phone signs in with a Google Play id another player's account is linked to:
	/// the login says so (case 3) and the game goes on with that account, which the phone now plays.</summary>
	[Fact]
	public void PlatformIdOfAnotherAccountMovesThatAccountToThePhone()
	{
		using (LoginPhone p = new LoginPhone("changed-phone", o => o.m_GoogleAccount = "standin-google-1"))
		{
			GameServer.Account mina = p.Server.World.FindByUdid("standin-friend-1");
			// The fast login goes through Google Play, which signs in; the touch logs in with it.
			p.Until(() => p.Host.Showing("ui_touchTo"), 15);
			Assert.True(p.Host.Tap("ui_touchTo_bt_touchTo"));
			p.Until(Steps.InCafe, 30);
			Assert.Equal(mina.m_UKey, Global.m_MyUserIndex.m_UKey);
			Assert.Equal("Mina", Global.m_MyNickName);
			Assert.Same(mina, p.Server.World.FindByUdid("changed-phone"));
			Assert.Null(p.Server.World.FindByUdid("standin-friend-1"));
		}
	}

	/// <summary>Job 7: a Facebook login sends the player's twelve Facebook friends, ten a packet; the
	/// three who play become friends and show on the friend bar.</summary>
	[Fact]
	public void FacebookLoginImportsTheFriendsTenAPacket()
	{
		string[] others = { "Ann", "Bob", "Cid", "Dan", "Eve", "Fay", "Gus", "Hal", "Ivy" };
		List<string> friends = new List<string> { "100000000000001:Mina", "100000000000002:Theo" };
		for (int i = 0; i < others.Length; i++) friends.Add((200000000000001 + i) + ":" + others[i]);
		friends.Add("100000000000003:Yuna");
		string known = FB.TestFriends;
		FB.TestFriends = string.Join(",", friends);
		try
		{
			using (LoginPhone p = new LoginPhone("facebook-phone", o => o.m_FacebookAccount = "100000000000042"))
			{
				p.ToAccountDialog();
				Assert.True(p.Host.Tap("ui_account_facebook"));
				p.Until(() => p.Host.Showing("ui_touchTo"), 5);
				Assert.True(p.Host.Tap("ui_touchTo_bt_touchTo"));
				p.SignUp("Fiona");
				Assert.Equal(12, Global.m_Sent_Count_FB_Friends);
				GameServer.World w = p.Server.World;
				GameServer.Account me = w.FindByUdid("facebook-phone");
				Assert.Equal(100000000000042, me.m_FbKey);
				foreach (string n in new[] { "1", "2", "3" })
				{
					GameServer.Account f = w.FindByUdid("standin-friend-" + n);
					Assert.Contains(f.m_UKey, me.m_Friends);
					Assert.Contains(me.m_UKey, f.m_Friends);
				}
				Assert.Equal(3, me.m_Friends.Count);
				// Yuna came in the second packet; she shows on the friend bar.
				Assert.True(p.Host.RunUntil(() => p.Host.Labels("ui_friend").Exists(l => l.EndsWith(": Yuna")), 5));
			}
		}
		finally
		{
			FB.TestFriends = known;
		}
	}
}

/// <summary>
/// The session (jobs 8–10): the keep-alive and a pause, a connection the server dropped while the app was
/// away and the reconnect after the loading timeout, a logout and another account. Each on a cafe of
/// its own, since each ends the run or the account.
/// </summary>
[Collection("Game")]
public class SessionTest
{
	/// <summary>Job 8: with a server that drops connections silent for 40 s, 100 s in the cafe keep it
	/// (a ping each 30 s); a short pause ends with the resume ping answered; 30 minutes away quits.</summary>
	[Fact]
	public void KeepsTheConnectionAliveAndResumesOrQuitsAfterAPause()
	{
		using (Cafe c = new Cafe("keepalive-phone"))
		{
			c.Server.IdleLimit = 40;
			c.Host.Wait(100);
			// Back from the background, the loading screen is up until the resume ping's answer.
			EngineHost.Background(10);
			Assert.True(UiMain.Get_IsShowing(eUI.Loading));
			Assert.True(c.Host.RunUntil(() => !UiMain.Get_IsShowing(eUI.Loading), 2));
			Assert.True(NetMgr.IsConnect());

			c.Host.Pause(1800);
			Assert.Equal(Steps.Str(70000458), Steps.Popup(c.Host));
			Assert.True(c.Host.Tap("ui_msgBox_bt_close"));
			Assert.True(EngineHost.QuitRequested);
		}
	}

	/// <summary>Job 9: two minutes away and the server has dropped the connection: the resume ping gets
	/// no answer, the loading screen times out (5 s, real time) with the reconnect popup, and closing it
	/// connects again and loads the cafe.</summary>
	[Fact]
	public void ReconnectsAfterTheLoadingTimesOut()
	{
		using (Cafe c = new Cafe("reconnect-phone"))
		{
			c.Server.IdleLimit = 60;
			c.Host.Pause(120);
			Assert.True(UiMain.Get_IsShowing(eUI.Loading));
			Assert.True(c.Host.RunUntil(() => MsgBox.IsShow(), 600));
			Assert.Equal(string.Format(Steps.Str(70000003), 1), Steps.Popup(c.Host));
			Assert.True(c.Host.Tap("ui_msgBox_bt_close"));
			Assert.True(c.Host.RunUntil(() => !UiMain.Get_IsShowing(eUI.Loading) && Steps.InCafe(), 30));
			Assert.True(NetMgr.IsConnect());
			Assert.Equal(c.Account.m_Buildings.Count, BuildingMgr.GetCountOf(eDbType.Floor) + BuildingMgr.GetCountOf(eDbType.Wall)
				+ BuildingMgr.GetCountOf(eDbType.Normal) + BuildingMgr.GetCountOf(eDbType.Mepa));
		}
	}

	/// <summary>Job 10: the options' account button logs out to the login scene; the player signs in with
	/// Facebook, whose id another account has, and goes on with that account.</summary>
	[Fact]
	public void LogsOutAndSwitchesToAnotherAccount()
	{
		using (Cafe c = new Cafe("logout-phone"))
		{
			GameServer.Account theo = c.Server.World.FindByUdid("standin-friend-2");
			Assert.True(c.Host.Tap("ui_mainBt0_bt_option"));
			Assert.True(c.Host.Tap("ui_socialOption_bt_logout"));
			Assert.True(c.Host.RunUntil(() => c.Host.Showing("ui_account"), 15));
			string fb = FB.TestAccountId;
			FB.TestAccountId = theo.m_FbKey.ToString();
			try
			{
				Assert.True(c.Host.Tap("ui_account_facebook"));
				Assert.True(c.Host.RunUntil(() => c.Host.Showing("ui_touchTo"), 5));
				Assert.True(c.Host.Tap("ui_touchTo_bt_touchTo"));
				Assert.True(c.Host.RunUntil(Steps.InCafe, 30));
			}
			finally
			{
				FB.TestAccountId = fb;
			}
			Assert.Equal(theo.m_UKey, Global.m_MyUserIndex.m_UKey);
			Assert.Equal("Theo", Global.m_MyNickName);
			Assert.Same(theo, c.Server.World.FindByUdid("logout-phone"));
		}
	}
}

/// <summary>
/// Job 11: a new user's tutorial, each step as its text asks: the cooking table, the dish (another one is
/// refused), cooking and the harvest, the four gauges, the shop's machine placed, its production and
/// harvest; the last page's ok ends it on the server (UPDATE_TUTORIAL), which keeps the machine. Chamo's
/// quest and the day's calendar then bring the last pages, whose end gives the cafe back.
/// </summary>
[Collection("Game")]
public class TutorialTest
{
	[Fact]
	public void NewUserGoesThroughTheTutorialToItsEnd()
	{
		using (Cafe c = new Cafe("tutorial-phone", true, (w, a) => a.m_DailyDay = 0))
		{
			GameHost h = c.Host;
			Func<eTutorialStep> step = () => Global.m_MyInfo.GetTutorialStep();
			Action<eTutorialStep> next = s =>
			{
				Assert.True(h.Tap("ui_tutorialText_bt_next"));
				Assert.True(h.RunUntil(() => step() == s, 2));
			};
			Action<BuildingData> touch = b =>
			{
				Vector3 s = Global.GetMainCamera().WorldToScreenPoint(b.m_GO_Building.transform.position);
				h.Touch(new Vector2(s.x, s.y));
			};
			// The welcome page turns by itself; the next one has a button.
			Assert.True(h.RunUntil(() => step() == eTutorialStep.eStep_1_2, 2));
			next(eTutorialStep.eStep_2_1);

			// The cooking table opens the recipe book; another dish than the tutorial's is refused.
			BuildingData table = BuildingMgr.IsExist(0, eDbType.Mepa);
			touch(table);
			Assert.Equal(eTutorialStep.eStep_2_2, step());
			Assert.True(h.Tap("ui_recipeNew_grid_recipe/ui_recipeNew_scroll_bt[1]"));
			Assert.False(UiMain.IsOpen_Choice_Recipe());
			Assert.Equal(eTutorialStep.eStep_2_2, step());
			Assert.True(h.Tap("ui_recipeNew_grid_recipe/ui_recipeNew_scroll_bt[0]"));
			Assert.Equal(eTutorialStep.eStep_2_3, step());
			Assert.True(h.Tap("ui_icon_EmptyTable"));
			Assert.Equal(eTutorialStep.eStep_2_4, step());
			next(eTutorialStep.eStep_3_1);

			// The dish is done: its harvest (the powder is full: the game asks first).
			Assert.True(h.RunUntil(() => table.GetState() == BuildingType.eState.ProducingEnd, 120));
			Assert.True(h.Tap("ui_icon_sw"));
			Assert.True(h.RunUntil(() => MsgBox.IsShow(), 2));
			Assert.True(h.Tap("ui_msgBox_bt_yes"));
			Assert.True(h.RunUntil(() => step() == eTutorialStep.eStep_4_1, 10));

			// The gauges: powder, coin, candy, hearts.
			Assert.True(h.Tap("ui_userInfo0_bt_mpGuide"));
			next(eTutorialStep.eStep_4_3);
			Assert.True(h.Tap("ui_userInfo0_bt_coinGuide"));
			next(eTutorialStep.eStep_4_5);
			Assert.True(h.Tap("ui_userInfo0_bt_cashGuide"));
			next(eTutorialStep.eStep_4_7);
			Assert.True(h.Tap("ui_userInfo0_bt_heartGuide"));
			next(eTutorialStep.eStep_5_1);

			// The shop opens on its interior list only; its cotton candy machine, placed where the editor
			// puts it.
			Assert.True(h.Tap("ui_mainBt0_bt_shop"));
			Assert.True(h.RunUntil(() => step() == eTutorialStep.eStep_5_2, 3));
			Assert.False(h.Tap("ui_shop_bt_subBt1_1"));
			h.Wait(1.2f);
			Assert.True(h.Tap("ui_shop_grid_noaml1_0/ui_shop_scroll_bt_nomal[0]"));
			Assert.Equal(eTutorialStep.eStep_5_3, step());
			Assert.True(h.Tap("ui_edit_bt_ok"));
			Assert.Equal(eTutorialStep.eStep_5_4, step());
			next(eTutorialStep.eStep_6_1);

			// The machine produces and is harvested.
			BuildingData machine = TutorialMgr.m_BuildingData;
			Assert.Equal(30000009, machine.GetItemCode());
			Point placed = machine.GetIndex();
			touch(machine);
			Assert.Equal(eTutorialStep.eStep_6_3, step());
			next(eTutorialStep.eStep_7_5);
			Assert.True(h.Tap("ui_icon_coin"));
			Assert.True(h.RunUntil(() => step() == eTutorialStep.eStep_7_7, 5));

			// The last page, then the completion popup's ok: the server ends the tutorial and the cafe
			// comes again with the machine where it was put.
			Assert.True(h.Tap("ui_tutorialText_bt_next"));
			Assert.True(h.Tap("ui_tutorialPopup_bt_ok"));
			Assert.True(h.RunUntil(() => step() == eTutorialStep.eStep_End && Steps.InCafe(), 30));
			GameServer.Account a = c.Account;
			lock (c.Server.World)
			{
				Assert.False(a.m_Tutorial);
				GameServer.Building m = a.OfKind(eDbType.Coop).Single();
				Assert.Equal(30000009, m.m_ItemId);
				Assert.Equal(placed.x, m.m_X);
				Assert.Equal(placed.y, m.m_Y);
			}
			Assert.Equal(1, BuildingMgr.GetCountOf(eDbType.Coop));

			// The calendar and its reward closed, the last pages (9_1: two texts, 9_2, 9_3) end the tutorial
			// again and give the controls back: the shop opens and the table cooks.
			Assert.True(h.RunUntil(() => UiMain.Get_IsShowing(eUI.DailyEvent_UI), 5));
			Assert.True(h.Tap("ui_dailyEvent/ui_systemPopup_bt_ok"));
			Assert.True(h.Tap("ui_rewardPopup_bt_ok"));
			Assert.Equal(a.m_Coin, Global.m_MyInfo.GetCoin());
			Assert.Equal(a.m_Candy, Global.m_MyInfo.GetCandy());
			Assert.True(h.RunUntil(() => step() == eTutorialStep.eStep_9_1, 5));
			foreach (eTutorialStep s in new[] { eTutorialStep.eStep_9_1, eTutorialStep.eStep_9_2, eTutorialStep.eStep_9_3, eTutorialStep.eStep_End })
				next(s);
			Assert.False(UiMain.Get_IsShowing(eUI.Tutorial_UI));
			Assert.True(h.Tap("ui_mainBt0_bt_shop"));
			Assert.True(h.RunUntil(() => UiMain.Get_IsShowing(eUI.Shop_Renewal), 2));
			Assert.True(h.Tap("ui_shop_bt_end"));
			Assert.True(h.Tap("ui_icon_EmptyTable"));
			Assert.True(h.Tap("ui_recipeNew_grid_recipe/ui_recipeNew_scroll_bt[0]"));
			Assert.True(h.Tap("ui_icon_EmptyTable"));
			Assert.True(h.RunUntil(() => BuildingMgr.IsExist(0, eDbType.Mepa).GetState() == BuildingType.eState.Producing, 5));
			Assert.Empty(EngineHost.Errors);
		}
	}
}

/// <summary>
/// Job 12's social tutorial: Chamo's model-house quest (mission 46) held in progress; the game's own quest
/// load starts the tutorial (the arrow at the friends button), the model button visits the tutorial's model
/// house 1, where SocialTutorialMgr leads step by step to its end, which counts the quest.
/// </summary>
[Collection("Game")]
public class SocialTutorialTest
{
	[Fact]
	public void ModelHouseQuestVisitsTheTutorialModelHouse()
	{
		using (Cafe c = new Cafe("social-tutorial-phone", false, (w, a) => { a.m_Quests[0].m_Id = 50000016; a.m_Quests[0].m_State = 1; }))
		{
			GameHost h = c.Host;
			try
			{
				// The quest load (LOAD_ING_QUEST) finds the quest in progress: the arrow points at the friends button.
				Assert.True(h.RunUntil(() => SocialTutorialMgr.m_IsReceive_Quest, 5));
				Assert.False(SocialTutorialMgr.m_IsIng);
				Assert.True(h.Tap("ui_friend_bt_model"));
				Assert.Equal(eHouseType.Social_Tutorial_Model, Global.m_HouseType);
				Assert.Equal(1, Global.Get_VisitedUserKey());
				Assert.True(h.RunUntil(() => GameStateMgr.State != eGameState.Playing, 10));
				Assert.True(h.RunUntil(() => GameStateMgr.State == eGameState.Playing, 30));
				Assert.Equal(c.Server.World.Find(1).OfKind(eDbType.Coop).Count, BuildingMgr.GetCountOf(eDbType.Coop));
				Assert.True(SocialTutorialMgr.m_IsIng);
				string page = csvLoader.m_string_tutorial.GetName(csvLoader.m_tutorial_attribute.Get_Social_Data((int)SocialTutorialMgr.eState.Get_Heart_1).String_ID[0]);
				Assert.Contains("ui_tutorialTextModel_txt_data: " + page, h.Labels("ui_tutorialTextModel"));
				Assert.True(h.Tap("ui_tutorialTextModel_bt_next"));
				page = csvLoader.m_string_tutorial.GetName(csvLoader.m_tutorial_attribute.Get_Social_Data((int)SocialTutorialMgr.eState.Get_Heart_2).String_ID[0]);
				Assert.Contains("ui_tutorialTextModel_txt_data: " + page, h.Labels("ui_tutorialTextModel"));
				// The guests' hearts: the third brings the next page.
				for (int i = 0; i < 3; i++) Assert.True(h.Tap("ui_balloon/ui_icon_visitor[" + i + "]"));
				Assert.True(h.RunUntil(() => EGMgr.m_SocialTutorial_Count == 3, 2));
				page = csvLoader.m_string_tutorial.GetName(csvLoader.m_tutorial_attribute.Get_Social_Data((int)SocialTutorialMgr.eState.Get_Heart_3).String_ID[0]);
				Assert.Contains("ui_tutorialTextModel_txt_data: " + page, h.Labels("ui_tutorialTextModel"));

				// Its steps as the arrows and pages ask: powder on the table, a coop, the gauges, the friend
				// list, the model cafe again, then home, which ends it and counts the quest on the server.
				foreach (string tap in new[] { "ui_tutorialTextModel_bt_next", "ui_tutorialArrowModel_img_table", "ui_socialPopup_bt_back",
					"ui_userInfo1_bt_magicGuide", "ui_tutorialTextModel_bt_next", "ui_tutorialTextModel_bt_next", "ui_tutorialArrowModel_img_coop",
					"ui_socialPopup_bt_back", "ui_userInfo1_bt_coopGuide", "ui_tutorialTextModel_bt_next", "ui_tutorialArrowModel_img_friendState",
					"ui_friend_bt_model", "ui_tutorialTextModel_bt_next", "ui_mainBt1_bt_home" })
				{
					Assert.True(h.Tap(tap), tap);
					if (tap == "ui_friend_bt_model" || tap == "ui_mainBt1_bt_home")
						Assert.True(h.RunUntil(() => GameStateMgr.State != eGameState.Playing, 10) && h.RunUntil(() => GameStateMgr.State == eGameState.Playing, 30));
					h.Wait(1);
				}
				Assert.False(SocialTutorialMgr.m_IsIng);
				Assert.True(h.RunUntil(() => c.Account.m_Quests[0].m_State == (byte)eDefine.HaveQuest_End_State && c.Account.m_Quests[0].m_Count == 1, 5));
				// The camera it locked moves again.
				Assert.True(Global.IsEnableCamScroll() && Global.IsEnableCamZoom());
			}
			finally
			{
				SocialTutorialMgr.m_IsIng = SocialTutorialMgr.m_IsReceive_Quest = false;
			}
		}
	}
}

/// <summary>
/// Jobs 6 and 12 on one cafe: the own cafe as it loads (buildings, chef, manager, guests), and the model house
/// the friend bar's model button visits.
/// </summary>
[Collection("Game")]
public class OwnCafeTest : IClassFixture<OwnCafeTest.Fixture>
{
	public sealed class Fixture : IDisposable
	{
		public readonly Cafe Cafe = new Cafe("own-cafe-phone");

		public void Dispose()
		{
			Cafe.Dispose();
		}
	}

	readonly Cafe m_Cafe;

	public OwnCafeTest(Fixture _f)
	{
		m_Cafe = _f.Cafe;
	}

	static List<Guest> Guests()
	{
		List<Guest> l = new List<Guest>();
		for (Guest g; (g = GuestMgr.Get(l.Count)) != null;) l.Add(g);
		return l;
	}

	/// <summary>Job 6: every building of the account where the server has it, the hired chef, the
	/// manager walking, and a guest for each chair of the cooking table.</summary>
	[Fact]
	public void OwnCafeLoadsBuildingsChefAndGuests()
	{
		GameServer.Account a = m_Cafe.Account;
		Assert.Equal(a.m_UKey, Global.Get_VisitedUserKey());
		foreach (GameServer.Building b in a.m_Buildings)
		{
			BuildingData d = BuildingMgr.IsExist(b.m_UKey, (eDbType)b.m_DbType);
			Assert.Equal(b.m_ItemId, d.GetItemCode());
			Assert.Equal(b.m_X, d.GetIndex().x);
		}
		Assert.False(RecipeMgr.Get_Chef_by_ID(0).m_IsLock);
		Assert.Contains(Guests(), g => g.m_IsManager);
		Assert.Equal(2, Guests().Count(g => g.GetType() == typeof(Guest)));
	}

	/// <summary>Job 12: the model button visits model house 2 (no visit packet: the house counts no
	/// visit), its cafe loads as a model house; home brings the own cafe back.</summary>
	[Fact]
	public void ModelButtonVisitsTheModelHouseAndHomeComesBack()
	{
		GameHost h = m_Cafe.Host;
		GameServer.Account model = m_Cafe.Server.World.Find(2);
		Assert.True(h.Tap("ui_friend_bt_model"));
		Assert.Equal(eHouseType.Model, Global.m_HouseType);
		Assert.Equal(2, Global.Get_VisitedUserKey());
		Assert.True(h.RunUntil(() => GameStateMgr.State != eGameState.Playing, 10));
		Assert.True(h.RunUntil(() => GameStateMgr.State == eGameState.Playing, 30));
		Assert.Equal(model.OfKind(eDbType.Mepa).Count, BuildingMgr.GetCountOf(eDbType.Mepa));
		Assert.Equal(model.OfKind(eDbType.Coop).Count, BuildingMgr.GetCountOf(eDbType.Coop));
		Assert.Equal("Model2", m_Cafe.Host.Find("ui_userInfo1_txt_name").GetComponent<UILabel>().text);
		Assert.Equal(0, model.m_VisitTotal);

		Assert.True(h.Tap("ui_mainBt1_bt_home"));
		Assert.Equal(eHouseType.My, Global.m_HouseType);
		Assert.True(h.RunUntil(() => GameStateMgr.State != eGameState.Playing, 10));
		Assert.True(h.RunUntil(Steps.InCafe, 30));
		Assert.Equal(m_Cafe.Account.OfKind(eDbType.Mepa).Count, BuildingMgr.GetCountOf(eDbType.Mepa));
	}
}
