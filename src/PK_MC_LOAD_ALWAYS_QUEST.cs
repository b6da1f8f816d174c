/*
 * Reads the stored time-limited quest (a result byte plus a CAlways_LimitQuest of four slots) and
 * rebuilds TimeLimit_Constant_QuestMgr and the main UI from it. Process uses only slot 0's state
 * to pick the manager's start state. State 0 creates a new quest when slot 0's ID is 0, or
 * restores the IDs in an inactive state without times. States 1 to 5 restore slots and times and
 * add the quest button. State 0 removes the button instead. Any state outside 0 to 5 changes
 * nothing.
 */
using UnityEngine;
//
// PK_MC_LOAD_ALWAYS_QUEST : PACKET
// [Inherit]
//		Memcached -> Client
// 

public class PK_MC_LOAD_ALWAYS_QUEST : PACKET {
	public byte			byResult;							// eAnsCode
	/// <summary>
	/// Filled whole by GetData; its constructor sizes each array to 4, which the fixed indices 0 to
	/// 3 below rely on.
	/// </summary>
	private CAlways_LimitQuest cIngQuest;

	public PK_MC_LOAD_ALWAYS_QUEST( ref PACKET data ) {
		Initialize_ANS( ref data );

		GetData( out byResult );
		GetData( out cIngQuest );
		
		Release_ANS();
	}

