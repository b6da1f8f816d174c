/*
 * Handles the answer to finishing the special quest by spending candy. The constructor reads
 * result, quest id, state and candy total. On success, Process sets candy and adds the quest id to
 * the end list. A candy shortage does nothing. Any other result shows the common error text filled
 * with ptcl and the code.
 */
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte	byResult
// int iQuestID
// byte byQuestState
// int iTotalCandy

// AnsResult
// 1  정상
// 6  캔디 부족

// 스폐셜 퀘스트 완료 캔디 소비로 퀘스트 완료
public class PK_MC_USE_CANDY_END_ALWAYS_QUEST : PACKET
{
    public byte byResult;
    public int iQuestID;
    /// <summary>
    /// Only logged; success does not apply this state.
    /// </summary>
    public byte byQuestState;

    public int iTotalCandy;

    public PK_MC_USE_CANDY_END_ALWAYS_QUEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out iQuestID);
        GetData(out byQuestState);
        GetData(out iTotalCandy);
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
						" \n iQuestID : " + iQuestID +
						" \n byQuestState : " + byQuestState +
						" \n iTotalCandy : " + iTotalCandy));
        }
        #endregion
        if (byResult == (int)eAnsCode.eSUCCESS)
        {
            Global.m_MyInfo.SetCandy(iTotalCandy);
            // Adds the id to the end list directly, without the SetQuestID_B call that the
            // state-update handler makes first.
            TimeLimit_Constant_QuestMgr.AddEndList(iQuestID);
        }
        else if (byResult == (int)eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
        }
        else
        {
            // Formats the template with ptcl as argument 0 and byResult as argument 1.
            string str = csvLoader.m_string_common.GetName(70000010);
            string str2 = string.Format(str, ptcl, byResult);
            MsgBox.Popup(str2);
        }
    }
}
