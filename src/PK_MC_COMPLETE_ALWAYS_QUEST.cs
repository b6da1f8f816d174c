/*
 * Reads the server's answer to completing a time-limited quest and applies it to the player. The
 * constructor reads fields between Initialize_ANS and Release_ANS. Process treats byResult 1 as
 * success. On success it overwrites the player's totals in Global.m_MyInfo, shows the gains, and
 * updates TimeLimit_Constant_QuestMgr and UiMain according to byCompleteType. Any other result
 * shows an error popup.
 */
using UnityEngine;
//
// PK_MC_COMPLETE_ALWAYS_QUEST : PACKET
// [Inherit]
//		Memcached -> Client
// 

public class PK_MC_COMPLETE_ALWAYS_QUEST : PACKET {
	public byte			byResult;							// eAnsCode
	public byte			byCompleteType;						// 키퀘인지 더빨리 깬건지.. 0 : 키퀘완료, 1 : 서브완료, 2: 메인완료, 3: 서브, 메인 동시완료

	public int			iQuestID;							// QuestID
	public int			iTotalCoin;							// 랜덤퀘스트 보상 Total Coin
	public int			iTotalCandy;						// 랜덤퀘스트 보상 Total Candy
	public int			iTotalExp;							// 랜덤퀘스트 보상 Total Exp
    public int iPowderPoint;                                // 랜덤퀘스트 보상 Total 스칼렛 포인트
    public int iHeartCount;                                 // 랜덤퀘스트 보상 Heart

	public long i64Quest_ActionTime;
	public long i64Quest_NextTime;

	public PK_MC_COMPLETE_ALWAYS_QUEST( ref PACKET data ) {
		Initialize_ANS( ref data );

		// Fields are read in sequence, so this order must match the packet layout; inserting,
		// removing or reordering a GetData shifts every later field.
		GetData( out byResult );
		GetData( out byCompleteType );
		GetData( out iQuestID );
		GetData( out iTotalCoin );
		GetData( out iTotalCandy );
		GetData( out iTotalExp );
        GetData(out iPowderPoint);
        GetData(out iHeartCount);
		GetData( out i64Quest_ActionTime );
		GetData( out i64Quest_NextTime );

		Release_ANS();
	}

	public override void Process() {

		if( Util.IsLoging ) {
			string ClassName = this.GetType().ToString();
			Util.Log(ClassName + " Process() AnsCode: " + (eAnsCode)byResult + " \n byCompleteType : " + byCompleteType + " \n iQuestID : " + iQuestID + " \n iTotalCoin : " + iTotalCoin + " \n iTotalCandy : " + iTotalCandy + " \n iTotalExp : " + iTotalExp + 
				" \n iPowderPoint : " + iPowderPoint + " \n iHeartCount : " + iHeartCount + " \n i64Quest_ActionTime : " + i64Quest_ActionTime + " \n i64Quest_NextTime : " + i64Quest_NextTime);
		}

        if (byResult == 1)
		{
			// Gains are computed before the Set calls below, since afterwards the difference would
			// be zero; e.g. coin 100 held, iTotalCoin 150 gives iAddCoin 50 for Create_On_Center.
			int iAddCoin = iTotalCoin - Global.m_MyInfo.GetCoin();
			int iAddExp = iTotalExp - Global.m_MyInfo.GetExp();
			Global.m_MyInfo.SetCandy( iTotalCandy );
			Global.m_MyInfo.SetCoin( iTotalCoin );
			Global.m_MyInfo.SetExp( iTotalExp );
			Global.m_MyInfo.SetPowderPoint(iPowderPoint);
			Global.m_MyInfo.SetHeartPoint( iHeartCount );

			GetEffectMgr.Create_On_Center( iAddCoin, iAddExp );

			// Type 0 only checks whether all sub quests are now done, to open the end popup; every
			// other type hides the always-quest guest, keeps it hidden, and stores the new action
			// and next times.
			if( byCompleteType == 0 ) {
				if( TimeLimit_Constant_QuestMgr.IsCompleteSubQuest() ) {
					if( Util.IsLoging ) {
						Util.Log("=========AlwaysLimiteSubQuest All Comlpete");
					}
					UiMain.OpenEndAlway_Limit_Quest(TimeLimit_Constant_QuestMgr.m_MainQuestID);
				}
			} else {
				if( GuestMgr.m_AlwaysQuestGuest != null ) {
					GuestMgr.m_AlwaysQuestGuest.Show( false );
					GuestMgr.m_AlwaysQuestGuest.m_NotShow = true;
				}

				TimeLimit_Constant_QuestMgr.SetEndTime( i64Quest_ActionTime );
				TimeLimit_Constant_QuestMgr.SetNextTime( i64Quest_NextTime );
				UiMain.MainBt0_RefleshQuest();
			}
		} else {
            // On failure the common string with id 70000010 is formatted with this packet's ptcl
            // and the raw result code.
            string Text_phrase = csvLoader.m_string_common.GetName(70000010); //서버 에러코드 컨슘
			string Text_1 = string.Format(Text_phrase,ptcl,byResult);
			MsgBox.Popup( Text_1 );
		}
	}
};
