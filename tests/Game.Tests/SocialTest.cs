using UnityEngine;
using Xunit;

/// <summary>
/// The social jobs through the game's own windows, one held account that has a buddy (Mina), a fan
/// (Yuna) and many more friends it added (Pal001..): find, add and delete friends, random suggestions
/// and the friend limit; the profile; letters; the public board; receiving and sending gifts.
/// </summary>
[Collection("Game")]
public class SocialTest : IClassFixture<SocialTest.Fixture>
{
	public const int Fillers = 148;

	public sealed class Fixture : IDisposable
	{
		public readonly Cafe Cafe = new Cafe("social-test-phone", false, (w, a) =>
		{
			GameServer.Account mina = w.FindByUdid("standin-friend-1");
			GameServer.Account yuna = w.FindByUdid("standin-friend-3");
			a.m_Friends.Add(mina.m_UKey);
			mina.m_Friends.Add(a.m_UKey);
			a.m_Support[mina.m_UKey] = 5;
			yuna.m_Friends.Add(a.m_UKey);
			for (int i = 1; i <= Fillers; i++)
				a.m_Friends.Add(w.NewAccount("social-pal-" + i, (byte)eLCA.guest, "Pal" + i.ToString("D3"), (byte)eSex._private, (byte)eAge._30s, a.m_ManagerMiddleTime).m_UKey);
			w.AddComment(yuna, "Annyeong!", (byte)eLanguage.Korea, a.m_ManagerMiddleTime);
		});

		public void Dispose()
		{
			Cafe.Dispose();
		}
	}

	readonly Cafe m_Cafe;
	readonly GameHost m_Host;
	readonly GameServer.Account m_Me;
	readonly GameServer.Account m_Mina;
	readonly GameServer.Account m_Theo;
	readonly GameServer.Account m_Yuna;

	public SocialTest(Fixture _f)
	{
		m_Cafe = _f.Cafe;
		m_Host = _f.Cafe.Host;
		m_Me = _f.Cafe.Account;
		m_Mina = m_Cafe.Server.World.FindByUdid("standin-friend-1");
		m_Theo = m_Cafe.Server.World.FindByUdid("standin-friend-2");
		m_Yuna = m_Cafe.Server.World.FindByUdid("standin-friend-3");
		CloseAll();
	}

	static string Str(int _Id)
	{
		return csvLoader.m_string_common.GetName(_Id);
	}

	/// <summary>The message box's text (null: none shown).</summary>
	string Popup()
	{
		return MsgBox.IsShow() ? m_Host.Find("ui_msgBox_txt_data").GetComponent<UILabel>().text : null;
	}

	/// <summary>The user closes the message boxes and the social window.</summary>
	void CloseAll()
	{
		while (MsgBox.IsShow()) Assert.True(m_Host.Tap("ui_msgBox_bt_ok"));
		if (UiMain.Get_IsShowing(eUI.SocialWindow)) Assert.True(m_Host.Tap("ui_social_bt_close"));
	}

	/// <summary>Frames until the message box shows; its text.</summary>
	string WaitPopup()
	{
		Assert.True(m_Host.RunUntil(() => MsgBox.IsShow(), 5));
		return Popup();
	}

	/// <summary>The text of the label at the path (a list entry's part).</summary>
	string Text(string _Path)
	{
		return m_Host.Find(_Path).GetComponent<UILabel>().text;
	}

	/// <summary>The text of the label of that name on screen ("" when none shows).</summary>
	string Label(string _Name)
	{
		string l = m_Host.Labels("uiCamera").Find(x => x.StartsWith(_Name + ": "));
		return l == null ? string.Empty : l.Substring(_Name.Length + 2);
	}

	/// <summary>The social window on the player's own profile (options, then the My Info button).</summary>
	void OpenMyProfile()
	{
		Assert.True(m_Host.Tap("ui_mainBt0_bt_option"));
		Assert.True(m_Host.Tap("ui_social_bt_under1"));
		Assert.True(m_Host.RunUntil(() => Loaded() && Label("ui_socialInfo_txt_name") == "Tester", 5));
	}

