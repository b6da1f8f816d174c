// Stand-in for the game server's database (game server): accounts, their cafes and chefs, kept in
// memory for the server's lifetime. Job areas may add their own state in further parts of World.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// One placed building. Which fields matter depends on its kind (eDbType from item_i_attribute):
	/// floors, walls and normal objects have only a place; coop objects, cooking tables and chef stores
	/// also have a build/produce state and harvest times.
	/// </summary>
	public partial class Building
	{
		public int m_UKey;
		public int m_ItemId;
		public int m_DbType;
		public short m_X;
		public short m_Y;
		public byte m_Dir;
		public byte m_Scale = 3;
		public byte m_BuildState;			// eBS_ByServer
		public long m_HarvestTime;			// server time the building or the dish is ready
		public int m_MenuId;				// cooking table: the dish on it (0: none)
		public byte m_CoopState;			// eCoopState
		public int m_FriendKey;				// coop / powder friend
		public byte m_CoopLevel;
		public int[] m_RecipeId = new int[3];		// chef store slots
		public long[] m_RecipeTime = new long[4];

		public BaseTileInfo Tile()
		{
			return new BaseTileInfo { m_Item_ID = m_ItemId, m_sPosX = m_X, m_sPosY = m_Y, m_byDir = m_Dir };
		}
	}

	public partial class Account
	{
		public int m_UKey;
		public string m_Udid;
		public byte m_LoginType;			// eLCA
		public string m_Nick;
		public byte m_Sex;
		public byte m_Age;
		public byte m_Language;
		public string m_Nation;
		public byte m_Market;

		public int m_Coin = 100;
		public int m_Candy = 10;
		public int m_Powder = 100;
		public int m_MaxPowder = 100;
		public int m_NewMepa;
		public int m_Deco;
		public int m_Heart;
		public int m_Exp;
		public int m_BgImage = 32000001;
		public int m_BgMusic = 32000002;
		public int m_Globe = 32000000;
		public int m_GlobeScale = 32000008;
		public bool m_Tutorial = true;
		public int m_ManagerId = 10000000;
		public long m_ManagerMiddleTime;		// server time of the manager's last middle reckoning
		public int m_MiddleSumCoin;
		public int m_MiddleSumExp;
		public long m_ManagerHarvestTime;		// server time of the manager's last harvest
		public int m_RoseCount;
		public byte m_PictureFlag;
		/// <summary>The photo the player's phone uploaded (null: none).</summary>
		public byte[] m_Photo;
		/// <summary>Coop requests left (-1: the level's full count).</summary>
		public int m_CoopChances = -1;
		/// <summary>Keys of the friends' accounts.</summary>
		public readonly List<int> m_Friends = new List<int>();

		/// <summary>Per chef id: 0 not hired, 1 hired, 2 retired.</summary>
		public byte[] m_ChefState = new byte[20];
		/// <summary>Per chef id: the exp of its five dishes and of its secret dish.</summary>
		public int[][] m_MenuExp = new int[20][];

		public readonly List<Building> m_Buildings = new List<Building>();
		public int m_NextBuildingKey = 1;

		public Account()
		{
			for (int i = 0; i < m_MenuExp.Length; i++) m_MenuExp[i] = new int[6];
		}

		public List<Building> OfKind(eDbType _Kind)
		{
			return m_Buildings.FindAll(b => b.m_DbType == (int)_Kind);
		}
	}

	public partial class World
	{
		public readonly Tables m_Tables;
		readonly Dictionary<int, Account> m_ByKey = new Dictionary<int, Account>();
		readonly Dictionary<string, Account> m_ByUdid = new Dictionary<string, Account>();
		int m_NextUKey = 1001;

		public World(Tables _Tables, long _Now)
		{
			m_Tables = _Tables;
			// A few other cafes, for the friend jobs.
			string[] names = { "Mina", "Theo", "Yuna" };
			for (int i = 0; i < names.Length; i++)
			{
				Account a = NewAccount("standin-friend-" + (i + 1), (byte)eLCA.guest, names[i], (byte)(i % 2), (byte)eAge._30s, _Now);
				a.m_Tutorial = false;
				a.m_Exp = 350 * (i + 1);
				a.m_Quests[0].m_Id = 50000000;		// the tutorial's end gave Chamo's first quest
			}
			AddModelHouses(_Now);
			SeedFriendsHelp(_Now);
			AddHeldPlayer(_Now);
		}

		public Account Find(int _UKey)
		{
			Account a;
			return m_ByKey.TryGetValue(_UKey, out a) || m_ModelHouses.TryGetValue(_UKey, out a) ? a : null;
		}

		public Account FindByUdid(string _Udid)
		{
			Account a;
			return m_ByUdid.TryGetValue(_Udid ?? string.Empty, out a) ? a : null;
		}

		public IEnumerable<Account> Accounts { get { return m_ByKey.Values; } }

		public int Level(Account _a)
		{
			return m_Tables.Level(_a.m_Exp);
		}

		/// <summary>
		/// A new account with the starting cafe the tutorial expects: four floors in the middle of the
		/// globe, a wall, a plant, and the first cooking table (item 30000200) under key 0, which the
		/// tutorial looks up; the first chef is hired.
		/// </summary>
		public Account NewAccount(string _Udid, byte _LoginType, string _Nick, byte _Sex, byte _Age, long _Now)
		{
			Account a = new Account
			{
				m_UKey = m_NextUKey++,
				m_Udid = _Udid,
				m_LoginType = _LoginType,
				m_Nick = _Nick,
				m_Sex = _Sex,
				m_Age = _Age,
				m_ManagerMiddleTime = _Now,
				m_ManagerHarvestTime = _Now,
			};
			a.m_MaxPowder = a.m_Powder = m_Tables.Grade(1)[4];
			a.m_ChefState[0] = 1;
			for (int fx = 7; fx <= 8; fx++)
				for (int fy = 7; fy <= 8; fy++)
					Place(a, 30000000, (fx + 1) * CDefine.FloorTileXCnt, (fy + 1) * CDefine.FloorTileXCnt, 0);	// a tile index is the far corner
			Place(a, 30000020, 50, 56, 0);
			Place(a, 30000005, 58, 58, 0);
			Building table = Place(a, 30000200, 54, 54, 0);
			table.m_UKey = 0;
			m_ByKey[a.m_UKey] = a;
			m_ByUdid[_Udid] = a;
			return a;
		}

		/// <summary>Places a building of the item at the tile index with the account's next key.</summary>
		public Building Place(Account _a, int _ItemId, int _X, int _Y, byte _Dir)
		{
			Building b = new Building
			{
				m_UKey = _a.m_NextBuildingKey++,
				m_ItemId = _ItemId,
				m_DbType = m_Tables.DbType(_ItemId),
				m_X = (short)_X,
				m_Y = (short)_Y,
				m_Dir = _Dir,
			};
			_a.m_Buildings.Add(b);
			return b;
		}
	}
}
