// Stand-in for the game server's quest and event answers (game server): the chefs' main quests, the
// time-limited and social quests, the friends' gift boxes, the daily check, the connect events, the
// login event popup's referral count, the level-up and star popup, the buff event, the notice, the mystery
// letter and the platform gifts.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace GameServer
{
	public partial class Session
	{
		const int ChefCount = 5;
		const int LetterInterval = 3 * 3600;		// seconds from one mystery letter to the next (UnkownLetterEventMgr)
		bool m_NoticeSent;

		#region 메인 퀘스트
		/// <summary>The quest_attribute row; columns: 3 Start_Lv, 4 Misson_Type, 5 Misson_ID, 6 Misson_Value,
		/// 7 Reward_Exp, 8 Reward_Coin, 9 Reward_Gold (candy), 12 Pass_Check, 13 Pass_Value, 14 NextQuestID.</summary>
		string[] QuestRow(int _Id)
		{
			return World.m_Tables.Row("quest_attribute", _Id);
		}

		/// <summary>The chef slot a quest belongs to: the ten-thousands digit of its id.</summary>
		static int SlotOf(int _QuestId)
		{
			return (_QuestId / 10000) % 10;
		}

		/// <summary>The first quest of a chef's chain: its row that no other row names as the next one.</summary>
		int FirstQuest(int _Slot)
		{
			List<int> next = new List<int>();
			foreach (string[] r in World.m_Tables.RowsOf("quest_attribute")) next.Add(Tables.Col(r, 14));
			foreach (string[] r in World.m_Tables.RowsOf("quest_attribute"))
				if (SlotOf(Tables.Col(r, 0)) == _Slot && !next.Contains(Tables.Col(r, 0))) return Tables.Col(r, 0);
			return 0;
		}

		/// <summary>The quest's mission is met: a level (4), buildings in the cafe (0; a decoration target
		/// counts every decoration), else the count reported.</summary>
		bool IsMet(Account _a, string[] _Row, int _Count)
		{
			int value = Tables.Col(_Row, 6);
			int target = Tables.Col(_Row, 5);
			switch (Tables.Col(_Row, 4))
			{
				case (int)enMissonType.Misson_Level:
					return World.Level(_a) >= value;
				case (int)enMissonType.Misson_Structure:
					int kind = World.m_Tables.DbType(target);
					int n = kind == (int)enItem_Type.enItem_Deco ? _a.OfKind(eDbType.Normal).Count : _a.m_Buildings.FindAll(b => b.m_ItemId == target).Count;
					return n >= value;
			}
			return _Count >= value;
		}

		/// <summary>The chef's quest in the slot, when it is this one.</summary>
		QuestSlot HeldQuest(Account _a, byte _Slot, int _QuestId)
		{
			if (_a == null || _Slot >= ChefCount || _a.m_Quests[_Slot].m_Id != _QuestId) return null;
			return _a.m_Quests[_Slot];
		}

		/// <summary>PK_CM_LOAD_ING_QUEST → PK_MC_LOAD_ING_QUEST: each chef's quest, its state, count and target.</summary>
		[Handles(eProtocol.CM_LOAD_ING_QUEST)]
		void LoadIngQuest(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_ING_QUEST).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			for (int i = 0; i < ChefCount; i++) an.Int(a == null ? 0 : a.m_Quests[i].m_Id);
			for (int i = 0; i < ChefCount; i++) an.Byte(a == null ? 0 : a.m_Quests[i].m_State);
			for (int i = 0; i < ChefCount; i++) an.Int(a == null ? 0 : a.m_Quests[i].m_Count);
			for (int i = 0; i < ChefCount; i++) an.Int(a == null ? 0 : Tables.Col(QuestRow(a.m_Quests[i].m_Id), 6));
			Send(an.Int(0).Byte(0).Int(0).Int(0));
		}

		/// <summary>PK_CM_GET_NEW_QUEST → PK_MC_GET_NEW_QUEST: a chef gives its next quest (state 0): the
		/// first of its chain, or the one after the quest it rewarded last, once the level allows it. A
		/// chef still busy with a quest answers E_ANS_QUEST_PROGRESS.</summary>
		[Handles(eProtocol.CM_GET_NEW_QUEST)]
		void GetNewQuest(Request _rq)
		{
			Account a = Me(_rq);
			byte slot = _rq.Byte();
			int id = _rq.Int();
			_rq.Byte();
			int count = _rq.Int();
			string[] row = QuestRow(id);
			int result = 1;
			if (a == null)
				result = (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER;
			else if (row == null || slot >= ChefCount || SlotOf(id) != slot)
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Quests[slot].m_Id != 0 && a.m_Quests[slot].m_State < (byte)eDefine.HaveQuest_End_Complete_State)
				result = (int)PACKET.eAnsCode.E_ANS_QUEST_PROGRESS;
			else if (id != (a.m_Quests[slot].m_Id == 0 ? FirstQuest(slot) : Tables.Col(QuestRow(a.m_Quests[slot].m_Id), 14)) || Tables.Col(row, 3) > World.Level(a))
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			if (result == 1)
			{
				QuestSlot q = a.m_Quests[slot];
				q.m_Id = id;
				q.m_State = (byte)eDefine.HaveQuest_StandBy_State;
				q.m_Count = count;
			}
			Send(new Answer((int)eProtocol.MC_GET_NEW_QUEST).Byte(result).Byte(slot).Int(id).Byte((int)eDefine.HaveQuest_StandBy_State).Int(count).Int(Tables.Col(row, 6)));
		}

		/// <summary>PK_CM_UPDATE_INGQUEST_STATE → PK_MC_UPDATE_INGQUEST_STATE: the quest given is taken (1), or
		/// the quest taken is done (2) once its mission is met (else E_ANS_QUEST_COMPLETE_FAIL).</summary>
		[Handles(eProtocol.CM_UPDATE_INGQUEST_STATE)]
		void UpdateIngQuestState(Request _rq)
		{
			Account a = Me(_rq);
			byte slot = _rq.Byte();
			int id = _rq.Int();
			byte state = _rq.Byte();
			int count = _rq.Int();
			QuestSlot q = HeldQuest(a, slot, id);
			int result = 1;
			if (q == null || state != q.m_State + 1 || state > (byte)eDefine.HaveQuest_End_State)
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (state == (byte)eDefine.HaveQuest_End_State && !IsMet(a, QuestRow(id), Math.Max(count, q.m_Count)))
				result = (int)PACKET.eAnsCode.E_ANS_QUEST_COMPLETE_FAIL;
			if (result == 1)
			{
				q.m_State = state;
				q.m_Count = count;
			}
			Send(new Answer((int)eProtocol.MC_UPDATE_INGQUEST_STATE).Byte(result).Byte(slot).Int(id).Byte(state).Int(count));
		}

		/// <summary>PK_CM_UPDATE_INGQUEST_CURCOUNT → PK_MC_UPDATE_INGQUEST_CURCOUNT: the count of a quest taken.</summary>
		[Handles(eProtocol.CM_UPDATE_INGQUEST_CURCOUNT)]
		void UpdateIngQuestCurCount(Request _rq)
		{
			Account a = Me(_rq);
			byte slot = _rq.Byte();
			int id = _rq.Int();
			int count = _rq.Int();
			QuestSlot q = HeldQuest(a, slot, id);
			bool ok = q != null && q.m_State == (byte)eDefine.HaveQuest_Progress_State;
			if (ok) q.m_Count = count;
			Send(new Answer((int)eProtocol.MC_UPDATE_INGQUEST_CURCOUNT).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Byte(slot).Int(id).Int(count));
		}

		/// <summary>PK_CM_COMPLETE_QUEST → PK_MC_COMPLETE_QUEST: the reward of a quest done (exp, coin and
		/// candy); the chef's chain goes on from it. A new level is pushed after the answer.</summary>
		[Handles(eProtocol.CM_COMPLETE_QUEST)]
		void CompleteQuest(Request _rq)
		{
			Account a = Me(_rq);
			byte slot = _rq.Byte();
			int id = _rq.Int();
			QuestSlot q = HeldQuest(a, slot, id);
			Answer an = new Answer((int)eProtocol.MC_COMPLETE_QUEST);
			if (q == null || q.m_State != (byte)eDefine.HaveQuest_End_State)
			{
				Send(an.Byte((int)PACKET.eAnsCode.E_ANS_QUEST_COMPLETE_FAIL).Byte(slot).Int(id).Byte(0).Int(0).Int(0).Int(0).Int(0));
				return;
			}
			string[] row = QuestRow(id);
			q.m_State = (byte)eDefine.HaveQuest_End_Complete_State;
			a.m_Coin += Tables.Col(row, 8);
			a.m_Candy += Tables.Col(row, 9);
			int level = AddExp(a, Tables.Col(row, 7));
			Send(an.Byte(1).Byte(slot).Int(id).Byte(0).Int(a.m_ManagerId).Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Exp));
			LevelUp(a, level);
		}

		/// <summary>PK_CM_USE_CANDY_END_QUEST → PK_MC_USE_CANDY_END_QUEST: a quest taken is done at once for
		/// its Pass_Value candy.</summary>
		[Handles(eProtocol.CM_USE_CANDY_END_QUEST)]
		void UseCandyEndQuest(Request _rq)
		{
			Account a = Me(_rq);
			byte slot = _rq.Byte();
			int id = _rq.Int();
			byte state = _rq.Byte();
			QuestSlot q = HeldQuest(a, slot, id);
			string[] row = QuestRow(id);
			int result = 1;
			if (q == null || q.m_State != (byte)eDefine.HaveQuest_Progress_State || state != (byte)eDefine.HaveQuest_End_State || Tables.Col(row, 12) == 0)
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Candy < Tables.Col(row, 13))
				result = (int)PACKET.eAnsCode.E_ANS_NOT_ENOUGH_CANDY;
			if (result == 1)
			{
				a.m_Candy -= Tables.Col(row, 13);
				q.m_State = state;
			}
			Send(new Answer((int)eProtocol.MC_USE_CANDY_END_QUEST).Byte(result).Byte(slot).Int(id).Byte(state).Int(a == null ? 0 : a.m_Candy));
		}
		#endregion

		#region 레벨업
		/// <summary>Adds exp; gives the level before, for LevelUp once the answer is sent.</summary>
		public int AddExp(Account _a, int _Exp)
		{
			int old = World.Level(_a);
			_a.m_Exp += _Exp;
			return old;
		}

		/// <summary>
		/// Each level reached since _OldLevel brings its maxgrade Get_Gold in candy and the powder maximum of
		/// its row (Podwer_Expand), the powder filled up where the row says IsFullOfMepa; the level-up is
		/// pushed to the account's connections (PK_MC_SEND_LEVEL_UP) with the candy, powder and coop chances.
		/// </summary>
		public void LevelUp(Account _a, int _OldLevel)
		{
			int level = World.Level(_a);
			if (level <= _OldLevel) return;
			for (int l = _OldLevel + 1; l <= level; l++)
			{
				string[] g = World.m_Tables.Row("maxgrade", l);
				_a.m_Candy += Tables.Col(g, 2);
				_a.m_MaxPowder = Tables.Col(g, 7);
				if (Tables.Col(g, 8) != 0) _a.m_Powder = _a.m_MaxPowder;
			}
			int[] grade = World.m_Tables.Grade(level);
			m_Server.Push(_a.m_UKey, new Answer((int)eProtocol.MC_SEND_LEVEL_UP).Byte(1).Int(_a.m_Candy).Byte(level)
				.Int(_a.m_Powder).Int(_a.m_MaxPowder).Short(_a.m_CoopChances < 0 ? grade[3] : _a.m_CoopChances).Short(grade[3]));
		}

		/// <summary>PK_CM_UPDATE_STAR_POPUP → PK_MC_UPDATE_STAR_POPUP: the last level the rate-the-app
		/// popup was handled for.</summary>
		[Handles(eProtocol.CM_UPDATE_STAR_POPUP)]
		void UpdateStarPopup(Request _rq)
		{
			Account a = Me(_rq);
			byte flag = _rq.Byte();
			if (a != null) a.m_StarPopup = flag;
			Send(new Answer((int)eProtocol.MC_UPDATE_STAR_POPUP).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Byte(flag));
		}
		#endregion

		#region 시간 제한 퀘스트
		// always_limit_quest_attribute: 2 Time, 3..5 PointA..C, 6..9 two rewards (type, value), 26 StartLevel,
		// 27 EndLevel. always_quest_list_attribute: 2 Start_Lv, 3 Point, 6 Misson_Value, 7..10 two rewards,
		// 11 Pass_Check, 12 Pass_Value. limit_quest_attribute row 0: 1 Wait_Time, 2 Pass_Value.
		string[] LimitMain(int _Id) { return World.m_Tables.Row("always_limit_quest_attribute", _Id); }
		string[] LimitSub(int _Id) { return World.m_Tables.Row("always_quest_list_attribute", _Id); }
		int LimitWait() { return Tables.Col(World.m_Tables.Row("limit_quest_attribute", 0), 1); }

		/// <summary>The quest set as CAlways_LimitQuest / the tail of CSocial_LimitQuest: the sub-quests' targets
		/// as the max counts.</summary>
		Answer QuestSetOf(Answer _an, QuestSet _s, Func<int, string[]> _SubRow)
		{
			for (int i = 0; i < 4; i++) _an.Int(_s.m_Id[i]);
			for (int i = 0; i < 4; i++) _an.Byte(_s.m_State[i]);
			for (int i = 0; i < 4; i++) _an.Int(_s.m_Count[i]);
			for (int i = 0; i < 4; i++) _an.Int(i == 0 ? 0 : Tables.Col(_SubRow(_s.m_Id[i]), 6));
			return _an.Long(_s.m_ActionTime).Long(_s.m_EndTime).Long(_s.m_NextTime);
		}

		/// <summary>Pays a reward of a quest table: type 1 coin, 2 candy, 3 powder, 4 hearts.</summary>
		static void Reward(Account _a, int _Type, int _Value)
		{
			switch (_Type)
			{
				case 1: _a.m_Coin += _Value; break;
				case 2: _a.m_Candy += _Value; break;
				case 3: _a.m_Powder += _Value; break;
				case 4: _a.m_Heart += _Value; break;
			}
		}

		/// <summary>PK_CM_LOAD_ALWAYS_QUEST → PK_MC_LOAD_ALWAYS_QUEST: the time-limited quest (main state
		/// 0 with no id: none yet).</summary>
		[Handles(eProtocol.CM_LOAD_ALWAYS_QUEST)]
		void LoadAlwaysQuest(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_LOAD_ALWAYS_QUEST).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			Send(QuestSetOf(an, a == null ? new QuestSet() : a.m_LimitQuest, LimitSub));
		}

		/// <summary>PK_CM_GET_NEW_ALWAYS_QUEST → PK_MC_GET_NEW_ALWAYS_QUEST: the quest the client picked is
		/// handed out, not started (state 0), when its level range holds the player and each sub-quest has
		/// the main quest's point for its slot.</summary>
		[Handles(eProtocol.CM_GET_NEW_ALWAYS_QUEST)]
		void GetNewAlwaysQuest(Request _rq)
		{
			Account a = Me(_rq);
			int[] id = new int[4];
			for (int i = 0; i < 4; i++) id[i] = _rq.Int();
			string[] main = LimitMain(id[0]);
			bool ok = a != null && main != null && a.m_LimitQuest.m_Id[0] == 0
				&& Tables.Col(main, 26) <= World.Level(a) && World.Level(a) <= Tables.Col(main, 27);
			for (int i = 1; i < 4 && ok; i++)
				ok = id[i] == 0 ? Tables.Col(main, 2 + i) == 0 : Tables.Col(LimitSub(id[i]), 3) == Tables.Col(main, 2 + i);
			QuestSet s = ok ? a.m_LimitQuest : new QuestSet();
			if (ok)
			{
				s.Clear();
				Array.Copy(id, s.m_Id, 4);
			}
			Answer an = new Answer((int)eProtocol.MC_GET_NEW_ALWAYS_QUEST).Byte(ok ? 1 : a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.INVALID_PACKET);
			Send(QuestSetOf(an, s, LimitSub));
		}

		/// <summary>
		/// PK_CM_UPDATE_ALWAYS_QUEST_STATE → PK_MC_UPDATE_ALWAYS_QUEST_STATE. The main quest (all flag 1):
		/// started (PLAY: its time runs from now), over in time (HURRY: the next one waits limit_quest's
		/// Wait_Time), or put away once the wait is over (CANCEL: a new one may be asked for). A sub-quest
		/// (flag 0) is done (FORCE_END) once its count reaches its Misson_Value.
		/// </summary>
		[Handles(eProtocol.CM_UPDATE_ALWAYS_QUEST_STATE)]
		void UpdateAlwaysQuestState(Request _rq)
		{
			Account a = Me(_rq);
			byte all = _rq.Byte();
			int id = _rq.Int();
			byte state = _rq.Byte();
			QuestSet s = a == null ? new QuestSet() : a.m_LimitQuest;
			int sub = Array.IndexOf(s.m_Id, id, 1);
			bool ok = a != null && id != 0;
			if (ok && all != 0)
			{
				ok = s.m_Id[0] == id;
				if (ok && state == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.PLAY && s.m_State[0] == 0)
				{
					s.m_ActionTime = Now;
					s.m_EndTime = Now + Tables.Col(LimitMain(id), 2);
					s.m_NextTime = 0;
					for (int i = 0; i < 4; i++) if (s.m_Id[i] != 0) s.m_State[i] = state;
				}
				else if (ok && state == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.HURRY && s.m_State[0] == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.PLAY && Now + 1 >= s.m_EndTime)
				{
					s.m_NextTime = s.m_EndTime + LimitWait();
					for (int i = 0; i < 4; i++) if (s.m_Id[i] != 0) s.m_State[i] = state;
				}
				else if (ok && state == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.CANCEL && (s.m_State[0] == 3 || s.m_State[0] == 4) && Now + 1 >= s.m_NextTime)
					s.Clear();
				else
					ok = false;
			}
			else if (ok)
			{
				ok = sub > 0 && state == (byte)DUNGEON.MathTool.eTMG_QUEST_STATE.FORCE_END && s.m_State[0] == 1 && s.m_State[sub] == 1
					&& s.m_Count[sub] >= Tables.Col(LimitSub(id), 6);
				if (ok) s.m_State[sub] = state;
			}
			Send(new Answer((int)eProtocol.MC_UPDATE_ALWAYS_QUEST_STATE).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Byte(all).Int(id).Byte(state)
				.Long(s.m_ActionTime).Long(s.m_EndTime).Long(s.m_NextTime));
		}

		/// <summary>PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT → PK_MC_UPDATE_ALWAYS_QUEST_CURCOUNT: the count of a
		/// running sub-quest.</summary>
		[Handles(eProtocol.CM_UPDATE_ALWAYS_QUEST_CURCOUNT)]
		void UpdateAlwaysQuestCurCount(Request _rq)
		{
			Account a = Me(_rq);
			int id = _rq.Int();
			int count = _rq.Int();
			int sub = a == null || id == 0 ? -1 : Array.IndexOf(a.m_LimitQuest.m_Id, id, 1);
			bool ok = sub > 0 && a.m_LimitQuest.m_State[0] == 1 && a.m_LimitQuest.m_State[sub] == 1;
			if (ok) a.m_LimitQuest.m_Count[sub] = count;
			Send(new Answer((int)eProtocol.MC_UPDATE_ALWAYS_QUEST_CURCOUNT).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Int(id).Int(count));
		}

		/// <summary>PK_CM_COMPLETE_ALWAYS_QUEST → PK_MC_COMPLETE_ALWAYS_QUEST: the reward of a sub-quest done
		/// (type 0), or of the main quest once all its sub-quests are rewarded (type 1; the next one waits
		/// limit_quest's Wait_Time).</summary>
		[Handles(eProtocol.CM_COMPLETE_ALWAYS_QUEST)]
		void CompleteAlwaysQuest(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			int id = _rq.Int();
			QuestSet s = a == null ? new QuestSet() : a.m_LimitQuest;
			int slot = id == 0 ? -1 : type == 0 ? Array.IndexOf(s.m_Id, id, 1) : s.m_Id[0] == id ? 0 : -1;
			bool ok = a != null && slot >= 0 && s.m_State[0] == 1;
			if (ok && slot > 0)
				ok = s.m_State[slot] == 2;
			for (int i = 1; i < 4 && ok && slot == 0; i++)
				ok = s.m_Id[i] == 0 || s.m_State[i] == 3;
			if (ok)
			{
				string[] row = slot == 0 ? LimitMain(id) : LimitSub(id);
				int col = slot == 0 ? 6 : 7;
				Reward(a, Tables.Col(row, col), Tables.Col(row, col + 1));
				Reward(a, Tables.Col(row, col + 2), Tables.Col(row, col + 3));
				s.m_State[slot] = 3;
				if (slot == 0)
				{
					s.m_ActionTime = Now;
					s.m_NextTime = Now + LimitWait();
				}
			}
			Answer an = new Answer((int)eProtocol.MC_COMPLETE_ALWAYS_QUEST).Byte(ok ? 1 : a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.INVALID_PACKET).Byte(type).Int(id);
			if (a == null) an.Zeros(20);
			else an.Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Exp).Int(a.m_Powder).Int(a.m_Heart);
			Send(an.Long(s.m_ActionTime).Long(s.m_NextTime));
		}

		/// <summary>PK_CM_USE_CANDY_END_ALWAYS_QUEST → PK_MC_USE_CANDY_END_ALWAYS_QUEST: a running sub-quest
		/// is done at once for its Pass_Value candy.</summary>
		[Handles(eProtocol.CM_USE_CANDY_END_ALWAYS_QUEST)]
		void UseCandyEndAlwaysQuest(Request _rq)
		{
			Account a = Me(_rq);
			int id = _rq.Int();
			byte state = _rq.Byte();
			int sub = a == null || id == 0 ? -1 : Array.IndexOf(a.m_LimitQuest.m_Id, id, 1);
			string[] row = LimitSub(id);
			int result = 1;
			if (sub <= 0 || a.m_LimitQuest.m_State[0] != 1 || a.m_LimitQuest.m_State[sub] != 1 || state != 2 || Tables.Col(row, 11) != 1)
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Candy < Tables.Col(row, 12))
				result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
			if (result == 1)
			{
				a.m_Candy -= Tables.Col(row, 12);
				a.m_LimitQuest.m_State[sub] = state;
			}
			Send(new Answer((int)eProtocol.MC_USE_CANDY_END_ALWAYS_QUEST).Byte(result).Int(id).Byte(state).Int(a == null ? 0 : a.m_Candy));
		}

		/// <summary>PK_CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME → PK_MC_USE_CANDY_ALWAYS_QUEST_STAND_TIME: the wait
		/// for the next time-limited quest (after one rewarded or over in time) is skipped for
		/// limit_quest's Pass_Value candy; the quest is put away, so a new one may be asked for.</summary>
		[Handles(eProtocol.CM_USE_CANDY_ALWAYS_QUEST_STAND_TIME)]
		void UseCandyAlwaysQuestStandTime(Request _rq)
		{
			Account a = Me(_rq);
			int price = Tables.Col(World.m_Tables.Row("limit_quest_attribute", 0), 2);
			int result = 1;
			if (a == null || (a.m_LimitQuest.m_State[0] != 3 && a.m_LimitQuest.m_State[0] != 4))
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Candy < price)
				result = (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
			if (result == 1)
			{
				a.m_Candy -= price;
				a.m_LimitQuest.Clear();
				a.m_LimitQuest.m_NextTime = Now;
			}
			Send(new Answer((int)eProtocol.MC_USE_CANDY_ALWAYS_QUEST_STAND_TIME).Byte(result).Long(Now).Int(result == 1 ? price : 0).Int(a == null ? 0 : a.m_Candy));
		}
		#endregion

		#region 소셜 퀘스트, 선물 상자
		// social_limit_quest_attribute: 1 Time, 2 Start_Point, 3 End_Point, 8 Friend_Reward_Type, 9 Friend_Reward_Value.
		// social_quest_list_attribute: 2 Start_Lv, 3 Point, 6 Misson_Value.
		string[] SocialMain(int _Id) { return World.m_Tables.Row("social_limit_quest_attribute", _Id); }
		string[] SocialSub(int _Id) { return World.m_Tables.Row("social_quest_list_attribute", _Id); }

		/// <summary>The social quest with its friend's name, photo flag and sex, then the quest set.</summary>
		Answer SocialQuestOf(Answer _an, QuestSet _s)
		{
			Account f = World.Find(_s.m_FriendKey);
			_an.Int(_s.m_FriendKey).Str(f == null ? string.Empty : f.m_Nick, 13).Byte(f == null ? 0 : f.m_PictureFlag).Byte(f == null ? 0 : f.m_Sex);
			return QuestSetOf(_an, _s, SocialSub);
		}

		/// <summary>PK_CM_LOAD_SOCIAL_QUEST → PK_MC_LOAD_SOCIAL_QUEST: the social quest (none: main state 0
		/// with no id; one past its time is put away).</summary>
		[Handles(eProtocol.CM_LOAD_SOCIAL_QUEST)]
		void LoadSocialQuest(Request _rq)
		{
			Account a = Me(_rq);
			if (a != null && a.m_SocialQuest.m_Id[0] != 0 && Now >= a.m_SocialQuest.m_EndTime) a.m_SocialQuest.Clear();
			Answer an = new Answer((int)eProtocol.MC_LOAD_SOCIAL_QUEST).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1);
			Send(SocialQuestOf(an, a == null ? new QuestSet() : a.m_SocialQuest));
		}

		/// <summary>PK_CM_LOAD_SOCIAL_FRIEND → PK_MC_LOAD_SOCIAL_FRIEND: up to three friends (those the
		/// player added) to do a social quest with; none, no social quest.</summary>
		[Handles(eProtocol.CM_LOAD_SOCIAL_FRIEND)]
		void LoadSocialFriend(Request _rq)
		{
			Account a = Me(_rq);
			List<Account> l = a == null ? new List<Account>() : World.Supported(a);
			Answer an = new Answer((int)eProtocol.MC_LOAD_SOCIAL_FRIEND).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Byte(Math.Min(3, l.Count));
			for (int i = 0; i < 3; i++) an.Int(i < l.Count ? l[i].m_UKey : 0);
			for (int i = 0; i < 3; i++) an.Byte(i < l.Count ? l[i].m_Sex : 0);
			Send(an);
		}

		/// <summary>
		/// PK_CM_GET_NEW_SOCIAL_QUEST → PK_MC_GET_NEW_SOCIAL_QUEST: the social quest the client picked, with
		/// a friend, its sub-quests' points within the main quest's range and their start levels reached;
		/// it runs for the main quest's Time. The stand-in friends do their part at once: the friend sends
		/// its gift box (the main quest's Friend_Reward), found in the cafe from its next opening.
		/// </summary>
		[Handles(eProtocol.CM_GET_NEW_SOCIAL_QUEST)]
		void GetNewSocialQuest(Request _rq)
		{
			Account a = Me(_rq);
			int friend = _rq.Int();
			_rq.Str(13);
			_rq.Byte();
			_rq.Byte();
			int[] id = new int[4];
			for (int i = 0; i < 4; i++) id[i] = _rq.Int();
			string[] main = SocialMain(id[0]);
			Account f = World.Find(friend);
			bool ok = a != null && f != null && a.m_Friends.Contains(friend) && main != null && a.m_SocialQuest.m_Id[0] == 0;
			for (int i = 1; i < 4 && ok; i++)
			{
				string[] sub = SocialSub(id[i]);
				ok = id[i] == 0 || (sub != null && Tables.Col(sub, 2) <= World.Level(a)
					&& Tables.Col(main, 2) <= Tables.Col(sub, 3) && Tables.Col(sub, 3) <= Tables.Col(main, 3));
			}
			QuestSet s = ok ? a.m_SocialQuest : new QuestSet();
			if (ok)
			{
				s.Clear();
				Array.Copy(id, s.m_Id, 4);
				s.m_FriendKey = friend;
				s.m_ActionTime = Now;
				s.m_EndTime = Now + Tables.Col(main, 1);
				int type = Tables.Col(main, 8), value = Tables.Col(main, 9);
				World.AddGiftBox(a, friend, id[0], type == 1 ? value : 0, type == 2 ? value : 0);
			}
			Answer an = new Answer((int)eProtocol.MC_GET_NEW_SOCIAL_QUEST).Byte(ok ? 1 : a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.INVALID_PACKET);
			Send(SocialQuestOf(an, s));
		}

		/// <summary>PK_CM_LOAD_SOCIAL_FRIEND_GIFT → PK_MC_LOAD_SOCIAL_FRIEND_GIFT: the gift boxes waiting in
		/// the cafe (ten at most): box key, friend, quest.</summary>
		[Handles(eProtocol.CM_LOAD_SOCIAL_FRIEND_GIFT)]
		void LoadSocialFriendGift(Request _rq)
		{
			Account a = Me(_rq);
			List<GiftBox> l = a == null ? new List<GiftBox>() : a.m_GiftBoxes;
			int n = Math.Min(10, l.Count);
			Answer an = new Answer((int)eProtocol.MC_LOAD_SOCIAL_FRIEND_GIFT).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Byte(n);
			for (int i = 0; i < 10; i++) an.Int(i < n ? l[i].m_Key : 0);
			for (int i = 0; i < 10; i++) an.Int(i < n ? l[i].m_FriendKey : 0);
			for (int i = 0; i < 10; i++) an.Int(i < n ? l[i].m_QuestId : 0);
			Send(an);
		}

		/// <summary>PK_CM_GET_SOCIAL_FRIEND_GIFT → PK_MC_GET_SOCIAL_FRIEND_GIFT: a gift box is opened: its
		/// coin or candy goes to the player. The answer names the box (its key) and the friend who sent it.</summary>
		[Handles(eProtocol.CM_GET_SOCIAL_FRIEND_GIFT)]
		void GetSocialFriendGift(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			int friend = _rq.Int();
			int quest = _rq.Int();
			GiftBox b = a == null ? null : a.m_GiftBoxes.Find(x => x.m_Key == key && x.m_FriendKey == friend && x.m_QuestId == quest);
			Answer an = new Answer((int)eProtocol.MC_GET_SOCIAL_FRIEND_GIFT);
			if (b == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.INVALID_PACKET).Int(key).Str(string.Empty, 13).Int(0).Int(0).Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy));
				return;
			}
			a.m_GiftBoxes.Remove(b);
			a.m_Coin += b.m_Coin;
			a.m_Candy += b.m_Candy;
			Account f = World.Find(friend);
			Send(an.Byte(1).Int(key).Str(f == null ? string.Empty : f.m_Nick, 13).Int(b.m_Coin).Int(b.m_Candy).Int(a.m_Coin).Int(a.m_Candy));
		}
		#endregion

		#region 출석, 접속 이벤트
		/// <summary>PK_CM_DAILY_CHECK_EVENT → PK_MC_DAILY_CHECK_EVENT: the first check of a server day counts
		/// one more day and pays event_dailycheck_attribute's reward for it (1 coin, 2 candy, 3 powder, 4
		/// an item into the warehouse); another check the same day is refused (eFAIL_CHECKTIME), and so is
		/// one past the last day (eFAIL_MAX_CNT).</summary>
		[Handles(eProtocol.CM_DAILY_CHECK_EVENT)]
		void DailyCheckEvent(Request _rq)
		{
			Account a = Me(_rq);
			Answer an = new Answer((int)eProtocol.MC_DAILY_CHECK_EVENT);
			if (a == null)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER).Zeros(29));
				return;
			}
			long day = Now / 86400;
			string[] row = World.m_Tables.Row("event_dailycheck_attribute", a.m_DailyCount + 1);
			int coin = 0, candy = 0, powder = 0, item = 0;
			int result = a.m_DailyDay == day ? (int)PACKET.eAnsCode.eFAIL_CHECKTIME : row == null ? (int)PACKET.eAnsCode.eFAIL_MAX_CNT : 1;
			if (result == 1)
			{
				a.m_DailyDay = day;
				a.m_DailyCount++;
				int value = Tables.Col(row, 2);
				switch (Tables.Col(row, 1))
				{
					case 1: coin = value; break;
					case 2: candy = value; break;
					case 3: powder = value; break;
					case 4: item = value; break;
				}
				a.m_Coin += coin;
				a.m_Candy += candy;
				a.m_Powder += powder;
				if (item != 0) a.m_Inven.Add(new InvenItem { m_Key = a.m_NextInvenKey++, m_Type = (byte)eInvenType.Building, m_ItemId = item, m_InputTime = Now, m_Scale = 3 });
			}
			Send(an.Byte(result).Byte(a.m_DailyCount).Int(coin).Int(candy).Int(powder).Int(item).Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Powder));
		}

		/// <summary>PK_CM_CONNECT_EVENT_UP → PK_MC_CONNECT_EVENT_UP: the reward of a connect-event window
		/// (login_event_popup_attribute, the server's day of the month and hour) the player came in during,
		/// once per window and day: 1 coin, 2 candy, 3 powder, 4 hearts.</summary>
		[Handles(eProtocol.CM_CONNECT_EVENT_UP)]
		void ConnectEventUp(Request _rq)
		{
			Account a = Me(_rq);
			byte window = _rq.Byte();
			byte type = _rq.Byte();
			int value = _rq.Int();
			DateTime t = DateTimeOffset.FromUnixTimeSeconds(Now).LocalDateTime;
			string[] row = World.m_Tables.Row("login_event_popup_attribute", t.Day);
			int c = 1 + (window - 1) * 4;
			bool open = window >= 1 && window <= 3 && row != null && Tables.Col(row, c) != 99
				&& Tables.Col(row, c) <= t.Hour && t.Hour <= Tables.Col(row, c) + Tables.Col(row, c + 1);
			long key = (Now / 86400) * 10 + window;
			int result = 1;
			if (a == null)
				result = (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER;
			else if (!open || Tables.Col(row, c + 2) != type || Tables.Col(row, c + 3) != value)
				result = (int)PACKET.eAnsCode.eFAIL_INVALID_TIME;
			else if (!a.m_ConnectEvents.Add(key))
				result = (int)PACKET.eAnsCode.eFAIL_MAX_CNT;
			else
				Reward(a, type, value);
			Answer an = new Answer((int)eProtocol.MC_CONNECT_EVENT_UP).Byte(result).Byte(window).Byte(type).Int(value);
			Send(a == null ? an.Zeros(16) : an.Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Powder).Int(a.m_Heart));
		}

		/// <summary>PK_CM_RECOMMENDER_COUNT → PK_MC_RECOMMENDER_COUNT: for the login event popup, the players
		/// who named this one as their referrer when they were made (PK_CM_SEND_RECOMMENDER).</summary>
		[Handles(eProtocol.CM_RECOMMENDER_COUNT)]
		void RecommenderCount(Request _rq)
		{
			Account a = Me(_rq);
			int count = 0;
			if (a != null)
				foreach (Account r in World.Accounts) if (r.m_RecommendedBy == a.m_UKey) count++;
			Send(new Answer((int)eProtocol.MC_RECOMMENDER_COUNT).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Int(count));
		}
		#endregion

		#region 버프, 공지
		/// <summary>PK_CM_ONCE_BUFFSYSTEM → PK_MC_ONCE_BUFFSYSTEM: the buff event running (type 0: none),
		/// asked for at each load of the own cafe; the notice of the day follows, once a connection.</summary>
		[Handles(eProtocol.CM_ONCE_BUFFSYSTEM)]
		void OnceBuffSystem(Request _rq)
		{
			string[] b = World.m_BuffSetting == null ? null : World.m_BuffSetting.Split(',');
			World.m_BuffSetting = null;
			if (b != null && b.Length >= 3)
			{
				World.m_BuffType = int.Parse(b[0]);
				World.m_BuffRate = byte.Parse(b[1]);
				World.m_BuffEnd = Now + long.Parse(b[2]);
				World.m_BuffHearts = b.Length > 3 ? byte.Parse(b[3]) : (byte)0;
			}
			int type = World.BuffType(Now);
			Send(new Answer((int)eProtocol.MC_ONCE_BUFFSYSTEM).Byte(1).Int(type).Byte(type == 0 ? 0 : World.m_BuffRate).Long(type == 0 ? 0 : World.m_BuffEnd).Byte(type == 0 ? 0 : World.m_BuffHearts));
			if (!string.IsNullOrEmpty(World.m_Notice) && !m_NoticeSent)
			{
				m_NoticeSent = true;
				Send(new Answer((int)eProtocol.MC_NOTICE_SEND_ALLUSER).Str(World.NoticeSender, 13).Str(World.m_Notice, 121));
			}
		}
		#endregion

		#region 미스터리 레터
		/// <summary>Someone to suggest: an account the player has not added (the one suggested last if
		/// still so), picked at random; null when there is no one.</summary>
		Account LetterFriend(Account _a)
		{
			Account f = World.Find(_a.m_LetterFrom);
			if (f != null && f != _a && !_a.m_Friends.Contains(f.m_UKey) && new List<Account>(World.Accounts).Contains(f)) return f;
			List<Account> l = new List<Account>();
			foreach (Account x in World.Accounts)
				if (x != _a && !_a.m_Friends.Contains(x.m_UKey)) l.Add(x);
			return l.Count == 0 ? null : l[World.m_Random.Next(l.Count)];
		}

		/// <summary>PK_CM_CHECK_MYSTERY_LETTER → PK_MC_CHECK_MYSTERY_LETTER: the letter's state and when the
		/// last one came.</summary>
		[Handles(eProtocol.CM_CHECK_MYSTERY_LETTER)]
		void CheckMysteryLetter(Request _rq)
		{
			Account a = Me(_rq);
			Send(new Answer((int)eProtocol.MC_CHECK_MYSTERY_LETTER).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1)
				.Byte(a == null ? 0 : a.m_LetterState).Long(a == null ? 0 : a.m_LetterTime));
		}

		/// <summary>PK_CM_SHOW_MYSTERY_LETTER → PK_MC_SHOW_MYSTERY_LETTER: a new letter comes (unread, state
		/// 0), three hours after the last one at the earliest.</summary>
		[Handles(eProtocol.CM_SHOW_MYSTERY_LETTER)]
		void ShowMysteryLetter(Request _rq)
		{
			Account a = Me(_rq);
			int result = a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : a.m_LetterTime != 0 && Now + 1 < a.m_LetterTime + LetterInterval ? (int)PACKET.eAnsCode.eFAIL_INVALID_TIME : 1;
			if (result == 1)
			{
				Account f = LetterFriend(a);
				a.m_LetterFrom = f == null ? 0 : f.m_UKey;
				a.m_LetterState = (byte)eMysteryLetterState.LOCK;
				a.m_LetterTime = Now;
			}
			Send(new Answer((int)eProtocol.MC_SHOW_MYSTERY_LETTER).Byte(result).Long(a == null ? 0 : a.m_LetterTime));
		}

		/// <summary>PK_CM_LOAD_MYSTERY_LETTER → PK_MC_LOAD_MYSTERY_LETTER: the letter is read: whom it
		/// suggests (a player not added yet) with the profile text; with no one left the state is
		/// Completion and the letter stays closed.</summary>
		[Handles(eProtocol.CM_LOAD_MYSTERY_LETTER)]
		void LoadMysteryLetter(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			Answer an = new Answer((int)eProtocol.MC_LOAD_MYSTERY_LETTER);
			Account f = a == null ? null : LetterFriend(a);
			if (a != null)
			{
				a.m_LetterFrom = f == null ? 0 : f.m_UKey;
				a.m_LetterState = (byte)(f == null ? MysteryLetterState.Completion : (MysteryLetterState)1);
			}
			an.Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Byte(type).Int(f == null ? 0 : f.m_UKey).Str(f == null ? string.Empty : f.m_Nick, 13)
				.Byte(f == null ? 0 : f.m_PictureFlag).Str(f == null ? string.Empty : f.m_Introduce, 121).Int(0).Byte(a == null ? 0 : a.m_LetterState);
			Send(an);
		}

		/// <summary>PK_CM_REQUEST_FRIEND_MYSTERY_LETTER → PK_MC_REQUEST_FRIEND_MYSTERY_LETTER: the player adds
		/// the one the letter suggests (as PK_CM_ACTION_FRIEND: 1 one-way, 2 both added; a full list is
		/// refused); the letter's state is 2 then.</summary>
		[Handles(eProtocol.CM_REQUEST_FRIEND_MYSTERY_LETTER)]
		void RequestFriendMysteryLetter(Request _rq)
		{
			Account a = Me(_rq);
			byte action = _rq.Byte();
			_rq.Str(13);
			int key = _rq.Int();
			Account f = World.Find(key);
			int result = 1;
			if (a == null || f == null)
				result = (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER;
			else if (action != 1 || key != a.m_LetterFrom || a.m_Friends.Contains(key))
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Friends.Count >= World.MaxFriends)
				result = (int)PACKET.eAnsCode.eFAIL_MAX_CNT;
			Answer an = new Answer((int)eProtocol.MC_REQUEST_FRIEND_MYSTERY_LETTER);
			if (result != 1)
			{
				Send(an.Byte(result).Byte(0).Int(key).Str(string.Empty, 13).Str(string.Empty, 64).Zeros(8).Byte(a == null ? 0 : a.m_LetterState).Int(a == null ? 0 : a.m_Coin));
				return;
			}
			a.m_Friends.Add(key);
			a.m_LetterState = 2;
			Send(FriendInfo(an.Byte(1).Byte(World.Relation(a, f)).Int(key), f).Byte(a.m_LetterState).Int(a.m_Coin));
		}
		#endregion

		#region 플랫폼 선물
		/// <summary>
		/// PK_CM_REQUEST_RALRATIA_CPI → PK_MC_REQUEST_RALRATIA_CPI: the platform's gift record (offerwall),
		/// {"gifts":[{"name","value","sequence"}...],"game_account":key}, 200 one-byte characters. Each
		/// gift not credited before goes to the player ("VC1" candy, any other coin); the sums the client
		/// sent must be those of the record. A record with nothing new is refused.
		/// </summary>
		[Handles(eProtocol.CM_REQUEST_RALRATIA_CPI)]
		void RequestRalratiaCpi(Request _rq)
		{
			Account a = Me(_rq);
			int addCoin = _rq.Int();
			int addCandy = _rq.Int();
			_rq.Byte();
			_rq.Int();
			_rq.Int();
			_rq.Int();
			byte[] raw = new byte[200];
			for (int i = 0; i < raw.Length; i++) raw[i] = _rq.Byte();
			string json = Encoding.ASCII.GetString(raw).Split('\0')[0];
			// The gifts as (candy, value, sequence).
			List<int[]> gifts = new List<int[]>();
			bool ok = a != null;
			try
			{
				using (JsonDocument d = JsonDocument.Parse(json))
				{
					ok = ok && d.RootElement.GetProperty("game_account").GetString() == a.m_UKey.ToString();
					foreach (JsonElement g in d.RootElement.GetProperty("gifts").EnumerateArray())
						gifts.Add(new[] { g.GetProperty("name").GetString() == "VC1" ? 1 : 0, g.GetProperty("value").GetInt32(), g.GetProperty("sequence").GetInt32() });
				}
			}
			catch (Exception e) when (e is JsonException || e is KeyNotFoundException || e is InvalidOperationException || e is FormatException)
			{
				ok = false;
			}
			int coin = 0, candy = 0, newCoin = 0, newCandy = 0;
			foreach (int[] g in gifts)
			{
				bool fresh = a != null && !a.m_PlatformGifts.Contains(g[2]);
				if (g[0] == 1) { candy += g[1]; if (fresh) newCandy += g[1]; }
				else { coin += g[1]; if (fresh) newCoin += g[1]; }
			}
			ok = ok && coin == addCoin && candy == addCandy && gifts.Exists(g => !a.m_PlatformGifts.Contains(g[2]));
			if (ok)
			{
				a.m_Coin += newCoin;
				a.m_Candy += newCandy;
				foreach (int[] g in gifts) a.m_PlatformGifts.Add(g[2]);
			}
			Send(new Answer((int)eProtocol.MC_REQUEST_RALRATIA_CPI).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy));
		}
		#endregion
	}
}
