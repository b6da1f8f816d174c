/*
 * Applies a level-up answer. On a result of 1 it queues a level-up message with the new level and
 * the gains in candy and maximum powder. It then overwrites candy, powder and the coop counts with
 * the server's values and reruns the level checks of the three quest managers. When the language
 * is Japanese and the new level is 4, it also reports a CPA event.
 */
using UnityEngine;

public class PK_MC_SEND_LEVEL_UP : PACKET
{
    public byte byResult;
    public int i64TotalCandy;
    public byte byLevel;
    public int i64CurPowderPoint;
    public int i64MaxPowderPoint;
    public short sCurTotalCoopCount;
    public short sMaxTotalCoopCount;

    public PK_MC_SEND_LEVEL_UP(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out i64TotalCandy);
            GetData(out byLevel);
            GetData(out i64CurPowderPoint);
            GetData(out i64MaxPowderPoint);
            GetData(out sCurTotalCoopCount);
            GetData(out sMaxTotalCoopCount);
        }
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode= " + (eAnsCode)byResult + "\n" +
                   " i64TotalCandy = " + i64TotalCandy + "\n" +
                   " byLevel= " + byLevel + "\n" +
                   " i64CurPowderPoint = " + i64CurPowderPoint + "\n" +
                   " i64MaxPowderPoint = " + i64MaxPowderPoint + "\n" +
                   " sCurTotalCoopCount= " + sCurTotalCoopCount + "\n" +
                   " sMaxTotalCoopCount= " + sMaxTotalCoopCount
                   );
        }

        if (byResult == 1)
        {
            // Each gain is the server value minus the local one, read before the setters below.
            // For example, a maximum powder of 60 against 50 locally gives 10.
            int candy = i64TotalCandy - Global.m_MyInfo.GetCandy();
            int powder = i64MaxPowderPoint - Global.m_MyInfo.GetPowderPoint_Max();
           
            MsgMgr.AddMsg(eMsgType.LevelUp, byLevel, candy, powder);

            // The setters run after the message is queued, so the message carries the deltas and
            // not zero.
            Global.m_MyInfo.SetCandy(i64TotalCandy);
            Global.m_MyInfo.SetPowderPoint(i64CurPowderPoint);
            Global.m_MyInfo.SetPowderPoint_Max(i64MaxPowderPoint);

            // The coop totals go to CoMgr as the current and maximum counts.
            CoMgr.level_up(sCurTotalCoopCount, sMaxTotalCoopCount);

            // The level checks run after the new values are stored.
            QuestMgr.Checking_Level();
            TimeLimit_Constant_QuestMgr.CheckingLevel();
            Social_Constant_QuestMgr.CheckingLevel();

            // Runs only when the device language reports "ja" and the new level is exactly 4.
            if (PhonePlugin.getLanguage() == "ja" && byLevel == 4)
            {
                eeatPlugin.CPA("11393000", "1", string.Empty, string.Empty, "YOUR_CPA_KEY");
                Util.Log("eeatPlugin.CPA 11393000 1 : " + Global.m_MyNickName);
            }
        }
    }
}
