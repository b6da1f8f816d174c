/*
 * Applies the server's updated count for a quest in progress. The quest manager's checking count
 * is decreased first. On success the new count is passed to QuestMgr and the quest's main button
 * entry is refreshed. A failure changes nothing else.
 */
using UnityEngine;

public class PK_MC_UPDATE_INGQUEST_CURCOUNT : PACKET
{
    public byte byResult;
    public byte byScenarioType;
    public int iQuestID;
    public int sCurCount;
    public int m_Ptcl;

    public PK_MC_UPDATE_INGQUEST_CURCOUNT(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out byScenarioType);
            GetData(out iQuestID);
            GetData(out sCurCount);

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
                     " sCurCount : " + sCurCount
                    );
        }
		
		// The decrement runs before the result check, so every answer lowers the count once,
		// whatever its result.
		QuestMgr.DecreaseCheckingCount();

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            // The scenario slot, quest ID and count go to QuestMgr together before the button
            // entry is updated.
            QuestMgr.Checking_IngQuest_CurCount(byScenarioType, iQuestID, sCurCount);
            UiMain.MainBt0_IngQuest(iQuestID, true);
        }
        else
        {
        }
    }
}