	/// <summary>A profile opened has its counts, text and first list page (the loading sign is off).</summary>
	bool Loaded()
	{
		return !UiMain.Get_IsShowing(eUI.Loading);
	}

	[Fact]
	public void FindAddAndDeleteFriendsWithRandomSuggestionsUpToTheLimit()
	{
		// The friend bar's "find friends" opens the random suggestions: players not added yet.
		Assert.Equal(1 + Fillers, Global.m_FriendList_Ex.Count);
		Assert.True(m_Host.Tap("ui_friend_bt_friendAdd"));
		Assert.True(m_Host.RunUntil(() => m_Host.Labels("ui_socialFind_list1").Count == 4, 5));
		Assert.Contains(m_Host.Labels("ui_socialFind_list1"), l => l.EndsWith(": Yuna"));
		Assert.Contains(m_Host.Labels("ui_socialFind_list1"), l => l.EndsWith(": Theo"));
		// A new set, one of the day's four.
		Assert.True(m_Host.Tap("ui_socialFind_bt_reflesh"));
		Assert.True(m_Host.RunUntil(() => Label("ui_socialFind_txt_num") == "1/4", 5));
		Assert.Equal(1, m_Me.m_RandomCount);

		// Find by name: an empty search is not sent, the field asks for a name.
		Assert.True(m_Host.Tap("ui_socialFind_bt_topBt3"));
		Assert.True(m_Host.Type("ui_socialFind_bt_searchText", ""));
		Assert.True(m_Host.Tap("ui_socialFind_bt_search"));
		Assert.Equal(Str(70000138), m_Host.Find("ui_socialFind_bt_searchText").GetComponent<UIInput>().text);
		Assert.True(m_Host.Type("ui_socialFind_bt_searchText", "theo"));
		Assert.True(m_Host.Tap("ui_socialFind_bt_search"));
		Assert.True(m_Host.RunUntil(() => m_Host.Labels("ui_socialFind_list3").Contains("ui_socialFind_txt_id3_0: Theo"), 5));
		Assert.Equal(Str(70000101), Label("ui_socialInfo_txt_sub3_0"));

		// Add: the 150th friend.
		Assert.True(m_Host.Tap("ui_socialFind_bt_sub3_0"));
		Assert.Equal(Str(70000134), WaitPopup());
		Assert.Contains(m_Theo.m_UKey, m_Me.m_Friends);
		Assert.Equal(150, Global.m_FriendList_Ex.Count);
		CloseAll();

		// The list is full: the game refuses another one itself.
		Assert.True(m_Host.Tap("ui_friend_bt_friendAdd"));
		Assert.True(m_Host.Tap("ui_socialFind_bt_topBt3"));
		Assert.True(m_Host.Type("ui_socialFind_bt_searchText", "Yuna"));
		Assert.True(m_Host.Tap("ui_socialFind_bt_search"));
		Assert.True(m_Host.RunUntil(() => m_Host.Labels("ui_socialFind_list3").Contains("ui_socialFind_txt_id3_0: Yuna"), 5));
		Assert.True(m_Host.Tap("ui_socialFind_bt_sub3_0"));
		Assert.Equal(Str(70000473), WaitPopup());
		Assert.DoesNotContain(m_Yuna.m_UKey, m_Me.m_Friends);
		while (MsgBox.IsShow()) Assert.True(m_Host.Tap("ui_msgBox_bt_ok"));

		// Theo's profile from the search (now a friend: visit), and delete him there.
		Assert.True(m_Host.Type("ui_socialFind_bt_searchText", "Theo"));
		Assert.True(m_Host.Tap("ui_socialFind_bt_search"));
		Assert.True(m_Host.RunUntil(() => m_Host.Labels("ui_socialFind_list3").Contains("ui_socialInfo_txt_sub3_0: " + Str(70000304)), 5));
		Assert.True(m_Host.Tap("ui_socialFind_bt_sub3_0"));
		Assert.True(m_Host.RunUntil(() => Loaded() && Label("ui_socialInfoF_txt_name") == "Theo", 5));
		Assert.True(m_Host.Tap("ui_socialInfoF_bt_delete"));
		Assert.Equal(Str(70000135), WaitPopup());
		Assert.DoesNotContain(m_Theo.m_UKey, m_Me.m_Friends);
		Assert.Equal(149, Global.m_FriendList_Ex.Count);
	}

