using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, each through the game's own code: table parsing, the game state,
/// the message-box queue, and the managers fed by the server's answers.
/// Requests are read off a loopback listener NetMgr is connected to (RulesTest.Wire).
/// </summary>
[Collection("Game")]
public class RulesTest : IClassFixture<RulesTest.Wire>
{
	readonly Wire m_Wire;

	public RulesTest(Wire _Wire)
	{
		m_Wire = _Wire;
	}

	// ---- tables, game state, message boxes ----

	[Fact]
	public void TableRowReadsBackEveryColumnType()
	{
		Start("parse");
		string _Old = EngineHost.ResourcesFolder;
		string _Folder = Path.Combine(EngineHost.DataFolder, "Resources");
		Directory.CreateDirectory(Path.Combine(_Folder, "Attribute"));
		try
		{
			EngineHost.ResourcesFolder = _Folder;
			// item_i: int, byte, short, string and float columns, read through ParseV(ref ...).
			string[] _Cells = new string[64];
			for (int i = 0; i < _Cells.Length; i++) _Cells[i] = "0";
			_Cells[0] = "30009999";		// ID (int)
			_Cells[1] = "200";			// Layer_Type (byte)
			_Cells[4] = "86400";		// Building_Time (int)
			_Cells[5] = "-32000";		// Building_Get_Exp (short)
			_Cells[26] = "icon_test";	// UI_Icon_Name (string)
			_Cells[29] = "1.25";		// Scale_1 (float)
			_Cells[63] = "7";			// PowderPoint (short), the last column
			Write(_Folder, "t_item_i", " " + string.Join(",", _Cells) + " \n30009998,1");
			D_item_i_attribute _Items = new D_item_i_attribute("t_item_i");
			D_item_i_attribute._Data _Row = _Items.GetData(30009999);
			Assert.Equal((byte)200, _Row.Layer_Type);
			Assert.Equal(86400, _Row.Building_Time);
			Assert.Equal((short)-32000, _Row.Building_Get_Exp);
			Assert.Equal("icon_test", _Row.UI_Icon_Name);
			Assert.Equal(1.25f, _Row.Scale_1);
			Assert.Equal((short)7, _Row.PowderPoint);
			Assert.Equal((byte)1, _Items.GetData(30009998).Layer_Type);	// a short row leaves the rest 0
			Assert.Equal(0, _Items.GetData(30009998).Building_Time);

			// social_limit_quest: the long column, read through ParseV(out long ...).
			Write(_Folder, "t_social", "53009999,4000000000,1,2,255");
			D_social_limit_quest_attribute._Data _Quest = new D_social_limit_quest_attribute("t_social").GetData(53009999);
			Assert.Equal(4000000000L, _Quest.m_Time);
			Assert.Equal((byte)255, _Quest.m_Reward_Type_1);

			// The loader has no error path of its own: a bad number or a repeated id ends the load.
			Write(_Folder, "t_bad_number", "53009999,1x");
			Assert.Throws<FormatException>(() => new D_social_limit_quest_attribute("t_bad_number"));
			Write(_Folder, "t_twice", "53009999,1\n53009999,2");
			Assert.Throws<ArgumentException>(() => new D_social_limit_quest_attribute("t_twice"));
		}
		finally
		{
			EngineHost.ResourcesFolder = _Old;
		}
	}

