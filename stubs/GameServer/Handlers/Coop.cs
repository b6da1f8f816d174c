// Stand-in for the game server's answers on the friends' help (game server): coop requests and their
// answers, polling and pushes; magic powder; hearts; roses, the rankings and the monthly reward; the
// guestbook.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Session
	{
		const int CoopPage = 10;
		const int HeartPage = 10;
		const int RankPage = 6;
		const int GuestBookPage = 5;

		// ---- job 52: coop ----

		/// <summary>PK_CM_REQUEST_COOP → PK_MC_REQUEST_COOP, then PK_MC_INSERT_COOPSTATE (the new entry of
		/// the requests sent); the owner hears of it when it plays now (PK_MC_REQUEST_ALARM).</summary>
		[Handles(eProtocol.CM_REQUEST_COOP)]
		void RequestCoop(Request _rq)
		{
			Account me = Me(_rq);
			int ownerKey = _rq.Int();
			int objKey = _rq.Int();
			int itemId = _rq.Int();
			Account owner = World.Find(ownerKey);
			Building b = owner == null ? null : owner.FindBuilding(objKey, eDbType.Coop);
			int r = me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : World.CoopRequest(me, owner, b, Now, m_Server.Push);
			Send(new Answer((int)eProtocol.MC_REQUEST_COOP).Byte(r).Int(ownerKey).Int(objKey).Int(itemId));
			if (r != 1) return;
			Send(new Answer((int)eProtocol.MC_INSERT_COOPSTATE).Byte(1).Int(ownerKey).Int(objKey).Int(b.m_ItemId).Long(b.m_CoopFailTime1).Long(b.m_CoopFailTime2));
		}

		/// <summary>PK_CM_ACCEPT_COOP → PK_MC_ACCEPT_COOP: the owner takes the friend's help; the object's
		/// new harvest time comes back.</summary>
		[Handles(eProtocol.CM_ACCEPT_COOP)]
		void AcceptCoop(Request _rq)
		{
			Account me = Me(_rq);
			int friendKey = _rq.Int();
			int objKey = _rq.Int();
			int itemId = _rq.Int();
			Building b = me == null ? null : me.FindBuilding(objKey, eDbType.Coop);
			int r = World.CoopAnswer(me, b, friendKey, true, Now, m_Server.Push);
			Send(new Answer((int)eProtocol.MC_ACCEPT_COOP).Byte(r).Int(friendKey).Int(objKey).Int(itemId).Long(b == null ? 0 : b.m_HarvestTime));
		}

		/// <summary>PK_CM_REJECT_COOP → PK_MC_REJECT_COOP: the owner turns the friend's help down.</summary>
		[Handles(eProtocol.CM_REJECT_COOP)]
		void RejectCoop(Request _rq)
		{
			Account me = Me(_rq);
			int friendKey = _rq.Int();
			int objKey = _rq.Int();
			int itemId = _rq.Int();
			Building b = me == null ? null : me.FindBuilding(objKey, eDbType.Coop);
			int r = World.CoopAnswer(me, b, friendKey, false, Now, m_Server.Push);
			Send(new Answer((int)eProtocol.MC_REJECT_COOP).Byte(r).Int(friendKey).Int(objKey).Int(itemId));
		}

		/// <summary>PK_CM_LOAD_COOPSTATE → PK_MC_LOAD_COOPSTATE: a page of the coop requests the player has
		/// open in friends' cafes (owner, object, state, the two deadlines).</summary>
		[Handles(eProtocol.CM_LOAD_COOPSTATE)]
		void LoadCoopState(Request _rq)
		{
			Account me = Me(_rq);
			byte page = _rq.Byte();
			List<KeyValuePair<Account, Building>> l = Page(me == null ? new List<KeyValuePair<Account, Building>>() : World.CoopsOf(me), page, CoopPage);
			Answer an = new Answer((int)eProtocol.MC_LOAD_COOPSTATE).Byte(me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : 1).Byte(page).Byte(l.Count);
			for (int i = 0; i < CoopPage; i++)
			{
				if (i >= l.Count)
				{
					an.Zeros(29);
					continue;
				}
				Building b = l[i].Value;
				an.Int(l[i].Key.m_UKey).Int(b.m_UKey).Int(b.m_ItemId).Byte(b.m_CoopState).Long(b.m_CoopFailTime1).Long(b.m_CoopFailTime2);
			}
			Send(an);
		}

		/// <summary>PK_CM_LOAD_FINISH_COOP → PK_MC_LOAD_FINISH_COOP: a page of the player's coops that ended
		/// while it was away (4 harvested, 2 rejected).</summary>
		[Handles(eProtocol.CM_LOAD_FINISH_COOP)]
		void LoadFinishCoop(Request _rq)
		{
			Account me = Me(_rq);
			byte page = _rq.Byte();
			List<CoopFinish> l = Page(me == null ? new List<CoopFinish>() : me.m_CoopFinish, page, CoopPage);
			Answer an = new Answer((int)eProtocol.MC_LOAD_FINISH_COOP).Byte(me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : 1).Byte(page).Byte(l.Count);
			for (int i = 0; i < CoopPage; i++)
			{
				if (i >= l.Count)
				{
					an.Zeros(39);
					continue;
				}
				Account owner = World.Find(l[i].m_OwnerKey);
				an.Int(l[i].m_OwnerKey).Int(l[i].m_ObjKey).Str(owner == null ? string.Empty : owner.m_Nick, 13).Int(l[i].m_ItemId).Byte(l[i].m_State);
			}
			Send(an);
		}

		/// <summary>The finish entry of the player for that coop in that state (null: none).</summary>
		static CoopFinish FinishOf(Account _Me, int _OwnerKey, int _ObjKey, eCoopState _State)
		{
			return _Me == null ? null : _Me.m_CoopFinish.Find(f => f.m_OwnerKey == _OwnerKey && f.m_ObjKey == _ObjKey && f.m_State == (byte)_State);
		}

		/// <summary>PK_CM_FINISH_COOP_HARVEST → PK_MC_FINISH_COOP_HARVEST: the share of a coop harvested
		/// while the player was away is paid; the new exp and coin totals come back.</summary>
		[Handles(eProtocol.CM_FINISH_COOP_HARVEST)]
		void FinishCoopHarvest(Request _rq)
		{
			Account me = Me(_rq);
			int ownerKey = _rq.Int();
			int objKey = _rq.Int();
			int itemId = _rq.Int();
			CoopFinish f = FinishOf(me, ownerKey, objKey, eCoopState.Without);
			if (f != null)
			{
				me.m_CoopFinish.Remove(f);
				me.m_Coin += f.m_Coin;
				me.m_Exp += f.m_Exp;
			}
			Account owner = World.Find(ownerKey);
			Send(new Answer((int)eProtocol.MC_FINISH_COOP_HARVEST).Byte(f == null ? (int)PACKET.eAnsCode.INVALID_PACKET : 1).Int(ownerKey)
				.Str(owner == null ? string.Empty : owner.m_Nick, 13).Int(objKey).Int(itemId).Int(me == null ? 0 : me.m_Exp).Int(me == null ? 0 : me.m_Coin));
		}

		/// <summary>PK_CM_FINISH_REJECT_COOP → PK_MC_FINISH_REJECT_COOP: the player has seen that a friend
		/// turned its request down.</summary>
		[Handles(eProtocol.CM_FINISH_REJECT_COOP)]
		void FinishRejectCoop(Request _rq)
		{
			Account me = Me(_rq);
			int ownerKey = _rq.Int();
			int objKey = _rq.Int();
			int itemId = _rq.Int();
			CoopFinish f = FinishOf(me, ownerKey, objKey, eCoopState.Deny_Wait);
			if (f != null) me.m_CoopFinish.Remove(f);
			Account owner = World.Find(ownerKey);
			Send(new Answer((int)eProtocol.MC_FINISH_REJECT_COOP).Byte(f == null ? (int)PACKET.eAnsCode.INVALID_PACKET : 1).Int(ownerKey).Int(objKey).Int(itemId)
				.Str(owner == null ? string.Empty : owner.m_Nick, 13));
		}

		/// <summary>The player's coop on that object in that state, and its owner.</summary>
		Building CoopOf(Account _Me, int _OwnerKey, int _ObjKey, eCoopState _State, out Account _Owner)
		{
			_Owner = World.Find(_OwnerKey);
			Building b = _Owner == null || _Me == null ? null : _Owner.FindBuilding(_ObjKey, eDbType.Coop);
			return b != null && b.m_FriendKey == _Me.m_UKey && b.m_CoopState == (byte)_State ? b : null;
		}

		/// <summary>PK_CM_FIRST_AUTO_REJECT → PK_MC_FIRST_AUTO_REJECT: a request the owner has not answered
		/// by its deadline lapses; the object is free again.</summary>
		[Handles(eProtocol.CM_FIRST_AUTO_REJECT)]
		void FirstAutoReject(Request _rq)
		{
			Account me = Me(_rq);
			int ownerKey = _rq.Int();
			int objKey = _rq.Int();
			int itemId = _rq.Int();
			Account owner;
			Building b = CoopOf(me, ownerKey, objKey, eCoopState.Request, out owner);
			bool lapsed = b != null && Now >= b.m_CoopFailTime1;
			if (lapsed)
			{
				b.m_CoopState = (byte)eCoopState.Normal;
				b.m_FriendKey = 0;
			}
			Send(new Answer((int)eProtocol.MC_FIRST_AUTO_REJECT).Byte(lapsed ? 1 : (int)PACKET.eAnsCode.eFAIL_INVALID_TIME).Int(ownerKey)
				.Str(owner == null ? string.Empty : owner.m_Nick, 13).Int(objKey).Int(itemId));
		}

		/// <summary>PK_CM_SECOND_AUTO_HARVEST → PK_MC_SECOND_AUTO_HARVEST: an accepted coop the owner has not
		/// harvested by its deadline pays the player's share now (PK_MC_GET_COOP_HARVEST).</summary>
		[Handles(eProtocol.CM_SECOND_AUTO_HARVEST)]
		void SecondAutoHarvest(Request _rq)
		{
			Account me = Me(_rq);
			int ownerKey = _rq.Int();
			int objKey = _rq.Int();
			int itemId = _rq.Int();
			Account owner;
			Building b = CoopOf(me, ownerKey, objKey, eCoopState.Accept, out owner);
			bool due = b != null && Now >= b.m_CoopFailTime2;
			if (due) World.CoopHarvested(owner, b, m_Server.Push);
			Send(new Answer((int)eProtocol.MC_SECOND_AUTO_HARVEST).Byte(due ? 1 : (int)PACKET.eAnsCode.eFAIL_INVALID_TIME).Int(ownerKey)
				.Str(owner == null ? string.Empty : owner.m_Nick, 13).Int(objKey).Int(itemId));
		}

		// ---- job 53: magic powder ----

		/// <summary>PK_CM_REQUEST_MEPA → PK_MC_REQUEST_MEPA: the player sprinkles magic powder on a friend's
		/// table and gets powder for it; the answer names the friend (nickname, push id, options). Another
		/// friend's powder there already: eFAIL_NOTALONE with that friend's key. The owner hears of it when
		/// it plays now.</summary>
		[Handles(eProtocol.CM_REQUEST_MEPA)]
		void RequestMepa(Request _rq)
		{
			Account me = Me(_rq);
			int friendKey = _rq.Int();
			int objKey = _rq.Int();
			Account friend = World.Find(friendKey);
			Building b = friend == null ? null : friend.FindBuilding(objKey, eDbType.Mepa);
			int r = me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : World.PowderRequest(me, friend, b, Now, m_Server.Push);
			Answer an = new Answer((int)eProtocol.MC_REQUEST_MEPA).Byte(r).Int(r == (int)PACKET.eAnsCode.eFAIL_NOTALONE ? b.m_FriendKey : friendKey).Int(objKey)
				.Int(r == 1 ? World.PowderForHelp : 0).Int(me == null ? 0 : me.m_Powder);
			Send(FriendInfo(an, friend).Long(0));
		}

		/// <summary>PK_CM_ACCEPT_MEPA → PK_MC_ACCEPT_MEPA: the owner takes a friend's powder on its table;
		/// the dish pays the magic values when harvested.</summary>
		[Handles(eProtocol.CM_ACCEPT_MEPA)]
		void AcceptMepa(Request _rq)
		{
			Account me = Me(_rq);
			int friendKey = _rq.Int();
			int objKey = _rq.Int();
			Building b = me == null ? null : me.FindBuilding(objKey, eDbType.Mepa);
			bool ok = b != null && b.m_CoopState == (byte)eCoopState.Request && b.m_FriendKey == friendKey;
			if (ok) b.m_CoopState = (byte)eCoopState.Accept;
			Send(new Answer((int)eProtocol.MC_ACCEPT_MEPA).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Int(friendKey).Int(objKey).Byte(b == null ? 0 : b.m_CoopState));
		}

		// ---- job 54: hearts ----

		/// <summary>PK_CM_GIVE_HEART_FRIEND → PK_MC_GIVE_HEART_FRIEND: the player leaves a heart in the
		/// friend's cafe: the hearts left there today and the player's heart points come back.</summary>
		[Handles(eProtocol.CM_GIVE_HEART_FRIEND)]
		void GiveHeartFriend(Request _rq)
		{
			Account me = Me(_rq);
			int friendKey = _rq.Int();
			int npcKey = _rq.Int();
			byte npcCount = _rq.Byte();
			Account friend = World.Find(friendKey);
			int r = me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : World.GiveHeart(me, friend, Now);
			Send(new Answer((int)eProtocol.MC_GIVE_HEART_FRIEND).Byte(r).Int(friendKey).Int(npcKey)
				.Byte(me == null || friend == null ? 0 : World.HeartsGiven(me, friend, Now)).Int(me == null ? 0 : me.m_Heart));
		}

		/// <summary>PK_CM_LOAD_HEART_FROM_FRIEND → PK_MC_LOAD_HEART_FROM_FRIEND: a page of the hearts friends
		/// left in the player's cafe (key, friend, the friend's picture flag).</summary>
		[Handles(eProtocol.CM_LOAD_HEART_FROM_FRIEND)]
		void LoadHeartFromFriend(Request _rq)
		{
			Account me = Me(_rq);
			byte page = _rq.Byte();
			List<Heart> l = Page(me == null ? new List<Heart>() : me.m_HeartsLeft, page, HeartPage);
			Answer an = new Answer((int)eProtocol.MC_LOAD_HEART_FROM_FRIEND).Byte(me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : 1).Byte(page).Byte(l.Count);
			for (int i = 0; i < HeartPage; i++)
			{
				if (i < l.Count) an.Int(l[i].m_Key).Int(l[i].m_From).Byte(PictureOf(l[i].m_From));
				else an.Zeros(9);
			}
			Send(an.Zeros(HeartPage));
		}

		/// <summary>PK_CM_GET_HEART_FROM_FRIEND → PK_MC_GET_HEART_FROM_FRIEND: the player collects a heart a
		/// friend left; its heart points come back.</summary>
		[Handles(eProtocol.CM_GET_HEART_FROM_FRIEND)]
		void GetHeartFromFriend(Request _rq)
		{
			Account me = Me(_rq);
			int heartKey = _rq.Int();
			int friendKey = _rq.Int();
			int npcKey = _rq.Int();
			int r = me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : World.GetHeart(me, heartKey, Now);
			Send(new Answer((int)eProtocol.MC_GET_HEART_FROM_FRIEND).Byte(r).Int(heartKey).Int(friendKey).Int(npcKey).Int(me == null ? 0 : me.m_Heart));
		}

		// ---- job 55: roses and rankings ----

		/// <summary>PK_CM_GIVE_ROSE → PK_MC_GIVE_ROSE: the player gives a rose item to the friend whose cafe
		/// it visits; its currencies and both rose counts come back; the friend hears of it when it plays
		/// now.</summary>
		[Handles(eProtocol.CM_GIVE_ROSE)]
		void GiveRose(Request _rq)
		{
			Account me = Me(_rq);
			int friendKey = _rq.Int();
			int itemId = _rq.Int();
			Account friend = World.Find(friendKey);
			string[] item = World.m_Tables.Row("rose_item_attribute", itemId);
			bool free = item != null && Tables.Col(item, 1) == (int)D_rose_item_attribute.BuyType.Free;
			int r = me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : World.GiveRose(me, friend, item, Now, m_Server.Push);
			Answer an = new Answer((int)eProtocol.MC_GIVE_ROSE).Byte(r).Int(friendKey).Int(itemId).Byte(free ? 1 : 0)
				.Byte(me == null || World.FreeRoseGiven(me, Now) ? 0 : 1);
			an.Int(me == null ? 0 : me.m_Coin).Int(me == null ? 0 : me.m_Candy).Int(me == null ? 0 : me.m_Heart).Int(me == null ? 0 : me.m_Powder);
			Send(an.Int(friend == null ? 0 : friend.m_RoseCount).Int(me == null ? 0 : me.m_RoseCount));
		}

		/// <summary>The accounts in ranking order, one page of them, and the first place on that page.</summary>
		static List<Account> RankPageOf(List<Account> _All, byte _Page, out int _First)
		{
			_First = Math.Max(0, _Page - 1) * RankPage + 1;
			return Page(_All, _Page, RankPage);
		}

		List<Account> ByExp()
		{
			List<Account> l = new List<Account>(World.Accounts);
			l.Sort((x, y) => x.m_Exp != y.m_Exp ? y.m_Exp.CompareTo(x.m_Exp) : x.m_UKey.CompareTo(y.m_UKey));
			return l;
		}

		List<Account> BySocialPoint()
		{
			List<Account> l = new List<Account>(World.Accounts);
			l.Sort((x, y) => World.SocialPoint(x) != World.SocialPoint(y) ? World.SocialPoint(y).CompareTo(World.SocialPoint(x)) : x.m_UKey.CompareTo(y.m_UKey));
			return l;
		}

		/// <summary>The player and its friends, ranked by _Value.</summary>
		List<Account> FriendsBy(Account _Me, Func<Account, int> _Value)
		{
			List<Account> l = _Me == null ? new List<Account>() : World.Supported(_Me);
			if (_Me != null) l.Add(_Me);
			l.Sort((x, y) => _Value(x) != _Value(y) ? _Value(y).CompareTo(_Value(x)) : x.m_UKey.CompareTo(y.m_UKey));
			return l;
		}

		/// <summary>PK_CM_LOAD_ROSE_RANKING → PK_MC_LOAD_ROSE_RANKING: a page of the month's rose ranking.</summary>
		[Handles(eProtocol.CM_LOAD_ROSE_RANKING)]
		void LoadRoseRanking(Request _rq)
		{
			_rq.UserIndex();
			byte page = _rq.Byte();
			World.RollRoseMonth(Now);
			int first;
			List<Account> l = RankPageOf(World.RoseRanking(), page, out first);
			Answer an = new Answer((int)eProtocol.MC_LOAD_ROSE_RANKING).Byte(1).Byte(page).Byte(l.Count);
			for (int i = 0; i < RankPage; i++)
			{
				if (i < l.Count) an.Int(first + i).Int(l[i].m_UKey).Str(l[i].m_Nick, 13).Byte(l[i].m_PictureFlag).Byte(0).Int(l[i].m_MonthRoses);
				else an.Zeros(40);
			}
			Send(an);
		}

		/// <summary>PK_CM_LOAD_EXP_RANKING → PK_MC_LOAD_EXP_RANKING: a page of all players by exp.</summary>
		[Handles(eProtocol.CM_LOAD_EXP_RANKING)]
		void LoadExpRanking(Request _rq)
		{
			_rq.UserIndex();
			byte page = _rq.Byte();
			int first;
			List<Account> l = RankPageOf(ByExp(), page, out first);
			Answer an = new Answer((int)eProtocol.MC_LOAD_EXP_RANKING).Byte(1).Byte(page).Byte(l.Count);
			for (int i = 0; i < RankPage; i++)
			{
				if (i < l.Count) an.Int(first + i).Int(l[i].m_UKey).Str(l[i].m_Nick, 13).Byte(World.Level(l[i])).Int(l[i].m_Exp).Byte(l[i].m_PictureFlag).Byte(0);
				else an.Zeros(41);
			}
			Send(an);
		}

		/// <summary>PK_CM_LOAD_MY_EXP_RANK → PK_MC_LOAD_MY_EXP_RANK: the player's place by exp.</summary>
		[Handles(eProtocol.CM_LOAD_MY_EXP_RANK)]
		void LoadMyExpRank(Request _rq)
		{
			Account me = Me(_rq);
			Send(new Answer((int)eProtocol.MC_LOAD_MY_EXP_RANK).Byte(me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : 1).Int(ByExp().IndexOf(me) + 1));
		}

		/// <summary>PK_CM_LOAD_SOCIALPOINT_RANKING → PK_MC_LOAD_SOCIALPOINT_RANKING: a page of all players by
		/// the support points their friends gave them.</summary>
		[Handles(eProtocol.CM_LOAD_SOCIALPOINT_RANKING)]
		void LoadSocialPointRanking(Request _rq)
		{
			_rq.UserIndex();
			byte page = _rq.Byte();
			int first;
			List<Account> l = RankPageOf(BySocialPoint(), page, out first);
			Answer an = new Answer((int)eProtocol.MC_LOAD_SOCIALPOINT_RANKING).Byte(1).Byte(page).Byte(l.Count);
			for (int i = 0; i < RankPage; i++)
			{
				if (i < l.Count) an.Int(first + i).Int(l[i].m_UKey).Str(l[i].m_Nick, 13).Byte(World.Level(l[i])).Int(World.SocialPoint(l[i])).Byte(l[i].m_PictureFlag).Byte(0);
				else an.Zeros(41);
			}
			Send(an);
		}

		/// <summary>PK_CM_LOAD_MY_SOCIALPOINT_RANK → PK_MC_LOAD_MY_SOCIALPOINT_RANK: the player's place and
		/// points.</summary>
		[Handles(eProtocol.CM_LOAD_MY_SOCIALPOINT_RANK)]
		void LoadMySocialPointRank(Request _rq)
		{
			Account me = Me(_rq);
			Send(new Answer((int)eProtocol.MC_LOAD_MY_SOCIALPOINT_RANK).Byte(me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : 1)
				.Int(BySocialPoint().IndexOf(me) + 1).Int(me == null ? 0 : World.SocialPoint(me)));
		}

		/// <summary>One row of a friend ranking: key, nickname, relation, level, value, picture flags.</summary>
		static void FriendRankRow(Answer _an, Account _Me, Account _a, int _Value, World _w)
		{
			_an.Int(_a.m_UKey).Str(_a.m_Nick, 13).Byte(_a == _Me ? 0 : World.Relation(_Me, _a)).Byte(_w.Level(_a)).Int(_Value).Byte(_a.m_PictureFlag).Byte(0);
		}

		/// <summary>PK_CM_LOAD_FRIEND_ROSERANK → PK_MC_LOAD_FRIEND_ROSERANK: a page of the player and its
		/// friends by the month's roses.</summary>
		[Handles(eProtocol.CM_LOAD_FRIEND_ROSERANK)]
		void LoadFriendRoseRank(Request _rq)
		{
			World.RollRoseMonth(Now);
			SendFriendRankPage(_rq, eProtocol.MC_LOAD_FRIEND_ROSERANK, a => a.m_MonthRoses, true);
		}

		/// <summary>PK_CM_LOAD_FRIEND_EXPRANK → PK_MC_LOAD_FRIEND_EXPRANK: a page of the player and its
		/// friends by exp.</summary>
		[Handles(eProtocol.CM_LOAD_FRIEND_EXPRANK)]
		void LoadFriendExpRank(Request _rq)
		{
			SendFriendRankPage(_rq, eProtocol.MC_LOAD_FRIEND_EXPRANK, a => a.m_Exp, false);
		}

		/// <summary>PK_CM_LOAD_FRIEND_SOCIALPOINT_RANK → PK_MC_LOAD_FRIEND_SOCIALPOINT_RANK: a page of the
		/// player and its friends by support points.</summary>
		[Handles(eProtocol.CM_LOAD_FRIEND_SOCIALPOINT_RANK)]
		void LoadFriendSocialPointRank(Request _rq)
		{
			SendFriendRankPage(_rq, eProtocol.MC_LOAD_FRIEND_SOCIALPOINT_RANK, World.SocialPoint, false);
		}

		/// <summary>The requested page of the player and its friends ranked by _Value: result, page, count (and
		/// a zero byte where the answer has one after it), then RankPage rows, the empty ones zeros.</summary>
		void SendFriendRankPage(Request _rq, eProtocol _Answer, Func<Account, int> _Value, bool _ByteAfterCount)
		{
			Account me = Me(_rq);
			byte page = _rq.Byte();
			List<Account> l = Page(FriendsBy(me, _Value), page, RankPage);
			Answer an = new Answer((int)_Answer).Byte(me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : 1).Byte(page).Byte(l.Count);
			if (_ByteAfterCount) an.Byte(0);
			for (int i = 0; i < RankPage; i++)
			{
				if (i < l.Count) FriendRankRow(an, me, l[i], _Value(l[i]), World);
				else an.Zeros(38);
			}
			Send(an);
		}

		/// <summary>PK_CM_LOAD_ROSE_REWARD_ABLE → PK_MC_LOAD_ROSE_REWARD_ABLE: the player's place this month,
		/// last month's place and roses, and whether last month's reward waits.</summary>
		[Handles(eProtocol.CM_LOAD_ROSE_REWARD_ABLE)]
		void LoadRoseRewardAble(Request _rq)
		{
			Account me = Me(_rq);
			World.RollRoseMonth(Now);
			Answer an = new Answer((int)eProtocol.MC_LOAD_ROSE_REWARD_ABLE).Byte(me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : 1);
			if (me == null) an.Zeros(13);
			else an.Int(World.RoseRanking().IndexOf(me) + 1).Int(me.m_LastMonthRank).Int(me.m_LastMonthRoses).Byte(me.m_RoseRewardReady ? 1 : 0);
			Send(an);
		}

		/// <summary>PK_CM_REWARD_ROSE_ITEM → PK_MC_REWARD_ROSE_ITEM: last month's rose reward is paid once;
		/// the new totals and the reward items (put in the warehouse) come back.</summary>
		[Handles(eProtocol.CM_REWARD_ROSE_ITEM)]
		void RewardRoseItem(Request _rq)
		{
			Account me = Me(_rq);
			List<int> items = new List<int>();
			int r = me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : World.ClaimRoseReward(me, items, Now);
			Answer an = new Answer((int)eProtocol.MC_REWARD_ROSE_ITEM).Byte(r);
			an.Int(me == null ? 0 : me.m_Coin).Int(me == null ? 0 : me.m_Candy).Int(me == null ? 0 : me.m_Powder).Int(me == null ? 0 : me.m_Heart);
			Send(an.Int(items.Count > 0 ? items[0] : 0).Int(items.Count > 1 ? items[1] : 0));
		}

		// ---- job 56: guestbook ----

		/// <summary>PK_CM_LOAD_GUESTBOOK → PK_MC_LOAD_GUESTBOOK: a page of the viewed cafe's guestbook (or,
		/// with the rose flag, of the roses given to it), newest first.</summary>
		[Handles(eProtocol.CM_LOAD_GUESTBOOK)]
		void LoadGuestBook(Request _rq)
		{
			_rq.UserIndex();
			int viewKey = _rq.Int();
			byte page = _rq.Byte();
			byte roseFlag = _rq.Byte();
			Account owner = World.Find(viewKey);
			List<GuestBookLine> all = owner == null ? new List<GuestBookLine>() : new List<GuestBookLine>(roseFlag == 1 ? owner.m_RoseBook : owner.m_GuestBook);
			all.Reverse();
			List<GuestBookLine> l = Page(all, page, GuestBookPage);
			Answer an = new Answer((int)eProtocol.MC_LOAD_GUESTBOOK).Byte(owner == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Int(viewKey).Byte(page).Byte(roseFlag).Byte(l.Count);
			for (int i = 0; i < GuestBookPage; i++)
			{
				Account from = i < l.Count ? World.Find(l[i].m_From) : null;
				if (i >= l.Count)
				{
					an.Zeros(288);
					continue;
				}
				an.Int(l[i].m_Key).Int(l[i].m_From).Str(from == null ? string.Empty : from.m_Nick, 13).Byte(PictureOf(l[i].m_From)).Str(l[i].m_Text, 121);
				an.Byte(0).Byte(0).Long(l[i].m_Time).Byte(from == null ? 0 : World.Level(from));
			}
			Send(an);
		}

		/// <summary>PK_CM_SEND_GUESTBOOK → PK_MC_SEND_GUESTBOOK: a line in the guestbook of the viewed cafe.</summary>
		[Handles(eProtocol.CM_SEND_GUESTBOOK)]
		void SendGuestBook(Request _rq)
		{
			Account me = Me(_rq);
			int ownerKey = _rq.Int();
			byte sendType = _rq.Byte();
			string text = _rq.Str(121);
			int r = me == null ? (int)PACKET.eAnsCode.INVALID_USER_KEY : World.WriteGuestBook(me, World.Find(ownerKey), text, Now);
			Send(new Answer((int)eProtocol.MC_SEND_GUESTBOOK).Byte(r));
		}

		/// <summary>PK_CM_DELETE_GUESTBOOK → PK_MC_DELETE_GUESTBOOK: the owner deletes a line of its guestbook.</summary>
		[Handles(eProtocol.CM_DELETE_GUESTBOOK)]
		void DeleteGuestBook(Request _rq)
		{
			Account me = Me(_rq);
			int key = _rq.Int();
			byte confirm = _rq.Byte();
			int n = me == null ? 0 : me.m_GuestBook.RemoveAll(g => g.m_Key == key);
			Send(new Answer((int)eProtocol.MC_DELETE_GUESTBOOK).Byte(n > 0 ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Int(key).Byte(confirm));
		}
	}
}