	[Fact]
	public void ProfileShowsCountsListsTextAndTheUploadedPhoto()
	{
		OpenMyProfile();
		Assert.Equal(string.Format(Str(70000109), m_Me.m_Friends.Count, 999), Label("ui_socialFList_txt_support"));
		Assert.Equal(string.Format(Str(70000110), 1, 999), Label("ui_socialFList_txt_fan"));
		// The supported friends, highest level first: Mina.
		Assert.Equal("Mina", Label("ui_socialInfo_txt_name0"));
		Assert.True(m_Host.Tap("ui_socialFList_bt_fan"));
		Assert.True(m_Host.RunUntil(() => Label("ui_socialInfo_txt_name0") == "Yuna", 5));

		// The profile text: edit, type, confirm.
		Assert.True(m_Host.Type("ui_socialInfo_bt_talk", "Cakes every day!"));
		Assert.True(m_Host.Tap("ui_socialInfo_bt_ok"));
		Assert.True(m_Host.RunUntil(() => m_Me.m_Introduce == "Cakes every day!", 5));
		Assert.Equal("Cakes every day!", Label("ui_socialInfo_bt_talkSprit"));

		// A new photo: the phone's picker has none to give, so nothing is uploaded.
		Assert.True(m_Host.Tap("ui_socialInfo_bt_photoAdd"));
		Assert.True(m_Host.Tap("ui_socialInfo_bt_photo"));
		Assert.Equal(Str(70000129), WaitPopup());
		Assert.Equal(0, m_Me.m_PictureFlag);
		while (MsgBox.IsShow()) Assert.True(m_Host.Tap("ui_msgBox_bt_ok"));

		// With a picture on the phone it is uploaded to the photo server (this machine), set
		// (SET_MYPICTURE), and shown as the server serves it.
		string photo = Path.Combine(Path.GetTempPath(), "game-tests-photo-" + Guid.NewGuid().ToString("N") + ".png");
		File.WriteAllBytes(photo, new Texture2D(3, 2, TextureFormat.RGB24, false).EncodeToPNG());
		PhoneBridge.PhotoFile = photo;
		try
		{
			Assert.True(m_Host.Tap("ui_socialInfo_bt_photoAdd"));
			Assert.True(m_Host.Tap("ui_socialInfo_bt_photo"));
			Assert.Equal(Str(70000130), WaitPopup());
			Assert.Equal(File.ReadAllBytes(photo), m_Me.m_Photo);
		}
		finally
		{
			PhoneBridge.PhotoFile = null;
			File.Delete(photo);
		}
		Assert.Equal(1, m_Me.m_PictureFlag);
		Texture2D shown = m_Host.Find("ui_socialInfo_img_userPhoto").GetComponent<WebImageLoader>().m_Texture;
		Assert.Equal(3, shown.width);
		Assert.Equal(2, shown.height);
		while (MsgBox.IsShow()) Assert.True(m_Host.Tap("ui_msgBox_bt_ok"));

		// A friend's profile from the list: Mina, a buddy (letters allowed), with her visits of today.
		Assert.True(m_Host.Tap("ui_socialFList_bt_support"));
		Assert.True(m_Host.RunUntil(() => Label("ui_socialInfo_txt_name0") == "Mina", 5));
		m_Host.Wait(0.5f);
		Assert.True(m_Host.Tap("ui_socialFList_bt_fList0"));
		Assert.True(m_Host.RunUntil(() => Loaded() && Label("ui_socialInfoF_txt_name") == "Mina", 5));
		Assert.Equal(Str(70000226) + " " + m_Mina.m_VisitToday, Label("ui_socialInfoF_txt_gameInfo"));
		Assert.True(m_Host.Find("ui_socialInfoF_bt_letter").GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void LettersArriveAndAreScrolledAnsweredAndDeleted()
	{
		// Mina writes while the player plays (the last of eleven letters): the letter button's alarm comes on.
		for (int i = 1; i <= 10; i++) m_Cafe.Server.SendLetter(m_Mina, m_Me, "Letter " + i);
		m_Cafe.Server.SendLetter(m_Mina, m_Me, "Come and see my cafe!");
		C_ui_mainBt0 main = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
		Assert.True(m_Host.RunUntil(() => main.m_Is_Alarm_Msg, 5));

		// The letter box: a page of ten, the newest first; dragging the list past its end brings the rest.
		Assert.True(m_Host.Tap("ui_mainBt0_bt_letter"));
		GameObject grid = m_Host.Find("ui_socialLetter_grid_list");
		Assert.True(m_Host.RunUntil(() => grid.transform.childCount == 10, 5));
		Assert.True(m_Host.Scroll(grid.transform.parent.name));
		Assert.True(m_Host.RunUntil(() => grid.transform.childCount == m_Cafe.Server.World.LettersOf(m_Me).Count, 5));
		string first = "ui_socialLetter_grid_list/ui_socialLetter_scroll_con_list[0]/";
		Assert.Equal("Come and see my cafe!", Text(first + "ui_socialLetter_scroll_txt_talk"));
		Assert.StartsWith(string.Format(Str(70000111), "Mina"), Text(first + "ui_socialLetter_scroll_txt_lv"));

		// An empty answer is refused. The box loads its first page again after each answer sent.
		int letters = m_Cafe.Server.World.m_Letters.Count;
		Assert.True(m_Host.Tap(first + "ui_socialLetter_scroll_bt_reply"));
		Assert.Equal("Mina", Label("ui_writeBox_txt_title"));
		Assert.True(m_Host.Tap("ui_writeBox_bt_ok"));
		Assert.NotNull(WaitPopup());
		Assert.Equal(letters, m_Cafe.Server.World.m_Letters.Count);
		while (MsgBox.IsShow()) Assert.True(m_Host.Tap("ui_msgBox_bt_ok"));
		Assert.True(m_Host.RunUntil(() => grid.transform.childCount == 10, 5));

		// The answer goes out, Mina (not playing) gets a push, and it heads the box.
		PhoneBridge.m_Calls.Clear();
		Assert.True(m_Host.Tap(first + "ui_socialLetter_scroll_bt_reply"));
		Assert.True(m_Host.Type("ui_writeBox_input", "Thanks, I will!"));
		Assert.True(m_Host.Tap("ui_writeBox_bt_ok"));
		Assert.True(m_Host.RunUntil(() => PhoneBridge.m_Calls.Exists(c => c.StartsWith("ServerPush " + m_Mina.GcmId)), 5));
		Assert.True(m_Host.RunUntil(() => grid.transform.childCount == 10 && Text(first + "ui_socialLetter_scroll_txt_talk") == "Thanks, I will!", 5));
		Assert.StartsWith(string.Format(Str(70000112), "Mina"), Text(first + "ui_socialLetter_scroll_txt_lv"));
		Assert.Contains(m_Cafe.Server.World.m_Letters, l => l.m_From == m_Me.m_UKey && l.m_To == m_Mina.m_UKey && l.m_Text == "Thanks, I will!");

		// Delete the answer from the player's box (Mina keeps hers).
		Assert.True(m_Host.Tap(first + "ui_socialLetter_scroll_bt_del"));
		m_Host.Wait(0.5f);
		Assert.Equal(9, grid.transform.childCount);
		Assert.DoesNotContain(m_Cafe.Server.World.LettersOf(m_Me), l => l.m_Text == "Thanks, I will!");
		Assert.Contains(m_Cafe.Server.World.LettersOf(m_Mina), l => l.m_Text == "Thanks, I will!");

		// The last row still answers its own letter.
		Assert.True(m_Host.Tap("ui_socialLetter_grid_list/ui_socialLetter_scroll_con_list[8]/ui_socialLetter_scroll_bt_reply"));
		Assert.Equal("Mina", Label("ui_writeBox_txt_title"));
		Assert.True(m_Host.Tap("ui_writeBox_bt_cancel"));
	}

	[Fact]
	public void TheBoardOfTheLanguageAndOfAllTakesALine()
	{
		Assert.True(m_Host.Tap("ui_mainBt0_bt_option"));
		Assert.True(m_Host.Tap("ui_social_bt_under0"));
		m_Host.Wait(0.5f);
		int lines = m_Cafe.Server.World.m_Comments.Count;

		// An empty line is refused.
		Assert.True(m_Host.Tap("ui_socialBoard_bt_write"));
		Assert.True(m_Host.Tap("ui_writeBox_bt_ok"));
		m_Host.Wait(0.5f);
		Assert.Equal(lines, m_Cafe.Server.World.m_Comments.Count);

		// A line on the English board (the phone's language) heads it.
		Assert.True(m_Host.Tap("ui_socialBoard_bt_write"));
		Assert.True(m_Host.Type("ui_writeBox_input", "Who sells strawberries?"));
		Assert.True(m_Host.Tap("ui_writeBox_bt_ok"));
		Assert.True(m_Host.RunUntil(() => m_Host.Labels("ui_socialBoard_board0").Contains("ui_socialBoard_txt_talk0: Who sells strawberries?"), 5));
		Assert.Contains("ui_socialBoard_txt_lv0: Tester", m_Host.Labels("ui_socialBoard_board0"));
		Assert.Equal((byte)eLanguage.English, m_Cafe.Server.World.m_Comments[lines].m_Language);

		// The board of all languages has Yuna's Korean line too; the own one again has not.
		Assert.True(m_Host.Tap("ui_socialBoard_bt_board"));
		Assert.True(m_Host.RunUntil(() => m_Host.Labels("ui_socialBoard_board1").Contains("ui_socialBoard_txt_talk0: Annyeong!"), 5));
		Assert.True(m_Host.Tap("ui_socialBoard_bt_board_global"));
		Assert.True(m_Host.RunUntil(() => !m_Host.Labels("ui_socialBoard_board1").Contains("ui_socialBoard_txt_talk0: Annyeong!"), 5));
	}

	[Fact]
	public void GiftsAreReceivedOneByOneAndDeleted()
	{
		m_Cafe.Server.SendGift(m_Mina, m_Me, 60000237, "Sweet!");
		m_Cafe.Server.SendGift(m_Mina, m_Me, 60000236, "Sweeter!");
		C_ui_mainBt0 main = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
		Assert.True(m_Host.RunUntil(() => main.m_Is_Alarm_Gift, 5));

		Assert.True(m_Host.Tap("ui_mainBt0_bt_gift"));
		string first = "ui_socialGift_grid_list/ui_socialGift_scroll_con_list[0]/";
		Assert.True(m_Host.RunUntil(() => m_Host.Find("ui_socialGift_grid_list").transform.childCount == 2, 5));
		Assert.Equal("Sweeter!", Text(first + "ui_socialGift_scroll_txt_talk"));

		// The newest first: look at it and take it (2,600 candy).
		int candy = m_Me.m_Candy;
		Assert.True(m_Host.Tap(first + "ui_socialGift_scroll_bt_get"));
		Assert.Equal("Candy chest", Label("ui_socialGift_txt_itemTitle"));
		Assert.True(m_Host.Tap("ui_socialGift_bt_get"));
		Assert.Equal(Str(70000128), WaitPopup());
		Assert.Equal(candy + 2600, m_Me.m_Candy);
		Assert.Equal(m_Me.m_Candy, Global.m_MyInfo.GetCandy());
		while (MsgBox.IsShow()) Assert.True(m_Host.Tap("ui_msgBox_bt_ok"));

		// A gift taken can be deleted; the other one waits.
		Assert.True(m_Host.Tap(first + "ui_socialGift_scroll_bt_del"));
		m_Host.Wait(0.5f);
		Assert.Equal(1, m_Host.Find("ui_socialGift_grid_list").transform.childCount);
		Assert.Single(m_Cafe.Server.World.GiftsOf(m_Me));
		Assert.False(m_Cafe.Server.World.GiftsOf(m_Me)[0].m_Received);

		// The row left, now the first, still opens its own gift.
		Assert.True(m_Host.Tap(first + "ui_socialGift_scroll_bt_get"));
		Assert.Equal(csvLoader.m_shop_renewal_attribute.GetData(60000237).ItemName, Label("ui_socialGift_txt_itemTitle"));
	}

	[Fact]
	public void APaidGiftIsSentOnlyOnceTheStorePaid()
	{
		OpenMyProfile();
		// The list takes no second tap within half a second.
		m_Host.Wait(0.5f);
		Assert.True(m_Host.Tap("ui_socialFList_bt_fList0"));
		Assert.True(m_Host.RunUntil(() => Loaded() && Label("ui_socialInfoF_txt_name") == "Mina", 5));
		Assert.True(m_Host.Tap("ui_socialInfoF_bt_gift"));
		string row = "ui_socialGiftSend_grid_list/ui_socialGiftSend_scroll_con_list[1]";
		Assert.Contains("ui_socialGiftSend_scroll_txt_title: Candy jar", m_Host.Labels(row));

		// The store answers unpaid: the game's failure, and nothing goes to Mina.
		Assert.True(m_Host.Tap(row));
		Assert.Equal("Mina", Label("ui_socialGiftSend_txt_id"));
		Assert.True(m_Host.Type("ui_socialGiftSend_bt_talk", "For your cafe"));
		Assert.True(m_Host.Tap("ui_socialGiftSend_bt_send"));
		Assert.Equal(Str(70000182), WaitPopup());
		Assert.Empty(m_Cafe.Server.World.GiftsOf(m_Mina));
		while (MsgBox.IsShow()) Assert.True(m_Host.Tap("ui_msgBox_bt_ok"));

		// Paid (the test's own approval): verified, logged as a gift payment, sent, and Mina (not
		// playing) gets a push.
		PhoneBridge.m_Calls.Clear();
		PlatformStore.ApproveNext();
		Assert.True(m_Host.Tap(row));
		Assert.True(m_Host.Type("ui_socialGiftSend_bt_talk", "For your cafe"));
		Assert.True(m_Host.Tap("ui_socialGiftSend_bt_send"));
		Assert.Equal(Str(70000118), WaitPopup());
		Assert.Contains(m_Me.m_Payments, p => p.m_TransactionCode == "128" && p.m_ShopCode == 60000237);
		GameServer.Gift g = Assert.Single(m_Cafe.Server.World.GiftsOf(m_Mina));
		Assert.Equal(60000237, g.m_Product);
		Assert.Equal("For your cafe", g.m_Text);
		Assert.Contains(PhoneBridge.m_Calls, c => c.StartsWith("ServerPush " + m_Mina.GcmId));
	}
}

/// <summary>
/// Visits from the friend bar, from a random suggestion's profile and from the mystery letter's
/// recommendation, and home again each time (a held account with one buddy, Mina).
/// </summary>
[Collection("Game")]
public class SocialVisitTest : IDisposable
{
	readonly Cafe m_Cafe = new Cafe("social-visit-phone", false, (w, a) =>
	{
		GameServer.Account mina = w.FindByUdid("standin-friend-1");
		a.m_Friends.Add(mina.m_UKey);
		mina.m_Friends.Add(a.m_UKey);
		a.m_Support[mina.m_UKey] = 5;
		// Level 7: the mystery letter comes.
		a.m_Exp = w.m_Tables.Grade(7)[1];
	});

	public void Dispose()
	{
		m_Cafe.Dispose();
	}

	/// <summary>The tap leaves the cafe; frames until the other one is open (state Playing again).</summary>
	void Visit(string _Tap, int _UKey)
	{
		GameHost h = m_Cafe.Host;
		Assert.True(h.Tap(_Tap));
		Assert.True(h.RunUntil(() => GameStateMgr.State != eGameState.Playing, 10));
		Assert.True(h.RunUntil(() => GameStateMgr.State == eGameState.Playing, 30));
		Assert.Equal(_UKey, Global.Get_VisitedUserKey());
		// The camera comes back from the far view of the trip: the user zooms in.
		h.Pinch(100, 300);
		h.Wait(1);
		GameServer.Account a = m_Cafe.Server.World.Find(_UKey);
		Assert.Equal(a.OfKind(eDbType.Floor).Count, BuildingMgr.GetCountOf(eDbType.Floor));
		Assert.Contains(_UKey == m_Cafe.Account.m_UKey ? "ui_userInfo0_txt_name: Tester" : "ui_userInfo1_txt_name: " + a.m_Nick, h.Labels("uiCamera"));
		Assert.NotEqual(eDistanceType.Long, Global.Get_DistanceType());
	}

	[Fact]
	public void FriendRandomAndRecommendedCafesAndHomeAgain()
	{
		GameHost h = m_Cafe.Host;
		GameServer.World w = m_Cafe.Server.World;
		GameServer.Account me = m_Cafe.Account;
		GameServer.Account mina = w.FindByUdid("standin-friend-1");
		GameServer.Account theo = w.FindByUdid("standin-friend-2");

		// The friend bar's first friend: Mina, whose visits and support point go up.
		Assert.Contains("ui_friend_txt_name0: Mina", h.Labels("ui_friend"));
		Visit("ui_friend_bt_friendTest0", mina.m_UKey);
		Assert.Equal(eHouseType.Other, Global.m_HouseType);
		Assert.Equal(1, mina.m_VisitToday);
		Assert.Equal(6, me.m_Support[mina.m_UKey]);
		Assert.Equal(6, Global.GetFriend_byUkey(mina.m_UKey).m_SupportPoint);

		// Her profile, then a random suggestion's profile, and on to that cafe.
		Assert.True(h.Tap("ui_mainBt1_bt_friendF"));
		Assert.True(h.Tap("ui_social_bt_under2"));
		Assert.True(h.RunUntil(() => h.Labels("ui_socialFind_list1").Exists(l => l.EndsWith(": Theo")), 5));
		string theoRow = h.Labels("ui_socialFind_list1").Find(l => l.EndsWith(": Theo"));
		Assert.True(h.Tap("ui_socialFind_bt_list1_" + theoRow.Substring("ui_socialFind_txt_id1_".Length, 1)));
		Assert.True(h.RunUntil(() => h.Labels("uiCamera").Contains("ui_socialInfoF_txt_name: Theo"), 5));
		Visit("ui_socialInfoF_bt_goGlobe", theo.m_UKey);
		Assert.Equal(1, theo.m_VisitToday);

		// Home again.
		Visit("ui_mainBt1_bt_home", me.m_UKey);
		Assert.Equal(eHouseType.My, Global.m_HouseType);

		// The mystery letter recommends someone not added yet; visit that cafe, and home.
		Assert.True(h.RunUntil(() => m_Cafe.Host.Showing("ui_mainBt0_bt_randomF"), 5));
		Assert.True(h.Tap("ui_mainBt0_bt_randomF"));
		Assert.True(h.RunUntil(() => UiMain.Get_IsShowing(eUI.Recommend_UI), 5));
		int recommended = Global.m_MyInfo.m_Recommand_Friend_Info.m_key;
		Assert.DoesNotContain(recommended, me.m_Friends);
		Visit("ui_recommend_bt_goGlove", recommended);
		Visit("ui_mainBt1_bt_home", me.m_UKey);
		Assert.Empty(EngineHost.Errors);
	}
}
