/*
 * Handles the answer to spending candy to skip the special quest's cooldown. The constructor reads
 * result, next time, candy used and candy total. On success, Process sets the candy total,
 * rebuilds the quest and shows a popup. Otherwise it fills a common error string with ptcl and the
 * result code.
 */
using System;
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte	byResult
// long i64Quest_NextTime
// int	iUseCandy           // 차감된 캔디 양 
// int	iTotalCandy     // 캔디잔액

// AnsResult
// 1  정상


// 스폐셜 퀘스트 쿨타임 캔디 소비
public class PK_MC_USE_CANDY_ALWAYS_QUEST_STAND_TIME : PACKET
{
    public byte byResult;
    public Int64 i64Quest_NextTime;
    /// <summary>
    /// Like i64Quest_NextTime, only logged; the candy balance comes from iTotalCandy.
    /// </summary>
    public int iUseCandy;
    public int iTotalCandy;

    public PK_MC_USE_CANDY_ALWAYS_QUEST_STAND_TIME(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out i64Quest_NextTime);
        GetData(out iUseCandy);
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
                                  " \n i64Quest_NextTime : " + i64Quest_NextTime +
                                  " \n iUseCandy : " + iUseCandy +
                    " \n iTotalCandy : " + iTotalCandy));
        }
        #endregion
        if (byResult == (int)eAnsCode.eSUCCESS)
        {
            Global.m_MyInfo.SetCandy(iTotalCandy);
            // The quest is rebuilt after the candy total is set.
            TimeLimit_Constant_QuestMgr.MakeAlway_Limit_Quest();
            MsgBox.Popup(70000220);
        }
        else
        {
            string str = csvLoader.m_string_common.GetName(70000010);
            // The template from string 70000010 gets ptcl as argument 0 and byResult as argument
            // 1.
            string str2 = string.Format(str, ptcl, byResult);
            MsgBox.Popup(str2);
        }
    }
}
