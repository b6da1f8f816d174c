using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Options and the small jobs of the main screen (jobs 59–62), through the game's own code as the user
/// taps it, on one cafe: the options tab (push toggles, help, copy id, web links, achievements), the
/// idle view mode, the camera and balloon buttons, the link and guide buttons, and the back key.
/// </summary>
[Collection("Game")]
public class OptionsTest : IClassFixture<OptionsTest.Fixture>
{
	const string Udid = "options-test-phone";
	/// <summary>A screen point off the cafe (nothing there to tap).</summary>
	static readonly Vector2 Corner = new Vector2(5, 5);

	public sealed class Fixture : IDisposable
	{
		public readonly Cafe Cafe;

		public Fixture()
		{
			Cafe = Start(Udid);
		}

		public void Dispose()
		{
			Cafe.Dispose();
		}
	}

	readonly Cafe m_Cafe;
	readonly GameHost m_Host;
	readonly GameServer.Account m_Account;

	/// <summary>A held account brought to its cafe at the app's first start, with the check-in window the
	/// opening brings closed.</summary>
	public static Cafe Start(string _Udid)
	{
		Cafe cafe = new Cafe(_Udid);
		if (cafe.Host.RunUntil(() => UiMain.Get_IsShowing(eUI.DailyEvent_UI), 3))
			cafe.Host.Tap("ui_dailyEvent/ui_systemPopup_bt_ok");
		Assert.False(UiMain.Get_IsShowing(eUI.DailyEvent_UI));
		Assert.False(UiMain.Get_IsShowing(eUI.Tutorial_UI));
		return cafe;
	}

	public OptionsTest(Fixture _f)
	{
		m_Cafe = _f.Cafe;
		m_Host = _f.Cafe.Host;
		m_Account = _f.Cafe.Account;
	}

