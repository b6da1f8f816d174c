/*
 * Maps numeric keypad keys to test actions. On each call, Testing polls Util.__DebugKeyUp for
 * every key and, on a hit, fills ranking slots, steps through the tutorial, opens a login window,
 * removes inventory items or sends a test-info packet. The static count keeps the tutorial
 * position between presses, so Keypad2 moves one step per release. Init does nothing.
 */
using UnityEngine;

public static class __TestClass_midavik
{
    /// <summary>
    /// The next tutorial position for Keypad2. It starts at 1 and stops at 10, after which Keypad2
    /// matches no branch and does nothing.
    /// </summary>
    private static int count = 1;

    public static void Init()
    {

    }

	public static void Testing () 
	{
        if (Util.__DebugKeyUp(KeyCode.Keypad1))
        {
            // Selects ranking page 1 and then writes six slots, 0 to 5, with the same ID, name and
            // score. Only slot 0 gets 1 as its second argument; the other five get 2.
            RankingMgr.SetRankingPage(1);
            RankingMgr.SetRanking(0, 1, 1004, "1004", 100);
            RankingMgr.SetRanking(1, 2, 1004, "1004", 100);
            RankingMgr.SetRanking(2, 2, 1004, "1004", 100);
            RankingMgr.SetRanking(3, 2, 1004, "1004", 100);
            RankingMgr.SetRanking(4, 2, 1004, "1004", 100);
            RankingMgr.SetRanking(5, 2, 1004, "1004", 100);
        }

        if (Util.__DebugKeyUp(KeyCode.Keypad2))
        {
            // Each branch stores the step in the player info, applies it through TutorialMgr,
            // advances count and returns, so one release moves exactly one step. For example,
            // count 1 sets eStep_3_1, count 2 sets eStep_4_2, and count 9 sets eStep_5_1.
            if (count == 1)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_3_1);
                TutorialMgr.Setting(eTutorialStep.eStep_3_1);
                count = 2;
                return;
            }
            if (count == 2)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_2);
                TutorialMgr.Setting(eTutorialStep.eStep_4_2);
                count = 3;
                return;
            }
            if (count == 3)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_3);
                TutorialMgr.Setting(eTutorialStep.eStep_4_3);
                count = 4;
                return;
            }
            if (count == 4)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_4);
                TutorialMgr.Setting(eTutorialStep.eStep_4_4);
                count = 5;
                return;
            }
            if (count == 5)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_5);
                TutorialMgr.Setting(eTutorialStep.eStep_4_5);
                count = 6;
                return;
            }
            if (count == 6)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_6);
                TutorialMgr.Setting(eTutorialStep.eStep_4_6);
                count = 7;
                return;
            }
            if (count == 7)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_7);
                TutorialMgr.Setting(eTutorialStep.eStep_4_7);
                count = 8;
                return;
            }
            if (count == 8)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_4_8);
                TutorialMgr.Setting(eTutorialStep.eStep_4_8);
                count = 9;
                return;
            }
            if (count == 9)
            {
                Global.m_MyInfo.SetTutorialStep(eTutorialStep.eStep_5_1);
                TutorialMgr.Setting(eTutorialStep.eStep_5_1);
                count = 10;
                return;
            }
        }

        if (Util.__DebugKeyUp(KeyCode.Keypad3))
        {
            UiMain.OpenKakaoLogin(C_ui_kakaoLogin.OpenType.Social_OpenType);
        }

        if (Util.__DebugKeyUp(KeyCode.Keypad4))
        {
            UiMain.DelItemInven(0,           100,           30000002, 100);
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad5))
        {
        }
        if(Util.__DebugKeyUp(KeyCode.Keypad6))
        {
            // Resends the player's current exp, with the other two values set to 0.
            PacketSendMgr.Send_PK_CM_TEST_SETINFO(Global.m_MyInfo.GetExp(), 0, 0);
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad7))
        {

        }
        if (Util.__DebugKeyUp(KeyCode.Keypad8))
        {
            // Keypad8 and Keypad9 send fixed values instead: 1150 or 1470 as the first argument
            // and 1000 for the other two.
            PacketSendMgr.Send_PK_CM_TEST_SETINFO(1150, 1000, 1000);
        }
        if (Util.__DebugKeyUp(KeyCode.Keypad9))
        {
            PacketSendMgr.Send_PK_CM_TEST_SETINFO(1470, 1000, 1000);
        }
	}
}