	[Fact]
	public void LeavingViewModeRestoresTheStateItWasEnteredFrom()
	{
		Start("state");
		GameStateMgr.Initialize();
		Assert.Equal(eGameState.Loading, GameStateMgr.State);

		GameStateMgr.SetState(eGameState.Editing);
		GameStateMgr.SetState(eGameState.ViewMode);
		GameStateMgr.SetState(eGameState.ViewMode);		// entering again keeps where it came from
		Assert.Equal(eGameState.Editing, GameStateMgr.PrevStateToViewMode);

		FieldInfo _Distance = typeof(Global).GetField("m_DistanceType", BindingFlags.NonPublic | BindingFlags.Static);
		object _Old = _Distance.GetValue(null);
		try
		{
			// Zoomed out (Long) a popup leaves the view mode on; zoomed in it goes back.
			_Distance.SetValue(null, eDistanceType.Long);
			UiMain.Show_All_By_Zoom();
			Assert.Equal(eGameState.ViewMode, GameStateMgr.State);
			_Distance.SetValue(null, eDistanceType.Normal);
			UiMain.Show_All_By_Zoom();
			Assert.Equal(eGameState.Editing, GameStateMgr.State);
		}
		finally
		{
			_Distance.SetValue(null, _Old);
			GameStateMgr.Initialize();
		}
	}

	[Fact]
	public void PopupsQueueAndTheTappedButtonAnswers()
	{
		Start("msgbox");
		List<string> _Answers = new List<string>();
		MsgBox.Popup("first", PopupInfo.ePopupStyle.YesNo, _IsOk => _Answers.Add("first " + _IsOk));
		MsgBox.Popup("second", PopupInfo.ePopupStyle.YesNo, _IsOk => _Answers.Add("second " + _IsOk));
		EngineHost.Frame();
		Assert.Equal(2, MsgBox.GetCount());
		Assert.Equal("first", PopupText());
		Assert.Equal((int)eLAYER.LAYER_NOT_RENDER, PopupPart("ui_msgBox_bt_ok").layer);	// yes/no only
		Assert.Equal((int)eLAYER.LAYER_UI_POPUP, PopupPart("ui_msgBox_bt_yes").layer);

		Assert.True(UICamera.Tap(PopupPart("ui_msgBox_bt_no")));
		EngineHost.Frame();
		Assert.Equal(new[] { "first False" }, _Answers);
		Assert.Equal("second", PopupText());

		MsgBox.AddMsgPopup("urgent");			// in front of the one on screen
		Assert.Equal("urgent", PopupText());
		Assert.True(UICamera.Tap(PopupPart("ui_msgBox_bt_ok")));
		Assert.Equal("second", PopupText());
		Assert.True(UICamera.Tap(PopupPart("ui_msgBox_bt_yes")));
		Assert.Equal(new[] { "first False", "second True" }, _Answers);
		Assert.False(MsgBox.IsShow());

		MsgBox.Popup("dropped", PopupInfo.ePopupStyle.YesNo, _IsOk => _Answers.Add("dropped " + _IsOk));
		MsgBox.Popup("dropped too");
		MsgBox.Close_All();						// no answer for the dropped ones
		EngineHost.Frame();
		Assert.Equal(0, MsgBox.GetCount());
		Assert.Equal(2, _Answers.Count);
		Assert.Empty(EngineHost.Errors);
	}

	// ---- managers fed by the server's answers ----

