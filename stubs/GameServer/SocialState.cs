// Stand-in for the game server's social records (game server): friendships and support points,
// visits, profile texts, letters, the public board and the gift boxes, kept in memory with the world.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>A letter from one account to another; each side may delete it from its own box.</summary>
	public class Letter
	{
		public int m_Key;
		public int m_From;
		public int m_To;
		public string m_Text;
		public long m_Time;
		public bool m_Unread = true;		// not yet seen by the receiver
		public bool m_FromDeleted;
		public bool m_ToDeleted;
	}

	/// <summary>A gift in an account's gift box: a shop product another account paid for.</summary>
	public class Gift
	{
		public int m_Key;
		public int m_From;
		public int m_To;
		public int m_Product;
		public string m_Text;
		public long m_Time;
		public bool m_Received;
		public bool m_Unread = true;
	}

	/// <summary>A line on the public board of one language.</summary>
	public class Comment
	{
		public int m_Key;
		public int m_From;
		public string m_Text;
		public byte m_Language;				// eLanguage
		public long m_Time;
	}

	public partial class Account
	{
		/// <summary>The text on the profile (at most 120 characters).</summary>
		public string m_Introduce = string.Empty;
		/// <summary>Support points this account has given to each friend (friend key → points).</summary>
		public readonly Dictionary<int, int> m_Support = new Dictionary<int, int>();
		public int m_VisitToday;
		public int m_VisitYesterday;
		public int m_VisitTotal;
		public long m_VisitDay;				// the day (server time / 86400) m_VisitToday counts
		/// <summary>Random friend suggestions asked for on m_RandomDay (at most MaxRandom a day).</summary>
		public byte m_RandomCount;
		public long m_RandomDay;

		/// <summary>The phone's push registration id, known to the server from the phone.</summary>
		public string GcmId { get { return "gcm-" + m_Udid; } }
	}

	public partial class Server
	{
		/// <summary>The account plays now: a connection joined as it.</summary>
		public bool IsPlaying(int _UKey)
		{
			lock (m_Sessions) return m_Sessions.Exists(s => s.UKey == _UKey);
		}

		/// <summary>PK_MC_NEW_ARRIVE_MESSAGE to the account's connections when it has unseen letters or gifts.</summary>
		public void News(Account _a)
		{
			lock (World)
			{
				bool letter = World.HasNewLetter(_a);
				bool gift = World.HasNewGift(_a);
				if (letter || gift)
					Push(_a.m_UKey, new Answer((int)eProtocol.MC_NEW_ARRIVE_MESSAGE).Byte(1).Byte(letter ? 1 : 0).Byte(gift ? 1 : 0).Byte(0).Byte(0));
			}
		}

		/// <summary>A letter from one player to another; the receiver hears of it at once if it plays now.</summary>
		public Letter SendLetter(Account _From, Account _To, string _Text)
		{
			lock (World)
			{
				Letter m = World.AddLetter(_From, _To, _Text, Now);
				News(_To);
				return m;
			}
		}

		/// <summary>A gift (a shop product) from one player to another, likewise.</summary>
		public Gift SendGift(Account _From, Account _To, int _Product, string _Text)
		{
			lock (World)
			{
				Gift g = World.AddGift(_From, _To, _Product, _Text, Now);
				News(_To);
				return g;
			}
		}
	}

	public partial class Tables
	{
		Dictionary<int, int> m_GiftProduct;
		Dictionary<int, int[]> m_CurrencyItem;

		/// <summary>What a gift of the shop product holds: the currency (item_c_attribute Type: 1 coin,
		/// 2 candy) and the amount; null when the product is no gift (shop IsPresent 0) or holds no currency.</summary>
		public int[] GiftContent(int _Product)
		{
			if (m_GiftProduct == null)
			{
				m_GiftProduct = new Dictionary<int, int>();
				foreach (string[] c in Rows(m_Folder, "shop_new_attribute_en"))
					if (Int(c[12]) == 1) m_GiftProduct[Int(c[0])] = Int(c[4]);
				m_CurrencyItem = new Dictionary<int, int[]>();
				foreach (string[] c in Rows(m_Folder, "item_c_attribute"))
					m_CurrencyItem[Int(c[0])] = new[] { Int(c[1]), Int(c[2]) };
			}
			int item;
			int[] content;
			if (!m_GiftProduct.TryGetValue(_Product, out item) || !m_CurrencyItem.TryGetValue(item, out content)) return null;
			return content[0] == 1 || content[0] == 2 ? content : null;
		}
	}

	public partial class World
	{
		public const int MaxFriends = 150;
		public const int MaxRandom = 4;
		public const int MaxText = 120;

		public readonly List<Letter> m_Letters = new List<Letter>();
		public readonly List<Gift> m_Gifts = new List<Gift>();
		public readonly List<Comment> m_Comments = new List<Comment>();
		int m_NextLetterKey = 1;
		int m_NextGiftKey = 1;
		int m_NextCommentKey = 1;

		/// <summary>_b as _a sees it (eFriendState): 0 none, 1 _a added _b (supports it), 2 both added each
		/// other (buddies), 3 only _b added _a (_b is a fan).</summary>
		public static byte Relation(Account _a, Account _b)
		{
			bool ab = _a.m_Friends.Contains(_b.m_UKey);
			bool ba = _b.m_Friends.Contains(_a.m_UKey);
			return (byte)(ab ? (ba ? eFriendState.Buddy : eFriendState.Support) : (ba ? eFriendState.Fan : 0));
		}

		/// <summary>The accounts _a has added (its friend list, the supported ones).</summary>
		public List<Account> Supported(Account _a)
		{
			List<Account> l = new List<Account>();
			foreach (int k in _a.m_Friends)
			{
				Account f = Find(k);
				if (f != null) l.Add(f);
			}
			return l;
		}

		/// <summary>The accounts that added _a while _a has not added them.</summary>
		public List<Account> Fans(Account _a)
		{
			List<Account> l = new List<Account>();
			foreach (Account x in Accounts)
				if (x != _a && x.m_Friends.Contains(_a.m_UKey) && !_a.m_Friends.Contains(x.m_UKey)) l.Add(x);
			return l;
		}

		public static int SupportPoint(Account _From, Account _To)
		{
			int p;
			return _From.m_Support.TryGetValue(_To.m_UKey, out p) ? p : 0;
		}

		/// <summary>All the support points the other accounts have given _a.</summary>
		public int SocialPoint(Account _a)
		{
			int sum = 0;
			foreach (Account x in Accounts) sum += SupportPoint(x, _a);
			return sum;
		}

		/// <summary>_Visitor comes to _Host's cafe: the host's visit counts (by server day) go up, and a
		/// visit to a friend gives the visitor one more support point with it; the visitor's points.</summary>
		public int Visit(Account _Visitor, Account _Host, long _Now)
		{
			RollVisitDay(_Host, _Now);
			_Host.m_VisitToday++;
			_Host.m_VisitTotal++;
			if (!_Visitor.m_Friends.Contains(_Host.m_UKey)) return SupportPoint(_Visitor, _Host);
			return _Visitor.m_Support[_Host.m_UKey] = SupportPoint(_Visitor, _Host) + 1;
		}

		public static void RollVisitDay(Account _a, long _Now)
		{
			long day = _Now / 86400;
			if (day == _a.m_VisitDay) return;
			_a.m_VisitYesterday = day == _a.m_VisitDay + 1 ? _a.m_VisitToday : 0;
			_a.m_VisitToday = 0;
			_a.m_VisitDay = day;
		}

		/// <summary>Random suggestions asked for today.</summary>
		public static byte RandomCount(Account _a, long _Now)
		{
			if (_a.m_RandomDay != _Now / 86400)
			{
				_a.m_RandomDay = _Now / 86400;
				_a.m_RandomCount = 0;
			}
			return _a.m_RandomCount;
		}

		/// <summary>Up to _Count accounts _a has not added, nearest in level first; each new try starts
		/// further along the list, so a refresh shows others when there are more.</summary>
		public List<Account> Suggestions(Account _a, int _Level, int _Try, int _Count)
		{
			List<Account> l = new List<Account>();
			foreach (Account x in Accounts)
				if (x != _a && !_a.m_Friends.Contains(x.m_UKey)) l.Add(x);
			l.Sort((x, y) =>
			{
				int d = Math.Abs(Level(x) - _Level).CompareTo(Math.Abs(Level(y) - _Level));
				return d != 0 ? d : x.m_UKey.CompareTo(y.m_UKey);
			});
			if (l.Count <= _Count) return l;
			int from = _Try * _Count % l.Count;
			List<Account> r = new List<Account>();
			for (int i = 0; i < _Count; i++) r.Add(l[(from + i) % l.Count]);
			return r;
		}

		public Letter AddLetter(Account _From, Account _To, string _Text, long _Now)
		{
			Letter m = new Letter { m_Key = m_NextLetterKey++, m_From = _From.m_UKey, m_To = _To.m_UKey, m_Text = _Text, m_Time = _Now };
			m_Letters.Add(m);
			return m;
		}

		/// <summary>_a's letter box, newest first: the letters it received and those it sent.</summary>
		public List<Letter> LettersOf(Account _a)
		{
			List<Letter> l = m_Letters.FindAll(m => (m.m_To == _a.m_UKey && !m.m_ToDeleted) || (m.m_From == _a.m_UKey && !m.m_FromDeleted));
			l.Reverse();
			return l;
		}

		public Gift AddGift(Account _From, Account _To, int _Product, string _Text, long _Now)
		{
			Gift g = new Gift { m_Key = m_NextGiftKey++, m_From = _From.m_UKey, m_To = _To.m_UKey, m_Product = _Product, m_Text = _Text, m_Time = _Now };
			m_Gifts.Add(g);
			return g;
		}

		/// <summary>_a's gift box, newest first.</summary>
		public List<Gift> GiftsOf(Account _a)
		{
			List<Gift> l = m_Gifts.FindAll(g => g.m_To == _a.m_UKey);
			l.Reverse();
			return l;
		}

		public Comment AddComment(Account _From, string _Text, byte _Language, long _Now)
		{
			Comment c = new Comment { m_Key = m_NextCommentKey++, m_From = _From.m_UKey, m_Text = _Text, m_Language = _Language, m_Time = _Now };
			m_Comments.Add(c);
			return c;
		}

		/// <summary>The board of one language (255: all of them), newest first.</summary>
		public List<Comment> Board(byte _Language)
		{
			List<Comment> l = m_Comments.FindAll(c => _Language == 255 || c.m_Language == _Language);
			l.Reverse();
			return l;
		}

		/// <summary>A letter _a has not seen yet.</summary>
		public bool HasNewLetter(Account _a)
		{
			return m_Letters.Exists(m => m.m_To == _a.m_UKey && !m.m_ToDeleted && m.m_Unread);
		}

		/// <summary>A gift _a has not seen yet.</summary>
		public bool HasNewGift(Account _a)
		{
			return m_Gifts.Exists(g => g.m_To == _a.m_UKey && g.m_Unread);
		}
	}
}
