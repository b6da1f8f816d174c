/*
 * Applies a server-sent state change for the always-on time-limited quest. The constructor reads
 * result, all-flag, quest id, state and three 64-bit times. Process acts only on success. With
 * byAllFlag 0, only a forced end of iQuestID is handled. Otherwise the state decides: PLAY sets
 * the times and the received state on four categories, then adds the UI; HURRY hides the quest
 * guest and sets the four categories. CANCEL resets the four categories to 0 and rebuilds the
 * quest, and FORCE_END ends iQuestID. A non-success result changes nothing.
 */
using System;
using System.Linq;
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte byResult
// byte byAllFlag
// int iQuestID
// byte byQuestState
// long64 i64Quest_ActionTime
// long64 i64Quest_EndTime
// long64 i64Quest_NextTime

// AnsResult
// 1   정상 : 강제종료시 퀘스트 상태변경할때 사용하면된다.


// 퀘스트 상태 변경
public class PK_MC_UPDATE_ALWAYS_QUEST_STATE : PACKET
{
    public byte byResult;
    public byte byAllFlag;
    public int iQuestID;
    public byte byQuestState; // 퀘스트 상태
    /// <summary>
    /// These three times are applied only in the PLAY branch. Every other state leaves the
    /// manager's times untouched.
    /// </summary>
    public Int64 i64Quest_ActionTime;
    public Int64 i64Quest_EndTime;
    public Int64 i64Quest_NextTime;

    public PK_MC_UPDATE_ALWAYS_QUEST_STATE(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byAllFlag);
        GetData(out iQuestID);
        GetData(out byQuestState);
        GetData(out i64Quest_ActionTime);
        GetData(out i64Quest_EndTime);
        GetData(out i64Quest_NextTime);
        #region ### DEBUG ###
        Release_ANS();
        #endregion
    }

    public override void Process()
    {
        #region ### DEBUG ###
        if (Util.IsLoging)
        {
            string strName = this.GetType().ToString();
            Util.Log((strName + " Process() AnsCode: " + (eAnsCode)byResult +
                                  " \n byAllFlag : " + byAllFlag +
                                  " \n iQuestID : " + iQuestID +
                                  " \n byQuestState : " + byQuestState +
                                  " \n i64Quest_ActionTime : " + i64Quest_ActionTime +
                    " \n i64Quest_EndTime : " + i64Quest_EndTime +
                    " \n i64Quest_NextTime : " + i64Quest_NextTime));
        }
        #endregion
        if (byResult == (int)eAnsCode.eSUCCESS)
        {
            // With the flag at 0, any state other than FORCE_END is ignored.
            if (byAllFlag == 0)
            {
                // 현재 퀘스트 상태가 완료면 강제종료
                if (byQuestState == (byte)eTMG_QUEST_STATE.FORCE_END)
                {
                    // A forced end marks the quest id with the FORCE_END state, then adds it to
                    // the end list. The FORCE_END branch below repeats the same pair.
                    TimeLimit_Constant_QuestMgr.SetQuestID_B(iQuestID, (int)eTMG_QUEST_STATE.FORCE_END);
                    TimeLimit_Constant_QuestMgr.AddEndList(iQuestID);
                }
            }
            else
            {
                // 퀘스트 상태를 받아서 서버에서 받은 값으로 셋팅
                // 시간도 설정.
                if (byQuestState == (byte)eTMG_QUEST_STATE.PLAY)
                {
                    // The server's times are applied before the category states change.
                    TimeLimit_Constant_QuestMgr.SetTime(i64Quest_ActionTime, i64Quest_EndTime, i64Quest_NextTime);

                    // The same four categories are set together here, in HURRY and in CANCEL. A
                    // new category would need a line in each of the three blocks.
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.Order, byQuestState);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.OrderSnack, byQuestState);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.OrderRestaurant, byQuestState);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.ExpandStore, byQuestState);

                    // The quest UI is added only after all four categories hold the PLAY state.
                    UiMain.AddAlwayLimitQuest();
                }
                else if (byQuestState == (byte)eTMG_QUEST_STATE.HURRY)
                {
                    // The quest guest may be null, in which case only the category states change.
                    // When present, it is hidden and flagged m_NotShow.
                    if (GuestMgr.m_AlwaysQuestGuest != null)
                    {
                        GuestMgr.m_AlwaysQuestGuest.Show(false);
                        GuestMgr.m_AlwaysQuestGuest.m_NotShow = true;
                    }

                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.Order, byQuestState);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.OrderSnack, byQuestState);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.OrderRestaurant, byQuestState);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.ExpandStore, byQuestState);
                }
                else if (byQuestState == (byte)eTMG_QUEST_STATE.CANCEL)
                {
                    // CANCEL writes 0 rather than the received state. MakeAlway_Limit_Quest then
                    // runs on the cleared categories.
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.Order, 0);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.OrderSnack, 0);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.OrderRestaurant, 0);
                    TimeLimit_Constant_QuestMgr.SetQuestState((int)TimeLimit_Constant_QuestMgr.eCategory.ExpandStore, 0);

                    TimeLimit_Constant_QuestMgr.MakeAlway_Limit_Quest();
                }
                else if (byQuestState == (byte)eTMG_QUEST_STATE.FORCE_END)
                {
                    TimeLimit_Constant_QuestMgr.SetQuestID_B(iQuestID, (int)eTMG_QUEST_STATE.FORCE_END);
                    TimeLimit_Constant_QuestMgr.AddEndList(iQuestID);
                }
            }
        }
    }
}
