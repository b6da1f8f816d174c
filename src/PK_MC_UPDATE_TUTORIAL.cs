/*
 * Finishes the tutorial when the server confirms it. It clears alarms, releases the bonus box and
 * two other managers, points every house setting at the player, hides all UI and enters the visit
 * game state behind a loading screen. It then reloads the house through GameMain and marks the
 * tutorial ended. The reward values it reads are only logged.
 */
using UnityEngine;

public class PK_MC_UPDATE_TUTORIAL : PACKET
{
    public byte byResult;
    public byte byTutorialFlag;
    public int iCoin;
    public int iCandy;
    public int iExp;
    public int iPowder;

    public PK_MC_UPDATE_TUTORIAL(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out byTutorialFlag);
            GetData(out iCoin);
            GetData(out iCandy);
            GetData(out iExp);
            GetData(out iPowder);
        }
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
			string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult + "\n" +
                   " byTutorialFlag :" + byTutorialFlag + "\n" +
                   " iCoin :" + iCoin + "\n" + 
                   " iCandy :" + iCandy + "\n" +
                   " iExp :" + iExp + "\n" +
                   " iPowder :" + iPowder
           );
        }

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            UiMain.Clear_PopUp_Alarm();
            BonusBoxMgr.Release();
            EGMgr.Release();
            HGMgr.Release();

            // The house type and visited key are set to the player before GameMain changes
            // control, so the reload targets the player's own house.
            Global.m_HouseType = eHouseType.My;
            Global.Set_VisitedUserKey(Global.m_MyUserIndex.m_UKey);
            Global.Refresh_MepaCount_ByFriend(Global.m_MyUserIndex.m_UKey);
            UiMain.HideAll();
            GameStateMgr.SetState(eGameState.Visit_to_Friend);
            UiMain.Show_Loading(true, false, true);

            GameMain script = null;
            if (script == null)
            {
                // GameMain is found by its object name each time this answer is processed.
                GameObject go = GameObject.Find("GameMain");
                if (go != null)
                    script = go.GetComponent<GameMain>();
            }

            script.ChangeControl(Global.m_HouseType);
            script.Cancel_Load_Coop_State();
            // The step is set to eStep_End after the reload starts, and CheckQuestFlag is then
            // raised for TutorialMgr.
            Global.m_MyInfo.Tutorial_Step = eTutorialStep.eStep_End;

            TutorialMgr.CheckQuestFlag = true;
        }
    }
}
