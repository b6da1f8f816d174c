/*
 * Handles the server's answer to a quest completion. The constructor reads the result, scenario
 * slot, quest ID, reward type, manager ID and the new coin, candy and experience totals, and
 * Process applies them. On a result of 1 it marks the scenario's quest complete, reruns the guest
 * and building guides, overwrites the player's totals, shows the amounts gained and removes the
 * quest from the main quest button. Other results, except the quest-complete failure code, show a
 * failure popup.
 */
using UnityEngine;

public class PK_MC_COMPLETE_QUEST : PACKET
{
    public byte byResult;
    public byte byScenarioType;
    public int iQuestID;
    public byte byRewardType;
    public int iManagerID;
    public int iTotalCoin;
    public int iTotalCandy;
    public int iTotalExp;
    
    public PK_MC_COMPLETE_QUEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out byScenarioType);
            GetData(out iQuestID);
            GetData(out byRewardType);
            GetData(out iManagerID);
            GetData(out iTotalCoin);
            GetData(out iTotalCandy);
            GetData(out iTotalExp);
        }
        Release_ANS();
    }
    public override void Process()
    {
        NetworkCheckingMgr.SetReceveInfo(ptcl);

        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() byResult: " + (eAnsCode)byResult + " \n" +
                     " byScenarioType : " + byScenarioType + " \n" +
                     " iQuestID : " + iQuestID + " \n" +
                     " byRewardType : " + byRewardType + " \n" +
                     " iManagerID : " + iManagerID + " \n" +
                     " i64TotalCoin : " + iTotalCoin + " \n" +
                     " i64TotalCandy : " + iTotalCandy + " \n" +
                     " i64TotalExp : " + iTotalExp
                    );
        }

        if (byResult == 1)
        {
            // Two fixed quest IDs also report a first-time tutorial event before the shared
            // completion steps.
            if (iQuestID == 50000015)
            {
                IgawManager.Instance.FirsttimeExperience("tutorial2");
            }
            else if (iQuestID == 50010004)
            {
                IgawManager.Instance.FirsttimeExperience("tutorial3");
            }
            QuestMgr.SetComplete(byScenarioType);
            GuestMgr.GuideCheck();
            BuildingMgr.GuideProcess();

            // Each gain is the server total minus the local value, read before the setters below
            // overwrite it. For example, a total of 1500 coins against 1200 held locally shows
            // 300. Setting first would show zero.
            int coin = iTotalCoin - Global.m_MyInfo.GetCoin();;
            int exp = iTotalExp - Global.m_MyInfo.GetExp();
    		Global.m_MyInfo.SetExp(iTotalExp);
            Global.m_MyInfo.SetCandy(iTotalCandy);
            Global.m_MyInfo.SetCoin(iTotalCoin);

			GetEffectMgr.Create_On_Center(coin, exp);
            
            UiMain.MainBt0_DelQuest(iQuestID);
        }
        else if (byResult != (byte)eAnsCode.E_ANS_QUEST_COMPLETE_FAIL)
        {
            // E_ANS_QUEST_COMPLETE_FAIL is dropped without a message. Any other code that is not 1
            // gets the generic failure popup with the protocol ID.
            MsgBox.Popup_FAIL(ptcl,byResult);
        }
    }
}
