// Stand-in for the game server's load answers (game server): the join, the user data and the cafe, page
// by page, in the order the client asks for them on the way into the GameMain scene (or a visit).
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Session
	{
		const int StorePage = 10;
		const int FriendPage = PK_MC_LOAD_FRIEND_LEVEL_LIST.MAX_ARRAY;

		/// <summary>PK_CM_NATIVE_SERVER_USER_JOIN → PK_MC_NATIVE_SERVER_USER_JOIN: the nickname, friend count
		/// and the server time the client keeps its clock by.</summary>
		[Handles(eProtocol.CM_NATIVE_SERVER_USER_JOIN)]
		void NativeServerUserJoin(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_NATIVE_SERVER_USER_JOIN);
			if (a == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Str(string.Empty, 13).Short(0).Int(0).Byte(0).Long(Now));
				return;
			}
			UKey = a.m_UKey;
			Send(an.Byte(1).Str(a.m_Nick, 13).Short(a.m_Friends.Count).Int(World.SocialPoint(a)).Byte(World.RandomCount(a, Now)).Long(Now));
		}

		/// <summary>PK_CM_LOAD_USERDATA_INFO → PK_MC_LOAD_USERDATA_INFO: the visited account's data.</summary>
		[Handles(eProtocol.CM_LOAD_USERDATA_INFO)]
		void LoadUserDataInfo(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_USERDATA_INFO);
			if (a == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Zeros(102));
				return;
			}
			an.Byte(1).Byte(a.m_Sex).Byte(a.m_Age);
			an.Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Powder).Int(a.m_MaxPowder).Int(a.m_NewMepa).Int(a.m_Deco).Int(a.m_Heart).Int(a.m_Exp);
			an.Byte(World.Level(a));
			an.Int(a.m_ManagerId).Long(a.m_ManagerMiddleTime).Int(a.m_MiddleSumCoin).Int(a.m_MiddleSumExp).Long(a.m_ManagerHarvestTime);
			an.Int(a.m_BgImage).Int(a.m_BgMusic).Int(a.m_Globe).Int(a.m_GlobeScale).Int(0);
			an.Byte(a.m_StarPopup).Byte(a.m_PowderUpgrades).Byte(0).Byte(a.m_PictureFlag).Byte(a.m_Tutorial ? 1 : 0).Byte(a.m_Option.m_byShow_Picture_Flag).Byte(0);
			an.Byte(a.m_DailyCount).Byte(World.FreeRoseGiven(a, Now) ? 1 : 0).Int(a.m_RoseCount).Int(0).Byte(0).Byte(0);
			Send(an);
		}

		/// <summary>PK_CM_LOAD_FRIEND_LEVEL_LIST → PK_MC_LOAD_FRIEND_LEVEL_LIST: one page of the viewed
		/// account's friends, highest level first.</summary>
		[Handles(eProtocol.CM_LOAD_FRIEND_LEVEL_LIST)]
		void LoadFriendLevelList(Request _rq)
		{
			Account me = Me(_rq);
			int viewKey = _rq.Int();
			byte state = _rq.Byte();
			byte clientType = _rq.Byte();
			byte page = _rq.Byte();
			Account a = World.Find(viewKey);
			// The profile's fan list (client type 1, state 0), else the friends the viewed user added.
			bool fans = clientType != 0 && state == 0;
			List<Account> friends = a == null ? new List<Account>() : fans ? World.Fans(a) : World.Supported(a);
			friends.Sort((x, y) => y.m_Exp.CompareTo(x.m_Exp));
			List<Account> slice = Page(friends, page, FriendPage);
			Answer an = new Answer((int)eProtocol.MC_LOAD_FRIEND_LEVEL_LIST)
				.Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Int(viewKey).Byte(state).Byte(clientType).Byte(page).Byte(slice.Count);
			for (int i = 0; i < FriendPage; i++)
			{
				Account f = i < slice.Count ? slice[i] : null;
				if (f == null)
				{
					an.Int(0).Str(string.Empty, 13).Byte(0).Int(0).Zeros(7).Long(0);
					continue;
				}
				an.Int(f.m_UKey).Str(f.m_Nick, 13).Byte(World.Relation(a, f)).Int(fans ? World.SupportPoint(f, a) : World.SupportPoint(a, f)).Byte(0).Byte(World.PowderGiven(a, f, Now)).Byte(World.HeartsGiven(a, f, Now)).Byte(0).Byte(0).Byte(f.m_PictureFlag).Byte(World.Level(f)).Long(0);
			}
			Send(an);
			// At the load of the own list the player hears of letters and gifts that came meanwhile.
			if (clientType == 0 && page == 1 && me != null) m_Server.News(me);
		}

		static List<T> Page<T>(List<T> _All, int _Page, int _Size)
		{
			int from = Math.Max(0, _Page - 1) * _Size;
			return from >= _All.Count ? new List<T>() : _All.GetRange(from, Math.Min(_Size, _All.Count - from));
		}

		/// <summary>The visited account's buildings of one kind, the requested page of them, and the answer
		/// head (result, visited key, page, count).</summary>
		List<Building> StorePageOf(Request _rq, eDbType _Kind, int _Ptcl, out Answer _an)
		{
			_rq.UserIndex();
			int moveKey = _rq.Int();
			byte page = _rq.Byte();
			Account a = World.Find(moveKey);
			List<Building> slice = a == null ? new List<Building>() : Page(a.OfKind(_Kind), page, StorePage);
			_an = new Answer(_Ptcl).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Int(moveKey).Byte(page).Byte(slice.Count);
			return slice;
		}

		[Handles(eProtocol.CM_LOAD_STORE_FLOOR_TILE)]
		void LoadStoreFloor(Request _rq)
		{
			Answer an;
			List<Building> l = StorePageOf(_rq, eDbType.Floor, (int)eProtocol.MC_LOAD_STORE_FLOOR_TILE, out an);
			for (int i = 0; i < StorePage; i++)
			{
				if (i < l.Count) an.Int(l[i].m_UKey).Tile(l[i].Tile());
				else an.Zeros(13);
			}
			Send(an);
		}

		[Handles(eProtocol.CM_LOAD_STORE_WALL_OBJECT)]
		void LoadStoreWall(Request _rq)
		{
			Answer an;
			List<Building> l = StorePageOf(_rq, eDbType.Wall, (int)eProtocol.MC_LOAD_STORE_WALL_OBJECT, out an);
			for (int i = 0; i < StorePage; i++)
			{
				if (i < l.Count) an.Int(l[i].m_UKey).Tile(l[i].Tile()).Byte(l[i].m_Scale);
				else an.Zeros(14);
			}
			Send(an);
		}

		[Handles(eProtocol.CM_LOAD_STORE_NORMAL_OBJECT)]
		void LoadStoreNormal(Request _rq)
		{
			Answer an;
			List<Building> l = StorePageOf(_rq, eDbType.Normal, (int)eProtocol.MC_LOAD_STORE_NORMAL_OBJECT, out an);
			for (int i = 0; i < StorePage; i++)
			{
				if (i < l.Count) an.Int(l[i].m_UKey).Tile(l[i].Tile()).Byte(l[i].m_Scale);
				else an.Zeros(14);
			}
			Send(an);
		}

		/// <summary>Coop objects: place, partner, state, build state, harvest time; then the ten picture flags.</summary>
		[Handles(eProtocol.CM_LOAD_STORE_COOP_OBJECT)]
		void LoadStoreCoop(Request _rq)
		{
			Answer an;
			List<Building> l = StorePageOf(_rq, eDbType.Coop, (int)eProtocol.MC_LOAD_STORE_COOP_OBJECT, out an);
			for (int i = 0; i < StorePage; i++)
			{
				if (i >= l.Count)
				{
					an.Zeros(30);
					continue;
				}
				Building b = l[i];
				an.Int(b.m_UKey).Tile(b.Tile()).Byte(b.m_Scale).Int(b.m_FriendKey).Byte(b.m_CoopLevel).Byte(b.m_CoopState).Byte(b.m_BuildState).Long(b.m_HarvestTime).Byte(PictureOf(b.m_FriendKey));
			}
			an.Zeros(StorePage);
			Send(an);
		}

		/// <summary>Cooking tables: place, dish, powder friend, state, harvest time; then the ten picture flags.</summary>
		[Handles(eProtocol.CM_LOAD_STORE_MEPA_OBJECT)]
		void LoadStoreMepa(Request _rq)
		{
			Answer an;
			List<Building> l = StorePageOf(_rq, eDbType.Mepa, (int)eProtocol.MC_LOAD_STORE_MEPA_OBJECT, out an);
			for (int i = 0; i < StorePage; i++)
			{
				if (i >= l.Count)
				{
					an.Zeros(32);
					continue;
				}
				Building b = l[i];
				an.Int(b.m_UKey).Tile(b.Tile()).Byte(b.m_Scale).Int(b.m_MenuId).Int(b.m_FriendKey).Byte(b.m_CoopState).Long(b.m_HarvestTime).Byte(PictureOf(b.m_FriendKey));
			}
			an.Zeros(StorePage);
			Send(an);
		}

		byte PictureOf(int _UKey)
		{
			Account a = World.Find(_UKey);
			return a == null ? (byte)0 : a.m_PictureFlag;
		}

		/// <summary>Chef stores: place, build state, the three recipe slots and four harvest times.</summary>
		[Handles(eProtocol.CM_LOAD_CHEF_STORE)]
		void LoadChefStore(Request _rq)
		{
			Answer an;
			List<Building> l = StorePageOf(_rq, eDbType.CfStore, (int)eProtocol.MC_LOAD_CHEF_STORE, out an);
			for (int i = 0; i < StorePage; i++)
			{
				if (i >= l.Count)
				{
					an.Zeros(59);
					continue;
				}
				Building b = l[i];
				an.Int(b.m_UKey).Tile(b.Tile()).Byte(b.m_Scale).Byte(b.m_BuildState);
				foreach (int r in b.m_RecipeId) an.Int(r);
				foreach (long t in b.m_RecipeTime) an.Long(t);
			}
			Send(an);
		}

		/// <summary>PK_CM_LOAD_CHEF_STATE → PK_MC_LOAD_CHEF_STATE: the twenty chefs' states.</summary>
		[Handles(eProtocol.CM_LOAD_CHEF_STATE)]
		void LoadChefState(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_CHEF_STATE).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			for (int i = 0; i < 20; i++) an.Byte(a == null ? 0 : a.m_ChefState[i]);
			Send(an);
		}

		/// <summary>PK_CM_LOAD_CHEF_MENU_STATE → PK_MC_LOAD_CHEF_MENU_STATE: one chef's dish exps.</summary>
		[Handles(eProtocol.CM_LOAD_CHEF_MENU_STATE)]
		void LoadChefMenuState(Request _rq)
		{
			Account a = Me(_rq);
			byte chef = _rq.Byte();
			bool ok = a != null && chef < a.m_MenuExp.Length;
			Answer an = new Answer((int)eProtocol.MC_LOAD_CHEF_MENU_STATE).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Byte(chef);
			for (int i = 0; i < 6; i++) an.Int(ok ? a.m_MenuExp[chef][i] : 0);
			Send(an);
		}

		/// <summary>PK_CM_LOAD_STORE_BASE → PK_MC_LOAD_STORE_BASE: coop chances, coop and cooking-table
		/// counts against their limits (level and globe), hearts.</summary>
		[Handles(eProtocol.CM_LOAD_STORE_BASE)]
		void LoadStoreBase(Request _rq)
		{
			_rq.UserIndex();
			int moveKey = _rq.Int();
			byte friendFlag = _rq.Byte();
			Account a = World.Find(moveKey);
			Answer an = new Answer((int)eProtocol.MC_LOAD_STORE_BASE);
			if (a == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Int(moveKey).Byte(friendFlag).Zeros(23));
				return;
			}
			int[] grade = World.m_Tables.Grade(World.Level(a));
			int maxCoop;
			World.m_Tables.m_GlobeCoopCount.TryGetValue(a.m_GlobeScale, out maxCoop);
			an.Byte(1).Int(moveKey).Byte(friendFlag);
			an.Short(grade[3]).Short(World.CoopChances(a, Now));
			an.Short(maxCoop).Short(a.OfKind(eDbType.Coop).Count);
			an.Short(grade[2]).Short(a.OfKind(eDbType.Mepa).Count);
			an.Byte(0).Byte(World.HeartsGot(a, Now)).Byte(World.MaxHeartsGot).Long(a.m_CoopRefillTime);
			Send(an);
		}
	}
}
