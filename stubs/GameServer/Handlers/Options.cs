// Stand-in for the game server's option and developer-tool answers (game server): the push options,
// the GM notice to every user, and the test grants of the editor's test classes.
namespace GameServer
{
	public partial class Session
	{
		/// <summary>PK_CM_UPDATE_OPTION → PK_MC_UPDATE_OPTION: the account's push options and photo flag
		/// as the user set them, sent back as stored.</summary>
		[Handles(eProtocol.CM_UPDATE_OPTION)]
		void UpdateOption(Request _rq)
		{
			Account a = Me(_rq);
			byte[] flags = new byte[8];
			for (int i = 0; i < flags.Length; i++) flags[i] = _rq.Byte();
			Answer an = new Answer((int)eProtocol.MC_UPDATE_OPTION);
			if (a == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Zeros(8));
				return;
			}
			COptionFlag o = a.m_Option;
			o.m_byCoop_Request = flags[0];
			o.m_byCoop_Reward = flags[1];
			o.m_byMepa_Request = flags[2];
			o.m_byNew_Gift = flags[3];
			o.m_byNew_Msg = flags[4];
			o.m_byAdd_Me = flags[5];
			o.m_byShow_Picture_Flag = flags[7];
			Send(an.Byte(1).Byte(o.m_byCoop_Request).Byte(o.m_byCoop_Reward).Byte(o.m_byMepa_Request).Byte(o.m_byNew_Gift)
				.Byte(o.m_byNew_Msg).Byte(o.m_byAdd_Me).Byte(o.m_byGameConnect).Byte(o.m_byShow_Picture_Flag));
		}

		/// <summary>PK_CM_NOTICE_SEND_ALLUSER (the GM tool Notice_to_all_Users) → PK_MC_NOTICE_SEND_ALLUSER to
		/// every connected user, the sender too.</summary>
		[Handles(eProtocol.CM_NOTICE_SEND_ALLUSER)]
		void NoticeSendAllUser(Request _rq)
		{
			_rq.UserIndex();
			string nick = _rq.Str(13);
			string message = _rq.Str(121);
			m_Server.Broadcast(new Answer((int)eProtocol.MC_NOTICE_SEND_ALLUSER).Str(nick, 13).Str(message, 121));
		}

		/// <summary>PK_CM_EVENT_UP_VALUE → PK_MC_EVENT_UP_VALUE: the event's exp, coin and candy are added;
		/// the answer carries the new totals.</summary>
		[Handles(eProtocol.CM_EVENT_UP_VALUE)]
		void EventUpValue(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			int exp = _rq.Int();
			int coin = _rq.Int();
			int candy = _rq.Int();
			Answer an = new Answer((int)eProtocol.MC_EVENT_UP_VALUE);
			if (a == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Byte(type).Int(0).Int(0).Int(0));
				return;
			}
			a.m_Exp += exp;
			a.m_Coin += coin;
			a.m_Candy += candy;
			Send(an.Byte(1).Byte(type).Int(a.m_Exp).Int(a.m_Coin).Int(a.m_Candy));
		}

		/// <summary>PK_CM_TEST_SETINFO (a test class's hotkey) → PK_MC_TEST_SETINFO: exp, coin and candy are
		/// set to the values asked for.</summary>
		[Handles(eProtocol.CM_TEST_SETINFO)]
		void TestSetInfo(Request _rq)
		{
			Account a = Me(_rq);
			long exp = _rq.Long();
			long coin = _rq.Long();
			long candy = _rq.Long();
			Answer an = new Answer((int)eProtocol.MC_TEST_SETINFO);
			if (a == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Int(0).Int(0).Int(0));
				return;
			}
			a.m_Exp = (int)exp;
			a.m_Coin = (int)coin;
			a.m_Candy = (int)candy;
			Send(an.Byte(1).Int(a.m_Exp).Int(a.m_Coin).Int(a.m_Candy));
		}
	}
}