	public override void Process() {

		if( Util.IsLoging ) {
			string ClassName = this.GetType().ToString();
			Util.Log(ClassName + " Process() AnsCode: " + (eAnsCode)byResult);
		}

        if (byResult == 1)
		{
			if( Util.IsLoging ) {
				Util.Log("m_i64Quest_ActionTime : " + cIngQuest.m_i64Quest_ActionTime);
			}

			if( Util.IsLoging ) {
				// Logs exactly four slots, matching the four-element arrays of CAlways_LimitQuest.
				for( byte i = 0; i < 4; ++i ) {
					Util.Log( "m_iIngQuestID[" + i + "] = " + cIngQuest.m_iIngQuestID[ i ] + " / cIngQuest.m_byQuestState : " + cIngQuest.m_byQuestState[ i ] + " / cIngQuest.m_sIngCount : " + cIngQuest.m_sIngCount[ i ] );
				}
			}


			// Slot 0's state decides the branch for the whole quest; slots 1 to 3 keep and pass on
			// their own states.
			switch( cIngQuest.m_byQuestState[ 0 ] ) {
				case 0:
					// An ID of 0 in slot 0 means no quest is held, so the manager generates one.
					if( cIngQuest.m_iIngQuestID[ 0 ] == 0 ) {
						TimeLimit_Constant_QuestMgr.MakeAlway_Limit_Quest();
					} else {
						TimeLimit_Constant_QuestMgr.SetQuestID( cIngQuest.m_iIngQuestID[ 0 ], cIngQuest.m_iIngQuestID[ 1 ], cIngQuest.m_iIngQuestID[ 2 ], cIngQuest.m_iIngQuestID[ 3 ] );

						// Only IDs are set on this path, no times, before starting in the inactive
						// state and creating the character.
						TimeLimit_Constant_QuestMgr.Start( TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Not_Active_TimeLimit_Constant_State );
						TimeLimit_Constant_QuestMgr.MakeChar();
					}

					UiMain.DelAlwayLimitQuest();
					break;
				case 1:
					// Slot 0 gets the literal state of its case, which equals m_byQuestState[0]
					// here; slots 1 to 3 get their stored states.
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 0, cIngQuest.m_iIngQuestID[ 0 ], 1, cIngQuest.m_sIngCount[ 0 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 1, cIngQuest.m_iIngQuestID[ 1 ], cIngQuest.m_byQuestState[ 1 ], cIngQuest.m_sIngCount[ 1 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 2, cIngQuest.m_iIngQuestID[ 2 ], cIngQuest.m_byQuestState[ 2 ], cIngQuest.m_sIngCount[ 2 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 3, cIngQuest.m_iIngQuestID[ 3 ], cIngQuest.m_byQuestState[ 3 ], cIngQuest.m_sIngCount[ 3 ] );
					TimeLimit_Constant_QuestMgr.SetTime( cIngQuest.m_i64Quest_ActionTime, cIngQuest.m_i64Quest_EndTime, cIngQuest.m_i64Quest_NextTime );
					TimeLimit_Constant_QuestMgr.Start( TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Ing_TimeLimit_Constant_State );
					TimeLimit_Constant_QuestMgr.MakeChar();
					// Only in state 1, a quest whose sub quests are all done is queued in the end
					// list by its main quest ID.
					if( TimeLimit_Constant_QuestMgr.IsCompleteSubQuest() ) {
						if( Util.IsLoging ) {
							Util.Log("=========AlwaysLimiteSubQuest All Comlpete");
						}
						TimeLimit_Constant_QuestMgr.AddEndList( TimeLimit_Constant_QuestMgr.m_MainQuestID );
					}
					UiMain.AddAlwayLimitQuest();
					break;
				// State 4 restores slots and times like state 1 but starts as time over and
				// creates no character.
				case 4:
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 0, cIngQuest.m_iIngQuestID[ 0 ], 4, cIngQuest.m_sIngCount[ 0 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 1, cIngQuest.m_iIngQuestID[ 1 ], cIngQuest.m_byQuestState[ 1 ], cIngQuest.m_sIngCount[ 1 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 2, cIngQuest.m_iIngQuestID[ 2 ], cIngQuest.m_byQuestState[ 2 ], cIngQuest.m_sIngCount[ 2 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 3, cIngQuest.m_iIngQuestID[ 3 ], cIngQuest.m_byQuestState[ 3 ], cIngQuest.m_sIngCount[ 3 ] );
					TimeLimit_Constant_QuestMgr.SetTime( cIngQuest.m_i64Quest_ActionTime, cIngQuest.m_i64Quest_EndTime, cIngQuest.m_i64Quest_NextTime );
					TimeLimit_Constant_QuestMgr.Start( TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Timeover_TimeLimit_Constant_State );
					UiMain.AddAlwayLimitQuest();
					break;
				// State 2 starts as not complete; no character is created.
				case 2:
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 0, cIngQuest.m_iIngQuestID[ 0 ], 2, cIngQuest.m_sIngCount[ 0 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 1, cIngQuest.m_iIngQuestID[ 1 ], cIngQuest.m_byQuestState[ 1 ], cIngQuest.m_sIngCount[ 1 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 2, cIngQuest.m_iIngQuestID[ 2 ], cIngQuest.m_byQuestState[ 2 ], cIngQuest.m_sIngCount[ 2 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 3, cIngQuest.m_iIngQuestID[ 3 ], cIngQuest.m_byQuestState[ 3 ], cIngQuest.m_sIngCount[ 3 ] );
					TimeLimit_Constant_QuestMgr.SetTime( cIngQuest.m_i64Quest_ActionTime, cIngQuest.m_i64Quest_EndTime, cIngQuest.m_i64Quest_NextTime );
					TimeLimit_Constant_QuestMgr.Start( TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.NotComplet_TimeLimit_Constant_State );
					UiMain.AddAlwayLimitQuest();
					break;
				// State 3 starts as complete; no character is created.
				case 3:
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 0, cIngQuest.m_iIngQuestID[ 0 ], 3, cIngQuest.m_sIngCount[ 0 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 1, cIngQuest.m_iIngQuestID[ 1 ], cIngQuest.m_byQuestState[ 1 ], cIngQuest.m_sIngCount[ 1 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 2, cIngQuest.m_iIngQuestID[ 2 ], cIngQuest.m_byQuestState[ 2 ], cIngQuest.m_sIngCount[ 2 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 3, cIngQuest.m_iIngQuestID[ 3 ], cIngQuest.m_byQuestState[ 3 ], cIngQuest.m_sIngCount[ 3 ] );
					TimeLimit_Constant_QuestMgr.SetTime( cIngQuest.m_i64Quest_ActionTime, cIngQuest.m_i64Quest_EndTime, cIngQuest.m_i64Quest_NextTime );
					TimeLimit_Constant_QuestMgr.Start( TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Complet_TimeLimit_Constant_State );
					UiMain.AddAlwayLimitQuest();
					break;
				// State 5 sets no IDs or times; it only starts the manager in its None state and
				// adds the button.
				case 5:
					TimeLimit_Constant_QuestMgr.Start( TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.None_TimeLimit_Constant_State );
					UiMain.AddAlwayLimitQuest();
					break;
			}



		} else {
            // Failure shows the common error string formatted with ptcl and the raw result code.
            string Text_phrase = csvLoader.m_string_common.GetName(70000010); //서버 에러코드 컨슘
			string Text_1 = string.Format(Text_phrase,ptcl,byResult);
			MsgBox.Popup( Text_1 );
		}
	}
};
