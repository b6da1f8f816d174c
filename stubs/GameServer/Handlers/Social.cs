// Stand-in for the game server's social answers (game server): visits, friends (find, suggest, add,
// delete), profiles, letters, the public board and the gift boxes, and the news pushed to a player
// who is online.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Session
	{
		const int LetterPage = 10;
		const int GiftPage = 10;
		const int SearchPage = 8;
		const int RandomSlots = 6;
		const int BoardPage = (int)eCommentLoadCount.Default;

		/// <summary>The account as an answer names a friend: nickname, push id and COptionFlag (its push
		/// options and whether it plays now); blanks for none.</summary>
		Answer FriendInfo(Answer _an, Account _a)
		{
			if (_a == null) return _an.Str(string.Empty, 13).Str(string.Empty, 64).Zeros(8);
			COptionFlag o = _a.m_Option;
			return _an.Str(_a.m_Nick, 13).Str(_a.GcmId, 64).Byte(o.m_byCoop_Request).Byte(o.m_byCoop_Reward).Byte(o.m_byMepa_Request).Byte(o.m_byNew_Gift).Byte(o.m_byNew_Msg)
				.Byte(o.m_byAdd_Me).Byte(m_Server.IsPlaying(_a.m_UKey) ? 1 : 0).Byte(o.m_byShow_Picture_Flag);
		}

		static bool IsBlank(string _s)
		{
			return _s.Trim().Length == 0;
		}

		/// <summary>PK_CM_MOVE_FRIEND_GLOVE → PK_MC_MOVE_FRIEND_GLOVE: a visit to another cafe, and the
		/// support point the visitor now has with that friend.</summary>
		[Handles(eProtocol.CM_MOVE_FRIEND_GLOVE)]
		void MoveFriendGlove(Request _rq)
		{
			Account me = Me(_rq);
			int key = _rq.Int();
			Account f = World.Find(key);
			Answer an = new Answer((int)eProtocol.MC_MOVE_FRIEND_GLOVE);
			if (me == null || f == null || f == me)
			{
				Send(an.Byte(f == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.INVALID_PACKET).Int(key).Int(0));
				return;
			}
			Send(an.Byte(1).Int(key).Int(World.Visit(me, f, Now)));
		}

		/// <summary>PK_CM_LOAD_FRIEND_BASEINFO → PK_MC_LOAD_FRIEND_BASEINFO: a user's name, level and photo
		/// flag, with the object and the purpose of the request echoed.</summary>
		[Handles(eProtocol.CM_LOAD_FRIEND_BASEINFO)]
		void LoadFriendBaseInfo(Request _rq)
		{
			_rq.UserIndex();
			int key = _rq.Int();
			int obj = _rq.Int();
			byte flag = _rq.Byte();
			Account f = World.Find(key);
			Answer an = new Answer((int)eProtocol.MC_LOAD_FRIEND_BASEINFO).Byte(f == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Int(key).Int(obj).Byte(flag);
			Send(an.Str(f == null ? string.Empty : f.m_Nick, 13).Byte(f == null ? 0 : World.Level(f)).Byte(f == null ? 0 : f.m_PictureFlag));
		}

		/// <summary>PK_CM_ACTION_FRIEND → PK_MC_ACTION_FRIEND: add (1) or delete (3) a friend. The answer's
		/// state is 1 for a one-way friend, 2 when the other had added this player too, 3 after a delete; a
		/// full list (150) is refused.</summary>
		[Handles(eProtocol.CM_ACTION_FRIEND)]
		void ActionFriend(Request _rq)
		{
			Account me = Me(_rq);
			byte action = _rq.Byte();
			_rq.Str(13);
			int key = _rq.Int();
			Account f = World.Find(key);
			byte result = 1;
			byte state = 0;
			if (me == null || f == null)
				result = (byte)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER;
			else if (f == me || (action != 1 && action != 3) || (action == 3 && !me.m_Friends.Contains(key)))
				result = (byte)PACKET.eAnsCode.INVALID_PACKET;
			else if (action == 1 && !me.m_Friends.Contains(key) && me.m_Friends.Count >= World.MaxFriends)
				result = (byte)PACKET.eAnsCode.eFAIL_MAX_CNT;
			else if (action == 1)
			{
				if (!me.m_Friends.Contains(key)) me.m_Friends.Add(key);
				state = World.Relation(me, f);
			}
			else
			{
				me.m_Friends.Remove(key);
				me.m_Support.Remove(key);
				state = 3;
			}
			Answer an = new Answer((int)eProtocol.MC_ACTION_FRIEND).Byte(result).Byte(state).Int(key);
			if (result != 1)
			{
				Send(an.Str(string.Empty, 13).Str(string.Empty, 64).Zeros(8).Long(0));
				return;
			}
			Send(FriendInfo(an, f).Long(0));
		}

		/// <summary>PK_CM_SEARCH_FRIEND_ID → PK_MC_SEARCH_FRIEND_ID, one answer per user whose name holds
		/// the text (a page of eight); a page that is not full ends with an empty record (key 0), and the
		/// last answer carries the finish flag.</summary>
		[Handles(eProtocol.CM_SEARCH_FRIEND_ID)]
		void SearchFriendId(Request _rq)
		{
			Account me = Me(_rq);
			byte page = _rq.Byte();
			string text = _rq.Str(13).Trim();
			List<Account> found = new List<Account>();
			if (me != null && text.Length >= 2)
				foreach (Account a in World.Accounts)
					if (a != me && a.m_Nick.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) found.Add(a);
			found.Sort((x, y) => x.m_UKey.CompareTo(y.m_UKey));
			List<Account> slice = Page(found, page, SearchPage);
			for (int i = 0; i < slice.Count; i++)
			{
				bool last = i == slice.Count - 1 && slice.Count == SearchPage;
				Send(new Answer((int)eProtocol.MC_SEARCH_FRIEND_ID).Byte(1).Byte(last ? 1 : 0).Byte(page)
					.Int(slice[i].m_UKey).Str(slice[i].m_Nick, 13).Byte(slice[i].m_PictureFlag).Byte(slice[i].m_Option.m_byShow_Picture_Flag));
			}
			if (slice.Count < SearchPage)
				Send(new Answer((int)eProtocol.MC_SEARCH_FRIEND_ID).Byte(1).Byte(1).Byte(page).Int(0).Str(string.Empty, 13).Byte(0).Byte(0));
		}

		/// <summary>PK_CM_RECOMMEND_FRIEND → PK_MC_RECOMMEND_FRIEND: up to six players the asker has not
		/// added, near its level. Flag 0 shows the day's current set, flag 1 asks for a new one, at most
		/// four times a day (then OVER_COUNT).</summary>
		[Handles(eProtocol.CM_RECOMMEND_FRIEND)]
		void RecommendFriend(Request _rq)
		{
			Account me = Me(_rq);
			byte level = _rq.Byte();
			byte flag = _rq.Byte();
			Answer an = new Answer((int)eProtocol.MC_RECOMMEND_FRIEND);
			byte count = me == null ? (byte)0 : World.RandomCount(me, Now);
			if (me == null || (flag == 1 && count >= World.MaxRandom))
			{
				Send(an.Byte(me == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.OVER_COUNT).Short(0).Byte(count).Zeros(RandomSlots * 32 + RandomSlots));
				return;
			}
			if (flag == 1) count = ++me.m_RandomCount;
			List<Account> l = World.Suggestions(me, level, count, RandomSlots);
			an.Byte(1).Short(l.Count).Byte(count);
			for (int i = 0; i < RandomSlots; i++)
			{
				if (i < l.Count) an.Int(l[i].m_UKey).Byte(World.Level(l[i])).Str(l[i].m_Nick, 13).Byte(l[i].m_PictureFlag);
				else an.Zeros(32);
			}
			for (int i = 0; i < RandomSlots; i++) an.Byte(i < l.Count ? l[i].m_Option.m_byShow_Picture_Flag : 0);
			Send(an);
		}

		/// <summary>PK_CM_LOAD_FRIENDCOUNT_INFO → PK_MC_LOAD_FRIENDCOUNT_INFO: a user's social points, fans
		/// and the friends it supports.</summary>
		[Handles(eProtocol.CM_LOAD_FRIENDCOUNT_INFO)]
		void LoadFriendCountInfo(Request _rq)
		{
			_rq.UserIndex();
			int key = (int)_rq.Long();
			Account v = World.Find(key);
			Answer an = new Answer((int)eProtocol.MC_LOAD_FRIENDCOUNT_INFO);
			if (v == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.INVALID_USER_KEY).Int(key).Int(0).Short(0).Short(0));
				return;
			}
			Send(an.Byte(1).Int(key).Int(World.SocialPoint(v)).Short(World.Fans(v).Count).Short(v.m_Friends.Count));
		}

		/// <summary>PK_CM_LOAD_INTRODUCE_INFO → PK_MC_LOAD_INTRODUCE_INFO: a user's profile, its relation to
		/// the asker (eFriendState, 0 for none) and its visits.</summary>
		[Handles(eProtocol.CM_LOAD_INTRDUCE_INFO)]
		void LoadIntroduceInfo(Request _rq)
		{
			Account me = Me(_rq);
			int key = _rq.Int();
			Account v = World.Find(key);
			Answer an = new Answer((int)eProtocol.MC_LOAD_INTRDUCE_INFO);
			if (me == null || v == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.INVALID_USER_KEY).Int(key).Zeros(3).Str(string.Empty, 13).Byte(0).Str(string.Empty, 121).Zeros(14));
				return;
			}
			World.RollVisitDay(v, Now);
			an.Byte(1).Int(key).Byte(World.Level(v)).Byte(v.m_Sex).Byte(v.m_Age).Str(v.m_Nick, 13).Byte(v.m_PictureFlag).Str(v.m_Introduce, 121);
			Send(an.Byte(v == me ? 0 : World.Relation(me, v)).Int(v.m_VisitYesterday).Int(v.m_VisitToday).Int(v.m_VisitTotal).Byte(v.m_Option.m_byShow_Picture_Flag));
		}

		/// <summary>PK_CM_SET_MYINTRODUCE → PK_MC_SET_MYINTRODUCE: the profile text (at most 120 characters).</summary>
		[Handles(eProtocol.CM_SET_MYINTRODUCE)]
		void SetMyIntroduce(Request _rq)
		{
			Account me = Me(_rq);
			string text = _rq.Str(121);
			bool ok = me != null && text.Length <= World.MaxText;
			if (ok) me.m_Introduce = text;
			Send(new Answer((int)eProtocol.MC_SET_MYINTRODUCE).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET));
		}

		/// <summary>PK_CM_SET_MYPICTURE → PK_MC_SET_MYPICTURE: the photo was uploaded (1) or taken off (0).</summary>
		[Handles(eProtocol.CM_SET_MYPICTURE)]
		void SetMyPicture(Request _rq)
		{
			Account me = Me(_rq);
			byte flag = _rq.Byte();
			bool ok = me != null && flag <= 1;
			if (ok) me.m_PictureFlag = flag;
			Send(new Answer((int)eProtocol.MC_SET_MYPICTURE).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Byte(flag));
		}

		/// <summary>PK_CM_LOAD_MESSAGE → PK_MC_LOAD_MESSAGE, one answer per letter of the page (ten,
		/// newest first): type 0 received (from the sender), 1 sent (to the receiver). A page that is not
		/// full ends with an empty record (key 0); the last answer carries the finish flag. The received
		/// letters shown are seen from then on.</summary>
		[Handles(eProtocol.CM_LOAD_MESSAGE)]
		void LoadMessage(Request _rq)
		{
			Account me = Me(_rq);
			byte page = _rq.Byte();
			List<Letter> slice = me == null ? new List<Letter>() : Page(World.LettersOf(me), page, LetterPage);
			for (int i = 0; i < slice.Count; i++)
			{
				Letter m = slice[i];
				bool received = m.m_To == me.m_UKey;
				Account other = World.Find(received ? m.m_From : m.m_To);
				bool last = i == slice.Count - 1 && slice.Count == LetterPage;
				Send(new Answer((int)eProtocol.MC_LOAD_MESSAGE).Byte(1).Byte(page).Byte(last ? 1 : 0).Int(m.m_Key).Int(other.m_UKey)
					.Str(other.m_Nick, 13).Byte(other.m_PictureFlag).Str(m.m_Text, 121).Long(m.m_Time)
					.Byte(received ? 0 : 1).Byte(received && m.m_Unread ? 1 : 0).Byte(other.m_Option.m_byShow_Picture_Flag));
				if (received) m.m_Unread = false;
			}
			if (slice.Count < LetterPage)
				Send(new Answer((int)eProtocol.MC_LOAD_MESSAGE).Byte(1).Byte(page).Byte(1).Int(0).Int(0).Str(string.Empty, 13).Byte(0)
					.Str(string.Empty, 121).Long(0).Byte(0).Byte(0).Byte(0));
		}

		/// <summary>PK_CM_SEND_MESSAGE → PK_MC_SEND_MESSAGE: a letter to another player (an empty one is
		/// refused), with the receiver's push id and options for the game's push; a receiver who plays
		/// now gets the news at once.</summary>
		[Handles(eProtocol.CM_SEND_MESSAGE)]
		void SendMessage(Request _rq)
		{
			Account me = Me(_rq);
			int key = _rq.Int();
			string text = _rq.Str(121);
			Account f = World.Find(key);
			Answer an = new Answer((int)eProtocol.MC_SEND_MESSAGE);
			if (me == null || f == null || f == me || IsBlank(text))
			{
				Send(an.Byte(f == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.INVALID_PACKET).Int(key)
					.Str(string.Empty, 13).Str(string.Empty, 64).Zeros(8).Long(0));
				return;
			}
			Send(FriendInfo(an.Byte(1).Int(key), f).Long(0));
			m_Server.SendLetter(me, f, text);
		}

		/// <summary>PK_CM_CONFIRM_MESSAGE → PK_MC_CONFIRM_MESSAGE: flag 1 deletes the letter from the
		/// player's own box, 0 marks it seen.</summary>
		[Handles(eProtocol.CM_CONFIRM_MESSAGE)]
		void ConfirmMessage(Request _rq)
		{
			Account me = Me(_rq);
			int key = _rq.Int();
			byte flag = _rq.Byte();
			Letter m = me == null ? null : World.LettersOf(me).Find(x => x.m_Key == key);
			if (m != null && flag == 1)
			{
				if (m.m_To == me.m_UKey) m.m_ToDeleted = true;
				if (m.m_From == me.m_UKey) m.m_FromDeleted = true;
			}
			else if (m != null && m.m_To == me.m_UKey)
				m.m_Unread = false;
			Send(new Answer((int)eProtocol.MC_CONFIRM_MESSAGE).Byte(m == null || flag > 1 ? (int)PACKET.eAnsCode.INVALID_PACKET : 1).Int(key).Byte(flag));
		}

		/// <summary>PK_CM_LOAD_COMMENT → PK_MC_LOAD_COMMENT: a page of five lines of the board of one
		/// language (255: all), newest first.</summary>
		[Handles(eProtocol.CM_LOAD_COMMENT)]
		void LoadComment(Request _rq)
		{
			_rq.UserIndex();
			byte page = _rq.Byte();
			byte language = _rq.Byte();
			List<Comment> slice = Page(World.Board(language), page, BoardPage);
			Answer an = new Answer((int)eProtocol.MC_LOAD_COMMENT).Byte(1).Byte(page).Byte(slice.Count);
			for (int i = 0; i < BoardPage; i++)
			{
				Comment c = i < slice.Count ? slice[i] : null;
				Account a = c == null ? null : World.Find(c.m_From);
				if (a == null)
				{
					an.Int(0).Int(0).Str(string.Empty, 13).Byte(0).Str(string.Empty, 121).Long(0).Byte(0).Byte(0);
					continue;
				}
				an.Int(c.m_Key).Int(a.m_UKey).Str(a.m_Nick, 13).Byte(a.m_PictureFlag).Str(c.m_Text, 121).Long(c.m_Time).Byte(a.m_Option.m_byShow_Picture_Flag).Byte(World.Level(a));
			}
			Send(an.Byte(language));
		}

		/// <summary>PK_CM_SEND_COMMENT → PK_MC_SEND_COMMENT: a line on the board of a language (255: the
		/// board of all); an empty line is refused.</summary>
		[Handles(eProtocol.CM_SEND_COMMENT)]
		void SendComment(Request _rq)
		{
			Account me = Me(_rq);
			string text = _rq.Str(121);
			byte language = _rq.Byte();
			bool ok = me != null && !IsBlank(text) && (language == 255 || Enum.IsDefined(typeof(eLanguage), (int)language));
			if (ok) World.AddComment(me, text, language, Now);
			Send(new Answer((int)eProtocol.MC_SEND_COMMENT).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Byte(language));
		}

		/// <summary>PK_CM_LOAD_GIFT → PK_MC_LOAD_GIFT, one answer per gift of the page (ten, newest first);
		/// the accept flag is 1 while the gift can still be taken. A page that is not full ends with an
		/// empty record (key 0); the last answer carries the finish flag. The gifts shown are seen.</summary>
		[Handles(eProtocol.CM_LOAD_GIFT)]
		void LoadGift(Request _rq)
		{
			Account me = Me(_rq);
			byte page = _rq.Byte();
			List<Gift> slice = me == null ? new List<Gift>() : Page(World.GiftsOf(me), page, GiftPage);
			for (int i = 0; i < slice.Count; i++)
			{
				Gift g = slice[i];
				Account from = World.Find(g.m_From);
				bool last = i == slice.Count - 1 && slice.Count == GiftPage;
				Send(new Answer((int)eProtocol.MC_LOAD_GIFT).Byte(1).Byte(0).Byte(page).Byte(last ? 1 : 0).Int(g.m_Key).Int(from.m_UKey)
					.Str(from.m_Nick, 13).Byte(from.m_PictureFlag).Int(g.m_Product).Str(g.m_Text, 121).Long(g.m_Time)
					.Byte(g.m_Received ? 0 : 1).Byte(g.m_Unread ? 1 : 0).Byte(from.m_Option.m_byShow_Picture_Flag));
				g.m_Unread = false;
			}
			if (slice.Count < GiftPage)
				Send(new Answer((int)eProtocol.MC_LOAD_GIFT).Byte(1).Byte(0).Byte(page).Byte(1).Int(0).Int(0).Str(string.Empty, 13).Byte(0)
					.Int(0).Str(string.Empty, 121).Long(0).Byte(0).Byte(0).Byte(0));
		}

		/// <summary>PK_CM_CONFIRM_GIFT → PK_MC_CONFIRM_GIFT: flag 0 marks the gift seen, 1 deletes it (only
		/// once it was taken, as the gift box offers).</summary>
		[Handles(eProtocol.CM_CONFIRM_GIFT)]
		void ConfirmGift(Request _rq)
		{
			Account me = Me(_rq);
			int key = _rq.Int();
			byte flag = _rq.Byte();
			Gift g = me == null ? null : World.GiftsOf(me).Find(x => x.m_Key == key);
			bool ok = g != null && (flag == 0 || (flag == 1 && g.m_Received));
			if (ok && flag == 0) g.m_Unread = false;
			if (ok && flag == 1) World.m_Gifts.Remove(g);
			Send(new Answer((int)eProtocol.MC_CONFIRM_GIFT).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Int(key).Byte(flag));
		}

		/// <summary>A paid gift goes out (once the payment of a gift purchase is verified): the product goes
		/// into the friend's gift box with the buyer's message, and the buyer gets PK_MC_SEND_GIFT with the
		/// friend's push id and options, for the game's push to the friend.</summary>
		public void SendPaidGift(Account _From, int _FriendKey, int _Product, string _Text)
		{
			Account f = World.Find(_FriendKey);
			Answer an = new Answer((int)eProtocol.MC_SEND_GIFT);
			if (f == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Int(_Product).Int(_FriendKey).Str(string.Empty, 13).Str(string.Empty, 64).Zeros(8).Long(0));
				return;
			}
			m_Server.SendGift(_From, f, _Product, _Text);
			Send(FriendInfo(an.Byte(1).Int(_Product).Int(_FriendKey), f).Long(0));
		}

		/// <summary>PK_CM_RECEIVE_GIFT → PK_MC_RECEIVE_GIFT: the gift's coin or candy (item_c_attribute of the
		/// shop product) goes to the player, with the new totals and coop chances.</summary>
		[Handles(eProtocol.CM_RECEIVE_GIFT)]
		void ReceiveGift(Request _rq)
		{
			Account me = Me(_rq);
			int key = _rq.Int();
			int product = _rq.Int();
			byte invenType = _rq.Byte();
			byte scale = _rq.Byte();
			Gift g = me == null ? null : World.GiftsOf(me).Find(x => x.m_Key == key);
			int[] content = g == null ? null : World.m_Tables.GiftContent(g.m_Product);
			byte result = 1;
			if (me == null)
				result = (byte)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER;
			else if (g == null || g.m_Received || g.m_Product != product || content == null)
				result = (byte)PACKET.eAnsCode.INVALID_PACKET;
			else
			{
				if (content[0] == 1) me.m_Coin += content[1];
				else me.m_Candy += content[1];
				g.m_Received = true;
				g.m_Unread = false;
			}
			Answer an = new Answer((int)eProtocol.MC_RECEIVE_GIFT).Byte(result).Int(key).Int(product).Byte(invenType).Int(0).Byte(scale);
			if (me == null)
			{
				Send(an.Zeros(14));
				return;
			}
			Send(an.Int(me.m_Coin).Int(me.m_Candy).Int(me.m_Powder).Short(World.CoopChances(me, Now)));
		}
	}
}
