// Stand-in for the game server's login answers (game server): the load balancer, the account check,
// login, account creation and the keep-alive ping.
namespace GameServer
{
	public partial class Session
	{
		/// <summary>PK_CLb_SEND_NEW_GAMESERVER_INFO → PK_LbC_SEND_NEW_GAMESERVER_INFO: the game server is this
		/// same port on 127.0.0.1 (version 0: live patch files), or maintenance from now for an hour.</summary>
		[Handles(eProtocol.CLb_SEND_NEW_GAMESERVER_INFO)]
		void NewGameServerInfo(Request _rq)
		{
			int checkVersion = _rq.Int();
			byte os = _rq.Byte();
			bool check = m_Server.Maintenance;
			Send(new Answer((int)eProtocol.LbC_SEND_NEW_GAMESERVER_INFO)
				.Byte(1)
				.Byte(0)
				.Str("127.0.0.1", 32)
				.Int(m_Server.Port)
				.Byte(check ? 1 : 0)
				.Long(check ? Now : 0)
				.Long(check ? Now + 3600 : 0));
		}

		/// <summary>PK_CLb_SEND_JAPAN_SDK_CHECK → PK_LbC_SEND_JAPAN_SDK_CHECK (a phone in Japanese, before the game
		/// server info): checked; the check flag has the game start the ad SDK for a phone with no account yet.</summary>
		[Handles(eProtocol.CLb_SEND_JAPAN_SDK_CHECK)]
		void JapanSdkCheck(Request _rq)
		{
			bool known = World.FindByUdid(_rq.Str(64)) != null;
			Send(new Answer((int)eProtocol.LbC_SEND_JAPAN_SDK_CHECK).Byte(1).Byte(known ? 0 : 1));
		}

		/// <summary>PK_CM_CHECK_LOGIN → PK_MC_CHECK_LOGIN: the device id is checked (1 whether or not it
		/// has an account yet) with the kind of account it has.</summary>
		[Handles(eProtocol.CM_CHECK_LOGIN)]
		void CheckLogin(Request _rq)
		{
			int gameVersion = _rq.Int();
			Account a = World.FindByUdid(_rq.Str(64));
			byte type = a == null ? (byte)eLCA.la_Unknown : a.m_LoginType;
			Send(new Answer((int)eProtocol.MC_CHECK_LOGIN)
				.Byte(1)
				.Byte(type == (byte)eLCA.guest ? 1 : 0)
				.Byte(type == (byte)eLCA.facebook ? 1 : 0)
				.Byte(type == (byte)eLCA.google ? 1 : 0)
				.Byte(type == (byte)eLCA.ralratia ? 1 : 0));
		}

		/// <summary>PK_CM_LOGIN → PK_MC_LOGIN: an existing account (1, its key; linked to the platform id
		/// it signed in with), a first login (2), or a platform id another account has (3, that account's
		/// key; PK_CM_OVERLAP_RALRATIA_ID then moves the phone to it). A client older than the server's
		/// MinGameVersion gets 38 (update).</summary>
		[Handles(eProtocol.CM_LOGIN)]
		void Login(Request _rq)
		{
			int gameVersion = _rq.Int();
			byte loginType = _rq.Byte();
			m_LoginUdid = _rq.Str(64);
			string gvId = _rq.Str(16);
			string gpId = _rq.Str(30);
			long fbKey = _rq.Long();
			if (gameVersion < m_Server.MinGameVersion)
			{
				Send(new Answer((int)eProtocol.MC_LOGIN).Byte(38).Byte(0).Int(0));
				return;
			}
			Account a = World.FindByUdid(m_LoginUdid);
			Account p = World.FindByPlatform(loginType, gvId, gpId, fbKey);
			if (p != null && p != a)
			{
				Send(new Answer((int)eProtocol.MC_LOGIN).Byte(1).Byte(3).Int(p.m_UKey));
				return;
			}
			if (a != null)
			{
				a.m_LoginType = loginType;
				World.Link(a, loginType, gvId, gpId, fbKey);
			}
			Send(new Answer((int)eProtocol.MC_LOGIN)
				.Byte(1)
				.Byte(a == null ? 2 : 1)
				.Int(a == null ? 0 : a.m_UKey));
		}

		/// <summary>PK_CM_NEW_MAKE_ACCOUNT → PK_MC_MAKE_ACCOUNT: a new account with the starting cafe (a
		/// device that has one already gets its key back).</summary>
		[Handles(eProtocol.CM_NEW_MAKE_ACCOUNT)]
		void NewMakeAccount(Request _rq)
		{
			byte market = _rq.Byte();
			byte makeType = _rq.Byte();
			string udid = _rq.Str(64);
			string gvId = _rq.Str(16);
			string gpId = _rq.Str(30);
			long fbKey = _rq.Long();
			string nick = _rq.Str(13);
			byte sex = _rq.Byte();
			byte age = _rq.Byte();
			byte language = _rq.Byte();
			string nation = _rq.Str(10);
			Account a = World.FindByUdid(udid);
			if (a == null)
			{
				a = World.NewAccount(udid, makeType, nick, sex, age, Now);
				a.m_Market = market;
				a.m_Language = language;
				a.m_Nation = nation;
				World.Link(a, makeType, gvId, gpId, fbKey);
			}
			Send(new Answer((int)eProtocol.MC_MAKE_ACCOUNT).Byte(1).Int(a.m_UKey));
		}

		/// <summary>PK_CM_TEST_PING → PK_MC_TEST_PING: the ping type comes back.</summary>
		[Handles(eProtocol.CM_TEST_PING)]
		void TestPing(Request _rq)
		{
			Send(new Answer((int)eProtocol.MC_TEST_PING).Byte(_rq.Byte()));
		}
	}
}
