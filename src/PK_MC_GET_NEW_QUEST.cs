/*
 * Handles the answer that offers a new quest. Success adds it as a stand-by quest with its current
 * count. A quest-in-progress answer triggers a reload of the quests in progress, and any other
 * code shows a formatted error. The constructor also keeps the protocol ID for that error text.
 */
using UnityEngine;

public class PK_MC_GET_NEW_QUEST : PACKET
{
    public byte byResult;
    public byte byScenarioType;
    public int iQuestID;
    public byte byQuestState;
    public int sCurCount;
    public int sMaxCount;
    public int m_Ptcl;
    
    public PK_MC_GET_NEW_QUEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out byScenarioType);
            GetData(out iQuestID);
            GetData(out byQuestState);
            GetData(out sCurCount);
            GetData(out sMaxCount);

            // The protocol ID is copied from the incoming packet so the error message can include
            // it.
            m_Ptcl = data.ptcl;
        }
        Release_ANS();  
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() byResult: " + (eAnsCode)byResult + " \n" +
                     " byScenarioType : " + byScenarioType + " \n" +
                     " iQuestID : " + iQuestID + " \n" +
                     " byQuestState : " + byQuestState + " \n" +
                     " sCurCount : " + sCurCount + " \n" +
                     " sMaxCount : " + sMaxCount
                    );
        }

        if (byResult == 1)
        {
            QuestMgr.AddStandByQuest(iQuestID, sCurCount);

            if (iQuestID == 50000000)
            {
                TutorialMgr.ProcessingStep_9_1();
            }
        }
        else if (byResult == (byte)eAnsCode.E_ANS_QUEST_PROGRESS)
        {
            // IsSendFlag is set before the in-progress list is requested; the answer to that
            // request rebuilds quest state in PK_MC_LOAD_ING_QUEST.
            QuestMgr.IsSendFlag = true;
            PacketSendMgr.Send_PK_CM_LOAD_ING_QUEST();
        }
        else
        {
            // Common string 70000010 is passed to string.Format with the protocol ID and the
            // result code as its two arguments.
            string strTemp = csvLoader.m_string_common.GetName(70000010);
            string strTemp2 = string.Format(strTemp, m_Ptcl, byResult);

            MsgBox.Popup(strTemp2);
        }
    }
}
