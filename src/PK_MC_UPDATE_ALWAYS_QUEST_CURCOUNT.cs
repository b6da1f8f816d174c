/*
 * Applies a server count update for one time-limited quest. On result 1 the manager checks whether
 * sCurCount completes iQuestID and stores the count either way. A completing count reports state 2
 * to the server and marks that slot 2 locally. Otherwise the main quest button refreshes. Other
 * results only log.
 */
using UnityEngine;
//
// PK_MC_UPDATE_ALWAYS_QUEST_CURCOUNT : PACKET
// [Inherit]
//		Memcached -> Client
// 

public class PK_MC_UPDATE_ALWAYS_QUEST_CURCOUNT : PACKET {
	public byte			byResult;							// eAnsCode

	public int			iQuestID;
	public int			sCurCount;							// KeyQuest_Complete 이번에 추가됌

	public PK_MC_UPDATE_ALWAYS_QUEST_CURCOUNT( ref PACKET data ) {
		Initialize_ANS( ref data );

		GetData( out byResult );
		GetData( out iQuestID );
		GetData( out sCurCount );

		Release_ANS();
	}

	public override void Process() {

		if( Util.IsLoging ) {
			string ClassName = this.GetType().ToString();
			Util.Log(ClassName + " Process() AnsCode: " + (eAnsCode)byResult + " \n iQuestID : " + iQuestID + " \n sCurCount : " + sCurCount);
		}

		if( byResult == 1 ) {
			if( TimeLimit_Constant_QuestMgr.IsCompleteCheckQuest( iQuestID, sCurCount ) ) {
				TimeLimit_Constant_QuestMgr.SetQuestCount( iQuestID, sCurCount );
				// The state report is sent before the local slot is set to 2.
				PacketSendMgr.Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE( 0, iQuestID, 2 );
				TimeLimit_Constant_QuestMgr.SetQuestID_B( iQuestID, 2 );
			} else {
				TimeLimit_Constant_QuestMgr.SetQuestCount( iQuestID, sCurCount );
				UiMain.MainBt0_IngQuest( 0, true, false );
			}
		}
	}
};
