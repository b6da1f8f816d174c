/*
 * Applies a quest state change from the server to one scenario slot. After decreasing the checking
 * count, it stores the state and count. State 1 reruns the full set of quest condition checks,
 * updates the guest and the main quest button, and may open the shop. State 2 ends the guide, sets
 * the guest to the end state, resets one character's quest state chosen by a digit of the quest
 * ID, and adds the quest to the end list.
 */
using UnityEngine;

public class PK_MC_UPDATE_INGQUEST_STATE : PACKET
{
    public byte byResult;
    public byte byScenarioType;
    public int iQuestID;
    public byte byQuestState;
    public int sCurCount;

    public PK_MC_UPDATE_INGQUEST_STATE(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out byScenarioType);
            GetData(out iQuestID);
            GetData(out byQuestState);
            GetData(out sCurCount);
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
        
		// Runs before the result check, so every answer lowers the count once.
		QuestMgr.DecreaseCheckingCount();

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            if (Util.IsLoging == true)
            {
                Util.Log("byScenarioType : " + byScenarioType + " / iQuestID : " + iQuestID + " / byQuestState : " + byQuestState);
            }

            // The state and count are stored for every successful answer, including states other
            // than 1 and 2.
            QuestMgr.SetHaveQuest(byScenarioType, byQuestState, iQuestID);
            QuestMgr.SetCurrent_Misson_Value(byScenarioType, sCurCount);
			
			
			
			
            // The quest's attribute row supplies the character ID that GuestMgr needs in both
            // branches.
            D_quest_attribute._Data cDatas = csvLoader.m_quest_attribute.GetData(iQuestID);
            if (byQuestState == 1)
            {
                // InitCheck comes before the condition checks, the same order used when the quest
                // list loads.
                QuestMgr.InitCheck();
                GuestMgr.ChangeQuest(cDatas.Char_ID, QuestData.HaveQuestState.HaveQuest_Progress_State);

                QuestMgr.Checking_Object_Placement(0);

                QuestMgr.Checking_Level();

                QuestMgr.Checking_Table_Upgrade();

                QuestMgr.Checking_Total_DecoPoint_QuestCondition(Global.m_MyInfo.GetDecoPoint());
                GuestMgr.GuideCheck();

                QuestMgr.Checking_MagicPowderExpanad_QuestCondition(Global.m_MyInfo.GetPowderPoint_Max());
                BuildingMgr.GuideProcess();
                UiMain.MainBt0_AddQuest(iQuestID, true);

                // A pending m_DirectGoShop value opens the shop once and is then reset to 0, so it
                // does not open again.
                if (Global.m_MyInfo.m_DirectGoShop != 0)
                {
                    UiMain.ShowShopRenewal(Global.m_MyInfo.m_DirectGoShop);
                    Global.m_MyInfo.m_DirectGoShop = 0;
                }
				
                if (QuestMgr.IsHave_Modelhouse_QuestCondition() == true)
                {
                    SocialTutorialMgr.Receive_Quest();
                }
            }
            else if (byQuestState == 2)
            {
                QuestMgr.EndGuideSetting_14(iQuestID);
                // The guest changes only in the player's own house. The other steps run anywhere.
                if (Global.Get_IsMyHouse() == true)
                {
                    GuestMgr.ChangeQuest(cDatas.Char_ID, QuestData.HaveQuestState.HaveQuest_End_State);
                }

                // The ten-thousands digit picks the character. For example, 50010004 / 10000 =
                // 5001 and 5001 % 10 = 1, which selects m_Darje. Digits 5 to 9 select no
                // character.
                int char_index = (iQuestID / 10000) % 10;
                switch (char_index)
                {
                    case 0:
                        QuestMgr.m_Chamo.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
                        break;
                    case 1:
                        QuestMgr.m_Darje.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
                        break;
                    case 2:
                        QuestMgr.m_Sage.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
                        break;
                    case 3:
                        QuestMgr.m_Thyme.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
                        break;
                    case 4:
                        QuestMgr.m_Mate.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
                        break;
                }

        
                // The quest joins the end list after the character's state has been set.
                QuestMgr.AddEndList(iQuestID);
            }
        }
        else
        {
        }
    }
}