	[Fact]
	public void InventoryLoadPagesFillSortAndPadTheWarehouse()
	{
		Start("inven-load");
		const byte BGM = (byte)eInvenType.BGM;
		PacketSendMgr.Send_PK_CM_INVEN_LOAD(BGM, 1);
		Assert.Equal(new byte[] { BGM, 1 }, m_Wire.Next(eProtocol.CM_INVEN_LOAD)[12..]);

		// A full page of 10: kept, not complete, the next page is asked for.
		int[] _Keys = new int[10];
		long[] _Times = new long[10];
		byte[] _Equip = new byte[10];
		byte[] _New = new byte[10];
		for (int i = 0; i < 10; i++)
		{
			_Keys[i] = 101 + i;
			_Times[i] = 500 + i;
		}
		_Equip[4] = 1;		// 105 in use
		_New[7] = 1;		// 108 not seen yet
		Answer(InvenPage(BGM, 1, 13, _Keys, _Times, _Equip, _New), p => new PK_MC_INVEN_LOAD(ref p));
		Assert.Equal(10, InventoryMgr.GetDataCount(BGM));
		Assert.False(InventoryMgr.IsCompleteLoad(BGM));
		Assert.Equal(new byte[] { BGM, 2 }, m_Wire.Next(eProtocol.CM_INVEN_LOAD)[12..]);

		// The last page: empty slots up to the 13 opened, the slot that opens more, then sorted.
		Answer(InvenPage(BGM, 2, 13, new[] { 111 }, new long[] { 9999 }, new byte[1], new byte[1]), p => new PK_MC_INVEN_LOAD(ref p));
		Assert.True(InventoryMgr.IsCompleteLoad(BGM));
		int[] _Order = new int[InventoryMgr.GetDataCount(BGM)];
		for (int i = 0; i < _Order.Length; i++) _Order[i] = InventoryMgr.GetData(BGM, i).m_iInvenKey;
		Assert.Equal(new[] { 105, 108, 111, 110, 109, 107, 106, 104, 103, 102, 101, -1, -1, -2 }, _Order);
		Assert.Equal(1108, InventoryMgr.GetData(BGM, 1).m_iItemID);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void DeleteAnswerEmptiesTheWarehouseAndReloadsIt()
	{
		Start("inven-delete");
		const byte Building = (byte)eInvenType.Building;
		PacketSendMgr.Send_PK_CM_INVEN_LOAD(Building, 1);
		m_Wire.Next(eProtocol.CM_INVEN_LOAD);
		Answer(InvenPage(Building, 1, 2, new[] { 8 }, new long[] { 1 }, new byte[1], new byte[1]), p => new PK_MC_INVEN_LOAD(ref p));
		Assert.Equal(3, InventoryMgr.GetDataCount(Building));

		// A refused answer changes nothing and says why.
		Answer(new Body().B((byte)PACKET.eAnsCode.eIsNotInven).B(Building).I(8).I(30000001).I(12345), p => new PK_MC_DELETE_INVENITEM(ref p));
		Assert.Equal(3, InventoryMgr.GetDataCount(Building));
		Assert.Equal(1, MsgBox.GetCount());

		Answer(new Body().B(1).B(Building).I(8).I(30000001).I(12345), p => new PK_MC_DELETE_INVENITEM(ref p));
		Assert.Equal(12345, Global.m_MyInfo.GetCoin());
		Assert.Equal(0, InventoryMgr.GetDataCount(Building));
		Assert.False(InventoryMgr.IsCompleteLoad(Building));
		Assert.Equal(new byte[] { Building, 1 }, m_Wire.Next(eProtocol.CM_INVEN_LOAD)[12..]);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AHarvestRefusedForAFullInventoryIsToldAndOnlyAnInvalidOneQuits()
	{
		Start("harvest");
		Answer(new Body().B((byte)PACKET.eAnsCode.eInventory_Full).Zero(400), p => new PK_MC_HARVEST_STORE_COOKING(ref p));
		Answer(new Body().B((byte)PACKET.eAnsCode.eInventory_Full).Zero(400), p => new PK_MC_HARVEST_STORE_COOP(ref p));
		Assert.Equal(2, MsgBox.GetCount());
		Assert.StartsWith("Failed", PopupText());
		Assert.True(UICamera.Tap(PopupPart("ui_msgBox_bt_ok")));
		Assert.True(UICamera.Tap(PopupPart("ui_msgBox_bt_ok")));
		Assert.False(EngineHost.QuitRequested);

		// Client and server disagree on the harvest: the game can only be restarted.
		Answer(new Body().B((byte)PACKET.eAnsCode.eFAIL_NOT_VALID_HARVEST).Zero(400), p => new PK_MC_HARVEST_STORE_COOKING(ref p));
		Assert.Equal("Something went wrong. Please restart the game.", PopupText());
		Assert.True(UICamera.Tap(PopupPart("ui_msgBox_bt_close")));
		Assert.True(EngineHost.QuitRequested);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void CoopChancesStayWithinTheirLimits()
	{
		Start("coop");
		CoMgr.initialize(0, 3, 0);
		Assert.True(CoMgr.isEmpty());
		Assert.False(CoMgr.isFull());

		CoMgr.Send_Buy(31000001);
		Assert.Equal(31000001, BitConverter.ToInt32(m_Wire.Next(eProtocol.CM_SEND_BUY_COOP), 12));

		// Refused at the most: a popup, nothing changes; bought: the server's count and purse.
		Answer(BuyCoop(PACKET.eAnsCode.eFAIL_MAX_CNT, 3, 999), p => new PK_MC_SEND_BUY_COOP(ref p));
		Assert.Equal("0/3", CoMgr.get_State_for_DP());
		Assert.Equal(1, MsgBox.GetCount());
		Answer(BuyCoop(PACKET.eAnsCode.eSUCCESS, 3, 450), p => new PK_MC_SEND_BUY_COOP(ref p));
		Assert.True(CoMgr.isFull());
		Assert.Equal("3/3", CoMgr.get_State_for_DP());
		Assert.Equal(450, Global.m_MyInfo.GetCoin());

		// At the refill time the chances are back to the most.
		CoMgr.initialize(1, 3, Global.GetCurrentTime() + 2);
		CoMgr.process(1.5f);
		Assert.Equal(1, CoMgr.get_Current());
		CoMgr.process(1.0f);
		Assert.Equal(3, CoMgr.get_Current());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void NicknameVerdicts()
	{
		Start("nick");
		GameObject _Window = ObjLoader.Create("UI_data/0_prefab/0_panel/", "ui_nickname_ios", (Transform)null);
		// The window finds its parts with GameObject.Find, so the placeholder is given them first.
		foreach (string _Name in new[] { "ui_nickname_bt_nickname", "ui_nickname_txt_nickname", "ui_nickname_txt_age0",
			"ui_nickname_txt_age1", "ui_nickname_txt_age2", "ui_nickname_txt_age3", "ui_nickname_txt_age4",
			"ui_nickname_txt_ageNone", "ui_nickname_txt_ageTitle", "ui_nickname_txt_sexTitle", "ui_nickname_txt_title",
			"ui_nickname_txt_nickTitle", "ui_nickname_popup", "ui_nickname_bt_popupNick", "ui_nickname_txt_eventData",
			"ui_nickname_bt_event" })
			_Window.transform.Find(_Name);
		C_ui_login_signin _Sign = _Window.GetComponent<C_ui_login_signin>();
		_Sign.Initiaize(ref _Window);
		UIInput _Nick = GameObject.Find("ui_nickname_bt_nickname").GetComponent<UIInput>();

		// Refused, with the popup saying why, and nothing sent.
		foreach ((string, int) _Case in new[] { ("ca#fe", 70000184), ("badword", 70000186) })
		{
			_Nick.text = _Case.Item1;
			_Sign.ui_nickname_bt_sign();
			Assert.Equal(csvLoader.m_string_common.GetName(_Case.Item2), PopupText());
			Assert.True(_Window.activeSelf);
			MsgBox.Close_All();
		}

		// Allowed (letters of any script and digits): the account is asked for with that name.
		_Nick.text = "Cafe카페1";
		_Sign.ui_nickname_bt_sign();
		Assert.False(MsgBox.IsShow());
		Assert.False(_Window.activeSelf);
		byte[] _Body = m_Wire.Next(eProtocol.CM_NEW_MAKE_ACCOUNT);
		Assert.Contains("Cafe카페1", Encoding.Unicode.GetString(_Body));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void OnlyAPaidStoreAnswerSendsTheReceipt()
	{
		Start("billing");
		const int Shop = 60000237;		// cafe.google.candy_500
		List<bool> _Results = new List<bool>();
		int _Candy = Global.m_MyInfo.GetCandy();
		new GameObject("ui_serverBuy_txt_txt").AddComponent<UILabel>();	// the part the buy-loading window finds by name

		BillingMgr.SetCallBack((_IsOk, _Info) => _Results.Add(_IsOk), null);
		BillingMgr.Billing(Shop);
		Assert.Equal(Shop, BitConverter.ToInt32(m_Wire.Next(eProtocol.CM_REQUEST_AUTHENTICODE), 12 + 1 + 4 + 242));

		// The store answers unpaid: the purchase ends, nothing owned, no receipt.
		Answer(AuthCode("AUTH-UNPAID", Shop), p => new PK_MC_REQUEST_AUTHENTICODE(ref p));
		Assert.Equal(new[] { false }, _Results);
		Assert.Empty(PlatformStore.GetOwned());

		// Paid (the test's own approval): the receipt goes to the server with this purchase's code.
		PlatformStore.ApproveNext();
		BillingMgr.SetCallBack((_IsOk, _Info) => _Results.Add(_IsOk), null);
		Answer(AuthCode("AUTH-PAID", Shop), p => new PK_MC_REQUEST_AUTHENTICODE(ref p));
		Assert.Single(PlatformStore.GetOwned());
		byte[] _Receipt = m_Wire.Next(eProtocol.CM_REQUEST_RECEIPT);	// the next packet: none for the unpaid one
		Assert.Equal(Shop, BitConverter.ToInt32(_Receipt, 13));
		Assert.Equal("AUTH-PAID", Encoding.Unicode.GetString(_Receipt, 12 + 1 + 4 + 6000, 40).TrimEnd('\0'));
		Assert.Single(_Results);

		// The server refuses the receipt: the purchase is used up and grants nothing.
		Answer(new Body().B((byte)PACKET.eAnsCode.eFAIL_INVALID_RECEIPT).I(Shop).I(99999).I(500).I(0), p => new PK_MC_REQUEST_RECEIPT(ref p));
		Assert.Equal(new[] { false, false }, _Results);
		Assert.Empty(PlatformStore.GetOwned());
		Assert.Equal(_Candy, Global.m_MyInfo.GetCandy());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void RankingPagesMoveOnlyWithShownAnswers()
	{
		Start("ranking");
		RankingInfo.mCurType = RankingInfo.eType.Rose;
		RankingMgr.InitRanking();
		Assert.Equal(1, RoseRankingPage(m_Wire.Next(eProtocol.CM_LOAD_ROSE_RANKING)));

		Answer(RosePage(2, 7), p => new PK_MC_LOAD_ROSE_RANKING(ref p));
		m_Wire.Next(eProtocol.CM_LOAD_ROSE_REWARD_ABLE);
		RankingMgr.NextRanking();
		Assert.Equal(3, RoseRankingPage(m_Wire.Next(eProtocol.CM_LOAD_ROSE_RANKING)));

		// An empty page and a page of places past the shown count (100) leave page 2 current.
		Answer(new Body().B(1).B(3).B(0).Zero(6 * 40), p => new PK_MC_LOAD_ROSE_RANKING(ref p));
		Answer(RosePage(18, 101), p => new PK_MC_LOAD_ROSE_RANKING(ref p));
		RankingMgr.PrevRanking();
		Assert.Equal(1, RoseRankingPage(m_Wire.Next(eProtocol.CM_LOAD_ROSE_RANKING)));

		// On page 1 there is no page before it.
		Answer(RosePage(1, 1), p => new PK_MC_LOAD_ROSE_RANKING(ref p));
		m_Wire.Next(eProtocol.CM_LOAD_ROSE_REWARD_ABLE);
		RankingMgr.PrevRanking();
		RankingMgr.NextRanking();
		Assert.Equal(2, RoseRankingPage(m_Wire.Next(eProtocol.CM_LOAD_ROSE_RANKING)));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void GuestBookReloadAfterDeleteStepsBackFromAnEmptyPage()
	{
		Start("guestbook");
		GuestBookMgr.InitGuestBook();
		Assert.Equal(1, GuestBookPage(m_Wire.Next(eProtocol.CM_LOAD_GUESTBOOK)));

		// What an answer of page 3 with two entries leaves (its rows go to the window, not built here).
		GuestBookMgr.SetGuestBook(3);
		GuestBookMgr.SetGuestBook_Key(0, 301);
		GuestBookMgr.SetGuestBook_Key(1, 302);
		GuestBookMgr.Del(1);
		Assert.Equal(302, BitConverter.ToInt32(m_Wire.Next(eProtocol.CM_DELETE_GUESTBOOK), 12));
		GuestBookMgr.DelReloadPage();
		Assert.Equal(3, GuestBookPage(m_Wire.Next(eProtocol.CM_LOAD_GUESTBOOK)));

		// Page 3 lost its last entry: the page before is asked for, and the deleted keys are gone.
		Answer(EmptyGuestBookPage(3), p => new PK_MC_LOAD_GUESTBOOK(ref p));
		Assert.False(GuestBookMgr.m_DelReload);
		Assert.Equal(2, GuestBookPage(m_Wire.Next(eProtocol.CM_LOAD_GUESTBOOK)));
		GuestBookMgr.Del(0);
		GuestBookMgr.NextPage();				// page 3 is still the current one
		Assert.Equal(4, GuestBookPage(m_Wire.Next(eProtocol.CM_LOAD_GUESTBOOK)));
		Assert.Empty(EngineHost.Errors);
	}

	// ---- helpers ----

	/// <summary>
	/// The start of each test: a fresh engine with the tables, the scene-start resets the game
	/// does, and nothing left on the wire.
	/// </summary>
	void Start(string _Name)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		EngineHost.Reset(Path.Combine(Path.GetTempPath(), "game-tests-rules", _Name));
		Global.m_Language = "en";
		csvLoader.Initialize();
		new GameObject("uiCamera").AddComponent<Camera>();
		Global.Initialize();
		UiMain.Initialize();
		MsgBox.initialize();
		m_Wire.Drain();
	}

	static void Write(string _Folder, string _Name, string _Text)
	{
		File.WriteAllText(Path.Combine(_Folder, "Attribute", _Name + ".txt"), _Text);
	}

	/// <summary>
	/// An answer as NetServer hands it over (byteBuffer = body), parsed by its class and processed.
	/// </summary>
	static void Answer(Body _Body, Func<PACKET, PACKET> _Parse)
	{
		PACKET _Raw = new PACKET();
		_Raw.byteBuffer = _Body.ToArray();
		_Raw.size = (ushort)(8 + _Raw.byteBuffer.Length);
		_Parse(_Raw).Process();
	}

	static GameObject PopupPart(string _Name)
	{
		return EngineHost.FindByPath("ui_msgBox/" + _Name);
	}

	static string PopupText()
	{
		return PopupPart("ui_msgBox_txt_data").GetComponent<UILabel>().text;
	}

	static Body InvenPage(byte _Type, byte _Page, byte _Open, int[] _Keys, long[] _Times, byte[] _Equip, byte[] _New)
	{
		Body _B = new Body().B(1).B(_Type).B(_Page).B(_Open).B((byte)_Keys.Length);
		for (int i = 0; i < 10; i++) _B.I(i < _Keys.Length ? _Keys[i] : 0);
		for (int i = 0; i < 10; i++) _B.I(i < _Keys.Length ? _Keys[i] + 1000 : 0);		// item id
		for (int i = 0; i < 10; i++) _B.L(i < _Keys.Length ? _Times[i] : 0);
		for (int i = 0; i < 10; i++) _B.B(i < _Keys.Length ? _Equip[i] : (byte)0);
		for (int i = 0; i < 10; i++) _B.B(i < _Keys.Length ? _New[i] : (byte)0);
		for (int i = 0; i < 10; i++) _B.B(0);
		return _B;
	}

	static Body BuyCoop(PACKET.eAnsCode _Result, short _Cur, int _Coin)
	{
		return new Body().B((byte)_Result).I(31000001).S(_Cur).I(_Coin).I(10).I(20).I(30);
	}

	static Body AuthCode(string _Code, int _Shop)
	{
		return new Body().B(1).Str(_Code, 20).I(_Shop);
	}

	/// <summary>
	/// A full page of six places from _First on.
	/// </summary>
	static Body RosePage(byte _Page, int _First)
	{
		Body _B = new Body().B(1).B(_Page).B(6);
		for (int i = 0; i < 6; i++) _B.I(_First + i).I(900 + i).Str("user" + i, 13).B(0).B(0).I(50 - i);
		return _B;
	}

	/// <summary>
	/// A guestbook page with no entries: five blank slots of 288 bytes.
	/// </summary>
	static Body EmptyGuestBookPage(byte _Page)
	{
		return new Body().B(1).I(Global.Get_VisitedUserKey()).B(_Page).B(0).B(0).Zero(5 * 288);
	}

	// Requests: CUserIndex (12 bytes), then the fields.
	static int RoseRankingPage(byte[] _Body) { return _Body[12]; }

	static int GuestBookPage(byte[] _Body) { return _Body[16]; }

	/// <summary>
	/// Body of an answer, written as the server writes it (little-endian, strings as UTF-16 fields).
	/// </summary>
	public sealed class Body
	{
		readonly MemoryStream m_Ms = new MemoryStream();
		readonly BinaryWriter m_W;

		public Body() { m_W = new BinaryWriter(m_Ms); }
		public Body B(byte _V) { m_W.Write(_V); return this; }
		public Body S(short _V) { m_W.Write(_V); return this; }
		public Body I(int _V) { m_W.Write(_V); return this; }
		public Body L(long _V) { m_W.Write(_V); return this; }
		public Body Zero(int _Count) { m_W.Write(new byte[_Count]); return this; }
		public Body Str(string _V, int _Size)
		{
			byte[] _Field = new byte[_Size * 2];
			Encoding.Unicode.GetBytes(_V).CopyTo(_Field, 0);
			m_W.Write(_Field);
			return this;
		}
		public byte[] ToArray() { m_W.Flush(); return m_Ms.ToArray(); }
	}

	/// <summary>
	/// The server's end of the game's connection: NetMgr connected to a loopback listener, whose
	/// packets the tests read in the order they were sent.
	/// </summary>
	public sealed class Wire : IDisposable
	{
		readonly TcpListener m_Listener;
		readonly TcpClient m_Peer;
		readonly NetworkStream m_Stream;

		public Wire()
		{
			m_Listener = new TcpListener(IPAddress.Loopback, 0);
			m_Listener.Start();
			int _Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
			if (NetMgr.Connect("127.0.0.1", _Port, eSortOfServer.Game) == false)
				throw new InvalidOperationException("NetMgr did not connect to the loopback listener");
			m_Peer = m_Listener.AcceptTcpClient();
			m_Stream = m_Peer.GetStream();
			m_Stream.ReadTimeout = 5000;
		}

		/// <summary>
		/// Body of the next packet the game sent, which must be of protocol _Ptcl.
		/// </summary>
		public byte[] Next(eProtocol _Ptcl)
		{
			Assert.True(NetMgr.m_pServer != null && NetMgr.m_pServer.IsConnected(), "NetMgr is not connected to the test's listener");
			byte[] _Head = new byte[8];
			m_Stream.ReadExactly(_Head);
			byte[] _Body = new byte[BitConverter.ToUInt16(_Head, 4) - 8];
			m_Stream.ReadExactly(_Body);
			Assert.Equal(_Ptcl, (eProtocol)BitConverter.ToUInt16(_Head, 6));
			return _Body;
		}

		/// <summary>
		/// Drops what an earlier test left unread.
		/// </summary>
		public void Drain()
		{
			Thread.Sleep(20);
			while (m_Peer.Available > 0)
			{
				byte[] _Left = new byte[m_Peer.Available];
				m_Stream.ReadExactly(_Left);
				Thread.Sleep(20);
			}
		}

		public void Dispose()
		{
			NetMgr.DisConnect(0);
			m_Peer.Dispose();
			m_Listener.Stop();
		}
	}
}
