/// <summary>
/// Rebuilds the client's quest state from the server's list of quests in progress, read as one
/// CIngQuest record of five slots, each with a quest ID, state and count. On success each slot with
/// a nonzero ID is registered with QuestMgr according to its state, and state 1 quests are added to
/// the main quest button. The full set of condition checks is then rerun, so progress that is
/// already met is detected. Unlocked chefs are checked one by one, and the social tutorial is
/// notified when a model house condition exists. LoginEventMgr.CheckingLoginEvent runs after either
/// outcome.
/// </summary>
public class PK_MC_LOAD_ING_QUEST : PACKET
{
    public byte byResult;
    CIngQuest cIngQuest;

    public PK_MC_LOAD_ING_QUEST(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out cIngQuest);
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

        // Counts slots holding quest 50000000 in state 0. Like the next counter, its value only
        // feeds the log output.
        int tutorial = 0;
        int tutorialAllCheckCount = 0;

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            // The five slots are indexed by i. QuestMgr receives i as the slot number, and all
            // three CIngQuest arrays are read at that same index.
            for (byte i = 0; i < 5; i++)
            {
                

                if (Util.IsLoging == true)
                {
                    Util.Log("cIngQuest.m_byQuestState["+i+"] = " + cIngQuest.m_byQuestState[i] + 
                        " / cIngQuest.m_iIngQuestID : " + cIngQuest.m_iIngQuestID[i] +
                        " / cIngQuest.m_sIngCount : " + cIngQuest.m_sIngCount[i]
                        );
                }

                // A slot with ID 0 and state 0 counts as empty. A slot with ID 0 and any other
                // state is also skipped by the check below.
                if (cIngQuest.m_iIngQuestID[i] == 0 && cIngQuest.m_byQuestState[i] == 0)
                {
                        tutorialAllCheckCount++;
                        if (Util.IsLoging == true)
                        {
                            Util.Log("TutorialAllCheckCount : " + tutorialAllCheckCount);
                        }
                }
                if (cIngQuest.m_iIngQuestID[i] != 0)
                {
                    if (Util.IsLoging == true)
                    {
                        Util.Log("cIngQuest.m_iIngQuestID[i] != 0");
                        Util.Log("cIngQuest.m_byQuestState[i] : " + cIngQuest.m_byQuestState[i]);
                    }
                    // States 0, 1 and 2 fall through to the same registration, and state 2 is also
                    // added to the end list. State 3 is stored as an old quest, and any other
                    // state registers nothing.
                    switch (cIngQuest.m_byQuestState[i])
                    {
                        case 0:
                        case 1:
                      
                        case 2:
                            
                            QuestMgr.SetHaveQuest(i, cIngQuest.m_byQuestState[i], cIngQuest.m_iIngQuestID[i]);
                            QuestMgr.SetCurrent_Misson_Value(i, cIngQuest.m_sIngCount[i]);
                            if (cIngQuest.m_byQuestState[i] == 2)
                            {
                                QuestMgr.AddEndQuest(cIngQuest.m_iIngQuestID[i]);
                            }
                            if (cIngQuest.m_byQuestState[i] == 0 && cIngQuest.m_iIngQuestID[i] == 50000000) 
                            {
                                tutorial++; 
                                if (Util.IsLoging == true)
                                {
                                    Util.Log("TutorialCheckCount : " + tutorial);
                                }
                            }
                            break;

                        case 3:
                            QuestMgr.SetOldQuest(i, cIngQuest.m_iIngQuestID[i]);
                            break;
                    }

                    // State 1 quests also go on the main quest button. This runs after the switch,
                    // so the quest is registered with QuestMgr first.
                    if (cIngQuest.m_byQuestState[i] == 1)
                    {
                        UiMain.MainBt0_AddQuest(cIngQuest.m_iIngQuestID[i], false);
						UiMain.MainBt0_IngQuest( cIngQuest.m_iIngQuestID[i] , true ,true);
                    }
                }
                else {

                }
            }

            // The condition checks run only after all five slots are registered, so they see the
            // complete quest set. InitCheck is called before the individual checks.
            QuestMgr.InitCheck();
            QuestMgr.Checking_Object_Placement(0);

            QuestMgr.Checking_Level();

            QuestMgr.Checking_Table_Upgrade();

            QuestMgr.Checking_Total_DecoPoint_QuestCondition(Global.m_MyInfo.GetDecoPoint());
            BuildingMgr.GuideProcess();

            // Chef IDs run from 0 to _Chef_Total_Count - 1, cast to byte. Chefs that are missing
            // or locked are skipped.
            for (int i = 0; i < D_chef_attribute._Chef_Total_Count; i++)
            {

                if(RecipeMgr.Get_Chef_by_ID((byte)i) != null)
                {
                    if (RecipeMgr.Get_Chef_by_ID((byte)i).m_IsLock == false)
                    {
                        QuestMgr.Checking_Chef_QuestCondition((byte)i);
                    }
                        
                }
            }
            if (QuestMgr.IsHave_Modelhouse_QuestCondition() == true)
            {
                SocialTutorialMgr.Receive_Quest();
            }
            // IsCheking is set only on success, and only after every check above has run.
            QuestMgr.IsCheking = true;

            if (Util.IsLoging == true)
            {
                Util.Log("&&&&&&&&&&&&&&&&&&TutorialCheckCount : " + tutorial + " / TutorialAllCheckCount : " + tutorialAllCheckCount);
            }

        }
        else
        {
            // This uses the same formatted error as a failed new-quest answer, with the protocol
            // ID and result code as arguments.
            string strTemp = csvLoader.m_string_common.GetName(70000010);
            string strTemp2 = string.Format(strTemp, ptcl, byResult);

            MsgBox.Popup(strTemp2);
        }
        // Runs on both success and failure.
        LoginEventMgr.CheckingLoginEvent();
    }
}
