// Stand-in for the game server's account records and settings (game server): the platform ids an
// account is linked to, the two model houses, and the server's login and patch settings.
using System.Collections.Generic;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The sign-in platforms the account is linked to: the GV live id, the Google Play id and
		/// the Facebook key (empty / 0: none).</summary>
		public string m_GvId = string.Empty;
		public string m_GpId = string.Empty;
		public long m_FbKey;
		/// <summary>The key of the account this one named as its referrer when it was made (0: none).</summary>
		public int m_RecommendedBy;
	}

	public partial class World
	{
		/// <summary>Candies a referrer gets when a new account names it (PK_CM_SEND_RECOMMENDER).</summary>
		public const int RecommenderBonusCandy = 5;

		/// <summary>The account linked to the platform id the login type names (google: the Google Play id,
		/// facebook: the Facebook key, ralratia: the GV live id); null for a guest or an id no account has.</summary>
		public Account FindByPlatform(byte _LoginType, string _GvId, string _GpId, long _FbKey)
		{
			foreach (Account a in m_ByKey.Values)
			{
				switch ((eLCA)_LoginType)
				{
					case eLCA.google: if (IsId(_GpId) && a.m_GpId == _GpId) return a; break;
					case eLCA.facebook: if (_FbKey != 0 && a.m_FbKey == _FbKey) return a; break;
					case eLCA.ralratia: if (IsId(_GvId) && a.m_GvId == _GvId) return a; break;
				}
			}
			return null;
		}

		/// <summary>The platform sends "0" or nothing for no id.</summary>
		static bool IsId(string _Id)
		{
			return _Id.Length > 0 && _Id != "0";
		}

		/// <summary>Links the account to the platform id the login type names (a guest login links none).</summary>
		public void Link(Account _a, byte _LoginType, string _GvId, string _GpId, long _FbKey)
		{
			switch ((eLCA)_LoginType)
			{
				case eLCA.google: if (IsId(_GpId)) _a.m_GpId = _GpId; break;
				case eLCA.facebook: if (_FbKey != 0) _a.m_FbKey = _FbKey; break;
				case eLCA.ralratia: if (IsId(_GvId)) _a.m_GvId = _GvId; break;
			}
		}

		/// <summary>The phone now plays this account (a platform login on another phone).</summary>
		public void MovePhone(Account _a, string _Udid)
		{
			m_ByUdid.Remove(_a.m_Udid);
			_a.m_Udid = _Udid;
			m_ByUdid[_Udid] = _a;
		}

		public Account FindByNick(string _Nick)
		{
			foreach (Account a in m_ByKey.Values)
				if (a.m_Nick == _Nick) return a;
			return null;
		}

		/// <summary>
		/// The model houses the friend bar's model button visits: key 1 for the social tutorial, key 2 for a
		/// plain visit (UiBase.VisitToFriend_byUKey). Each is a finished cafe with a cooking table and a
		/// coop object for the tutorial's steps; they are found by key (Find) but are no players (Accounts).
		/// The stand-in friends are linked to Facebook (keys 100000000000001..3) and Google Play
		/// (standin-google-1..3).
		/// </summary>
		readonly Dictionary<int, Account> m_ModelHouses = new Dictionary<int, Account>();

		void AddModelHouses(long _Now)
		{
			for (int key = 1; key <= 2; key++)
			{
				int next = m_NextUKey;
				Account a = NewAccount("model-house-" + key, (byte)eLCA.guest, "Model" + key, (byte)eSex._private, (byte)eAge._30s, _Now);
				m_NextUKey = next;
				m_ByKey.Remove(a.m_UKey);
				m_ByUdid.Remove(a.m_Udid);
				a.m_UKey = key;
				a.m_Tutorial = false;
				a.m_Exp = 1000;
				Place(a, 30000201, 60, 52, 0);
				Place(a, 30000009, 52, 60, 0);
				Place(a, 30000040, 60, 60, 0);
				Place(a, 30000021, 62, 50, 1);
				// The way in for its guests.
				Place(a, WayOut, 57, 49, 0);
				m_ModelHouses[key] = a;
			}
			for (int i = 1; i <= 3; i++)
			{
				Account f = FindByUdid("standin-friend-" + i);
				if (f == null) continue;
				f.m_FbKey = 100000000000000 + i;
				f.m_GpId = "standin-google-" + i;
			}
		}
	}

	public partial class Server
	{
		/// <summary>The lowest game version (PK_CM_LOGIN) that may log in; an older client is told to
		/// update (result 38). 0: any.</summary>
		public int MinGameVersion;
		/// <summary>The patch server has no patch list (it answers 404).</summary>
		public bool PatchListMissing;
		/// <summary>Seconds a connection may stay silent: from a request after a longer silence on, the
		/// connection is dead and answers nothing (0: no limit).</summary>
		public long IdleLimit;
		/// <summary>The patch version of every bundle in the patch list.</summary>
		public int PatchVersion = 1;
	}
}
