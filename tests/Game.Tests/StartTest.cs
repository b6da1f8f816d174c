using UnityEngine;
using Xunit;

/// <summary>
/// The start as a new user makes it, in-process through the example host and the server stand-in: logos,
/// load balancer, touch, guest login, a new account, the load chain, the main screen; then a second run
/// with the same phone logs in to the same account and finds the same cafe.
/// </summary>
[Collection("Game")]
public class StartTest
{
	const string Udid = "start-test-phone";

	static bool InCafe()
	{
		return GameStateMgr.State == eGameState.Playing && BuildingMgr.GetCountOf(eDbType.Floor) > 0;
	}

	[Fact]
	public void NewUserReachesTheMainScreenAndFindsTheSameCafeAgain()
	{
		GameServer.Server server = new GameServer.Server(0, Path.Combine(AppContext.BaseDirectory, "Resources")) { Logger = null };
		server.Start();
		GameHost.Options o = new GameHost.Options
		{
			m_Udid = Udid,
			m_DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-start-" + Guid.NewGuid().ToString("N")),
			m_LogLevel = 0,
		};
		int ukey;
		try
		{
			GameStatics.Restore();
			using (GameHost host = new GameHost(o, server) { m_Out = TextWriter.Null })
			{
				host.Start();
				Assert.True(host.RunUntil(() => host.Showing("ui_touchTo"), 15));
				Assert.True(host.Tap("ui_touchTo_bt_touchTo"));
				Assert.True(host.RunUntil(() => host.Showing("ui_account"), 5));
				Assert.True(host.Tap("ui_account_guest"));
				Assert.True(host.RunUntil(() => host.Showing("ui_nickname_ios"), 5));

				// The form's first edit clears the field (C_ui_login_signin.OnChangedMsgPopup): type again.
				host.Type("ui_nickname_bt_nickname", "Tester");
				host.Type("ui_nickname_bt_nickname", "Tester");
				host.Tap("ui_nickname_bt_age1");
				host.Tap("ui_nickname_bt_sex1");
				Assert.True(host.Tap("ui_nickname_bt_sign"));
				Assert.True(host.RunUntil(InCafe, 30));

				ukey = Global.m_MyUserIndex.m_UKey;
				GameServer.Account a = server.World.FindByUdid(Udid);
				Assert.Equal(a.m_UKey, ukey);
				Assert.Equal("Tester", Global.m_MyNickName);
				Assert.Equal(eSex._male, Global.m_MyInfo.m_Sex);
				Assert.Equal(a.m_Coin, Global.m_MyInfo.GetCoin());
				Assert.Equal(a.m_Candy, Global.m_MyInfo.GetCandy());
				Assert.Equal(1, Global.m_MyInfo.GetLevel());
				AssertCafe(a);
				Assert.Contains("ui_userInfo0_txt_userCoin: " + a.m_Coin, host.Labels("ui_userInfo0_rm"));
				Assert.Contains("ui_userInfo0_txt_lv: 1", host.Labels("ui_userInfo0_rm"));
				Assert.Empty(EngineHost.Errors);
			}

			GameStatics.Restore();
			using (GameHost host = new GameHost(o, server) { m_Out = TextWriter.Null })
			{
				host.Start();
				Assert.True(host.RunUntil(() => host.Showing("ui_account"), 15));
				Assert.True(host.Tap("ui_account_guest"));
				Assert.True(host.RunUntil(InCafe, 30));

				Assert.Equal(ukey, Global.m_MyUserIndex.m_UKey);
				Assert.Equal("Tester", Global.m_MyNickName);
				AssertCafe(server.World.Find(ukey));
			}
			Assert.Empty(EngineHost.Errors);
		}
		finally
		{
			server.Stop();
		}
	}

	/// <summary>The game holds the account's cafe: each building of the server's world, at its place, and
	/// the tutorial's cooking table under key 0.</summary>
	static void AssertCafe(GameServer.Account _a)
	{
		foreach (eDbType kind in new[] { eDbType.Floor, eDbType.Wall, eDbType.Normal, eDbType.Coop, eDbType.Mepa, eDbType.CfStore })
			Assert.Equal(_a.OfKind(kind).Count, BuildingMgr.GetCountOf(kind));
		foreach (GameServer.Building b in _a.m_Buildings)
		{
			BuildingData d = BuildingMgr.IsExist(b.m_UKey, (eDbType)b.m_DbType);
			Assert.NotNull(d);
			Assert.Equal(b.m_ItemId, d.GetItemCode());
			Assert.Equal(b.m_X, d.GetIndex().x);
			Assert.Equal(b.m_Y, d.GetIndex().y);
		}
		Assert.NotNull(BuildingMgr.IsExist(0, eDbType.Mepa));
	}
}
