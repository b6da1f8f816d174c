// Stand-in for the game server's production answers (game server): coop objects and cooking tables
// started, harvested and finished now, chefs and recipe grades, the manager's income, guest event
// drops, materials and tools, cook-delivery quests and the chef store.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Session
	{
		const int FastHarvestSeconds = 1200;	// a started block of this many seconds costs one candy
		const byte AdEvent = 100;				// byEventType of a finish paid by a watched ad

		string[] Item(int _ItemId) { return World.m_Tables.Row("item_i_attribute", _ItemId); }
		string[] Cook(int _CookId) { return World.m_Tables.Row("cook_attribute", _CookId); }
		string[] Chef(int _ChefId) { return World.m_Tables.Row("chef_attribute", _ChefId); }
		static int Col(string[] _Row, int _Col) { return Tables.Col(_Row, _Col); }

		/// <summary>Candy to finish now: a started block of 1200 s costs one (BuildingType.Get_Fast_Producing_Cost).</summary>
		int FastCost(Building _b)
		{
			long remain = _b.m_HarvestTime - Now;
			return remain <= 0 ? 0 : (int)(remain / FastHarvestSeconds) + 1;
		}

		/// <summary>A coop object that can start: placed, built (its construction over), not producing (or harvested).</summary>
		bool IsIdle(Building _b)
		{
			return _b.m_BuildState != (byte)eBS_ByServer._2_Producing && (_b.m_BuildState != (byte)eBS_ByServer._1_Building || _b.m_HarvestTime <= Now);
		}

		// ---- job 20: start production on a coop object ----

		/// <summary>PK_CM_ACTIVE_STORE_COOP_OBJECT → PK_MC_ACTIVE_STORE_COOP_OBJECT: the object's powder
		/// (Require_Powder) is paid and it produces for its Harvest_Time.</summary>
		[Handles(eProtocol.CM_ACTIVE_STORE_COOP_OBJECT)]
		void ActiveStoreCoop(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.Coop);
			Answer an = new Answer((int)eProtocol.MC_ACTIVE_STORE_COOP_OBJECT);
			int result = 1;
			string[] item = b == null ? null : Item(b.m_ItemId);
			if (b == null || item == null || !IsIdle(b)) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Powder < Col(item, 62)) result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_NEWMEPA;
			else
			{
				a.m_Powder -= Col(item, 62);
				b.m_BuildState = (byte)eBS_ByServer._2_Producing;
				b.m_HarvestTime = Now + Col(item, 7);
			}
			an.Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile()).Int(a == null ? 0 : a.m_Powder);
			Send(an.Byte(b == null ? 0 : b.m_BuildState).Long(b == null ? 0 : b.m_HarvestTime));
		}

		/// <summary>PK_CM_ACTIVE_FROM_CANDY_COOP_OBJECT → PK_MC_ACTIVE_FROM_CANDY_COOP_OBJECT: the same start
		/// paid with the object's Need_Candy.</summary>
		[Handles(eProtocol.CM_ACTIVE_FROM_CANDY_COOP_OBJECT)]
		void ActiveFromCandyCoop(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.Coop);
			Answer an = new Answer((int)eProtocol.MC_ACTIVE_FROM_CANDY_COOP_OBJECT);
			int result = 1;
			string[] item = b == null ? null : Item(b.m_ItemId);
			if (b == null || item == null || !IsIdle(b)) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Candy < Col(item, 61)) result = (int)PACKET.eAnsCode.eNOT_EXIST_YOUR_CANDY;
			else
			{
				a.m_Candy -= Col(item, 61);
				b.m_BuildState = (byte)eBS_ByServer._2_Producing;
				b.m_HarvestTime = Now + Col(item, 7);
			}
			an.Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile()).Int(a == null ? 0 : a.m_Candy);
			Send(an.Byte(b == null ? 0 : b.m_BuildState).Long(b == null ? 0 : b.m_HarvestTime));
		}

		// ---- job 21: cook a recipe on a cooking table ----

		/// <summary>The place (0..4) of a dish among its chef's recipes, 5 for the secret one, -1 if not his.</summary>
		int MenuIndex(int _ChefId, int _CookId)
		{
			string[] chef = Chef(_ChefId);
			for (int i = 0; i < 5; i++)
				if (_CookId != 0 && Col(chef, 12 + i) == _CookId) return i;
			return _CookId != 0 && Col(chef, 17) == _CookId ? 5 : -1;
		}

		/// <summary>A dish's grade (0..3) by its exp (D_cook_attribute.Get_Grade_by_Exp).</summary>
		static int Grade(string[] _Cook, int _Exp)
		{
			int total = 0;
			for (int i = 0; i < 3; i++)
			{
				total += Col(_Cook, 15 + i * 4);
				if (_Exp < total) return i;
			}
			return 3;
		}

		/// <summary>PK_CM_SELECT_MAKE_COOKING → PK_MC_SELECT_MAKE_COOKING: a hired chef's dish is bought
		/// for its coin (Buy_Value) and cooks on the empty table for the table's and the dish's Harvest_Time.</summary>
		[Handles(eProtocol.CM_SELECT_MAKE_COOKING)]
		void SelectMakeCooking(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			_rq.Tile();
			int menu = _rq.Int();
			byte secretFlag = _rq.Byte();
			byte chefId = _rq.Byte();
			byte secretSlot = _rq.Byte();
			_rq.Byte();		// the grade the client shows
			Building b = a == null ? null : a.FindBuilding(key, eDbType.Mepa);
			string[] cook = Cook(menu);
			int result = 1;
			int index = cook == null ? -1 : MenuIndex(Col(cook, 13), menu);
			if (b == null || cook == null || index < 0 || b.m_MenuId != 0) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_ChefState[Col(cook, 13)] == 0) result = (int)PACKET.eAnsCode.e_Fail_NotUsingChef;
			else if (a.m_Coin < Col(cook, 2)) result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_COIN;
			else
			{
				a.m_Coin -= Col(cook, 2);
				b.m_MenuId = menu;
				b.m_BuildState = (byte)eBS_ByServer._2_Producing;
				b.m_HarvestTime = Now + Col(Item(b.m_ItemId), 7) + Col(cook, 3);
			}
			Answer an = new Answer((int)eProtocol.MC_SELECT_MAKE_COOKING).Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile()).Int(menu);
			an.Byte(secretFlag).Byte(chefId).Byte(secretSlot).Short(0);
			an.Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy).Long(b == null ? 0 : b.m_HarvestTime);
			Send(an.Byte(cook == null || a == null || index < 0 ? 0 : Grade(cook, a.m_MenuExp[Col(cook, 13)][index])));
		}

		// ---- job 22: harvest dishes and objects ----

		/// <summary>PK_CM_HARVEST_STORE_COOP → PK_MC_HARVEST_STORE_COOP: a finished coop object gives its
		/// coin, exp and candy (item_i_attribute, by their chances; a friend's accepted coop gives the coop
		/// values, and the friend its share) and stands idle again.</summary>
		[Handles(eProtocol.CM_HARVEST_STORE_COOP)]
		void HarvestStoreCoop(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.Coop);
			string[] item = b == null ? null : Item(b.m_ItemId);
			int result = 1, level = 0;
			Account friend = null;
			if (b == null || item == null || b.m_BuildState != (byte)eBS_ByServer._2_Producing) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (b.m_HarvestTime > Now) result = (int)PACKET.eAnsCode.eFAIL_NOT_VALID_HARVEST;
			else
			{
				bool coop = b.m_CoopState == (byte)eCoopState.Accept;
				// A buff event 20 multiplies the object's yields by its rate (as the shop shows them).
				int times = World.BuffType(Now) == 20 ? World.m_BuffRate : 1;
				if (World.Roll(Col(item, 12))) a.m_Coin += Col(item, coop ? 14 : 13) * times;
				if (World.Roll(Col(item, 16))) a.m_Candy += Col(item, coop ? 18 : 17) * times;
				level = AddExp(a, Col(item, coop ? 10 : 9) * times);
				friend = coop ? World.Find(b.m_FriendKey) : null;
				// The friend's share of an accepted coop is paid; the object has no coop any more.
				World.CoopHarvested(a, b, m_Server.Push);
				b.m_BuildState = (byte)eBS_ByServer._0_Normal;
				b.m_HarvestTime = 0;
			}
			Answer an = new Answer((int)eProtocol.MC_HARVEST_STORE_COOP_OBJECT).Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile());
			an.Int(a == null ? 0 : a.m_Exp).Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy).Long(b == null ? 0 : b.m_HarvestTime);
			// The partner (nickname, push id, options), whom the game tells of the harvest.
			Send(FriendInfo(an.Int(friend == null ? 0 : friend.m_UKey), friend).Long(0));
			if (result == 1) LevelUp(a, level);
		}

		/// <summary>PK_CM_HARVEST_STORE_COOKING → PK_MC_HARVEST_STORE_COOKING: a finished dish gives its
		/// coin, exp, candy and powder (cook_attribute; a friend's powder gives the magic values), one exp to
		/// the dish (a new grade pays its bonus: PK_MC_MENU_UP_BONUS) and maybe a material or a tool
		/// (material_p_attribute of the dish's grade); the table is empty again.</summary>
		[Handles(eProtocol.CM_HARVEST_STORE_COOKING)]
		void HarvestStoreCooking(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			_rq.Tile();
			_rq.Int();
			byte harvestType = _rq.Byte();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.Mepa);
			int menu = b == null ? 0 : b.m_MenuId;
			string[] cook = menu == 0 ? null : Cook(menu);
			int result = 1;
			int chef = Col(cook, 13);
			int index = cook == null ? -1 : MenuIndex(chef, menu);
			int menuExp = 0, grade = 0, material = 0, level = 0;
			if (b == null || cook == null || index < 0) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (b.m_HarvestTime > Now) result = (int)PACKET.eAnsCode.eFAIL_NOT_VALID_HARVEST;
			else
			{
				bool magic = harvestType == 1 && b.m_CoopState == (byte)eCoopState.Accept;
				if (World.Roll(Col(cook, 5))) a.m_Coin += Col(cook, magic && Col(cook, 7) > 0 ? 7 : 6);
				if (World.Roll(Col(cook, 8))) a.m_Candy += Col(cook, magic && Col(cook, 10) > 0 ? 10 : 9);
				level = AddExp(a, Col(cook, 4));
				a.m_Powder = Math.Min(a.m_MaxPowder, a.m_Powder + Col(cook, magic && Col(cook, 12) > 0 ? 12 : 11));

				int before = Grade(cook, a.m_MenuExp[chef][index]);
				menuExp = ++a.m_MenuExp[chef][index];
				grade = Grade(cook, menuExp);
				if (grade > before) MenuUpBonus(a, (byte)chef, (byte)index, cook, before);

				material = DropMaterial(a, Col(cook, 27 + Math.Min(before, 3)));
				b.m_MenuId = 0;
				b.m_BuildState = (byte)eBS_ByServer._0_Normal;
				b.m_HarvestTime = 0;
				b.m_CoopState = (byte)eCoopState.Normal;
				b.m_FriendKey = 0;
			}
			Answer an = new Answer((int)eProtocol.MC_HARVEST_STORE_COOKING_OBJECT).Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile()).Int(menu).Byte(harvestType);
			an.Int(a == null ? 0 : a.m_Exp).Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy).Int(a == null ? 0 : a.m_Powder).Long(0).Int(0);
			an.Byte(chef).Byte(Math.Max(index, 0)).Int(menuExp).Byte(grade);
			bool tool = material >= CDefine.Recipe_Tool_ID;
			int total = material == 0 ? 0 : a.m_Stock[StockIndex(material)];
			an.Int(tool ? 0 : material).Int(tool ? 0 : total);
			Send(an.Int(tool ? material : 0).Int(tool ? total : 0));
			if (result == 1) LevelUp(a, level);
		}

		/// <summary>A material or tool by the drop table's chance (last column) and their shares; 0 if none.</summary>
		int DropMaterial(Account _a, int _DropId)
		{
			string[] row = World.m_Tables.Row("material_p_attribute", _DropId);
			if (row == null || !World.Roll(Col(row, 31))) return 0;
			int roll = World.m_Random.Next(10000);
			for (int i = 0; i < 15; i++)
			{
				roll -= Col(row, 2 + i * 2);
				if (roll < 0 && Col(row, 1 + i * 2) != 0)
				{
					int id = Col(row, 1 + i * 2);
					_a.m_Stock[StockIndex(id)]++;
					return id;
				}
			}
			return 0;
		}

		/// <summary>PK_MC_MENU_UP_BONUS (push): the bonus of the grade a dish has just passed
		/// (Bonus_Type 1 coin, 2 candy, 4 hearts).</summary>
		void MenuUpBonus(Account _a, byte _Chef, byte _Index, string[] _Cook, int _Passed)
		{
			int type = Col(_Cook, 16 + _Passed * 4), value = Col(_Cook, 17 + _Passed * 4);
			int coin = type == 1 ? value : 0, candy = type == 2 ? value : 0, heart = type == 4 ? value : 0;
			_a.m_Coin += coin;
			_a.m_Candy += candy;
			_a.m_Heart += heart;
			Send(new Answer((int)eProtocol.MC_MENU_UP_BONUS).Byte(1).Byte(_Chef).Byte(_Index).Int(coin).Int(candy).Int(heart)
				.Int(_a.m_Coin).Int(_a.m_Candy).Int(_a.m_Heart));
		}

		// ---- job 23: finish production now ----

		/// <summary>PK_CM_INTERIOR_FAST_HARVEST → PK_MC_INTERIOR_FAST_HARVEST: a producing coop object is
		/// ready now for its candy (free after a watched ad, byEventType 100).</summary>
		[Handles(eProtocol.CM_INTERIOR_FAST_HARVEST)]
		void InteriorFastHarvest(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			_rq.Tile();
			_rq.Long();
			byte eventType = _rq.Byte();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.Coop);
			int result = FastHarvest(a, b, b != null && b.m_BuildState == (byte)eBS_ByServer._2_Producing, eventType);
			Answer an = new Answer((int)eProtocol.MC_INTERIOR_FAST_HARVEST).Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile());
			Send(an.Long(b == null ? 0 : b.m_HarvestTime).Int(a == null ? 0 : a.m_Candy).Byte(eventType));
		}

		/// <summary>PK_CM_COOK_FAST_HARVEST → PK_MC_COOK_FAST_HARVEST: the same for a dish cooking on a table.</summary>
		[Handles(eProtocol.CM_COOK_FAST_HARVEST)]
		void CookFastHarvest(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			int cook = _rq.Int();
			_rq.Tile();
			_rq.Long();
			byte eventType = _rq.Byte();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.Mepa);
			int result = FastHarvest(a, b, b != null && b.m_MenuId != 0, eventType);
			Answer an = new Answer((int)eProtocol.MC_COOK_FAST_HARVEST).Byte(result).Int(key).Int(cook).Tile(b == null ? new BaseTileInfo() : b.Tile());
			Send(an.Long(b == null ? 0 : b.m_HarvestTime).Int(a == null ? 0 : a.m_Candy).Byte(eventType));
		}

		/// <summary>Finishes a producing object or dish now: its candy paid (none after a watched ad).</summary>
		int FastHarvest(Account _a, Building _b, bool _Producing, byte _EventType)
		{
			if (_b == null || !_Producing || _b.m_HarvestTime <= Now)
				return (int)PACKET.eAnsCode.INVALID_PACKET;
			int cost = _EventType == AdEvent ? 0 : FastCost(_b);
			if (_a.m_Candy < cost)
				return (int)PACKET.eAnsCode.eNOT_EXIST_YOUR_CANDY;
			_a.m_Candy -= cost;
			_b.m_HarvestTime = Now;
			return 1;
		}

		// ---- job 24: chefs and recipe grades ----

		/// <summary>A chef's mission (0 or 1) is met by the account (chef_attribute Type, ID, Value) or was
		/// passed for candy.</summary>
		bool MissionDone(Account _a, string[] _Chef, int _Index)
		{
			if (_a.m_MissionPassed[Col(_Chef, 0)][_Index]) return true;
			int type = Col(_Chef, 2 + _Index * 4), id = Col(_Chef, 3 + _Index * 4), value = Col(_Chef, 4 + _Index * 4);
			switch ((eChef_Mission)type)
			{
				case eChef_Mission.None: return true;
				case eChef_Mission.Count_Of_Friend: return _a.m_Friends.Count >= value;
				case eChef_Mission.Exist_Building: return _a.m_Buildings.FindAll(b => b.m_ItemId == id).Count >= value;
				case eChef_Mission.Expand_Size_Of_Globe: return Col(World.m_Tables.Row("item_sg_attribute", _a.m_GlobeScale), 3) >= value;
				case eChef_Mission.Max_Powder_Point: return _a.m_MaxPowder >= value;
			}
			return false;
		}

		/// <summary>PK_CM_LOAD_CHEF_MISSION_STATE → PK_MC_LOAD_CHEF_MISSION_STATE: which of a chef's two
		/// missions were passed for candy (1) and whether he is hired.</summary>
		[Handles(eProtocol.CM_LOAD_CHEF_MISSION_STATE)]
		void LoadChefMissionState(Request _rq)
		{
			Account a = Me(_rq);
			byte chef = _rq.Byte();
			bool ok = a != null && Chef(chef) != null;
			Answer an = new Answer((int)eProtocol.MC_LOAD_CHEF_MISSION_STATE).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Byte(chef);
			Send(an.Byte(ok && a.m_MissionPassed[chef][0] ? 1 : 0).Byte(ok && a.m_MissionPassed[chef][1] ? 1 : 0).Byte(ok ? a.m_ChefState[chef] : 0));
		}

		/// <summary>PK_CM_PASS_CHEF_MISSION → PK_MC_PASS_CHEF_MISSION: a mission of a chef not hired yet is
		/// passed for its candy (Pass_Value).</summary>
		[Handles(eProtocol.CM_PASS_CHEF_MISSION)]
		void PassChefMission(Request _rq)
		{
			Account a = Me(_rq);
			byte chef = _rq.Byte();
			byte index = _rq.Byte();
			string[] row = Chef(chef);
			int result = 1;
			if (a == null || row == null || index > 1 || a.m_ChefState[chef] != 0 || a.m_MissionPassed[chef][index]) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Candy < Col(row, 5 + index * 4)) result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
			else
			{
				a.m_Candy -= Col(row, 5 + index * 4);
				a.m_MissionPassed[chef][index] = true;
			}
			Send(new Answer((int)eProtocol.MC_PASS_CHEF_MISSION).Byte(result).Byte(chef).Byte(index).Int(a == null ? 0 : a.m_Candy));
		}

		/// <summary>PK_CM_BUY_CHEF → PK_MC_BUY_CHEF: a chef whose level and missions are met is hired for his
		/// price (PayType 1 coin, 2 candy).</summary>
		[Handles(eProtocol.CM_BUY_CHEF)]
		void BuyChef(Request _rq)
		{
			Account a = Me(_rq);
			byte chef = _rq.Byte();
			string[] row = Chef(chef);
			int result = 1;
			int price = Col(row, 11);
			bool candy = Col(row, 10) == (int)eRewardsType.Candy;
			if (a == null || row == null || a.m_ChefState[chef] != 0 || World.Level(a) < Col(row, 1) || !MissionDone(a, row, 0) || !MissionDone(a, row, 1))
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if ((candy ? a.m_Candy : a.m_Coin) < price)
				result = candy ? (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY : (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_COIN;
			else
			{
				if (candy) a.m_Candy -= price;
				else a.m_Coin -= price;
				a.m_ChefState[chef] = 1;
			}
			Answer an = new Answer((int)eProtocol.MC_BUY_CHEF).Byte(result).Byte(chef);
			Send(an.Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy).Int(a == null ? 0 : a.m_Heart).Int(a == null ? 0 : a.m_NewMepa));
		}

		/// <summary>PK_CM_MENU_PASS_LEVEL → PK_MC_MENU_PASS_LEVEL: a hired chef's dish passes its grade for
		/// the grade's candy (Pass_Value): its exp becomes the next grade's; the grade's bonus is paid
		/// (PK_MC_MENU_UP_BONUS).</summary>
		[Handles(eProtocol.CM_MENU_PASS_LEVEL)]
		void MenuPassLevel(Request _rq)
		{
			Account a = Me(_rq);
			byte chef = _rq.Byte();
			byte index = _rq.Byte();
			_rq.Byte();		// the grade the client shows
			string[] row = Chef(chef);
			int cookId = index < 5 ? Col(row, 12 + index) : index == 5 ? Col(row, 17) : 0;
			string[] cook = cookId == 0 ? null : Cook(cookId);
			int result = 1;
			int grade = cook == null || a == null ? 0 : Grade(cook, a.m_MenuExp[chef][Math.Min((int)index, 5)]);
			if (a == null || cook == null || a.m_ChefState[chef] == 0 || grade >= 3) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Candy < Col(cook, 18 + grade * 4)) result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
			else a.m_Candy -= Col(cook, 18 + grade * 4);
			int exp = 0;
			if (result == 1)
			{
				for (int i = 0; i <= grade; i++) exp += Col(cook, 15 + i * 4);
				a.m_MenuExp[chef][index] = exp;
			}
			Answer an = new Answer((int)eProtocol.MC_MENU_PASS_LEVEL).Byte(result).Byte(chef).Byte(index).Int(exp);
			Send(an.Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy).Int(a == null ? 0 : a.m_Heart));
			if (result == 1) MenuUpBonus(a, chef, index, cook, grade);
		}

		// ---- job 25: the manager's income ----

		/// <summary>Coin and exp the manager has earned since his last harvest, as of now: Harvest_Get_Coin and
		/// Harvest_Get_Exp every Count_Time seconds, for at most Harvest_Time (manager_attribute).</summary>
		void ManagerEarned(Account _a, out int _Coin, out int _Exp)
		{
			string[] m = World.m_Tables.Row("manager_attribute", _a.m_ManagerId);
			_Coin = _Exp = 0;
			if (Col(m, 4) <= 0) return;
			long elapsed = Math.Min(Math.Max(0, Now - _a.m_ManagerHarvestTime), Col(m, 3));
			int count = (int)(elapsed / Col(m, 4));
			_Coin = count * Col(m, 6);
			_Exp = count * Col(m, 5);
		}

		/// <summary>PK_CM_MANAGER_MIDDLE_CALC → PK_MC_MANAGER_MIDDLE_CALC: the sums the client has reckoned
		/// are kept when the manager has earned them by now; more than that is an invalid time (the client
		/// then asks again with time 1, which gets the server's own reckoning).</summary>
		[Handles(eProtocol.CM_MANAGER_MIDDLE_CALC)]
		void ManagerMiddleCalc(Request _rq)
		{
			Account a = Me(_rq);
			long time = _rq.Long();
			int coin = _rq.Int();
			int exp = _rq.Int();
			Answer an = new Answer((int)eProtocol.MC_MANAGER_MIDDLE_CALC);
			if (a == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Long(0).Int(0).Int(0));
				return;
			}
			int earnedCoin, earnedExp;
			ManagerEarned(a, out earnedCoin, out earnedExp);
			if (time <= a.m_ManagerHarvestTime)
			{
				time = Now;
				coin = earnedCoin;
				exp = earnedExp;
			}
			else if (time > Now || coin > earnedCoin || exp > earnedExp)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_INVALID_TIME).Long(a.m_ManagerMiddleTime).Int(a.m_MiddleSumCoin).Int(a.m_MiddleSumExp));
				return;
			}
			a.m_ManagerMiddleTime = time;
			a.m_MiddleSumCoin = coin;
			a.m_MiddleSumExp = exp;
			Send(an.Byte(1).Long(time).Int(coin).Int(exp));
		}

		/// <summary>PK_CM_MANAGER_HARVEST → PK_MC_MANAGER_HARVEST: the earned sums are paid and the manager's
		/// next period starts now; sums beyond what he has earned fail the time check.</summary>
		[Handles(eProtocol.CM_MANAGER_HARVEST)]
		void ManagerHarvest(Request _rq)
		{
			Account a = Me(_rq);
			int coin = _rq.Int();
			int exp = _rq.Int();
			Answer an = new Answer((int)eProtocol.MC_MANAGER_HARVEST);
			int earnedCoin = 0, earnedExp = 0;
			if (a != null) ManagerEarned(a, out earnedCoin, out earnedExp);
			if (a == null || coin < 0 || exp < 0 || coin > earnedCoin || exp > earnedExp)
			{
				Send(an.Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.eFAIL_CHECKTIME).Long(0).Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Exp));
				return;
			}
			a.m_Coin += coin;
			int level = AddExp(a, exp);
			a.m_ManagerHarvestTime = Now;
			a.m_ManagerMiddleTime = 0;
			a.m_MiddleSumCoin = a.m_MiddleSumExp = 0;
			Send(an.Byte(1).Long(a.m_ManagerHarvestTime).Int(a.m_Coin).Int(a.m_Exp));
			LevelUp(a, level);
		}

		// ---- job 26: guest event drops ----

		/// <summary>Today's pickups of an event type (a new day starts from nothing).</summary>
		GuestEventCount EventsToday(Account _a, int _Type)
		{
			GuestEventCount c = _a.m_GuestEvents[_Type];
			if (c.m_Day != Now / 86400)
			{
				c.m_Day = Now / 86400;
				c.m_Daily = c.m_Candy = c.m_Heart = 0;
			}
			return c;
		}

		/// <summary>PK_CM_LOAD_GUEST_EVENT → PK_MC_LOAD_GUEST_EVENT: today's pickups of the four event types.</summary>
		[Handles(eProtocol.CM_LOAD_GUEST_EVENT)]
		void LoadGuestEvent(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_GUEST_EVENT).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			for (int i = 0; i < 4; i++)
			{
				GuestEventCount c = a == null ? new GuestEventCount() : EventsToday(a, i);
				an.Byte(i).Byte(c.m_Daily).Byte(c.m_Candy).Byte(c.m_Heart).Long(c.m_LastTime);
			}
			Send(an);
		}

		/// <summary>PK_CM_HARVEST_GUEST_EVENT → PK_MC_HARVEST_GUEST_EVENT: an event guest's drop is paid when
		/// it is one the event gives (guest_event_attribute: coins in Min..Max, Event_Get_Candy,
		/// Get_Heart_Value) and today's limits allow it.</summary>
		[Handles(eProtocol.CM_HARVEST_GUEST_EVENT)]
		void HarvestGuestEvent(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			int coin = _rq.Int();
			int candy = _rq.Int();
			int heart = _rq.Int();
			int guest = _rq.Int();
			string[] ev = World.m_Tables.Row("guest_event_attribute", type);
			int result = 1;
			GuestEventCount c = a == null || type >= 4 ? null : EventsToday(a, type);
			bool one = (coin > 0 ? 1 : 0) + (candy > 0 ? 1 : 0) + (heart > 0 ? 1 : 0) == 1;
			if (c == null || ev == null || !one) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (c.m_Daily >= Col(ev, 3)) result = (int)PACKET.eAnsCode.eFAIL_MAX_CNT;
			else if (coin > 0 && (coin < Col(ev, 6) || coin > Col(ev, 7))) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (candy > 0 && (candy != Col(ev, 9) || c.m_Candy >= Col(ev, 10))) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (heart > 0 && (heart != Col(ev, 13) || c.m_Heart >= Col(ev, 14))) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else
			{
				a.m_Coin += coin;
				a.m_Candy += candy;
				a.m_Heart += heart;
				c.m_Daily++;
				if (candy > 0) c.m_Candy++;
				if (heart > 0) c.m_Heart++;
				c.m_LastTime = Now;
			}
			Answer an = new Answer((int)eProtocol.MC_HARVEST_GUEST_EVENT).Byte(result).Byte(type).Int(guest);
			Send(an.Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy).Int(a == null ? 0 : a.m_Heart));
		}

		// ---- job 27: the material and tool box (and what the chef store and trade window load) ----

		/// <summary>PK_CM_LOAD_MATERIAL_INFO → PK_MC_LOAD_MATERIAL_INFO: the hundred material counts.</summary>
		[Handles(eProtocol.CM_LOAD_MATERIAL_INFO)]
		void LoadMaterialInfo(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_MATERIAL_INFO).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			for (int i = 0; i < 100; i++) an.Short(a == null ? 0 : a.m_Stock[i]);
			Send(an);
		}

		/// <summary>PK_CM_LOAD_TOOL_INFO → PK_MC_LOAD_TOOL_INFO: the thirty tool counts.</summary>
		[Handles(eProtocol.CM_LOAD_TOOL_INFO)]
		void LoadToolInfo(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_TOOL_INFO).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			for (int i = 100; i < 130; i++) an.Short(a == null ? 0 : a.m_Stock[i]);
			Send(an);
		}

		/// <summary>PK_CM_LOAD_CHEF_STORE_RECIPE_INFO → PK_MC_LOAD_CHEF_STORE_RECIPE_INFO: the chef-store
		/// recipes bought (store, recipe, its place in the store), in a hundred slots.</summary>
		[Handles(eProtocol.CM_LOAD_CHEF_STORE_RECIPE_INFO)]
		void LoadChefStoreRecipeInfo(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_CHEF_STORE_RECIPE_INFO).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			for (int i = 0; i < 100; i++)
			{
				if (a == null || i >= a.m_StoreRecipes.Count)
				{
					an.Int(0).Int(0).Byte(0);
					continue;
				}
				KeyValuePair<int, int> r = a.m_StoreRecipes[i];
				an.Int(r.Key).Int(StoreRecipes(r.Key)[r.Value]).Byte(r.Value);
			}
			Send(an);
		}

		/// <summary>The recipes of a chef store, in cook_add_attribute order (the client's order too).</summary>
		List<int> StoreRecipes(int _StoreItem)
		{
			List<int> l = new List<int>();
			foreach (string[] r in World.m_Tables.RowsOf("cook_add_attribute"))
				if (Col(r, 1) == _StoreItem) l.Add(Col(r, 0));
			return l;
		}

		/// <summary>Fills the empty offer slots with cook-delivery quests of the account's level
		/// (quest_sell_attribute Start_Lv).</summary>
		void DealCookQuests(Account _a)
		{
			List<int> open = new List<int>();
			foreach (string[] r in World.m_Tables.RowsOf("quest_sell_attribute"))
				if (Col(r, 1) <= World.Level(_a)) open.Add(Col(r, 0));
			for (int i = 0; i < _a.m_CookQuests.Length && open.Count > 0; i++)
				if (_a.m_CookQuests[i] == 0) _a.m_CookQuests[i] = open[World.m_Random.Next(open.Count)];
		}

		/// <summary>PK_CM_LOAD_COOK_QUEST_INFO → PK_MC_LOAD_COOK_QUEST_INFO: the nine cook-delivery quests on offer.</summary>
		[Handles(eProtocol.CM_LOAD_COOK_QUEST_INFO)]
		void LoadCookQuestInfo(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_COOK_QUEST_INFO).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			if (a != null) DealCookQuests(a);
			for (int i = 0; i < 9; i++) an.Int(a == null ? 0 : a.m_CookQuests[i]);
			Send(an);
		}

		// ---- job 28: material trade (cook-delivery quests) ----

		/// <summary>The stock slot of a material (0..99) or tool (100..129) id.</summary>
		static int StockIndex(int _Id)
		{
			return _Id >= CDefine.Recipe_Tool_ID ? _Id - CDefine.Recipe_Tool_ID + 100 : _Id - CDefine.Recipe_Material_ID;
		}

		static int Stock(Account _a, int _Id)
		{
			int i = StockIndex(_Id);
			return i < 0 || i >= _a.m_Stock.Length ? 0 : _a.m_Stock[i];
		}

		/// <summary>PK_CM_SELL_COOK_QUEST → PK_MC_SELL_COOK_QUEST: the quest's two materials are delivered for
		/// its reward (Reward_Type 1 coin, 2 candy, 3 hearts, 4 powder, 6 roses); a new quest takes the slot.</summary>
		[Handles(eProtocol.CM_SELL_COOK_QUEST)]
		void SellCookQuest(Request _rq)
		{
			Account a = Me(_rq);
			int quest = _rq.Int();
			byte slot = _rq.Byte();
			string[] row = World.m_Tables.Row("quest_sell_attribute", quest);
			int result = 1;
			if (a == null || row == null || slot >= 9 || a.m_CookQuests[slot] != quest) result = (int)PACKET.eAnsCode.E_ANS_SELL_NOT_TRADE_STATE;
			else if (Stock(a, Col(row, 2)) < Col(row, 3) || Stock(a, Col(row, 4)) < Col(row, 5)) result = (int)PACKET.eAnsCode.E_ANS_SELL_NOT_ENOUGH_MATERIAL;
			else
			{
				a.m_Stock[StockIndex(Col(row, 2))] -= Col(row, 3);
				a.m_Stock[StockIndex(Col(row, 4))] -= Col(row, 5);
				int value = Col(row, 7);
				switch ((eRewardType)Col(row, 6))
				{
					case eRewardType.Gold: a.m_Coin += value; break;
					case eRewardType.Candy: a.m_Candy += value; break;
					case eRewardType.HeartPoint: a.m_Heart += value; break;
					case eRewardType.PowderPint: a.m_Powder = Math.Min(a.m_MaxPowder, a.m_Powder + value); break;
					case eRewardType.Rose: a.m_RoseCount += value; break;
				}
				a.m_CookQuests[slot] = 0;
				DealCookQuests(a);
			}
			Answer an = new Answer((int)eProtocol.MC_SELL_COOK_QUEST).Byte(result).Int(result == 1 ? a.m_CookQuests[slot] : quest).Byte(slot);
			an.Int(Col(row, 2)).Short(a == null || row == null ? 0 : Stock(a, Col(row, 2))).Int(Col(row, 4)).Short(a == null || row == null ? 0 : Stock(a, Col(row, 4)));
			an.Byte(Col(row, 6)).Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy).Int(a == null ? 0 : a.m_Heart).Int(a == null ? 0 : a.m_Powder);
			Send(an.Int((eRewardType)Col(row, 6) == eRewardType.Orb ? Col(row, 7) : 0).Int(a == null ? 0 : a.m_RoseCount));
		}

		/// <summary>PK_CM_DELETE_COOK_QUEST → PK_MC_DELETE_COOK_QUEST: a quest on offer is thrown away for a
		/// candy (CDefine._MaterialTrade_SellValue); a new one takes its slot.</summary>
		[Handles(eProtocol.CM_DELETE_COOK_QUEST)]
		void DeleteCookQuest(Request _rq)
		{
			Account a = Me(_rq);
			int quest = _rq.Int();
			byte slot = _rq.Byte();
			_rq.Int();		// the candy the client says it costs; the server's own price counts
			int result = 1;
			if (a == null || slot >= 9 || a.m_CookQuests[slot] != quest) result = (int)PACKET.eAnsCode.E_ANS_SELL_NOT_TRADE_STATE;
			else if (a.m_Candy < CDefine._MaterialTrade_SellValue) result = (int)PACKET.eAnsCode.E_ANS_NOT_ENOUGH_CANDY;
			else
			{
				a.m_Candy -= CDefine._MaterialTrade_SellValue;
				a.m_CookQuests[slot] = 0;
				DealCookQuests(a);
			}
			Send(new Answer((int)eProtocol.MC_DELETE_COOK_QUEST).Byte(result).Int(result == 1 ? a.m_CookQuests[slot] : quest).Byte(slot).Int(a == null ? 0 : a.m_Candy));
		}

		// ---- job 29: the chef store ----

		/// <summary>PK_CM_BUY_CHEF_STORE_RECIPE → PK_MC_BUY_CHEF_STORE_RECIPE: a recipe of the store is bought
		/// with its three tools (byBuyType 0) or its candy (1, Recipe_Buy_Candy).</summary>
		[Handles(eProtocol.CM_BUY_CHEF_STORE_RECIPE)]
		void BuyChefStoreRecipe(Request _rq)
		{
			Account a = Me(_rq);
			int store = _rq.Int();
			int index = _rq.Int();
			int recipe = _rq.Int();
			byte buyType = _rq.Byte();
			List<int> recipes = StoreRecipes(store);
			string[] row = index >= 0 && index < recipes.Count && recipes[index] == recipe ? World.m_Tables.Row("cook_add_attribute", recipe) : null;
			int result = 1;
			if (a == null || row == null || a.m_StoreRecipes.Contains(new KeyValuePair<int, int>(store, index))) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (buyType == 1 && a.m_Candy < Col(row, 17)) result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
			else if (buyType == 0 && (Stock(a, Col(row, 2)) < Col(row, 3) || Stock(a, Col(row, 4)) < Col(row, 5) || Stock(a, Col(row, 6)) < Col(row, 7))) result = (int)PACKET.eAnsCode.eTOOL_REMOVE_FAIL;
			else
			{
				if (buyType == 1) a.m_Candy -= Col(row, 17);
				else
					for (int i = 0; i < 3; i++) a.m_Stock[StockIndex(Col(row, 2 + i * 2))] -= Col(row, 3 + i * 2);
				a.m_StoreRecipes.Add(new KeyValuePair<int, int>(store, index));
			}
			Answer an = new Answer((int)eProtocol.MC_BUY_CHEF_STORE_RECIPE).Byte(result).Int(store).Int(index).Int(recipe);
			for (int i = 0; i < 3; i++) an.Int(Col(row, 2 + i * 2));
			for (int i = 0; i < 3; i++) an.Short(a == null || row == null ? 0 : Stock(a, Col(row, 2 + i * 2)));
			Send(an.Int(a == null ? 0 : a.m_Candy));
		}

		/// <summary>PK_CM_CHEF_STORE_MAKE_COOKING → PK_MC_CHEF_STORE_MAKE_COOKING: a bought recipe cooks in a
		/// free slot of the store for its Harvest_Time, started with its three materials (start type 0) or
		/// its candy (1, Recipe_Start_Candy).</summary>
		[Handles(eProtocol.CM_CHEF_STORE_MAKE_COOKING)]
		void ChefStoreMakeCooking(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			_rq.Tile();
			int recipe = _rq.Int();
			byte slot = _rq.Byte();
			byte select = _rq.Byte();
			byte startType = _rq.Byte();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.CfStore);
			int index = b == null ? -1 : StoreRecipes(b.m_ItemId).IndexOf(recipe);
			string[] row = index < 0 ? null : World.m_Tables.Row("cook_add_attribute", recipe);
			int result = 1;
			if (b == null || row == null || slot >= 3 || b.m_RecipeId[slot] != 0) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (!a.m_StoreRecipes.Contains(new KeyValuePair<int, int>(b.m_ItemId, index))) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (startType == 1 && a.m_Candy < Col(row, 18)) result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
			else if (startType == 0 && (Stock(a, Col(row, 8)) < Col(row, 9) || Stock(a, Col(row, 10)) < Col(row, 11) || Stock(a, Col(row, 12)) < Col(row, 13))) result = (int)PACKET.eAnsCode.eMATERIAL_REMOVE_FAIL;
			else
			{
				if (startType == 1) a.m_Candy -= Col(row, 18);
				else
					for (int i = 0; i < 3; i++) a.m_Stock[StockIndex(Col(row, 8 + i * 2))] -= Col(row, 9 + i * 2);
				b.m_RecipeId[slot] = recipe;
				b.m_RecipeTime[slot] = Now + Col(row, 14);
				b.m_BuildState = (byte)eBS_ByServer._2_Producing;
			}
			Answer an = new Answer((int)eProtocol.MC_CHEF_STORE_MAKE_COOKING).Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile()).Int(recipe).Byte(slot).Byte(select);
			for (int i = 0; i < 3; i++) an.Int(Col(row, 8 + i * 2));
			for (int i = 0; i < 3; i++) an.Short(a == null || row == null ? 0 : Stock(a, Col(row, 8 + i * 2)));
			Send(an.Long(b == null || slot >= 3 ? 0 : b.m_RecipeTime[slot]).Int(a == null ? 0 : a.m_Candy));
		}

		/// <summary>PK_CM_HARVEST_CHEF_STORE → PK_MC_HARVEST_CHEF_STORE: a finished slot gives its exp and red
		/// powder (new magic powder; Harvest_Get_Exp, Harvest_Get_Red) and is free again.</summary>
		[Handles(eProtocol.CM_HARVEST_CHEF_STORE)]
		void HarvestChefStore(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			_rq.Tile();
			int menu = _rq.Int();
			byte harvestType = _rq.Byte();
			byte slot = _rq.Byte();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.CfStore);
			int result = 1, level = 0;
			if (b == null || slot >= 3 || b.m_RecipeId[slot] == 0 || b.m_RecipeId[slot] != menu || b.m_RecipeTime[slot] > Now) result = (int)PACKET.eAnsCode.eFAIL_NOT_VALID_HARVEST;
			else
			{
				string[] row = World.m_Tables.Row("cook_add_attribute", menu);
				level = AddExp(a, Col(row, 16));
				a.m_NewMepa += Col(row, 15);
				b.m_RecipeId[slot] = 0;
				b.m_RecipeTime[slot] = 0;
				if (b.m_RecipeId[0] == 0 && b.m_RecipeId[1] == 0 && b.m_RecipeId[2] == 0) b.m_BuildState = (byte)eBS_ByServer._0_Normal;
			}
			Answer an = new Answer((int)eProtocol.MC_HARVEST_CHEF_STORE).Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile()).Int(menu).Byte(harvestType);
			Send(an.Int(a == null ? 0 : a.m_Exp).Int(a == null ? 0 : a.m_NewMepa).Long(0).Byte(slot));
			if (result == 1) LevelUp(a, level);
		}

		/// <summary>PK_CM_FAST_HARVEST_CHEF_STORE → PK_MC_FAST_HARVEST_CHEF_STORE: a cooking slot is finished
		/// now for its candy (a started block of 1200 s costs one); the answer's time is what is left: none.</summary>
		[Handles(eProtocol.CM_FAST_HARVEST_CHEF_STORE)]
		void FastHarvestChefStore(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			_rq.Tile();
			int menu = _rq.Int();
			byte select = _rq.Byte();
			byte slot = _rq.Byte();
			_rq.Long();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.CfStore);
			int result = 1;
			long remain = b == null || slot >= 3 ? 0 : b.m_RecipeTime[slot] - Now;
			int cost = remain <= 0 ? 0 : (int)(remain / FastHarvestSeconds) + 1;
			if (b == null || slot >= 3 || b.m_RecipeId[slot] == 0 || b.m_RecipeId[slot] != menu || remain <= 0) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Candy < cost) result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
			else
			{
				a.m_Candy -= cost;
				b.m_RecipeTime[slot] = Now;
			}
			Answer an = new Answer((int)eProtocol.MC_FAST_HARVEST_CHEF_STORE).Byte(result).Int(key).Tile(b == null ? new BaseTileInfo() : b.Tile());
			Send(an.Int(menu).Byte(select).Byte(slot).Long(0).Int(a == null ? 0 : a.m_Candy));
		}
	}
}
