// Stand-in for the game server's records of the friends' help (game server): coop requests on coop
// objects and what they pay, magic powder on cooking tables, hearts, roses with their monthly ranking
// and reward, and guestbooks; the stand-in cafes get some of each when the world is made.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Building
	{
		public long m_CoopFailTime1;		// coop requested: the request lapses (auto reject) at this time
		public long m_CoopFailTime2;		// coop accepted: the friend's share is paid anyway (auto harvest) at this time
	}

	/// <summary>A coop of a requester that has ended, until its client collects it (PK_CM_LOAD_FINISH_COOP):
	/// harvested (4: the share is paid then) or rejected (2).</summary>
	public class CoopFinish
	{
		public int m_OwnerKey;
		public int m_ObjKey;
		public int m_ItemId;
		public byte m_State;
		public int m_Coin;
		public int m_Exp;
	}

	/// <summary>A heart a friend left in an account's cafe, until it is collected.</summary>
	public class Heart
	{
		public int m_Key;
		public int m_From;
	}

	/// <summary>A line in a guestbook, or on its rose page (the roses given, with their count as text).</summary>
	public class GuestBookLine
	{
		public int m_Key;
		public int m_From;
		public string m_Text;
		public long m_Time;
	}

	public partial class Account
	{
		/// <summary>Server time the coop chances come back to the full count (0: none spent).</summary>
		public long m_CoopRefillTime;
		public readonly List<CoopFinish> m_CoopFinish = new List<CoopFinish>();
		/// <summary>Magic powder sprinkled today per friend (friend key → times), on m_HelpDay.</summary>
		public readonly Dictionary<int, int> m_PowderGiven = new Dictionary<int, int>();
		/// <summary>Hearts left today per friend (friend key → hearts), on m_HelpDay.</summary>
		public readonly Dictionary<int, int> m_HeartsGiven = new Dictionary<int, int>();
		/// <summary>Hearts collected today, on m_HelpDay.</summary>
		public int m_HeartsGot;
		public long m_HelpDay;
		public readonly List<Heart> m_HeartsLeft = new List<Heart>();
		/// <summary>The day (server time / 86400) the free rose was given.</summary>
		public long m_FreeRoseDay = -1;
		/// <summary>Roses received this month (the rose ranking), and last month's count and place.</summary>
		public int m_MonthRoses;
		public int m_LastMonthRoses;
		public int m_LastMonthRank;
		public bool m_RoseRewardReady;
		public readonly List<GuestBookLine> m_GuestBook = new List<GuestBookLine>();
		public readonly List<GuestBookLine> m_RoseBook = new List<GuestBookLine>();
	}

	public partial class World
	{
		/// <summary>An accepted coop the owner does not harvest pays the friend's share this long after
		/// the harvest time.</summary>
		public const long CoopAutoHarvestWait = 86400;
		public const int MaxPowderPerFriend = 2;
		public const int MaxHeartsPerFriend = 3;
		public const int MaxHeartsGot = 10;
		/// <summary>Powder a friend gets for sprinkling (the requester's "1").</summary>
		public const int PowderForHelp = 1;
		const int DishForSeed = 40000002;		// cook_attribute: chef 0's dish of 1800 s
		/// <summary>An exterior object guests come in by (item_i_attribute Special_Count 1, BuildingMgr.IsWayBuilding).</summary>
		public const int WayOut = 30000094;

		int m_NextHeartKey = 1;
		int m_NextBookKey = 1;
		long m_RoseMonth = -1;

		/// <summary>
		/// The stand-in cafes (made in the constructor) are friends of each other; each has a way in for its
		/// guests, a coop object at work and a dish on its table. In Mina's cafe the others have asked for a
		/// coop (Theo) and sprinkled powder (Yuna), left hearts and a guestbook line; she has used some
		/// powder. Theo is level 20 and, with Yuna, got roses last month (their reward waits).
		/// </summary>
		void SeedFriendsHelp(long _Now)
		{
			List<Account> s = new List<Account>();
			for (int i = 1; FindByUdid("standin-friend-" + i) != null; i++) s.Add(FindByUdid("standin-friend-" + i));
			foreach (Account a in s)
			{
				foreach (Account b in s)
					if (a != b && !a.m_Friends.Contains(b.m_UKey)) a.m_Friends.Add(b.m_UKey);
				Place(a, WayOut, 57, 49, 0);
				Building coop = Place(a, 30000010, 61, 53, 0);
				coop.m_BuildState = (byte)eBS_ByServer._2_Producing;
				coop.m_HarvestTime = _Now + Tables.Col(m_Tables.Row("item_i_attribute", coop.m_ItemId), 7);
				Building table = a.FindBuilding(0, eDbType.Mepa);
				table.m_MenuId = DishForSeed;
				table.m_BuildState = (byte)eBS_ByServer._2_Producing;
				table.m_HarvestTime = _Now + Tables.Col(m_Tables.Row("cook_attribute", DishForSeed), 3);
			}
			Account mina = s[0], theo = s[1], yuna = s[2];
			theo.m_Exp = m_Tables.Grade(20)[1];		// level 20: roses can be given, also for pay
			mina.m_Powder = mina.m_MaxPowder - 20;
			Building minaCoop = mina.OfKind(eDbType.Coop)[0];
			minaCoop.m_CoopState = (byte)eCoopState.Request;
			minaCoop.m_FriendKey = theo.m_UKey;
			minaCoop.m_CoopFailTime1 = minaCoop.m_HarvestTime;
			Building minaTable = mina.FindBuilding(0, eDbType.Mepa);
			minaTable.m_CoopState = (byte)eCoopState.Request;
			minaTable.m_FriendKey = yuna.m_UKey;
			mina.m_HeartsLeft.Add(new Heart { m_Key = m_NextHeartKey++, m_From = theo.m_UKey });
			mina.m_HeartsLeft.Add(new Heart { m_Key = m_NextHeartKey++, m_From = yuna.m_UKey });
			mina.m_GuestBook.Add(new GuestBookLine { m_Key = m_NextBookKey++, m_From = theo.m_UKey, m_Text = "Lovely cafe!", m_Time = _Now });
			theo.m_MonthRoses = 30;
			yuna.m_MonthRoses = 4;
			CloseRoseMonth();
			m_RoseMonth = Month(_Now);
		}

		static long Day(long _Now)
		{
			return _Now / 86400;
		}

		/// <summary>The day's counts of an account's help start again on a new server day.</summary>
		static void RollHelpDay(Account _a, long _Now)
		{
			if (_a.m_HelpDay == Day(_Now)) return;
			_a.m_HelpDay = Day(_Now);
			_a.m_PowderGiven.Clear();
			_a.m_HeartsGiven.Clear();
			_a.m_HeartsGot = 0;
		}

		static int Count(Dictionary<int, int> _d, int _Key)
		{
			int n;
			return _d.TryGetValue(_Key, out n) ? n : 0;
		}

		// ---- Coop ----

		/// <summary>Coop requests the account has left (the level's count, again in full at the refill time).</summary>
		public int CoopChances(Account _a, long _Now)
		{
			if (_a.m_CoopRefillTime != 0 && _Now >= _a.m_CoopRefillTime)
			{
				_a.m_CoopChances = -1;
				_a.m_CoopRefillTime = 0;
			}
			return _a.m_CoopChances < 0 ? m_Tables.Grade(Level(_a))[3] : _a.m_CoopChances;
		}

		/// <summary>PK_MC_REQUEST_ALARM, pushed to an account that plays now: _From did something in its cafe
		/// (ePushType), on the object _Key (for a rose: the roses given).</summary>
		public static Answer Alarm(Account _From, ePushType _Type, int _Key)
		{
			return new Answer((int)eProtocol.MC_REQUEST_ALARM).Int(_From.m_UKey).Str(_From.m_Nick, 13).Byte((int)_Type).Int(_Key).Byte(_From.m_PictureFlag);
		}

		/// <summary>_Me asks for coop on _Owner's coop object: it must be at work with no coop yet, _Me a
		/// friend with a chance left and no other coop in that cafe. The request costs a chance (they come
		/// back at the next server day) and lapses when the object is done; the owner hears of it.</summary>
		public int CoopRequest(Account _Me, Account _Owner, Building _b, long _Now, Func<int, Answer, bool> _Push)
		{
			if (_Owner == null || Relation(_Me, _Owner) == 0) return (int)PACKET.eAnsCode.INVALID_USER_KEY;
			if (_b == null || _b.m_BuildState != (byte)eBS_ByServer._2_Producing || _b.m_HarvestTime <= _Now) return (int)PACKET.eAnsCode.FAIL_COOP_NOT_OPEN;
			if (_b.m_CoopState != (byte)eCoopState.Normal || _Owner.OfKind(eDbType.Coop).Exists(o => o.m_FriendKey == _Me.m_UKey && o.m_CoopState != (byte)eCoopState.Normal))
				return (int)PACKET.eAnsCode.eFAIL_NOTALONE;
			int chances = CoopChances(_Me, _Now);
			if (chances <= 0) return (int)PACKET.eAnsCode.OVER_COUNT;
			_Me.m_CoopChances = chances - 1;
			if (_Me.m_CoopRefillTime == 0) _Me.m_CoopRefillTime = (Day(_Now) + 1) * 86400;
			_b.m_CoopState = (byte)eCoopState.Request;
			_b.m_FriendKey = _Me.m_UKey;
			_b.m_CoopFailTime1 = _b.m_HarvestTime;
			_b.m_CoopFailTime2 = 0;
			_Push(_Owner.m_UKey, Alarm(_Me, ePushType.S_Coop_Request, _b.m_UKey));
			return 1;
		}

		/// <summary>The owner answers the coop request on _b. Accepted, the object is done sooner by its
		/// Harvest_Coop_Time and the friend is told (PK_MC_ACCEPT_COOPSTATE); rejected, the object is free
		/// again and the friend is told (PK_MC_REJECT_COOPSTATE), or finds it in its finish list later.</summary>
		public int CoopAnswer(Account _Owner, Building _b, int _FriendKey, bool _Accept, long _Now, Func<int, Answer, bool> _Push)
		{
			if (_b == null || _b.m_CoopState != (byte)eCoopState.Request || _b.m_FriendKey != _FriendKey) return (int)PACKET.eAnsCode.INVALID_PACKET;
			Account friend = Find(_FriendKey);
			Answer note = new Answer((int)(_Accept ? eProtocol.MC_ACCEPT_COOPSTATE : eProtocol.MC_REJECT_COOPSTATE)).Byte(1).Int(_Owner.m_UKey).Int(_b.m_UKey).Int(_b.m_ItemId);
			if (_Accept)
			{
				int coopTime = Tables.Col(m_Tables.Row("item_i_attribute", _b.m_ItemId), 8);
				_b.m_HarvestTime = Math.Max(_Now, _b.m_HarvestTime - coopTime);
				_b.m_CoopState = (byte)eCoopState.Accept;
				_b.m_CoopFailTime2 = _b.m_HarvestTime + CoopAutoHarvestWait;
				_Push(_FriendKey, note.Long(_b.m_CoopFailTime1).Long(_b.m_CoopFailTime2));
				return 1;
			}
			note.Long(_b.m_CoopFailTime1).Long(0);
			_b.m_CoopState = (byte)eCoopState.Normal;
			_b.m_FriendKey = 0;
			if (!_Push(_FriendKey, note) && friend != null)
				friend.m_CoopFinish.Add(new CoopFinish { m_OwnerKey = _Owner.m_UKey, m_ObjKey = _b.m_UKey, m_ItemId = _b.m_ItemId, m_State = (byte)eCoopState.Deny_Wait });
			return 1;
		}

		/// <summary>
		/// The accepted coop of _b ends (the owner harvested, or the owner left it past m_CoopFailTime2):
		/// the friend's share (item_i_attribute Harvest_Coop_F_Get_Coin / _exp) is paid at once with
		/// PK_MC_GET_COOP_HARVEST when the friend plays now, else it waits in its finish list. The object
		/// has no coop any more.
		/// </summary>
		public void CoopHarvested(Account _Owner, Building _b, Func<int, Answer, bool> _Push)
		{
			Account friend = _b.m_CoopState == (byte)eCoopState.Accept ? Find(_b.m_FriendKey) : null;
			_b.m_CoopState = (byte)eCoopState.Normal;
			_b.m_FriendKey = 0;
			if (friend == null) return;
			string[] item = m_Tables.Row("item_i_attribute", _b.m_ItemId);
			CoopFinish f = new CoopFinish { m_OwnerKey = _Owner.m_UKey, m_ObjKey = _b.m_UKey, m_ItemId = _b.m_ItemId, m_State = (byte)eCoopState.Without, m_Coin = Tables.Col(item, 15), m_Exp = Tables.Col(item, 11) };
			friend.m_Coin += f.m_Coin;
			friend.m_Exp += f.m_Exp;
			if (!_Push(friend.m_UKey, new Answer((int)eProtocol.MC_GET_COOP_HARVEST).Byte(1).Int(_Owner.m_UKey).Str(_Owner.m_Nick, 13).Int(friend.m_Exp).Int(friend.m_Coin)))
			{
				// Not playing: paid when its client collects it.
				friend.m_Coin -= f.m_Coin;
				friend.m_Exp -= f.m_Exp;
				friend.m_CoopFinish.Add(f);
			}
		}

		/// <summary>The coop requests _Me has open (asked 1, accepted 3) in all cafes.</summary>
		public List<KeyValuePair<Account, Building>> CoopsOf(Account _Me)
		{
			List<KeyValuePair<Account, Building>> l = new List<KeyValuePair<Account, Building>>();
			foreach (Account a in Accounts)
				foreach (Building b in a.OfKind(eDbType.Coop))
					if (b.m_FriendKey == _Me.m_UKey && (b.m_CoopState == (byte)eCoopState.Request || b.m_CoopState == (byte)eCoopState.Accept))
						l.Add(new KeyValuePair<Account, Building>(a, b));
			return l;
		}

		// ---- Magic powder ----

		/// <summary>Powder _Me has sprinkled today in _Friend's cafe.</summary>
		public static int PowderGiven(Account _Me, Account _Friend, long _Now)
		{
			RollHelpDay(_Me, _Now);
			return Count(_Me.m_PowderGiven, _Friend.m_UKey);
		}

		/// <summary>_Me sprinkles magic powder on _Friend's table _b (a dish on it, no powder yet, at most
		/// MaxPowderPerFriend a day): _Me gets PowderForHelp powder and the table waits for the owner to
		/// accept it (PK_CM_ACCEPT_MEPA), which makes its dish pay the magic values; the owner hears of it.</summary>
		public int PowderRequest(Account _Me, Account _Friend, Building _b, long _Now, Func<int, Answer, bool> _Push)
		{
			if (_Friend == null || Relation(_Me, _Friend) == 0) return (int)PACKET.eAnsCode.INVALID_USER_KEY;
			if (_b == null || _b.m_MenuId == 0) return (int)PACKET.eAnsCode.INVALID_PACKET;
			if (_b.m_CoopState != (byte)eCoopState.Normal) return (int)PACKET.eAnsCode.eFAIL_NOTALONE;
			if (PowderGiven(_Me, _Friend, _Now) >= MaxPowderPerFriend) return (int)PACKET.eAnsCode.OVER_COUNT;
			_Me.m_PowderGiven[_Friend.m_UKey] = Count(_Me.m_PowderGiven, _Friend.m_UKey) + 1;
			_Me.m_Powder = Math.Min(_Me.m_MaxPowder, _Me.m_Powder + PowderForHelp);
			_b.m_CoopState = (byte)eCoopState.Request;
			_b.m_FriendKey = _Me.m_UKey;
			_Push(_Friend.m_UKey, Alarm(_Me, ePushType.S_Mepa_Request, _b.m_UKey));
			return 1;
		}

		// ---- Hearts ----

		/// <summary>Hearts _Me has left today in _Friend's cafe.</summary>
		public static int HeartsGiven(Account _Me, Account _Friend, long _Now)
		{
			RollHelpDay(_Me, _Now);
			return Count(_Me.m_HeartsGiven, _Friend.m_UKey);
		}

		/// <summary>Hearts _a has collected today.</summary>
		public static int HeartsGot(Account _a, long _Now)
		{
			RollHelpDay(_a, _Now);
			return _a.m_HeartsGot;
		}

		/// <summary>_Me leaves a heart in _Friend's cafe (at most MaxHeartsPerFriend a day): one heart point
		/// for _Me, and a heart there for the friend to collect.</summary>
		public int GiveHeart(Account _Me, Account _Friend, long _Now)
		{
			if (_Friend == null || _Friend == _Me) return (int)PACKET.eAnsCode.INVALID_USER_KEY;
			if (HeartsGiven(_Me, _Friend, _Now) >= MaxHeartsPerFriend) return (int)PACKET.eAnsCode.OVER_COUNT;
			_Me.m_HeartsGiven[_Friend.m_UKey] = Count(_Me.m_HeartsGiven, _Friend.m_UKey) + 1;
			_Me.m_Heart++;
			_Friend.m_HeartsLeft.Add(new Heart { m_Key = m_NextHeartKey++, m_From = _Me.m_UKey });
			return 1;
		}

		/// <summary>_Me collects the heart _Key left in its cafe (at most MaxHeartsGot a day): one heart point.</summary>
		public static int GetHeart(Account _Me, int _Key, long _Now)
		{
			Heart h = _Me.m_HeartsLeft.Find(x => x.m_Key == _Key);
			if (h == null) return (int)PACKET.eAnsCode.INVALID_PACKET;
			if (HeartsGot(_Me, _Now) >= MaxHeartsGot) return (int)PACKET.eAnsCode.OVER_COUNT;
			_Me.m_HeartsLeft.Remove(h);
			_Me.m_HeartsGot++;
			_Me.m_Heart++;
			return 1;
		}

		// ---- Roses ----

		static long Month(long _Now)
		{
			DateTime d = DateTimeOffset.FromUnixTimeSeconds(_Now).UtcDateTime;
			return d.Year * 12 + d.Month - 1;
		}

		/// <summary>On a new month (server clock) the month's roses are ranked and start again.</summary>
		public void RollRoseMonth(long _Now)
		{
			if (m_RoseMonth == Month(_Now)) return;
			if (m_RoseMonth >= 0) CloseRoseMonth();
			m_RoseMonth = Month(_Now);
		}

		/// <summary>The month ends: each account's roses and place become last month's, and those with
		/// roses may claim the reward (PK_CM_REWARD_ROSE_ITEM).</summary>
		public void CloseRoseMonth()
		{
			List<Account> l = RoseRanking();
			foreach (Account a in Accounts)
			{
				a.m_LastMonthRoses = a.m_MonthRoses;
				a.m_LastMonthRank = l.IndexOf(a) + 1;
				a.m_RoseRewardReady = a.m_MonthRoses > 0;
				a.m_MonthRoses = 0;
			}
		}

		/// <summary>The accounts that received roses this month, most first.</summary>
		public List<Account> RoseRanking()
		{
			List<Account> l = new List<Account>();
			foreach (Account a in Accounts)
				if (a.m_MonthRoses > 0) l.Add(a);
			l.Sort((x, y) => x.m_MonthRoses != y.m_MonthRoses ? y.m_MonthRoses.CompareTo(x.m_MonthRoses) : x.m_UKey.CompareTo(y.m_UKey));
			return l;
		}

		public static bool FreeRoseGiven(Account _a, long _Now)
		{
			return _a.m_FreeRoseDay == Day(_Now);
		}

		/// <summary>_Me gives the rose item (rose_item_attribute: buy type, price, roses back, roses given)
		/// to _Friend: paid in coin, candy or hearts (cash is the store's), or the free one once a day,
		/// from level 10. The friend's rose page records it, and the friend hears of it.</summary>
		public int GiveRose(Account _Me, Account _Friend, string[] _Item, long _Now, Func<int, Answer, bool> _Push)
		{
			if (_Friend == null || _Friend == _Me) return (int)PACKET.eAnsCode.INVALID_USER_KEY;
			if (_Item == null || Level(_Me) < 10) return (int)PACKET.eAnsCode.INVALID_PACKET;
			int price = Tables.Col(_Item, 2);
			switch ((D_rose_item_attribute.BuyType)Tables.Col(_Item, 1))
			{
				case D_rose_item_attribute.BuyType.Free:
					if (FreeRoseGiven(_Me, _Now)) return (int)PACKET.eAnsCode.OVER_COUNT;
					_Me.m_FreeRoseDay = Day(_Now);
					break;
				case D_rose_item_attribute.BuyType.Coin:
					if (_Me.m_Coin < price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_COIN;
					_Me.m_Coin -= price;
					break;
				case D_rose_item_attribute.BuyType.Candy:
					if (_Me.m_Candy < price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
					_Me.m_Candy -= price;
					break;
				case D_rose_item_attribute.BuyType.Heart:
					if (_Me.m_Heart < price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_HEART;
					_Me.m_Heart -= price;
					break;
				default:
					return (int)PACKET.eAnsCode.INVALID_PACKET;
			}
			RollRoseMonth(_Now);
			int give = Tables.Col(_Item, 4), back = Tables.Col(_Item, 3);
			_Friend.m_RoseCount += give;
			_Friend.m_MonthRoses += give;
			_Me.m_RoseCount += back;
			_Me.m_MonthRoses += back;
			_Friend.m_RoseBook.Add(new GuestBookLine { m_Key = m_NextBookKey++, m_From = _Me.m_UKey, m_Text = give.ToString(), m_Time = _Now });
			_Push(_Friend.m_UKey, Alarm(_Me, ePushType.Coin_Send, give));
			return 1;
		}

		/// <summary>Last month's rewards of _a: by its place (rose_rank_attribute: place range, reward type
		/// and value) and by its roses (rose_gift_attribute: rose range, two rewards). Types: 1 coin, 2 candy,
		/// 3 hearts, 4 powder, 5 an item.</summary>
		public List<int[]> RoseRewards(Account _a)
		{
			List<int[]> l = new List<int[]>();
			foreach (string[] r in m_Tables.RowsOf("rose_rank_attribute"))
				if (_a.m_LastMonthRank > 0 && Tables.Col(r, 2) <= _a.m_LastMonthRank && _a.m_LastMonthRank <= Tables.Col(r, 1))
				{
					l.Add(new[] { Tables.Col(r, 3), Tables.Col(r, 4) });
					break;
				}
			foreach (string[] r in m_Tables.RowsOf("rose_gift_attribute"))
				if (Tables.Col(r, 1) <= _a.m_LastMonthRoses && _a.m_LastMonthRoses <= Tables.Col(r, 2))
				{
					for (int j = 0; j < 2; j++)
						if (Tables.Col(r, 3 + j * 2) != 0) l.Add(new[] { Tables.Col(r, 3 + j * 2), Tables.Col(r, 4 + j * 2) });
					break;
				}
			return l;
		}

		/// <summary>_a claims last month's rose rewards, once; an item goes to the warehouse.</summary>
		public int ClaimRoseReward(Account _a, List<int> _Items, long _Now)
		{
			if (!_a.m_RoseRewardReady) return (int)PACKET.eAnsCode.OVER_COUNT;
			_a.m_RoseRewardReady = false;
			foreach (int[] r in RoseRewards(_a))
			{
				switch (r[0])
				{
					case 1: _a.m_Coin += r[1]; break;
					case 2: _a.m_Candy += r[1]; break;
					case 3: _a.m_Heart += r[1]; break;
					case 4: _a.m_Powder = Math.Min(_a.m_MaxPowder, _a.m_Powder + r[1]); break;
					case 5:
						int kind = m_Tables.DbType(r[1]);
						_a.m_Inven.Add(new InvenItem
						{
							m_Key = _a.m_NextInvenKey++,
							m_Type = (byte)(kind == (int)eDbType.Coop || kind == (int)eDbType.Mepa ? eInvenType.Building : eInvenType.NONE),
							m_ItemId = r[1],
							m_InputTime = _Now,
							m_Scale = 3,
						});
						_Items.Add(r[1]);
						break;
				}
			}
			return 1;
		}

		// ---- Guestbook ----

		/// <summary>_Me writes a line in _Owner's guestbook (its own too).</summary>
		public int WriteGuestBook(Account _Me, Account _Owner, string _Text, long _Now)
		{
			if (_Owner == null) return (int)PACKET.eAnsCode.INVALID_USER_KEY;
			if (_Text.Trim().Length == 0) return (int)PACKET.eAnsCode.INVALID_PACKET;
			_Owner.m_GuestBook.Add(new GuestBookLine { m_Key = m_NextBookKey++, m_From = _Me.m_UKey, m_Text = _Text, m_Time = _Now });
			return 1;
		}
	}
}
