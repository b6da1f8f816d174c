// Stand-in for the game server's quest and event records (game server): the five chefs' main quests,
// the time-limited and the social quest, the friends' gift boxes, the daily check, the connect events,
// the mystery letter, the star popup, the platform gifts credited, the buff event and the notice.
using System;
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>A chef's main quest (quest_attribute): its state as the client numbers it (eDefine: 0
	/// given, 1 taken, 2 done, 3 rewarded: the chain goes on from it) and its count.</summary>
	public class QuestSlot
	{
		public int m_Id;
		public byte m_State;
		public int m_Count;
	}

	/// <summary>A main quest with up to three sub-quests, done in time: the time-limited quest
	/// (always_limit_quest / always_quest_list) or the social quest with a friend (social_limit_quest /
	/// social_quest_list). Slot 0 is the main quest.</summary>
	public class QuestSet
	{
		public int m_FriendKey;
		public int[] m_Id = new int[4];
		public byte[] m_State = new byte[4];
		public int[] m_Count = new int[4];
		public long m_ActionTime;
		public long m_EndTime;
		public long m_NextTime;

		public void Clear()
		{
			m_FriendKey = 0;
			for (int i = 0; i < 4; i++)
			{
				m_Id[i] = 0;
				m_State[i] = 0;
				m_Count[i] = 0;
			}
			m_ActionTime = m_EndTime = 0;
		}
	}

	/// <summary>A gift box a friend left in the cafe for a social quest done together (the social main
	/// quest's Friend_Reward).</summary>
	public class GiftBox
	{
		public int m_Key;
		public int m_FriendKey;
		public int m_QuestId;
		public int m_Coin;
		public int m_Candy;
	}

	public partial class Account
	{
		/// <summary>Main quests by chef slot: Chamo 0, Darje 1, Sage 2, Thyme 3, Mate 4.</summary>
		public readonly QuestSlot[] m_Quests = { new QuestSlot(), new QuestSlot(), new QuestSlot(), new QuestSlot(), new QuestSlot() };
		public readonly QuestSet m_LimitQuest = new QuestSet();
		public readonly QuestSet m_SocialQuest = new QuestSet();
		public readonly List<GiftBox> m_GiftBoxes = new List<GiftBox>();
		/// <summary>Days checked in (event_dailycheck_attribute Acc_Day) and the server day of the last.</summary>
		public byte m_DailyCount;
		public long m_DailyDay = -1;
		/// <summary>Connect-event windows paid: day * 10 + window.</summary>
		public readonly HashSet<long> m_ConnectEvents = new HashSet<long>();
		/// <summary>The last level the rate-the-app popup was handled for (PK_CM_UPDATE_STAR_POPUP).</summary>
		public byte m_StarPopup;
		/// <summary>The mystery letter: its state (0 come and unread, 1 read, 2 its friend added, 4 no one
		/// left to suggest), when it came and whom it suggests.</summary>
		public byte m_LetterState;
		public long m_LetterTime;
		public int m_LetterFrom;
		/// <summary>Platform gifts (offerwall) credited, by their sequence number.</summary>
		public readonly HashSet<int> m_PlatformGifts = new HashSet<int>();
	}

	public partial class World
	{
		/// <summary>The buff event running (PK_EVENT_BUFFSYSTEM): type (0: none), rate, end (server time)
		/// and hearts to give. GAME_SERVER_BUFF="type,rate,seconds[,hearts]" starts one when the first
		/// player comes in.</summary>
		public int m_BuffType;
		public byte m_BuffRate;
		public long m_BuffEnd;
		public byte m_BuffHearts;
		public string m_BuffSetting = Environment.GetEnvironmentVariable("GAME_SERVER_BUFF");
		/// <summary>The notice of the day (GAME_SERVER_NOTICE), pushed to each player entering the cafe.</summary>
		public string m_Notice = Environment.GetEnvironmentVariable("GAME_SERVER_NOTICE");
		public const string NoticeSender = "GM";
		int m_NextGiftBoxKey = 1;

		public GiftBox AddGiftBox(Account _To, int _FriendKey, int _QuestId, int _Coin, int _Candy)
		{
			GiftBox b = new GiftBox { m_Key = m_NextGiftBoxKey++, m_FriendKey = _FriendKey, m_QuestId = _QuestId, m_Coin = _Coin, m_Candy = _Candy };
			_To.m_GiftBoxes.Add(b);
			return b;
		}

		/// <summary>
		/// GAME_SERVER_HELD="phone-id:exp[:candy[:quest]]" holds a player who has played a while, for the scripts of the
		/// quest and event jobs: past the tutorial (Chamo's first quest given), the exp (and candy) named, a
		/// street lamp by the floors (the way the quest chefs walk), Mina and Theo added as friends, and a gift
		/// box Theo left for a social quest done together. A fourth field names a chef's quest the player holds
		/// taken instead (e.g. Chamo's model-house quest 50000016, which starts the social tutorial).
		/// </summary>
		void AddHeldPlayer(long _Now)
		{
			string[] held = (Environment.GetEnvironmentVariable("GAME_SERVER_HELD") ?? string.Empty).Split(':');
			if (held.Length < 2) return;
			Account a = NewAccount(held[0], (byte)eLCA.guest, "Jamie", (byte)eSex._male, (byte)eAge._30s, _Now);
			a.m_Tutorial = false;
			a.m_Exp = int.Parse(held[1]);
			if (held.Length > 2) a.m_Candy = int.Parse(held[2]);
			a.m_Quests[0].m_Id = 50000000;
			if (held.Length > 3)
			{
				int id = int.Parse(held[3]);
				a.m_Quests[(id / 10000) % 10].m_Id = id;
				a.m_Quests[(id / 10000) % 10].m_State = (byte)eDefine.HaveQuest_Progress_State;
			}
			Place(a, 30000094, 44, 56, 0);
			for (int i = 1; i <= 2; i++) a.m_Friends.Add(FindByUdid("standin-friend-" + i).m_UKey);
			AddGiftBox(a, FindByUdid("standin-friend-2").m_UKey, 53000001, 500, 0);
		}

		/// <summary>The buff running at _Now (type 0 once it is over).</summary>
		public int BuffType(long _Now)
		{
			return m_BuffEnd > _Now ? m_BuffType : 0;
		}
	}

	public partial class Server
	{
		/// <summary>A buff event starts now for _Seconds and is pushed to everyone playing.</summary>
		public void StartBuff(int _Type, byte _Rate, long _Seconds, byte _Hearts)
		{
			lock (World)
			{
				World.m_BuffType = _Type;
				World.m_BuffRate = _Rate;
				World.m_BuffEnd = Now + _Seconds;
				World.m_BuffHearts = _Hearts;
				Broadcast(new Answer((int)eProtocol.EVENT_BUFFSYSTEM).Int(_Type).Byte(_Rate).Long(World.m_BuffEnd).Byte(_Hearts));
			}
		}

		/// <summary>A notice to everyone playing (PK_MC_NOTICE_SEND_ALLUSER).</summary>
		public void Notice(string _Nick, string _Message)
		{
			lock (World) Broadcast(new Answer((int)eProtocol.MC_NOTICE_SEND_ALLUSER).Str(_Nick, 13).Str(_Message, 121));
		}
	}
}