	/// <summary>Job 59: the push toggles reach the server (UPDATE_OPTION), all on sets every one again;
	/// help shows the phone's id, which Copy puts on the clipboard; QnA and withdraw open their pages;
	/// achievements opens the Google Play screen.</summary>
	[Fact]
	public void OptionsTabSendsPushTogglesAndOpensHelpLinksAndAchievements()
	{
		Assert.True(m_Host.Tap("ui_mainBt0_bt_option"));
		Assert.True(m_Cafe.Host.Showing("ui_socialOption"));
		Assert.Contains("ui_socialOption_txt_gift: ON", m_Host.Labels("ui_socialOption"));
		Assert.Contains("ui_socialOption_txt_photo: ON", m_Host.Labels("ui_socialOption"));

		m_Host.Tap("ui_socialOption_bt_gift");
		m_Host.Tap("ui_socialOption_bt_photo");
		Assert.True(m_Host.RunUntil(() => m_Account.m_Option.m_byShow_Picture_Flag == 0, 2));
		Assert.Equal(0, m_Account.m_Option.m_byNew_Gift);
		Assert.Equal(1, m_Account.m_Option.m_byNew_Msg);
		Assert.Contains("ui_socialOption_txt_gift: OFF", m_Host.Labels("ui_socialOption"));
		m_Host.Tap("ui_socialOption_bt_allOn");
		Assert.True(m_Host.RunUntil(() => m_Account.m_Option.m_byShow_Picture_Flag == 1, 2));
		Assert.Equal(1, m_Account.m_Option.m_byNew_Gift);
		Assert.All(Global.m_Option._Push, on => Assert.True(on));

		Assert.True(m_Host.Tap("ui_socialOption_bt_help"));
		Assert.True(m_Cafe.Host.Showing("ui_socialOptionPopup"));
		Assert.Contains(m_Host.Labels("ui_socialOption"), l => l.StartsWith("ui_socialOptionPopup_img_txt:") && l.Contains(Udid));
		Assert.True(m_Host.Tap("ui_socialOptionPopup/ui_socialOptionPopupbt_Copy"));
		Assert.Equal(Udid, PhoneBridge.m_Clipboard);
		Assert.Contains("ui_msgBox_txt_data: Your ID was copied.", m_Host.Labels("ui_msgBox"));
		m_Host.Tap("ui_msgBox_bt_ok");
		m_Host.Tap("ui_socialOptionPopup/ui_socialOptionPopupbt_ok");
		Assert.False(m_Cafe.Host.Showing("ui_socialOptionPopup"));

		int shown = GooglePlayManager.Instance.m_AchievementsShown;
		m_Host.Tap("ui_socialOption_bt_qna");
		m_Host.Tap("ui_socialOption_bt_leave");
		m_Host.Tap("ui_socialOption_bt_achievement");
		Assert.Equal(new[] { "http://127.0.0.1/qna/en", "http://127.0.0.1/withdraw" }, EngineHost.OpenedUrls.GetRange(EngineHost.OpenedUrls.Count - 2, 2));
		Assert.Equal(shown + 1, GooglePlayManager.Instance.m_AchievementsShown);

		m_Host.Tap("ui_social_bt_close");
		Assert.False(m_Cafe.Host.Showing("ui_socialOption"));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Job 60: the rotate button turns the camera a quarter of a half turn; the balloon button
	/// hides and shows the buildings' balloons; idle for 30 s the game goes into view mode (clock, music
	/// title, music button), and a touch brings it back.</summary>
	[Fact]
	public void CameraTurnsBalloonsToggleAndIdleGoesIntoViewMode()
	{
		Transform rig = Global.Get_RpCam().transform.parent;
		float before = rig.rotation.eulerAngles.y;
		Assert.True(m_Host.Tap("ui_mainBt0_bt_rotate"));
		m_Host.Wait(3);
		Assert.Equal((before + 45f) % 360f, rig.rotation.eulerAngles.y, 1);

		bool balloons = Global.Get_BalloonUI_Dp_by_User();
		m_Host.Tap("ui_mainBt0_bt_balloon");
		Assert.Equal(!balloons, Global.Get_BalloonUI_Dp_by_User());
		Assert.Equal(balloons ? "ui_mainBt_bt_balloon0" : "ui_mainBt_bt_balloon1", m_Host.Find("ui_mainBt0_img_balloon").GetComponent<UISprite>().spriteName);
		m_Host.Tap("ui_mainBt0_bt_balloon");
		Assert.Equal(balloons, Global.Get_BalloonUI_Dp_by_User());

		Assert.True(m_Host.RunUntil(() => GameStateMgr.State == eGameState.ViewMode, 35));
		Assert.True(UiMain.Get_IsShowing(eUI.View_Mode));
		Assert.Contains(m_Host.Labels("ui_view"), l => l.StartsWith("ui_view_txt_musicTxt: ") && l.Length > "ui_view_txt_musicTxt: ".Length);
		Assert.Contains(m_Host.Labels("ui_view"), l => l.StartsWith("ui_view_txt_time: "));
		bool music = Global.m_Option.BgmOn;
		m_Host.Tap("ui_view_bt_musicPlay");
		Assert.Equal(!music, Global.m_Option.BgmOn);
		m_Host.Tap("ui_view_bt_musicPlay");
		Assert.Equal(music, Global.m_Option.BgmOn);

		m_Host.Touch(Corner);
		Assert.Equal(eGameState.Playing, GameStateMgr.State);
		Assert.False(UiMain.Get_IsShowing(eUI.View_Mode));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Job 61: the fan cafe and event page open in the browser (the event page with the encoded
	/// phone id), the Google button opens the achievements; the top bar's guides open, a second tap on the
	/// same guide closes it, and a touch on the cafe closes another.</summary>
	[Fact]
	public void LinksOpenPagesAndGuidesOpenAndClose()
	{
		Assert.True(m_Host.Tap("ui_mainBt0_bt_fentemex"));
		Assert.Equal("http://127.0.0.1/cafe", EngineHost.OpenedUrls[EngineHost.OpenedUrls.Count - 1]);
		m_Host.Tap("ui_mainBt0_bt_event");
		string page = EngineHost.OpenedUrls[EngineHost.OpenedUrls.Count - 1];
		Assert.StartsWith("http://127.0.0.1/event?u=", page);
		Assert.True(page.Length > "http://127.0.0.1/event?u=".Length);
		int shown = GooglePlayManager.Instance.m_AchievementsShown;
		m_Host.Tap("ui_mainBt0_bt_google");
		Assert.Equal(shown + 1, GooglePlayManager.Instance.m_AchievementsShown);

		int exp = Global.m_MyInfo.GetExp();
		int next = csvLoader.m_maxGrade.GetExp_forLevelUp(Global.m_MyInfo.GetLevel());
		Assert.True(m_Host.Tap("ui_userInfo0_bt_exp"));
		Assert.True(m_Cafe.Host.Showing("ui_moneyGuide_bt_exp"));
		Assert.Contains("ui_moneyGuide_exp_txt_limit: " + exp + "/" + next, m_Host.Labels("ui_moneyGuide_bt_exp"));
		m_Host.Tap("ui_userInfo0_bt_exp");
		Assert.False(m_Cafe.Host.Showing("ui_moneyGuide_bt_exp"));

		m_Host.Tap("ui_userInfo0_bt_coinGuide");
		Assert.Equal(new[] { "ui_moneyGuide_coin_txt_title: Coins" }, m_Host.Labels("ui_moneyGuide_bt_coin"));
		m_Host.Touch(Corner);
		Assert.False(m_Cafe.Host.Showing("ui_moneyGuide_bt_coin"));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Job 62, the harmless part: the back key first closes the news banner the opening showed, then
	/// an open window; on the main screen it asks whether to quit, and "no" keeps the game running.</summary>
	[Fact]
	public void BackKeyClosesBannerAndWindowThenAsksAndNoKeepsPlaying()
	{
		int banner = CDefine.Get_BannerNum(eGV_Banner.OnCameraOpeningEnd);
		m_Host.Tap("ui_mainBt0_bt_option");
		Assert.True(PhonePlugin.IsBannerVisible(banner));
		m_Host.Key(KeyCode.Escape);
		Assert.False(PhonePlugin.IsBannerVisible(banner));
		Assert.True(m_Cafe.Host.Showing("ui_socialOption"));
		m_Host.Key(KeyCode.Escape);
		Assert.False(m_Cafe.Host.Showing("ui_socialOption"));
		Assert.Equal(0, MsgBox.GetCount());

		m_Host.Key(KeyCode.Escape);
		Assert.Contains("ui_msgBox_txt_data: Quit the game?", m_Host.Labels("ui_msgBox"));
		m_Host.Tap("ui_msgBox_bt_no");
		m_Host.Wait(1);
		Assert.Equal(0, MsgBox.GetCount());
		Assert.False(EngineHost.QuitRequested);
		Assert.Equal(eGameState.Playing, GameStateMgr.State);
	}
}

/// <summary>
/// Jobs 59 and 62 across a restart: the music and sound switches are saved (SaveMgr, encrypted with
/// Util.Encrypt), the back key's "yes" quits the game, and the next start reads the switches back.
/// </summary>
[Collection("Game")]
public class QuitTest
{
	[Fact]
	public void SoundSwitchesAreSavedAndReadBackAfterQuittingWithTheBackKey()
	{
		using (Cafe cafe = OptionsTest.Start("quit-test-phone"))
		{
			GameHost host = cafe.Host;
			host.Tap("ui_mainBt0_bt_option");
			Assert.True(host.Tap("ui_socialOption_bt_bgm"));
			Assert.True(host.Tap("ui_socialOption_bt_eff"));
			Assert.Contains("ui_socialOption_txt_bgm: OFF", host.Labels("ui_socialOption"));
			Assert.Contains("ui_socialOption_txt_eff: OFF", host.Labels("ui_socialOption"));

			// The options file holds the switches, not in plain text.
			string file = Path.Combine(host.m_Options.m_DataFolder, "opt.ion3");
			Assert.DoesNotContain("Bgm = ", Encoding.UTF8.GetString(File.ReadAllBytes(file)));
			string saved;
			using (BinaryReader r = new BinaryReader(File.OpenRead(file))) saved = Util.Encrypt(r.ReadString());
			Assert.Contains("Bgm = False\n", saved);
			Assert.Contains("Sound = False\n", saved);

			// Back: the opening's news banner, then the quit question; "yes" ends the game.
			host.Tap("ui_social_bt_close");
			host.Key(KeyCode.Escape);
			host.Key(KeyCode.Escape);
			Assert.Contains("ui_msgBox_txt_data: Quit the game?", host.Labels("ui_msgBox"));
			host.Tap("ui_msgBox_bt_yes");
			Assert.True(EngineHost.QuitRequested);
			Assert.False(host.Execute("wait 1"));
			host.Dispose();

			// A new start of the app (its memory is new): the switches come back from the file.
			GameStatics.Restore();
			using (GameHost again = new GameHost(host.m_Options, cafe.Server) { m_Out = TextWriter.Null })
			{
				again.Start();
				again.Frame();
				Assert.False(Global.m_Option.BgmOn);
				Assert.False(Global.m_Option.EffectSoundOn);
				Assert.Equal(0f, NGUITools.soundVolume);
			}
			Global.m_Option.SetDefault();
			Global.Turn_OnOff_EffectSound(true);
		}
		Assert.Empty(EngineHost.Errors);
	}
}

/// <summary>
/// A run as the developers start it in the editor (Application.isEditor, the game's log on, printed
/// nowhere, frames of 0.2 s): its own server stand-in, a project folder and the first scene; _Setup adds to the server's
/// world and gives GameInfo's Inspector values ("Field=value").
/// </summary>
public sealed class EditorRun : IDisposable
{
	public readonly GameServer.Server Server;
	public readonly GameHost Host;
	public readonly string Project = Path.Combine(Path.GetTempPath(), "game-tests-project-" + Guid.NewGuid().ToString("N"));
	readonly TextWriter m_Console = Console.Out;

	public EditorRun(string _Scene, Func<GameServer.World, string[]> _Setup)
	{
		Server = new GameServer.Server(0, Path.Combine(AppContext.BaseDirectory, "Resources")) { Logger = null };
		Server.Start();
		string[] gameInfo = _Setup(Server.World);
		GameHost.Options o = new GameHost.Options
		{
			m_Editor = true,
			m_Scene = _Scene,
			m_Udid = "editor-machine",
			m_DataFolder = Project,
			m_ProjectFolder = Project,
			m_LogLevel = 1,
			m_Step = 0.2f,
		};
		foreach (string v in gameInfo)
		{
			string[] f = v.Split('=', 2);
			o.m_GameInfo[f[0]] = f[1];
		}
		Console.SetOut(TextWriter.Null);
		GameStatics.Restore();
		Host = new GameHost(o, Server) { m_Out = TextWriter.Null };
		Host.Start();
		// The first frame starts the scene (GameMain.Start sets the game's state anew).
		Host.Frame();
	}

	public void Dispose()
	{
		Host.Dispose();
		Server.Stop();
		GameStatics.Restore();
		Console.SetOut(m_Console);
		if (Directory.Exists(Project)) Directory.Delete(Project, true);
	}
}

/// <summary>
/// T1: in the editor the login asks for the account id to play as (typed into the UUID window), and the
/// login screen's debug keys work while the log is on.
/// </summary>
[Collection("Game")]
public class EditorLoginTest
{
	[Fact]
	public void LogsInAsTheTypedIdAndTheDebugKeysWork()
	{
		GameServer.Account held = null;
		using (EditorRun run = new EditorRun("MiberaLogin", w =>
		{
			held = w.NewAccount("typed-id-7", (byte)eLCA.guest, "Typed", (byte)eSex._private, (byte)eAge._30s, 0);
			held.m_Tutorial = false;
			return new string[0];
		}))
		{
			GameHost host = run.Host;
			// The id window is hidden at the start; after the logos the editor's login asks for the id in
			// place of the touch screen.
			host.Frame();
			Assert.False(run.Host.Showing("ui_login_ui"));
			Assert.True(host.RunUntil(() => run.Host.Showing("ui_login_ui"), 15));

			// F1: the "log in again" message of the login screen.
			host.Key(KeyCode.F1);
			Assert.Contains("ui_msgBox_txt_data: " + csvLoader.m_string_common.GetName(70000192), host.Labels("ui_msgBox"));
			host.Tap("ui_msgBox_bt_ok");

			// No id typed: the window stays and nothing is sent.
			host.Tap("ui_login_bt_login");
			Assert.True(run.Host.Showing("ui_login_ui"));
			Assert.False(NetMgr.IsConnectGameServer());

			host.Type("ui_login_txt_id", "typed-id-7");
			host.Tap("ui_login_bt_login");
			Assert.False(run.Host.Showing("ui_login_ui"));
			Assert.True(host.RunUntil(() => run.Host.Showing("ui_account"), 5));
			host.Tap("ui_account_guest");
			Assert.True(host.RunUntil(() => GameStateMgr.State == eGameState.Playing && BuildingMgr.GetCountOf(eDbType.Floor) > 0, 30));
			Assert.Equal(held.m_UKey, Global.m_MyUserIndex.m_UKey);
			Assert.Equal("Typed", Global.m_MyNickName);
			Assert.Empty(EngineHost.Errors);
		}
	}
}

/// <summary>
/// T2, T4–T7 on one editor run started in the GameMain scene with GameInfo's test log-in (an account
/// the server holds): the test classes' hotkeys (switched on in GameInfo's Inspector while playing),
/// the GM notice tool with its OnGUI cancel button, and the two code generators.
/// </summary>
[Collection("Game")]
public class EditorToolsTest : IClassFixture<EditorToolsTest.Fixture>
{
	public sealed class Fixture : IDisposable
	{
		public GameServer.Account Account;
		public readonly EditorRun Run;

		public Fixture()
		{
			Run = new EditorRun("GameMain", w =>
			{
				Account = w.NewAccount("editor-tools-account", (byte)eLCA.guest, "Tools", (byte)eSex._private, (byte)eAge._30s, 0);
				Account.m_Tutorial = false;
				return new[] { "__TestLogin=true", "__TestLogin_UKey=" + Account.m_UKey };
			});
		}

		public void Dispose()
		{
			Run.Dispose();
		}
	}

	readonly Fixture m_Fixture;
	readonly GameHost m_Host;
	readonly GameServer.Account m_Account;

	public EditorToolsTest(Fixture _f)
	{
		m_Fixture = _f;
		m_Host = _f.Run.Host;
		m_Account = _f.Account;
		Assert.True(m_Host.RunUntil(() => GameStateMgr.State == eGameState.Playing && BuildingMgr.GetCountOf(eDbType.Floor) > 0, 30));
	}

	GameInfo Inspector { get { return m_Host.Find("GameInfo").GetComponent<GameInfo>(); } }

	/// <summary>T2: GameMain started directly logs in as GameInfo's test key, at GameInfo's address.</summary>
	[Fact]
	public void DirectStartLogsInAsTheTestKey()
	{
		Assert.Equal(m_Account.m_UKey, Global.m_MyUserIndex.m_UKey);
		Assert.Equal("Tools", Global.m_MyNickName);
		Assert.Equal(m_Account.OfKind(eDbType.Floor).Count, BuildingMgr.GetCountOf(eDbType.Floor));
		Assert.False(MiberaLoginInfo.m_IsMiberaLogin);
		Assert.Equal("127.0.0.1", Inspector.Ip_byType());
		Assert.Equal(m_Fixture.Run.Server.Port, Inspector.Port_byType());
	}

	/// <summary>T4: the miremex test class's hotkeys do nothing until GameInfo switches it on; then
	/// Keypad6 has the server grant coin and candy (EVENT_UP_VALUE), E hides the screen and R brings it back.</summary>
	[Fact]
	public void MiremexHotkeysGrantCoinAndCandyAndHideAndShowTheScreen()
	{
		int coin = m_Account.m_Coin, candy = m_Account.m_Candy;
		m_Host.Key(KeyCode.Keypad6);
		m_Host.Wait(1);
		Assert.Equal(coin, m_Account.m_Coin);

		Inspector.__Test_Miremex = true;
		try
		{
			m_Host.Key(KeyCode.Keypad6);
			Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetCoin() == coin + 200, 2));
			Assert.Equal(coin + 200, m_Account.m_Coin);
			Assert.Equal(candy + 40, m_Account.m_Candy);
			Assert.Equal(candy + 40, Global.m_MyInfo.GetCandy());

			m_Host.Key(KeyCode.E);
			Assert.False(UiMain.Get_IsShowing(eUI.MainBt0));
			m_Host.Key(KeyCode.R);
			Assert.True(UiMain.Get_IsShowing(eUI.MainBt0));
		}
		finally
		{
			Inspector.__Test_Miremex = false;
		}
	}

	/// <summary>T5: the midavik test class's Keypad8 sets exp, coin and candy on the server (TEST_SETINFO).</summary>
	[Fact]
	public void MidavikHotkeySetsExpCoinAndCandy()
	{
		Inspector.__Test_Midavik = true;
		try
		{
			m_Host.Key(KeyCode.Keypad8);
			Assert.True(m_Host.RunUntil(() => Global.m_MyInfo.GetExp() == 1150, 2));
			Assert.Equal(1150, m_Account.m_Exp);
			Assert.Equal(1000, m_Account.m_Coin);
			Assert.Equal(1000, m_Account.m_Candy);
			Assert.Equal(1000, Global.m_MyInfo.GetCoin());
			Assert.Equal(1000, Global.m_MyInfo.GetCandy());
		}
		finally
		{
			Inspector.__Test_Midavik = false;
		}
	}

	/// <summary>T6: the GM tool queues its notices; the first goes to every user through the server and
	/// comes back as the notice popup; its OnGUI button cancels the rest, after which it shows no button.</summary>
	[Fact]
	public void NoticeToolBroadcastsAndItsButtonCancelsTheRest()
	{
		Assert.True(m_Host.Call("Notice_to_all_Users", "Reserve", null));
		Assert.True(m_Host.RunUntil(() => UiMain.Get_IsShowing(eUI.Notice), 3));
		List<string> first = m_Host.Labels("ui_notice");
		Assert.Contains("ui_notice_txt_title: Tools", first);
		Assert.Contains("ui_notice_txt_data: " + csvLoader.m_string_common.GetName(70000546), first);

		Assert.True(m_Host.PressGuiButton("-"));
		m_Host.Wait(12);
		Assert.Equal(first, m_Host.Labels("ui_notice"));
		Assert.False(m_Host.PressGuiButton("-"));
		m_Host.Tap("ui_notice_bt_ok");
		Assert.False(UiMain.Get_IsShowing(eUI.Notice));
	}

	/// <summary>T7: the packet generator writes a request and an answer class into the project's sample
	/// folder and never overwrites one already there; the UI generator writes the listener class and the
	/// declarations of the window GameInfo's scene points it at (the login window).</summary>
	[Fact]
	public void CodeGeneratorsWriteIntoTheProjectFolder()
	{
		string sample = Path.Combine(m_Fixture.Run.Project, "Assets/SourceCode/Network/Network_Structs/__SAMPLE");
		m_Host.Call("Tool_Packet_Converter", "Make_CM", "LOAD_NOTICE");
		m_Host.Call("Tool_Packet_Converter", "Make_MC", "LOAD_NOTICE");
		string cm = Path.Combine(sample, "PK_CM_LOAD_NOTICE.cs");
		Assert.Contains("public class PK_CM_LOAD_NOTICE : PACKET", File.ReadAllText(cm));
		Assert.Contains("ptcl = (ushort)eProtocol.CM_LOAD_NOTICE;", File.ReadAllText(cm));
		Assert.Contains("case eProtocol.MC_LOAD_NOTICE:", File.ReadAllText(Path.Combine(sample, "PK_MC_LOAD_NOTICE.cs")));
		File.AppendAllText(cm, "// edited\n");
		m_Host.Call("Tool_Packet_Converter", "Make_CM", "LOAD_NOTICE");
		Assert.EndsWith("// edited\n", File.ReadAllText(cm));

		string ui = Path.Combine(m_Fixture.Run.Project, "Assets/SourceCode/Ui");
		foreach (string m in new[] { "Make_ListenerClass", "Make_UILabel", "Make_UISprite_Variable", "Make_UIButton_Variable", "Make_UIButton_Invoke_Function" })
			Assert.True(m_Host.Call("Tool_UI_Util", m, null));
		Assert.Contains("public class  C_ui_login : UiBase", File.ReadAllText(Path.Combine(ui, "_using/C_ui_login.cs")));
		Assert.Contains("m_textList[ (int)eLB.txt_id ] = Util.FindChild(m_pGO,\"ui_login_txt_id\").GetComponent<UILabel>();", File.ReadAllText(Path.Combine(ui, "_using_x/ui_login_sText.txt")));
		Assert.Contains("    img_bg , ", File.ReadAllText(Path.Combine(ui, "_using_x/ui_login_Sprite.txt")));
		Assert.Contains("    bt_login , ", File.ReadAllText(Path.Combine(ui, "_using_x/ui_login_eUIBtn.txt")));
		Assert.Contains("    public void ui_login_bt_login()", File.ReadAllText(Path.Combine(ui, "_using_x/ui_login_invoke.txt")));
		Assert.Empty(EngineHost.Errors);
	}
}

/// <summary>
/// T3: the offline sandbox (GameInfo.TryOnline off) reaches the cafe with no server; a coop object
/// produces and is harvested, and a bought object is built, all locally.
/// </summary>
[Collection("Game")]
public class OfflineTest
{
	static Vector3 OnScreen(Vector3 _World)
	{
		Vector3 s = Global.GetMainCamera().WorldToScreenPoint(_World);
		return new Vector3(s.x, s.y, 0f);
	}

	static Vector3 TileOnScreen(int _X, int _Y)
	{
		Vector3 v;
		TileMgr.IndexToPos(_X, _Y, out v, eTPosType.center);
		return OnScreen(v);
	}

	/// <summary>The user taps the building in the cafe.</summary>
	static void TapBuilding(GameHost _Host, BuildingData _bd)
	{
		_Host.Touch(OnScreen(_bd.m_GO_Building.transform.position));
	}

	/// <summary>The user taps the building's balloon icon (named _Icon) once it shows.</summary>
	static void TapBalloon(GameHost _Host, BuildingData _bd, eBUI_Type _Type, string _Icon)
	{
		Assert.True(_Host.RunUntil(() => _bd.m_BuildingType.IsShowing_BalloonUI(_Type), 5), _Type + " balloon not shown");
		UI_L l = null;
		foreach (UI_L c in Global.Get_BalloonUI_Parent(false).GetComponentsInChildren<UI_L>(true))
			if (c.m_BuildingData == _bd && c.gameObject.layer == (int)eLAYER.LAYER_UI && c.name == _Icon) l = c;
		Assert.NotNull(l);
		Assert.True(UICamera.Tap(l.gameObject));
		_Host.Frame();
	}

	/// <summary>The user drags the building in edit mode so that its corner tile is (_X, _Y).</summary>
	static void DragPreviewTo(GameHost _Host, int _X, int _Y)
	{
		_Host.Drag(OnScreen(BuildingMgr.m_Preview.m_GO_Building.transform.position), TileOnScreen(_X, _Y));
		Assert.Equal(_X, BuildingMgr.m_Preview.GetIndex().x);
		Assert.Equal(_Y, BuildingMgr.m_Preview.GetIndex().y);
	}

	/// <summary>The coop object in the shop's first list (60000009), tapped; true when edit mode comes.</summary>
	internal static bool ShopCoopObject(GameHost _Host)
	{
		Assert.True(_Host.Tap("ui_mainBt0_bt_shop"));
		Assert.True(_Host.RunUntil(() => UiMain.Get_IsShowing(eUI.Shop_Renewal), 3));
		Assert.True(_Host.Tap("ui_shop_bt_mainBt1"));
		Assert.True(_Host.Tap("ui_shop_bt_subBt1_0"));
		_Host.Wait(1.2f);
		string item = "ui_shop_grid_noaml1_0/ui_shop_scroll_bt_nomal[0]";
		Assert.Equal(60000009, _Host.Find(item).GetComponent<ShopItemUiData>().m_ShopCode);
		Assert.True(_Host.Tap(item));
		return _Host.RunUntil(() => GameStateMgr.State == eGameState.Editing && BuildingMgr.m_Preview != null, 2);
	}

	[Fact]
	public void SandboxProducesHarvestsAndBuildsWithoutAServer()
	{
		using (EditorRun run = new EditorRun("GameMain", w => new[] { "TryOnline=false" }))
		{
			GameHost host = run.Host;
			Assert.True(host.RunUntil(() => GameStateMgr.State == eGameState.Playing, 10));
			Assert.True(host.Tap("ui_eventPopup_bt_ok"));
			Assert.Equal("Offline_Nick", Global.m_MyNickName);
			BuildingData coop = BuildingMgr.IsExist(eDbType.Coop);
			Assert.NotNull(coop);
			int coin = Global.m_MyInfo.GetCoin();

			// A tap starts the production (the object's gauge fills for 3 s), done after the object's harvest
			// time; the coin balloon harvests.
			TapBuilding(host, coop);
			Assert.True(host.RunUntil(() => coop.GetState() == BuildingType.eState.Producing, 4));
			Assert.True(host.RunUntil(() => coop.GetState() == BuildingType.eState.ProducingEnd, coop.m_pItemData.Harvest_Time + 1));
			// Left alone that long the game went into view mode: a touch off the cafe brings it back.
			Assert.Equal(eGameState.ViewMode, GameStateMgr.State);
			host.Touch(new Vector2(5, 5));
			TapBalloon(host, coop, eBUI_Type.ProducingFinish_Coop, "ui_icon_coin");
			Assert.True(host.RunUntil(() => Global.m_MyInfo.GetCoin() == coin + coop.m_pItemData.Harvest_Get_Coin, 4));

			// Now an object is bought: dropped on the sample object's tiles it is refused and stays in edit
			// mode; on free tiles it is placed and built in its building time.
			Assert.True(ShopCoopObject(host));
			DragPreviewTo(host, coop.GetIndex().x, coop.GetIndex().y);
			Assert.True(host.Tap("ui_edit_bt_ok"));
			Assert.Equal(csvLoader.m_string_common.GetName(70000002), host.Find("ui_msgBox_txt_data").GetComponent<UILabel>().text);
			host.Tap("ui_msgBox_bt_ok");
			Assert.NotNull(BuildingMgr.m_Preview);
			DragPreviewTo(host, 70, 70);
			Assert.True(host.Tap("ui_edit_bt_ok"));
			BuildingData built = BuildingMgr.IsExist(1000, eDbType.Coop);
			Assert.NotNull(built);
			Assert.Equal(70, built.GetIndex().x);
			Assert.Equal(70, built.GetIndex().y);
			host.Tap("ui_edit_bt_cancel");
			host.Tap("ui_shop_bt_end");
			Assert.True(host.RunUntil(() => built.GetState() == BuildingType.eState.Normal, built.m_pItemData.Building_Time + 1));

			Assert.False(NetMgr.IsConnectGameServer());
			Assert.Empty(EngineHost.Errors);
		}
	}
}
