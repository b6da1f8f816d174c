/*
 * Tracks a level-gated, time-limited quest made of one main quest and up to three sub-quest slots,
 * keeping IDs, state bytes and progress counts in static fields and reporting progress and state
 * changes to the server through PacketSendMgr. Server data arrives through SetQuestID,
 * SetQuestID_A, SetQuestState and SetTime. Start then caches the matching csvLoader rows. Gameplay
 * events enter through CheckingMisson, which picks a checker by mission type code; the checker
 * either raises a slot's count or marks the slot finished. The checkers touch a slot only while
 * its state byte is 1, and finishing sets that byte to 2, so a repeated event does not finish the
 * slot twice. GetTime and GetTestTime turn the stored end and next-open times into a countdown
 * string and advance the main quest when a deadline passes, while Update opens one queued end
 * notice from m_EndList per call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TimeLimit_Constant_QuestMgr
{
	/// <summary>
	/// Coarse phase of the whole quest, kept in m_State. Init sets None, Start takes whatever the
	/// caller passes, the timers in GetTime and GetTestTime set Timeover or Not_Active, and
	/// MakeChar reads it to choose the NPC marker. Its values 1, 3 and 4 have the same numbers as
	/// the byte codes the timers compare m_MainQuestState against.
	/// </summary>
	public enum TimeLimit_Constant_State
	{
		/// <summary>
		/// Set by the timers when the waiting period after a finished or timed-out main quest is
		/// over; MakeChar shows the standby marker only for this value.
		/// </summary>
		Not_Active_TimeLimit_Constant_State = 0,
		Ing_TimeLimit_Constant_State = 1,
		NotComplet_TimeLimit_Constant_State = 2,
		Complet_TimeLimit_Constant_State = 3,
		/// <summary>
		/// Set locally by the timers at the same moment they send main-quest state 4 to the server.
		/// </summary>
		Timeover_TimeLimit_Constant_State = 4,
		None_TimeLimit_Constant_State = 5,
	}

	/// <summary>
	/// Quest slot as SetQuestState numbers it: 0 the main quest, 1 to 3 the sub-quests.
	/// </summary>
	public enum eCategory
	{
		Order = 0,
		OrderSnack = 1,
		OrderRestaurant = 2,
		ExpandStore = 3,
	}

	/// <summary>
	/// MakeChar only tells Not_Active apart from every other value; anything else, None included,
	/// gives the progress marker.
	/// </summary>
	public static TimeLimit_Constant_State m_State;
	/// <summary>
	/// Gate for Update: until Init has run once, Update returns at once. Nothing in this class sets
	/// it back to false.
	/// </summary>
	private static bool m_Init = false;

	/// <summary>
	/// Call counter stepped by Update: it goes 1, 2, ... and is reset to 0 when it reaches 10, so
	/// it stays below 10 between calls. It counts calls, not seconds.
	/// </summary>
	private static float m_deltaTime = 0.0f;

	/// <summary>
	/// Level threshold for CheckingLevel. The compare is &gt;=, so with 13 a level-13 player
	/// already qualifies.
	/// </summary>
	private static int m_StartLevel = 13;

	/// <summary>
	/// Set once the load request has been sent, so CheckingLevel does not send it again; Clear
	/// resets it so the next CheckingLevel at or above the threshold sends a fresh request.
	/// </summary>
	private static bool m_IsOperate = false;

	//시작 시간.
	private static long m_QuestTime = 0;
	//종료 시간
	private static long m_QuestEndTime = 0;
	//다음 퀘스트 오픈 시간
	private static long m_QuestNextTime = 0;

	//======
	//메인 퀘스트리스트에 있는 퀘스트.
	private static D_always_Limit_quest_attribute._Data m_always_Limit_quest_attribute = null;

	//메인 퀘스트에 포함되어 있는 서브 퀘스트.
	private static D_always_Limit_questList_attribute._Data m_always_Limit_questList_Sub1_attribute = null;
	/// <summary>
	/// Cached rows for sub slots 2 and 3; slot 1's row is declared just above. Start fills a row
	/// only when that slot's ID is non-zero, so an empty slot keeps null. Every checker tests the
	/// slot ID first and relies on &amp;&amp; short-circuiting before it reads the row.
	/// </summary>
	private static D_always_Limit_questList_attribute._Data m_always_Limit_questList_Sub2_attribute = null;
	private static D_always_Limit_questList_attribute._Data m_always_Limit_questList_Sub3_attribute = null;
	//========



	public static void Init()
	{
		// Prepares the manager: marks it initialised so Update starts working, asks for quest data
		// if the level already allows it, and resets the phase and the end flag. Log lines here
		// and throughout are only written when Util.IsLoging is true.
		if (Util.IsLoging)
		{
			Util.Log("TimeLimit_Constant_QuestMgr() Init");
		}

		// Only the first call flips the flag; later calls leave it true, so repeated Init calls
		// keep the Update gate open.
		if (m_Init == false)
		{
			m_Init = true;
		}

		// The level check runs first. It sends the load request at most once until Clear is
		// called, whatever the phase reset below does.
		CheckingLevel();

		m_State = TimeLimit_Constant_State.None_TimeLimit_Constant_State;
		
		// Clears the flag the timers set when the main quest runs out.
		m_IsEndQuest = false;
	}



	/// <summary>
	/// Sends the quest load request the first time the player's level reaches m_StartLevel. Example
	/// with threshold 13: level 12 sends nothing; the first call at level 13 sets m_IsOperate and
	/// sends; every later call does nothing until Clear.
	/// </summary>
	public static void CheckingLevel()
	{
		if (Global.m_MyInfo.GetLevel() >= m_StartLevel
			&& m_IsOperate == false)
		{
			// Set before the send, so the request goes out only once per Clear cycle.
			m_IsOperate = true;

			PacketSendMgr.Send_PK_CM_LOAD_ALWAYS_QUEST();
		}
	}

	/// <summary>
	/// Re-arms CheckingLevel by dropping the sent flag. IDs, states, counts and times are left
	/// untouched.
	/// </summary>
	public static void Clear()
	{
		m_IsOperate = false;
	}

	/// <summary>
	/// Main quest IDs whose level range contains the player's level. Each MakeAlway_Limit_Quest
	/// call rebuilds it from empty and draws its random pick from it.
	/// </summary>
	public static List<int> LimitQuest_byLevel = new List<int>();

	/// <summary>
	/// Set by the timers once the main quest's end time has passed; Init clears it.
	/// </summary>
	public static bool m_IsEndQuest = false;

	/// <summary>
	/// Main quest ID, written by SetQuestID or by SetQuestID_A with index 0. Start looks up its
	/// row, and the timers send it with their state updates.
	/// </summary>
	public static int m_MainQuestID = 0;

	/// <summary>
	/// Number of filled sub slots as SetQuestID works it out: 1, 2 or 3, never 0 after that call.
	/// </summary>
	public static byte m_SubCount = 0;

	/// <summary>
	/// Sub-quest IDs per slot. 0 marks an empty slot and makes every checker skip it; SetQuestID_B
	/// and ChangeState find a slot by matching these IDs.
	/// </summary>
	public static int m_SubQuestID_1 = 0;
	public static int m_SubQuestID_2 = 0;
	public static int m_SubQuestID_3 = 0;

	/// <summary>
	/// Progress counters per slot. Counting checkers add 1 or a gained amount and send the new
	/// total, Checking_Object_Placement overwrites them with a recount, and SetQuestID_A loads them
	/// from server data.
	/// </summary>
	public static int m_SubQuestCount_1 = 0;
	public static int m_SubQuestCount_2 = 0;
	public static int m_SubQuestCount_3 = 0;

	/// <summary>
	/// Main quest state byte. The timers act only on 1, counting down to the end time, and on 3 and
	/// 4, counting down to the next-open time; any other value makes them return an empty string.
	/// </summary>
	public static byte m_MainQuestState = 0;

	/// <summary>
	/// Sub slot state bytes. Checkers act only on 1, completing checkers set 2 through
	/// SetQuestID_B, IsCompleteSubQuest counts 3 as done, and SetQuestID_A queues an end notice
	/// when it loads 2.
	/// </summary>
	public static byte m_SubQuestState_1 = 0;
	public static byte m_SubQuestState_2 = 0;
	public static byte m_SubQuestState_3 = 0;

	 //퀘스트 마침표.
	public static List<TimeLimitQuestEndList> m_EndList = new List<TimeLimitQuestEndList>();
	/// <summary>
	/// Queues an end notice for a quest ID unless that ID is already queued, so each queued ID is
	/// shown once by Update. The duplicate check is a linear scan of m_EndList.
	/// </summary>
	public static void AddEndList( int iQuestID )
	{
		if (Util.IsLoging)
		{
			Util.Log("++++++++++Call AddEndList // iQuestID " + iQuestID );	
		}
		
		// Match by ID: returning here leaves the queue unchanged, so loading the same finished
		// slot twice adds only one entry.
		foreach( TimeLimitQuestEndList m in m_EndList )
		{
			if( m.m_QuestID == iQuestID )
			{
				if (Util.IsLoging)
				{
					Util.Log("++++++++++AddEndList Fail");
				}
				return;
			}
		}

		// Each entry holds only the quest ID; Update reads m_QuestID and removes entries from the
		// front.
		TimeLimitQuestEndList m_NewQuest = new TimeLimitQuestEndList();
		m_NewQuest.m_QuestID = iQuestID;
		if (Util.IsLoging)
		{
			Util.Log("++++++++++AddEndList OK");
		}

		m_EndList.Add( m_NewQuest );
	}


	/// <summary>
	/// Tells whether iQuestID is one of the three current sub-quests, is in state 1, and sCurCount
	/// has reached that quest's m_Misson_Value in the table. Example: target 5 with count 5 gives
	/// true; count 4 gives false. An ID found in no slot gives false. The row is looked up in
	/// csvLoader here, not taken from the rows Start cached.
	/// </summary>
	public static bool IsCompleteCheckQuest( int iQuestID, int sCurCount )
	{
		//1차 방어 체크
		if( m_SubQuestID_1 == iQuestID )
		{
			// The state test comes first, so the table is consulted only for a slot that is
			// running.
			if( m_SubQuestState_1 == 1 && //퀘스트가 진행중
				csvLoader.m_always_Limit_questList_attribute.GetData( iQuestID ).m_Misson_Value <= sCurCount )
			{
				return true;
			}
		}

		if( m_SubQuestID_2 == iQuestID )
		{
			if( m_SubQuestState_2 == 1 && //퀘스트가 진행중
				csvLoader.m_always_Limit_questList_attribute.GetData( iQuestID ).m_Misson_Value <= sCurCount )
			{
				return true;
			}
		}

		if( m_SubQuestID_3 == iQuestID )
		{
			if( m_SubQuestState_3 == 1 && //퀘스트가 진행중
				csvLoader.m_always_Limit_questList_attribute.GetData( iQuestID ).m_Misson_Value <= sCurCount )
			{
				return true;
			}
		}

		// Reached when no slot matched, or when each matching slot was not running or was still
		// below its target.
		return false;
	}

	/// <summary>
	/// Sets the phase and caches the table rows for the current main and sub IDs. Call it after
	/// SetQuestID or SetQuestID_A have stored the IDs and before any checker runs, because the
	/// checkers read only these cached rows.
	/// </summary>
	public static void Start( TimeLimit_Constant_State _State )
	{
		// Stored as given; Start does not compare it with the loaded state bytes.
		m_State = _State;

		// All four are cleared first, so a slot that is now empty does not keep the row of an
		// earlier quest.
		m_always_Limit_quest_attribute = null;
		m_always_Limit_questList_Sub1_attribute = null;
		m_always_Limit_questList_Sub2_attribute = null;
		m_always_Limit_questList_Sub3_attribute = null;

		// The main row is fetched without an ID check, unlike the sub rows below.
		m_always_Limit_quest_attribute = csvLoader.m_always_Limit_quest_attribute.GetData( m_MainQuestID );

		// Sub rows are fetched only for non-zero IDs, which keeps empty slots at null.
		if (m_SubQuestID_1 != 0)
		{
			m_always_Limit_questList_Sub1_attribute = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_1);
		}

		if (m_SubQuestID_2 != 0)
		{
			m_always_Limit_questList_Sub2_attribute = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_2); 
		}

		if (m_SubQuestID_3 != 0)
		{
			m_always_Limit_questList_Sub3_attribute = csvLoader.m_always_Limit_questList_attribute.GetData(m_SubQuestID_3);
		}
	}

	/// <summary>
	/// Replaces only the end time that the countdown uses while the main state is 1.
	/// </summary>
	public static void SetEndTime( long EndTime )
	{
		m_QuestEndTime = EndTime;
	}

	/// <summary>
	/// Replaces only the time the countdown uses while the main state is 3 or 4.
	/// </summary>
	public static void SetNextTime( long NextTime )
	{
		m_QuestNextTime = NextTime;
	}

	/// <summary>
	/// Stores start, end and next-open times in one call; the end and next-open times feed the
	/// countdowns.
	/// </summary>
	public static void SetTime( long _InsertTime, long _EndTime, long _NextTime )
	{
		m_QuestTime = _InsertTime;
		m_QuestEndTime = _EndTime;
		m_QuestNextTime = _NextTime;
	}

	/// <summary>
	/// Same countdown as GetTime, with a log line for each branch and the current time logged
	/// first. It reads the clock once before choosing a branch, whereas GetTime reads it inside
	/// each state branch.
	/// </summary>
	public static string GetTestTime()
	{
		// Current time is the server time plus the locally elapsed ticks, as long. Example: server
		// time 1000 and 40 elapsed give 1040.
		long CurrentTime = (Global.GetServerTime() + (long)Global.GetElpasedTick());

		if (Util.IsLoging)
		{
			Util.Log("++++++++++CurrentTime : " + CurrentTime);
		}

		// State 1: counting down to the end time.
		if (m_MainQuestState == 1)
		{
			// At or past the end it sets the end flag, moves m_State to Timeover and tells the
			// server main state 4. m_MainQuestState itself is not changed here, so it stays 1 and
			// each later call sends again until the byte is updated through SetQuestState or
			// SetQuestID_A.
			if (CurrentTime >= m_QuestEndTime)
			{
				if (Util.IsLoging)
				{
					Util.Log("++++++++++ Quest Time Over");
				}

				m_IsEndQuest = true;

				m_State = TimeLimit_Constant_State.Timeover_TimeLimit_Constant_State;
				// First argument 1 marks the main quest in this call; the sub-quest checkers pass
				// 0.
				PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID, 4);
				// Zero remaining time is formatted for display. Every formatter call in this class
				// passes false as the second argument.
				return Global.Get_RemainTimeString_ByPercent(0.0f, false);
			}
			else if (CurrentTime < m_QuestEndTime)
			{
				if (Util.IsLoging)
				{
					Util.Log("++++++++++ Quest ING");
					Util.Log("++++++++++GapTime : " + (m_QuestEndTime - CurrentTime));
				}

				// Remaining is end minus current: with end 1100 and current 1040 the formatter
				// gets 60, in the same units as the stored times.
				return Global.Get_RemainTimeString_ByPercent(m_QuestEndTime - CurrentTime, false);
			}
		}
		else if (m_MainQuestState == 4)
		{
			// In state 4, once the next-open time is reached, the server is told main state 0 with
			// the main ID and m_State becomes Not_Active, which MakeChar shows as the standby
			// marker. The local state byte is not changed here.
			if (CurrentTime >= m_QuestNextTime)
			{
				if (Util.IsLoging)
				{
					Util.Log("++++++++++Waiting Over");
				}

				PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID, 0);

				m_State = TimeLimit_Constant_State.Not_Active_TimeLimit_Constant_State;
				return Global.Get_RemainTimeString_ByPercent(0.0f, false);
			}
			else if (CurrentTime < m_QuestNextTime)
			{
				if (Util.IsLoging)
				{
					Util.Log("++++++++++ Waiting");
				}

				return Global.Get_RemainTimeString_ByPercent(m_QuestNextTime - CurrentTime , false);
			}
		}
		else if (m_MainQuestState == 3)
		{
			// State 3 takes the same path as state 4; only the log text differs.
			if (CurrentTime >= m_QuestNextTime)
			{
				if (Util.IsLoging)
				{
					Util.Log("++++++++++End Waiting");
				}

				PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID, 0);

				m_State = TimeLimit_Constant_State.Not_Active_TimeLimit_Constant_State;
				return Global.Get_RemainTimeString_ByPercent(0.0f, false);
			}
			else if (CurrentTime < m_QuestNextTime)
			{
				if (Util.IsLoging)
				{
					Util.Log("++++++++++Waiting");
				}

				return Global.Get_RemainTimeString_ByPercent(m_QuestNextTime - CurrentTime, false);
			}
		}

		// Any main state other than 1, 3 or 4 yields an empty string and sends nothing.
		return string.Empty;
	}

	/// <summary>
	/// Polled for the countdown text of the main quest. States 1, 3 and 4 are handled as in
	/// GetTestTime without logging, and an expired deadline resends its packet on every call while
	/// the state byte stays unchanged.
	/// </summary>
	public static string GetTime()
	{
		if (m_MainQuestState == 1)
		{
			// The clock is read inside each branch, so states the timer ignores never touch it.
			long CurrentTime = (Global.GetServerTime() + (long)Global.GetElpasedTick());

			// Expired: the same three effects as in GetTestTime, in the same order: end flag,
			// Timeover phase, state-4 packet.
			if (CurrentTime >= m_QuestEndTime)
			{
				m_IsEndQuest = true;

				m_State = TimeLimit_Constant_State.Timeover_TimeLimit_Constant_State;
				PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID, 4);
				return Global.Get_RemainTimeString_ByPercent(0.0f, false);
			}
			else if (CurrentTime < m_QuestEndTime)
			{
				return Global.Get_RemainTimeString_ByPercent(m_QuestEndTime - CurrentTime, false);
			}
		}
		else if (m_MainQuestState == 4)
		{
			long CurrentTime = (Global.GetServerTime() + (long)Global.GetElpasedTick());

			if (CurrentTime >= m_QuestNextTime)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID, 0);

				m_State = TimeLimit_Constant_State.Not_Active_TimeLimit_Constant_State;
				return Global.Get_RemainTimeString_ByPercent(0.0f, false);
			}
			else if (CurrentTime < m_QuestNextTime)
			{
				return Global.Get_RemainTimeString_ByPercent(m_QuestNextTime - CurrentTime, false);
			}
		}
		else if (m_MainQuestState == 3)
		{
			long CurrentTime = (Global.GetServerTime() + (long)Global.GetElpasedTick());

			if (CurrentTime >= m_QuestNextTime)
			{
				PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(1, m_MainQuestID, 0);

				m_State = TimeLimit_Constant_State.Not_Active_TimeLimit_Constant_State;
				return Global.Get_RemainTimeString_ByPercent(0.0f, false);
			}
			else if (CurrentTime < m_QuestNextTime)
			{
				return Global.Get_RemainTimeString_ByPercent(m_QuestNextTime - CurrentTime, false);
			}
		}

		// Other main states return an empty string without reading the clock.
		return string.Empty;
	}

	//1. 내부 오브젝트 스케일 조건 (id : BCT4_51)
	//1965
	public static void Checking_Interior_Object_Scale_QuestCondition( byte Type, int ItemID )
	{
		//스케일 타입(Type == 41) 이면서 레이어 타입이 3인 --> 내부 오브젝트.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 3)
		{
			// Counts one for each scale event on an item whose table row has layer type 3, in
			// every running slot whose mission type equals Type. The item row is null-checked
			// before Layer_Type is read. Each slot is tested on its own, so one event can advance
			// several slots.
			m_SubQuestCount_1++;

			// Sends the new running total, not the step: a count of 2 becomes 3 and 3 is sent.
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		// Slot 2 uses the same guard with its own ID, state and cached row; it is tested even when
		// slot 1 already matched.
		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 3)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 3)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
		
	}

	//2. 외부 오브젝트 크기 수정 조건
	//1966
	public static void Checking_Exterior_Object_Scale_QuestCondition(byte Type, int ItemID)
	{
		//스케일 타입(Type == 41) 이면서 레이어 타입이 4인 --> 외부 오브젝트.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			// Same counting as the interior check, but for items whose layer type is 4.
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//3. 오브젝트 크기 수정
	//1967
	public static void Object_Scale_QuestComplete(byte Type, int ItemID)
	{

		// Finishes a running slot outright when its mission type matches and its m_Misson_ID
		// equals the item's ID; no count is kept. Example: mission ID 500 and item 500 finish the
		// slot, while item 501 does nothing.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemID)
		{
			// The server is told state 2 first, then SetQuestID_B stores 2 locally. The new state
			// fails the == 1 guard, so a repeat event sends nothing more.
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemID)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemID)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//4. 오브젝트 이동
	//1968
	public static void Object_Move_QuestComplete(byte Type, int ItemID)
	{
		// Same match-and-finish rule as Object_Scale_QuestComplete, reached through the move event
		// type.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemID)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemID)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemID)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//5. 내부에서 오브젝트 이동
	//1969
	public static void Interior_Move_QuestComplete(byte Type, int ItemID)
	{
		// Counts moves of layer-type-3 items, one per event in each matching running slot; which
		// item was moved is not compared with the mission row.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 3)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 3)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 3)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//6. 외부에서 오브젝트 이동
	//1970
	public static void Exterior_Move_QuestComplete(byte Type, int ItemID)
	{
		// Unlike Interior_Move_QuestComplete, which counts, this finishes the slot on the first
		// move of any layer-type-4 item.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//7. 한지장갑 이동
	//1971
	public static void SnowGlove_Rotation_QuestComplete(byte Type)
	{
		// Finishes each running slot whose mission type matches; no item is involved, so the type
		// alone decides.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//8. 캔디 사용
	// 1972
	public static void Candy_Use_QuestComplete(byte Type)
	{
		// Type-only finish, with the same shape as SnowGlove_Rotation_QuestComplete.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//9. 외부 오브젝트 배치
	//1973
	public static void Checking_Exterior_Object_Placement(byte Type, int ItemID)
	{
		//스케일 타입(Type == 25) 이면서 레이어 타입이 4인 --> 외부 오브젝트.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			// Counts placements of items whose row has layer type 4; any such item counts.
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).Layer_Type == 4)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//10. 데코 오브젝트 배치
	//1974
	public static void Checking_Deco_Object_Placement(byte Type, int ItemID)
	{
		//DB 타입 이 1, 2인 -> 데코 오브젝트.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& (csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 2 || csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 1))
		{
			// Counts placements of items whose DB_Type is 1 or 2. GetData is called again for each
			// part of the test, and the null check before them keeps the DB_Type reads off a
			// missing row.
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& (csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 2 || csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 1))
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& (csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 2 || csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 1))
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//11. 기능성 오브젝트 수확
	//1975
	public static void Checking_Functionality_Object_Harves(byte Type, int ItemID)
	{
		//db_type이 3인 - 기능성 오브젝트.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 3)
		{
			// Counts harvests from items with DB_Type 3, one per event in each matching running
			// slot.
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 3)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 3)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//요술 가루 채굴량 누적.
	public static void Checking_MegicPowder_Gain_QuestCondition(byte Type, int Gap)
	{
		// Adds the gained amount Gap to every running slot of this mission type and sends the sum.
		// Example: count 120 and Gap 30 store and send 150. Gap is added as passed, so a negative
		// value lowers the count.
		if (Util.IsLoging)
		{
			Util.Log("Checking_MegicPowder_Gain_QuestCondition : Type : " + Type + " / Gap : " + Gap);
		}

		// Shared scratch for the three slots. Each branch overwrites it before use, so a value
		// from slot 1 never reaches slot 2's packet.
		int CurrentCount = 0;

		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			// Stored before sending, so the local counter and the packet carry the same number.
			CurrentCount = m_SubQuestCount_1 + Gap;
			m_SubQuestCount_1 = CurrentCount;

			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestCount_1 : " + m_SubQuestCount_1);
				Util.Log("CurrentCount : " + CurrentCount);
			}

			// The packet carries the full running total for the slot.
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, CurrentCount);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			CurrentCount = m_SubQuestCount_2 + Gap;
			m_SubQuestCount_2 = CurrentCount;

			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestCount_2 : " + m_SubQuestCount_2);
				Util.Log("CurrentCount : " + CurrentCount);
			}

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, CurrentCount);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			CurrentCount = m_SubQuestCount_3 + Gap;
			m_SubQuestCount_3 = CurrentCount;

			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestCount_3 : " + m_SubQuestCount_3);
				Util.Log("CurrentCount : " + CurrentCount);
			}

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, CurrentCount);
		}
	}

	//코인 획득량 누적.
	public static void Checking_Coin_QuestCondition(byte Type, int Gap)
	{
		// Same accumulation as the magic powder check, with the coin gain passed as Gap.
		if (Util.IsLoging)
		{
			Util.Log("Checking_Coin_QuestCondition : Type : " + Type + " / Gap : " + Gap);
		}

		int CurrentCount = 0;

		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			CurrentCount = m_SubQuestCount_1 + Gap;
			m_SubQuestCount_1 = CurrentCount;

			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestCount_1 : " + m_SubQuestCount_1);
				Util.Log("CurrentCount : " + CurrentCount);
			}

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, CurrentCount);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			CurrentCount = m_SubQuestCount_2 + Gap;
			m_SubQuestCount_2 = CurrentCount;

			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestCount_2 : " + m_SubQuestCount_2);
				Util.Log("CurrentCount : " + CurrentCount);
			}

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, CurrentCount);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			CurrentCount = m_SubQuestCount_3 + Gap;
			m_SubQuestCount_3 = CurrentCount;

			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestCount_3 : " + m_SubQuestCount_3);
				Util.Log("CurrentCount : " + CurrentCount);
			}

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, CurrentCount);
		}
	}

	//특정 요리 제조.
	public static void Checking_Chef_QuestCondition(byte Type, int ItemID)
	{
		// Finishes a running slot of this type when the passed ItemID equals the slot's
		// m_Misson_Value.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Value == ItemID)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Value == ItemID)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Value == ItemID)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//12. 기능성 오브젝트 배치
	//1976
	public static void Checking_Functionality_Object_Placement(byte Type, int ItemID)
	{
		//db_Type이 3인 - 기능성 오브젝트.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 3)
		{
			// Counts placements of DB_Type 3 items; the placement counterpart of
			// Checking_Functionality_Object_Harves.
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 3)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1  // 진행중일때만.
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& csvLoader.m_item_i_attribute.GetData(ItemID) != null
			&& csvLoader.m_item_i_attribute.GetData(ItemID).DB_Type == 3)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//13. 실론티 수확
	// 1977
	public static void Checking_Ceylon_Harvest(byte Type)
	{
		// Type-only finish: the first matching event completes each running slot of this type.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//오브젝트 빠른 제조 (상점, 만들기 오브젝트 만들기)
	//17
	//Global.cs -> CompleteMaking(bool _IsRightebooster) 참고.
	public static void Checking_Object_Fast_Interior(byte Type, int ItemCode)
	{
		// Counts one per event when the made item's code equals the slot's m_Misson_ID; another
		// item under the same type is ignored.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//18 퀘스트
	//빠른 요리
	//Global.cs -> CompleteCook(bool _IsRightebooster) 참고.
	//요리 완성으로 완료하는 조건으로 바뀜.
	public static void Checking_Object_Fast_Cook(byte Type, int ItemCode)
	{
		// Same ID-matched counting as Checking_Object_Fast_Interior, for the cooking event type.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//14 퀘스트 
	//빠른 건축 (만들기 오브젝트 만들기)
	//Global.cs -> CompleteBuilding(bool _IsRightebooster) 참고.
	public static void Checking_Object_FastBuild(byte Type, int ItemCode)
	{
		// Same ID-matched counting, for the building event type.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//15 오브젝트 구입
	public static void Checking_Object_Buy(byte Type, int ItemCode)
	{
		// Counts each purchase of the slot's mission item: buying three of item 700 for a slot
		// with mission ID 700 raises the count by three, and each new total is sent in turn.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//19 퀘스트
	//작물,요리 수확하기
	//어떠한 경우든 수확이 시작되면 다 처리해줌.
	public static void Checking_HarvestCook(byte Type, int ItemCode)
	{
		// Same ID-matched counting as Checking_Object_Buy, written as nested ifs so each stage can
		// be logged. When logging is on, the slot row is read as soon as the ID is non-zero,
		// before the state test.
		if (Util.IsLoging)
		{
			Util.Log("========== Alaways Limite Checking_HarvestCook Type : " + Type + " // ItemCode : " + ItemCode);
			Util.Log("m_SubQuestID_1 : " + m_SubQuestID_1);
		}

		if (m_SubQuestID_1 != 0)
		{
			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestState_1 : " + m_SubQuestState_1);
				Util.Log("m_Misson_Type : " + m_always_Limit_questList_Sub1_attribute.m_Misson_Type);
			}

			if (m_SubQuestState_1 == 1
				&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
			{
				if (Util.IsLoging)
				{
					Util.Log("m_Misson_ID : " + m_always_Limit_questList_Sub1_attribute.m_Misson_ID + " / m_SubQuestCount_1 : " + m_SubQuestCount_1);
				}

				// Only the mission item counts; another item of the same mission type is logged
				// and then ignored.
				if (m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemCode)
				{
					m_SubQuestCount_1++;

					if (Util.IsLoging)
					{
						Util.Log("========== m_SubQuestCount_1 : " + m_SubQuestCount_1);
					}

					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
				}
			}
		}

		if (m_SubQuestID_2 != 0)
		{
			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestState_2 : " + m_SubQuestState_2);
				Util.Log("m_Misson_Type : " + m_always_Limit_questList_Sub2_attribute.m_Misson_Type);
			}

			if (m_SubQuestState_2 == 1
				&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
			{
				if (Util.IsLoging)
				{
					Util.Log("m_Misson_ID : " + m_always_Limit_questList_Sub2_attribute.m_Misson_ID + " / m_SubQuestCount_2 : " + m_SubQuestCount_2);
				}

				if (m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemCode)
				{
					m_SubQuestCount_2++;

					if (Util.IsLoging)
					{
						Util.Log("========== m_SubQuestCount_2 : " + m_SubQuestCount_2);
					}

					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
				}
			}
		}

		if (m_SubQuestID_3 != 0)
		{
			if (Util.IsLoging)
			{
				Util.Log("m_SubQuestState_3 : " + m_SubQuestState_3);
				Util.Log("m_Misson_Type : " + m_always_Limit_questList_Sub3_attribute.m_Misson_Type);
			}

			if (m_SubQuestState_3 == 1
				&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
			{
				if (Util.IsLoging)
				{
					Util.Log("m_Misson_ID : " + m_always_Limit_questList_Sub3_attribute.m_Misson_ID + " / m_SubQuestCount_3 : " + m_SubQuestCount_3);
				}

				if (m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemCode)
				{
					m_SubQuestCount_3++;

					if (Util.IsLoging)
					{
						Util.Log("========== m_SubQuestCount_3 : " + m_SubQuestCount_3);
					}

					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
				}
			}
		}
	}

	//20퀘스트
	//코라보 만들기 6개 달성
	//Global.cs -> Add_Coop(byte _InteriorTypeCode, int _Coop_TypeCode, byte _EventActiveCode) 참고.
	public static void Checking_Coop(byte Type)
	{
		// Counts one per event in each running slot of this type; no item is involved.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//21 퀘스트
	//기능성 오브젝트 가동(item.cs -> Add_Wake() SuperItem형일때 Build타입)
	//여기서부터는 PacketReceivedMgr.cs 보면서 검색하면됨.
	public static void Checking_Functionality_Start(byte Type, int ItemCode)
	{
		// ID-matched counting: one per start of the slot's mission item.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemCode)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//22 퀘스트
	//외부에서 오브젝트 자유배치 설치
	//Global.cs -> Active_Over_Work_By_Video() 참고.
	public static void Checking_Free_Object_Move_Form_Inside_and_OutSide(byte Type, int ItemCode)
	{
		// Counts one per event in each running slot of this type; any item counts. CheckingMisson
		// routes code 38 here and code 39 to the Outside_and_InSide variant, which counts the same
		// way.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//23 퀘스트
	//내부에서의 오브젝트 자유배치 설치
	//Global.cs -> Active_Over_Work_By_Video() 참고.
	public static void Checking_Free_Object_Move_Form_Outside_and_InSide(byte Type, int ItemCode)
	{
		// Same type-only counting as Checking_Free_Object_Move_Form_Inside_and_OutSide; only the
		// dispatch code differs.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//24 퀘스트
	//랜덤으로 친구방 찾기.
	//IFaceBookMgr.cs -> IFaceBookMgr_FriendGetHouseOpen(x_Unity3d_Runner myGameORB, GameInfo info) 참고.
	public static void Checking_RandomFriend(byte Type)
	{
		// Counts one per random visit event in each running slot of this type.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//25 퀘스트
	//코라보 만드는 과정중 수락 버튼을 누르면 코라보 6개 모으는 퀘스트가 아닌 코라보 수락퀘스트로 변경됨.
	//UIUnit_Paper.cs -> OnClickAccept() 참고.
	public static void Checking_Coop_Accept(byte Type)
	{
		// Counts one per accept event, by type alone.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//26 퀘스트
	//요술가루 매니저 확장하기.
	public static void Checking_MagicPowderExpanad_QuestCondition(byte Type, int Expand)
	{
		// Finishes when the reported expansion level reaches the slot's m_Misson_Value. Expand is
		// an absolute level: Expand 4 against target 3 finishes, Expand 2 does not.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& Expand >= m_always_Limit_questList_Sub1_attribute.m_Misson_Value)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& Expand >= m_always_Limit_questList_Sub2_attribute.m_Misson_Value)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& Expand >= m_always_Limit_questList_Sub3_attribute.m_Misson_Value)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//27 퀘스트
	//친구 추가 (n명 이상) 하기.
	//IFacebookMgr.cs -> public static void IFaceBookMgr_AddFriends(x_Unity3d_Runner myGameORB, GameInfo info) 참고.
	public static void Checking_AddFriend_QuestCondition(byte Type)
	{
		// Finishes when the size of Global.m_FriendList_Ex has reached m_Misson_Value at the
		// moment of the call; no count is stored.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& Global.m_FriendList_Ex.Count >= m_always_Limit_questList_Sub1_attribute.m_Misson_Value)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& Global.m_FriendList_Ex.Count >= m_always_Limit_questList_Sub2_attribute.m_Misson_Value)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& Global.m_FriendList_Ex.Count >= m_always_Limit_questList_Sub3_attribute.m_Misson_Value)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//28 퀘스트
	//테이블 업그레이드.
	//Global.cs -> CompleteBooster() 참고.
	public static void Checking_Table_Upgrade(byte Type)
	{
		// Finishes when BuildingMgr reports at least one building of the slot's m_Misson_ID,
		// whatever event triggered the call.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& BuildingMgr.GetCountOf(m_always_Limit_questList_Sub1_attribute.m_Misson_ID) >= 1)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& BuildingMgr.GetCountOf(m_always_Limit_questList_Sub2_attribute.m_Misson_ID) >= 1)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& BuildingMgr.GetCountOf(m_always_Limit_questList_Sub3_attribute.m_Misson_ID) >= 1)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//29 퀘스트
	//사진 바꾸기.
	//UIPanel_PhotoAlbum.cs -> public void Clicked_AddPhotoFromCamera() .. 38line
	//UIPanel_PhotoAlbum.cs -> public void Clicked_AddPhotoFromImage()  ..71line
	//두가지 케이스 동일함.
	public static void Checking_Change_Picture_QuestCondition(byte Type)
	{
		// Type-only finish on the first picture change.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//30 퀘스트
	//비밀 레시피 북 펼쳐보기.
	//Global -> public static void ShowSecretRecipeBook() 참고.
	public static void Checking_Secret_Recipe(byte Type)
	{
		// Type-only finish when the recipe book is opened.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//31 퀘스트
	//토탈데코 포인트 달성.
	//Summary... Global.cs -> Gove_Exp( byte _ExpType, int _ExpGap )  Quest_State_All_Check();
	public static void Checking_Total_DecoPoint_QuestCondition(byte Type, int DecoPoint)
	{
		// Finishes when the passed total reaches the target: target 200 with DecoPoint 200
		// finishes, 199 does not.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Value <= DecoPoint)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Value <= DecoPoint)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Value <= DecoPoint)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//32 퀘스트
	//장갑 조각 모으기
	//Global.cs -> public static void Get_Glove( byte _GloveUnitCode ) 에서 체크,
	public static void Checking_Glove_Expand_QuestCondition(byte Type, int ExpandSize)
	{
		// Finishes when ExpandSize is at or above the slot's target; the caller passes the current
		// size, not a step.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Value <= ExpandSize)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Value <= ExpandSize)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Value <= ExpandSize)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//33 퀘스트
	//배경변경.
	//UIPanel_Item.cs -> public void ClickedItem() 에서 체크.
	public static void Checking_BackGround_Change(byte Type, int itemCode)
	{
		// Type-only finish: any background change completes the slot.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//34 퀘스트
	//음악 바꾸기.
	//UIPanel_Music.cs -> public override void Clicked_ChangeMusicCategory() .. 2개 케이스에서 체크하고 있음.
	public static void Checking_Music_Change(byte Type, int ItemID)
	{
		// Type-only finish: any music change completes the slot.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	} 

	//35 퀘스트
	//한지장갑 변경
	public static void Checking_SnowGlove_Change(byte Type, int ItemID)
	{
		// Type-only finish on changing the glove.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//36 퀘스트
	//친구에게 요술 가루 보내기.
	//IFaceBookMgr.cs -> IFaceBookMgr_SendItemToAllFriends() 참고
	public static void Checking_Friend_MagicPowder(byte Type)
	{
		// Type-only finish on sending the gift.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//37 퀘스트 체크
	//친구방 놀러가기.
	public static void Checking_Visit_Friend(byte Type)
	{
		// Type-only finish on a visit event.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//38 퀘스트 체크
	//재료, 작물, 요리 수확하기.
	public static void Checking_ObjectHarvest(byte Type, int ItemCode)
	{
		// Finishes on the first harvest of the slot's m_Misson_ID; unlike Checking_HarvestCook, it
		// keeps no count.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemCode)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemCode)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemCode)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//39 퀘스트 체크
	//요리 만들기 1개
	public static void Checking_MakeCook(byte Type)
	{
		// Finishes a running slot whose stored count has already reached its target. It does not
		// add to the count, so it only finishes slots that other calls have raised.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Value <= m_SubQuestCount_1)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Value <= m_SubQuestCount_2)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Value <= m_SubQuestCount_3)
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//40 퀘스트 체크
	//특정 요리 개수 달성.
	public static void Checking_MakeCook(byte Type, int ItemID)
	{
		// Counts each cook of the slot's mission item; this is the overload CheckingMisson calls
		// for type 3.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_ID == ItemID)
		{
			m_SubQuestCount_1++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, m_SubQuestCount_1);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_ID == ItemID)
		{
			m_SubQuestCount_2++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, m_SubQuestCount_2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_ID == ItemID)
		{
			m_SubQuestCount_3++;

			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, m_SubQuestCount_3);
		}
	}

	//41 퀘스트 체크
	//레벨 달성
	public static void Checking_Level(byte Type)
	{
		// Finishes when the player's level, read at call time, is at or above the target.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Value <= Global.m_MyInfo.GetLevel())
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
			SetQuestID_B(m_SubQuestID_1, 2);
		}

		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Value <= Global.m_MyInfo.GetLevel())
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
			SetQuestID_B(m_SubQuestID_2, 2);
		}

		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Value <= Global.m_MyInfo.GetLevel())
		{
			PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
			SetQuestID_B(m_SubQuestID_3, 2);
		}
	}

	//0 퀘스트
	//ObjectMgr.cs // 오브젝트 배치 체크
	//959 라인.
	public static void Checking_Object_Placement(byte Type, int ObjectID)
	{
		// Fixed 10-entry buffer of item IDs, with -1 marking an unused entry. The DB_Type 4 branch
		// fills it from the table, and the loops below sum it.
		int[] Array = new int[10];
		for(int i = 0; i < 10; ++i)
		{
			Array[i] = -1;
		}

		// iTempCount is the next free index in Array; TotalCount is the recount that is compared
		// with the target.
		int iTempCount = 0;
		int TotalCount = 0;

		// Recounts instead of stepping: the slot's progress becomes whatever BuildingMgr reports
		// now, so removing objects can lower it.
		if (m_SubQuestID_1 != 0
			&& m_SubQuestState_1 == 1
			&& m_always_Limit_questList_Sub1_attribute.m_Misson_Type == Type)
		{
			// The mission item's row decides the counting rule.
			var Sub1Data = csvLoader.m_item_i_attribute.GetData(m_always_Limit_questList_Sub1_attribute.m_Misson_ID);
			// DB_Type 4: counts buildings of every item whose DB_Type is 4, not just the mission
			// item. Example: two such items built 2 and 1 times give TotalCount 3.
			if (Sub1Data.DB_Type == 4) // 개수에 대한 예외처리.
			{
				// Walks the whole item table, putting each DB_Type 4 key into the next Array
				// entry.
				foreach( KeyValuePair< int, D_item_i_attribute._Data > a in csvLoader.m_item_i_attribute.m_mapStr)
				{
					if (a.Value.DB_Type == 4)//갈그랭이 레벨
					{
						Array[iTempCount++] = a.Key;
					}
				}

				// Sums only the filled entries and skips the -1 markers.
				for(int i = 0; i < 10; ++i)
				{
					if (Array[i] != -1)
					{
						TotalCount += BuildingMgr.GetCountOf(Array[i]);
					}
				}

				// Reached or passed: the slot finishes and its count is pinned to the target, so
				// target 5 with 7 built stores 5.
				if (TotalCount >= m_always_Limit_questList_Sub1_attribute.m_Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
					SetQuestID_B(m_SubQuestID_1, 2);
					m_SubQuestCount_1 = m_always_Limit_questList_Sub1_attribute.m_Misson_Value;
				}
				else
				{
					//현재 개수와 빌드 개수가 다를 경우만 전송.
					if (m_SubQuestCount_1 != TotalCount)
					{
						// Below target, the recount is sent and stored only when it differs from
						// the stored count, so repeated calls with no change send nothing.
						// Example: stored 2 and recount 3 send 3; recount 2 sends nothing.
						PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, TotalCount);

						m_SubQuestCount_1 = TotalCount;
					}
				}
			}
			else
			{
				// Any other item type: only buildings of the mission item itself are counted.
				TotalCount = BuildingMgr.GetCountOf(m_always_Limit_questList_Sub1_attribute.m_Misson_ID);

				if (TotalCount >= m_always_Limit_questList_Sub1_attribute.m_Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_1, 2);
					SetQuestID_B(m_SubQuestID_1, 2);
					m_SubQuestCount_1 = m_always_Limit_questList_Sub1_attribute.m_Misson_Value;
				}
				else
				{
					//현재 개수와 빌드 개수가 다를 경우만 전송.
					if (m_SubQuestCount_1 != TotalCount)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_1, TotalCount);

						m_SubQuestCount_1 = TotalCount;
					}
				}
			}
		}

		// Slot 2 repeats slot 1's logic with its own row and counters.
		if (m_SubQuestID_2 != 0
			&& m_SubQuestState_2 == 1
			&& m_always_Limit_questList_Sub2_attribute.m_Misson_Type == Type)
		{
			var Sub2Data = csvLoader.m_item_i_attribute.GetData(m_always_Limit_questList_Sub2_attribute.m_Misson_ID);
			if (Sub2Data.DB_Type == 4) // 개수에 대한 예외처리.
			{
				// Index and total are reset before Array is refilled from index 0; the same table
				// is read again, so the entries come out as before.
				iTempCount = 0;
				TotalCount = 0;
				foreach (KeyValuePair<int, D_item_i_attribute._Data> a in csvLoader.m_item_i_attribute.m_mapStr)
				{
					if (a.Value.DB_Type == 4)//갈그랭이 레벨
					{
						Array[iTempCount++] = a.Key;
					}
				}

				for (int i = 0; i < 10; ++i)
				{
					if (Array[i] != -1)
					{
						TotalCount += BuildingMgr.GetCountOf(Array[i]);
					}
				}

				if (TotalCount >= m_always_Limit_questList_Sub2_attribute.m_Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
					SetQuestID_B(m_SubQuestID_2, 2);
					m_SubQuestCount_2 = m_always_Limit_questList_Sub2_attribute.m_Misson_Value;
				}
				else
				{
					//현재 개수와 빌드 개수가 다를 경우만 전송.
					if (m_SubQuestCount_2 != TotalCount)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, TotalCount);

						m_SubQuestCount_2 = TotalCount;
					}
				}
			}
			else
			{
				TotalCount = BuildingMgr.GetCountOf(m_always_Limit_questList_Sub2_attribute.m_Misson_ID);

				if (TotalCount >= m_always_Limit_questList_Sub2_attribute.m_Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_2, 2);
					SetQuestID_B(m_SubQuestID_2, 2);
					m_SubQuestCount_2 = m_always_Limit_questList_Sub2_attribute.m_Misson_Value;
				}
				else
				{
					//현재 개수와 빌드 개수가 다를 경우만 전송.
					if (m_SubQuestCount_2 != TotalCount)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_2, TotalCount);

						m_SubQuestCount_2 = TotalCount;
					}
				}
			}
		}

		// Slot 3 follows the same steps.
		if (m_SubQuestID_3 != 0
			&& m_SubQuestState_3 == 1
			&& m_always_Limit_questList_Sub3_attribute.m_Misson_Type == Type)
		{
			var Sub3Data = csvLoader.m_item_i_attribute.GetData(m_always_Limit_questList_Sub3_attribute.m_Misson_ID);
			if (Sub3Data.DB_Type == 4) // 개수에 대한 예외처리.
			{
				iTempCount = 0;
				TotalCount = 0;
				foreach (KeyValuePair<int, D_item_i_attribute._Data> a in csvLoader.m_item_i_attribute.m_mapStr)
				{
					if (a.Value.DB_Type == 4)//갈그랭이 레벨
					{
						Array[iTempCount++] = a.Key;
					}
				}

				for (int i = 0; i < 10; ++i)
				{
					if (Array[i] != -1)
					{
						TotalCount += BuildingMgr.GetCountOf(Array[i]);
					}
				}

				if (TotalCount >= m_always_Limit_questList_Sub3_attribute.m_Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
					SetQuestID_B(m_SubQuestID_3, 2);
					m_SubQuestCount_3 = m_always_Limit_questList_Sub3_attribute.m_Misson_Value;
				}
				else
				{
					//현재 개수와 빌드 개수가 다를 경우만 전송.
					if (m_SubQuestCount_3 != TotalCount)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, TotalCount);

						m_SubQuestCount_3 = TotalCount;
					}
				}
			}
			else
			{
				TotalCount = BuildingMgr.GetCountOf(m_always_Limit_questList_Sub3_attribute.m_Misson_ID);

				if (TotalCount >= m_always_Limit_questList_Sub3_attribute.m_Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(0, m_SubQuestID_3, 2);
					SetQuestID_B(m_SubQuestID_3, 2);
					m_SubQuestCount_3 = m_always_Limit_questList_Sub3_attribute.m_Misson_Value;
				}
				else
				{
					//현재 개수와 빌드 개수가 다를 경우만 전송.
					if (m_SubQuestCount_3 != TotalCount)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(m_SubQuestID_3, TotalCount);

						m_SubQuestCount_3 = TotalCount;
					}
				}
			}
		}
	}

	//42 퀘스트 체크
	// type -- 퀘스트 종류
	public static void CheckingMisson( byte Type, int ItemID )
	{
		// Dispatches an event to its checker by mission type code; a code without a case does
		// nothing. Each checker compares Type again with the slot's m_Misson_Type, so a code that
		// no running slot uses sends nothing. ItemID is passed through as is, and the chosen
		// checker decides its meaning: an item ID, a count, a level or a gained amount.
		switch( Type )
		{
			case 0: //오브젝트 배치
					// Code 0 recounts placed objects from BuildingMgr.
					Checking_Object_Placement(Type, ItemID);
				break;
			case 4:	//레벨 달성
					// Code 4 compares the player's current level with the target.
					Checking_Level( Type );
				break;
			case 3:	//요리 만들기.
					// Code 3 goes to the two-argument overload, which counts cooks of the mission
					// item.
					Checking_MakeCook( Type, ItemID );
				break;
			case 18: //재료, 작물, 요리 수확하기.
					// Code 18 finishes on the first harvest of the mission item, while code 2
					// below counts harvests.
					Checking_ObjectHarvest( Type, ItemID );
				break;
			case 8:	//친구방 놀러가기.
					Checking_Visit_Friend( Type );
				break;
			case 9:	//친구에게 요술가루 선물하기.
					Checking_Friend_MagicPowder( Type );
				break;
			case 14: //한지장갑 변경
					Checking_SnowGlove_Change( Type, ItemID );
				break;
			case 13: //음악 바꾸기.
					Checking_Music_Change( Type, ItemID );
				break;
			case 12:	//배경변경.
					// Code 12 finishes on any background change.
					Checking_BackGround_Change( Type, ItemID );
				break;
			case 30: //장갑 조각 모으기
					// For code 30, ItemID carries the current glove size that is compared against
					// the target.
					Checking_Glove_Expand_QuestCondition( Type, ItemID );
				break;
			case 35: //토탈데코 포인트 달성.
					// Code 35 passes the total deco point in ItemID.
					Checking_Total_DecoPoint_QuestCondition( Type, ItemID );
				break;
			case 17: //비밀 레시피북 펼치기
					Checking_Secret_Recipe( Type );
				break;
			case 7:	//사진바꾸기
					Checking_Change_Picture_QuestCondition( Type );
				break;
			case 19: //테이블 확장하기.
					Checking_Table_Upgrade( Type );
				break;
			case 11: //친구 추가 하기.
					Checking_AddFriend_QuestCondition( Type );
				break;
			case 44: //요술가루 확장 완료.
					// Code 44 passes the expansion level in ItemID.
					Checking_MagicPowderExpanad_QuestCondition( Type, ItemID );
				break;
			case 16: //코라보 만들기 수락버튼.
					Checking_Coop_Accept( Type );
				break;
			case 37: //랜덤 친구집 방문하기.
					Checking_RandomFriend( Type );
				break;
			case 39: //외부 오브젝트 자유글 설치.
					// Code 39 goes to the Outside_and_InSide variant and code 38 to the
					// Inside_and_OutSide one; both count by type alone.
					Checking_Free_Object_Move_Form_Outside_and_InSide( Type, ItemID );
				break;
			case 38: //내부 오브젝트 글 설치.
					Checking_Free_Object_Move_Form_Inside_and_OutSide( Type, ItemID );
				break;
			case 43: //기능성 오브젝트 가동.
					Checking_Functionality_Start( Type, ItemID );
				break;
			case 15: //코라보 만들기 6개 달성.
					Checking_Coop( Type );
				break;
			case 2:	// 작물, 요리 수확하기.
					Checking_HarvestCook( Type, ItemID );
				break;
			case 1: //오브젝트 상점 구입.
					// Codes 1, 10, 32, 20 and 43 each count one per event on the slot's mission
					// item.
					Checking_Object_Buy( Type, ItemID );
				break;
			case 10: // 오브젝트 빠른 건축.
					Checking_Object_FastBuild( Type, ItemID );
				break;
			case 32: //오브젝트 빠른 제조.
					Checking_Object_Fast_Cook( Type, ItemID );
				break;
			case 20: //오브젝트 빠른 제조_상점에서 만드는 오브젝트
					Checking_Object_Fast_Interior( Type, ItemID );
				break;
			case 41: //내부 오브젝트 스케일 수정 조건
					// Codes 41 and 40 count events on layer-type-3 items, 42 and 25 count
					// layer-type-4 items, and 33 finishes on a layer-type-4 move.
					Checking_Interior_Object_Scale_QuestCondition( Type, ItemID );
				break;
			case 42: //외부 오브젝트 스케일 수정 조건.
					Checking_Exterior_Object_Scale_QuestCondition( Type, ItemID );
				break;
			case 31: //오브젝트 크기 수정.
					// Codes 31 and 6 finish when the event's item is the slot's mission item.
					Object_Scale_QuestComplete( Type, ItemID );
				break;
			case 6: //오브젝트 이동.
					Object_Move_QuestComplete( Type, ItemID );
				break;
			case 40: //오브젝트 내부에서 이동.
					Interior_Move_QuestComplete( Type, ItemID );
				break;
			case 33: //오브젝트 외부에서 이동.
					Exterior_Move_QuestComplete( Type, ItemID );
				break;
			case 29: //한지 장갑 이동.
					SnowGlove_Rotation_QuestComplete( Type );
				break;
			case 34: //캔디 사용.
					Candy_Use_QuestComplete( Type );
				break;
			case 25: //외부 오브젝트 배치.
					Checking_Exterior_Object_Placement( Type, ItemID );
				break;
			case 24: //데코 오브젝트 배치.
					Checking_Deco_Object_Placement( Type, ItemID );
				break;
			case 22: //기능성 오브젝트 수확.
					Checking_Functionality_Object_Harves( Type, ItemID );
				break;
			case 21: //기능성 오브젝트 배치.
					Checking_Functionality_Object_Placement( Type, ItemID );
				break;
			case 36: //실론티 수확.
					Checking_Ceylon_Harvest( Type );
				break;
			case 55: //특정 요리 제조.
					// Code 55 compares ItemID with the slot's m_Misson_Value.
					Checking_Chef_QuestCondition( Type, ItemID );
				break;
			case 48://코인 획득 달성.
					// Codes 48 and 50 pass a gained amount in ItemID, which is added to the count
					// as is.
					Checking_Coin_QuestCondition( Type, ItemID );
				break;
			case 50: //요술 가루 채굴.
					Checking_MegicPowder_Gain_QuestCondition( Type, ItemID );
				break;
		}
	}

	//퀘스트 상태.
	public static void SetQuestState(byte Index, byte State)
	{
		// Sets a state byte by slot index: 0 is the main quest and 1 to 3 are the sub slots; any
		// other index is ignored. Unlike SetQuestID_A, it does not queue an end notice when a sub
		// state is 2.
		switch (Index)
		{
			case 0:
				{
					m_MainQuestState = State;
				}
				break;
			case 1:
				{
					m_SubQuestState_1 = State;
				}
				break;
			case 2:
				{
					m_SubQuestState_2 = State;
				}
				break;
			case 3:
				{
					m_SubQuestState_3 = State;
				}
				break;
		}
	}

	/// <summary>
	/// Sets the state of the slot that holds QuestID. The else-if chain stops at the first match,
	/// so if two slots held the same ID only the lower one would change, whereas ChangeState
	/// updates every matching slot. An ID held by no slot changes nothing.
	/// </summary>
	public static void SetQuestID_B(int QuestID, byte State)
	{
		if (m_SubQuestID_1 == QuestID)
		{
			m_SubQuestState_1 = State;
		}
		else if (m_SubQuestID_2 == QuestID)
		{
			m_SubQuestState_2 = State;
		}
		else if (m_SubQuestID_3 == QuestID)
		{
			m_SubQuestState_3 = State;
		}
	}

	public static void SetQuestCount(int QuestID, int Count)
	{
		
	}

	/// <summary>
	/// Loads one slot from server data. Index 0 sets the main ID and state and ignores Count;
	/// indexes 1 to 3 set ID, count and state; other indexes are ignored.
	/// </summary>
	public static void SetQuestID_A(byte Index, int QuestID, byte State, int Count)
	{
		switch (Index)
		{
			case 0:
				{
					m_MainQuestID = QuestID;
					m_MainQuestState = State;
				}
				break;
			case 1:
				{
					m_SubQuestID_1 = QuestID;
					m_SubQuestCount_1 = Count;
					m_SubQuestState_1 = State;

					// A sub slot loaded in state 2 gets its end notice queued. AddEndList's
					// duplicate check keeps a second load of the same ID from queuing it twice.
					if (m_SubQuestState_1 == 2)
					{
						// 퀘스트 리스트 추가.
						AddEndList(m_SubQuestID_1);
					}
				}
				break;
			case 2:
				{
					m_SubQuestID_2 = QuestID;
					m_SubQuestCount_2 = Count;
					m_SubQuestState_2 = State;

					if (m_SubQuestState_2 == 2)
					{
						// 퀘스트 리스트 추가.
						AddEndList(m_SubQuestID_2);
					}
				}
				break;
			case 3:
				{
					m_SubQuestID_3 = QuestID;
					m_SubQuestCount_3 = Count;
					m_SubQuestState_3 = State;

					if (m_SubQuestState_3 == 2)
					{
						// 퀘스트 리스트 추가.
						AddEndList(m_SubQuestID_3);
					}
				}
				break;
		}
	}

	/// <summary>
	/// Stores all four IDs at once and derives m_SubCount from which slots are empty, checking slot
	/// 2 before slot 3. Examples: (A,0,0) gives 1, (A,B,0) gives 2, (A,B,C) gives 3, and (A,0,C)
	/// also gives 1 because the zero in slot 2 decides first. States and counts are left as they
	/// were.
	/// </summary>
	public static void SetQuestID(int MainQuestID, int SubQuestID_A, int SubQuestID_B, int SubQuestID_C)
	{
		m_MainQuestID = MainQuestID;
		m_SubCount = 0;

		m_SubQuestID_1 = SubQuestID_A;
		m_SubQuestID_2 = SubQuestID_B;
		m_SubQuestID_3 = SubQuestID_C;

		if (m_SubQuestID_2 == 0)
		{
			m_SubCount = 1;
		}
		else if (m_SubQuestID_3 == 0)
		{
			m_SubCount = 2;
		}
		else
		{
			m_SubCount = 3;
		}
	}

	/// <summary>
	/// Picks a new quest set on the client and asks the server for it. One main quest is drawn at
	/// random from those whose level range contains the player's level; then, for each non-zero
	/// point A, B and C of that main quest, a random sub-quest whose m_Point matches is drawn.
	/// Unused points send 0. The cached main row is overwritten along the way, and after a pick it
	/// holds the chosen row.
	/// </summary>
	public static void MakeAlway_Limit_Quest()
	{
		if (Util.IsLoging)
		{
			Util.Log("MakeAlway_Limit_Quest");
		}

		// The pool starts from empty, so quests that fit an earlier level do not carry over.
		LimitQuest_byLevel.Clear();

		if (Util.IsLoging)
		{
			Util.Log("Global.m_MyInfo.GetLevel() : " + Global.m_MyInfo.GetLevel());
		}

		for (int i = 0; i < csvLoader.m_always_Limit_quest_attribute.m_mapStr.Count; ++i)
		{
			// GetDataIndex walks the main table by position, from 0 to its count minus 1.
			m_always_Limit_quest_attribute = csvLoader.m_always_Limit_quest_attribute.GetDataIndex(i);

			if (Util.IsLoging)
			{
				Util.Log("m_StartLevel : " + m_always_Limit_quest_attribute.m_StartLevel);
				Util.Log("m_EndLevel : " + m_always_Limit_quest_attribute.m_EndLevel);
			}


			// Both ends are inclusive: a row with levels 13 to 20 qualifies at 13 and at 20, but
			// not at 21.
			if (Global.m_MyInfo.GetLevel() >= m_always_Limit_quest_attribute.m_StartLevel
				&& Global.m_MyInfo.GetLevel() <= m_always_Limit_quest_attribute.m_EndLevel)
			{
				LimitQuest_byLevel.Add(m_always_Limit_quest_attribute.m_ID);

				if (Util.IsLoging)
				{
					Util.Log("Add : " + m_always_Limit_quest_attribute.m_ID);
				}
			}
		}

		// No quest fits the level: the method only logs, so no request is sent.
		if (LimitQuest_byLevel.Count == 0)
		{
			if (Util.IsLoging)
			{
				Util.Log("LimitQuest_byLevel.Count == 0");
			}
		}
		else
		{
			int iIndex = 0;

			// Written as a loop over the pool, but the break at its end leaves after the first
			// pass, so exactly one main quest is drawn.
			for (int i = LimitQuest_byLevel.Count; i > 0; --i)
			{
				// UnityEngine.Random.Range with ints excludes the upper bound, so the index runs
				// from 0 to Count - 1; a pool of 3 gives 0, 1 or 2.
				iIndex = UnityEngine.Random.Range(0, LimitQuest_byLevel.Count);

				if (Util.IsLoging)
				{
					Util.Log("Index : " + iIndex);
				}

				// The chosen ID is looked up again by key to get its row.
				m_always_Limit_quest_attribute = csvLoader.m_always_Limit_quest_attribute.GetData(LimitQuest_byLevel[iIndex]);
				if (Util.IsLoging)
				{
					Util.Log("MainQuestID : " + m_always_Limit_quest_attribute.m_ID);
				}


				// Candidate sub-quest IDs for one point, cleared before each point is scanned.
				List<int> TempList = new List<int>();
				int a_Quest = 0;
				int b_Quest = 0;
				int c_Quest = 0;
				int iTempCount = 0;

				if (Util.IsLoging)
				{
					Util.Log("m_always_Limit_quest_attribute.m_PointA : " + m_always_Limit_quest_attribute.m_PointA);
					Util.Log("m_always_Limit_quest_attribute.m_PointB : " + m_always_Limit_quest_attribute.m_PointB);
					Util.Log("m_always_Limit_quest_attribute.m_PointC : " + m_always_Limit_quest_attribute.m_PointC);
					Util.Log("Global.m_MyInfo.GetLevel() : " + Global.m_MyInfo.GetLevel());
				}

				// A point of 0 leaves that slot empty, and its ID stays 0 in the request.
				if (m_always_Limit_quest_attribute.m_PointA != 0)
				{
					TempList.Clear();

					int iTempCount_2 = csvLoader.m_always_Limit_questList_attribute.m_mapStr.Count;

					if (Util.IsLoging)
					{
						Util.Log("always_Limit_quest_List_count : " + iTempCount_2);
					}

					// Linear scan of the whole sub-quest table by index, keeping the rows whose
					// m_Point equals point A.
					for (int j = 0; j < iTempCount_2; ++j)
					{
						if (csvLoader.m_always_Limit_questList_attribute.GetDataIndex(j).m_Point == m_always_Limit_quest_attribute.m_PointA)
						{
							TempList.Add(csvLoader.m_always_Limit_questList_attribute.GetDataIndex(j).m_ID);
						}
					}

					// Uniform pick from the candidates, with the upper bound excluded.
					iTempCount = UnityEngine.Random.Range(0, TempList.Count);

					a_Quest = TempList[iTempCount];
				}

				// Points B and C repeat point A's scan and pick with their own values.
				if (m_always_Limit_quest_attribute.m_PointB != 0)
				{
					TempList.Clear();

					int iTempCount_2 = csvLoader.m_always_Limit_questList_attribute.m_mapStr.Count;

					for (int j = 0; j < iTempCount_2; ++j)
					{
						if (csvLoader.m_always_Limit_questList_attribute.GetDataIndex(j).m_Point == m_always_Limit_quest_attribute.m_PointB)
						{
							TempList.Add(csvLoader.m_always_Limit_questList_attribute.GetDataIndex(j).m_ID);
						}
					}

					iTempCount = UnityEngine.Random.Range(0, TempList.Count);

					b_Quest = TempList[iTempCount];
				}

				if (m_always_Limit_quest_attribute.m_PointC != 0)
				{
					TempList.Clear();

					int iTempCount_2 = csvLoader.m_always_Limit_questList_attribute.m_mapStr.Count;

					for (int j = 0; j < iTempCount_2; ++j)
					{
						if (csvLoader.m_always_Limit_questList_attribute.GetDataIndex(j).m_Point == m_always_Limit_quest_attribute.m_PointC)
						{
							TempList.Add(csvLoader.m_always_Limit_questList_attribute.GetDataIndex(j).m_ID);
						}
					}

					iTempCount = UnityEngine.Random.Range(0, TempList.Count);

					c_Quest = TempList[iTempCount];
				}

				// Sends the main ID and the three sub IDs; the local IDs are not changed here.
				PacketSendMgr.Send_PK_CM_GET_NEW_ALWAYS_QUEST(m_always_Limit_quest_attribute.m_ID, a_Quest, b_Quest, c_Quest);
				break;
			}		
		}
	}

	public static void MakeAlway_Limit_Quest__()
	{
	}


	//캐릭터 만들기
	public static void MakeChar()
	{
		// Makes sure the NPC with id 20000010 is present and sets its quest marker. If GuestMgr
		// finds no such character, one is added on a random empty tile, with true passed to the
		// tile search; otherwise the stored m_AlwaysQuestGuest is shown and its m_NotShow flag
		// cleared.
		if (GuestMgr.FindChar( 20000010 ) == null)
		{
			Point iTile;
			// The tile comes back through the out parameter and goes straight to AddMyNpc.
			GuestMgr.GetRandomEmptyTileIndex(true, out iTile);
			GuestMgr.AddMyNpc( 20000010, iTile);
		}
		else
		{
			// Null-checked before use, so an existing character with no stored m_AlwaysQuestGuest
			// is left as it is.
			if( GuestMgr.m_AlwaysQuestGuest != null )
			{
				//같은캐릭을 보여주는 것을 방지
				GuestMgr.m_AlwaysQuestGuest.Show(true);
				GuestMgr.m_AlwaysQuestGuest.m_NotShow = false;
			}

		}

		// Standby marker only in the Not_Active phase, which the timers set once the waiting
		// period ends; every other phase, None included, shows the progress marker.
		if (m_State == TimeLimit_Constant_State.Not_Active_TimeLimit_Constant_State)
		{
			//오픈 중일때 분위기.
			GuestMgr.ChangeQuest( 20000010, QuestData.HaveQuestState.HaveQuest_StandBy_State);
		}
		else
		{
			//그 외에 조건.
			GuestMgr.ChangeQuest( 20000010, QuestData.HaveQuestState.HaveQuest_Progress_State);
		}
	}

	/// <summary>
	/// Sets the state of every slot whose ID equals QuestID. The ifs are independent, so duplicate
	/// IDs all change, and passing 0 would match every empty slot.
	/// </summary>
	public static void ChangeState(int QuestID, byte _State)
	{
		if (m_SubQuestID_1 == QuestID)
		{
			m_SubQuestState_1 = _State;
		}

		if (m_SubQuestID_2 == QuestID)
		{
			m_SubQuestState_2 = _State;
		}

		if (m_SubQuestID_3 == QuestID)
		{
			m_SubQuestState_3 = _State;
		}
	}

	/// <summary>
	/// True when every filled sub slot is in state 3. Empty slots are skipped, so with all three
	/// IDs at 0 both counters stay 0 and the result is true. Example: two filled slots in states 3
	/// and 2 give Count 2 and Complete 1, so false.
	/// </summary>
	public static bool IsCompleteSubQuest()
	{
		byte Count = 0;
		byte Complete = 0;

		if (m_SubQuestID_1 != 0)
		{
			Count++;

			if (m_SubQuestState_1 == 3)
			{
				Complete++;
			}
		}

		if (m_SubQuestID_2 != 0)
		{
			Count++;

			if (m_SubQuestState_2 == 3)
			{
				Complete++;
			}
		}

		if (m_SubQuestID_3 != 0)
		{
			Count++;

			if (m_SubQuestState_3 == 3)
			{
				Complete++;
			}
		}

		if (Count == Complete)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Polled driver that does nothing before Init or outside the player's own house. Each call
	/// takes the oldest queued end notice and opens its UI, unless the quest UI or this quest's UI
	/// is already on screen; a queue of three takes three calls to drain.
	/// </summary>
	public static void Update()
	{
		//시간을 재는 것.
		if (m_Init == false)
		{
			return;
		}

		if (Global.Get_IsMyHouse() == false)
		{
			return;
		}

		// The counter advances before the UI checks, so it moves even when the method returns
		// early below.
		m_deltaTime++;

		if (m_deltaTime >= 10.0f)
		{
			m_deltaTime = 0.0f;
		}

		// Holding back here keeps a second notice from opening while a quest window is up; the
		// queue stays intact for later calls.
		if (UiMain.Get_IsShowing(eUI.QuestUI)
			|| UiMain.Get_IsShowing(eUI.AlwayLimit_Quest_UI))
		{
			return;
		}

		// In edit mode the editor is closed before the notice opens. Both paths remove the entry
		// they show.
		if (UiMain.Get_IsShowing(eUI.Edit_Mode)
			&& m_EndList.Count != 0)
		{
			UiMain.HideEdit();
			UiMain.OpenEndAlway_Limit_Quest(m_EndList[0].m_QuestID);
			// Removed after opening, so the ID shown is the one taken off the front.
			m_EndList.RemoveAt(0);
		}
		else
		{
			// Outside edit mode the front entry is shown without closing anything first.
			if (m_EndList.Count != 0)
			{
				UiMain.OpenEndAlway_Limit_Quest(m_EndList[0].m_QuestID);
				m_EndList.RemoveAt(0);
			}
		}
	}
}
