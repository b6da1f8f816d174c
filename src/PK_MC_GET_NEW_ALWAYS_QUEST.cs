/*
 * Handles the server's reply when a new always-limited quest is issued. The constructor reads the
 * result byte and the quest block. On success, Process loads the four slots into
 * TimeLimit_Constant_QuestMgr, starts it, builds the character and updates the main UI. On failure
 * it shows the protocol number and result code in a popup.
 */
using UnityEngine;
//
// PK_MC_GET_NEW_ALWAYS_QUEST : PACKET
// [Inherit]
//		Memcached -> Client
// 

public class PK_MC_GET_NEW_ALWAYS_QUEST : PACKET {
	public byte			byResult;							// eAnsCode
	/// <summary>
	/// Filled only by the constructor and read afterward by Process.
	/// </summary>
	private CAlways_LimitQuest cIngQuest;

	public PK_MC_GET_NEW_ALWAYS_QUEST( ref PACKET data ) {
		Initialize_ANS( ref data );

		GetData( out byResult );
		// GetData creates the block and reads four ids, four states, four counts and four max
		// counts, then the action, end and next times.
		GetData( out cIngQuest );
		
		Release_ANS();
	}

	public override void Process() {

		if( Util.IsLoging ) {
			string ClassName = this.GetType().ToString();
			Util.Log(ClassName + " Process() AnsCode: " + (eAnsCode)byResult + " \n cIngQuest : " +  cIngQuest );
		}

        if (byResult == 1)
		{
			if( Util.IsLoging ) {
				Util.Log("m_i64Quest_ActionTime : " + cIngQuest.m_i64Quest_ActionTime);
			}

			if( Util.IsLoging ) {
				for( byte i = 0; i < 4; ++i ) {
					Util.Log( "m_iIngQuestID[" + i + "] = " + cIngQuest.m_iIngQuestID[ i ] + " / cIngQuest.m_byQuestState : " + cIngQuest.m_byQuestState[ i ] + " / cIngQuest.m_sIngCount : " + cIngQuest.m_sIngCount[ i ] );
				}
			}


			// For any state of slot 0 other than 0, nothing is applied even though the result
			// succeeded.
			switch( cIngQuest.m_byQuestState[ 0 ] ) {
				case 0:
					// Each slot takes its id, state and progress count straight from the packet;
					// in this branch slot 0's state is always 0.
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 0, cIngQuest.m_iIngQuestID[ 0 ], cIngQuest.m_byQuestState[ 0 ], cIngQuest.m_sIngCount[ 0 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 1, cIngQuest.m_iIngQuestID[ 1 ], cIngQuest.m_byQuestState[ 1 ], cIngQuest.m_sIngCount[ 1 ] );
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 2, cIngQuest.m_iIngQuestID[ 2 ], cIngQuest.m_byQuestState[ 2 ], cIngQuest.m_sIngCount[ 2 ]);
					TimeLimit_Constant_QuestMgr.SetQuestID_A( 3, cIngQuest.m_iIngQuestID[ 3 ], cIngQuest.m_byQuestState[ 3 ], cIngQuest.m_sIngCount[ 3 ] );

					// The new quest starts inactive. The timers are not set here, unlike in a load
					// reply.
					TimeLimit_Constant_QuestMgr.Start( TimeLimit_Constant_QuestMgr.TimeLimit_Constant_State.Not_Active_TimeLimit_Constant_State );
					TimeLimit_Constant_QuestMgr.MakeChar();

					UiMain.DelAlwayLimitQuest();
				break;
			}

		} else {
            string Text_phrase = csvLoader.m_string_common.GetName(70000010); //서버 에러코드 컨슘
			string Text_1 = string.Format(Text_phrase,ptcl,byResult);
			MsgBox.Popup( Text_1 );
		}
	}
};
