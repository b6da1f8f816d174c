/*
 * Applies the answer to finishing a quest with candy. On success the candy balance takes the
 * server total, and the scenario's quest is ended and completed through QuestMgr. On not enough
 * candy a message is shown and candy is still synced. Other codes show the generic failure popup.
 */
using UnityEngine;

public class PK_MC_USE_CANDY_END_QUEST : PACKET
{
    public byte byResult;
    public byte byScenarioType;
    public int iQuestID;
    public byte byQuestState;
    public int i64TotalCandy;

    public PK_MC_USE_CANDY_END_QUEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out byScenarioType);
            GetData(out iQuestID);
            GetData(out byQuestState);
            GetData(out i64TotalCandy);
        }
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
			string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult);
        }

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            if (Util.IsLoging == true)
            {
                Util.Log("byScenarioType :  " + byScenarioType + " / iQuestID : "
                          + iQuestID + " / byQuestState : " + byQuestState + " / i64TotalCandy : " + i64TotalCandy);
            }
			
            Global.m_MyInfo.SetCandy(i64TotalCandy);

            // SetEnding runs on the scenario slot before Candy_Use_QuestComplete.
            QuestMgr.SetEnding(byScenarioType);

            QuestMgr.Candy_Use_QuestComplete();
            
        }
        else if (byResult == (byte)eAnsCode.E_ANS_NOT_ENOUGH_CANDY)
        {
            MsgBox.Popup(70000005);
            // Syncing here keeps the local balance at the server's value after the refusal.
            Global.m_MyInfo.SetCandy(i64TotalCandy);
        }
        else
        {          
            MsgBox.Popup_FAIL(ptcl,byResult);
        }
    }
}
