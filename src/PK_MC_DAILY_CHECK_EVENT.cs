/*
 * Handles the daily check-in reward answer. The constructor reads the result, the connect count,
 * the amounts just granted and the new totals. Process decides whether there is a reward to show.
 * If nothing was granted, it only settles a pending daily-check popup flag. Otherwise it hands
 * everything to DailyEventMgr, opens the daily event window and shows all chef icons.
 */
using UnityEngine;

public class PK_MC_DAILY_CHECK_EVENT : PACKET
{
    public byte byResult = 0;
    public byte byDailyConect_Count = 0;
    public int iGetCoin = 0;
    public int iGetCandy = 0;
    public int iGetPowder = 0;
    public int iItemID = 0;
    public int iTotalCoin = 0;
    public int iTotalCandy = 0;
    public int iTotalPowder = 0;

    public PK_MC_DAILY_CHECK_EVENT(ref PACKET data)
    {

        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byDailyConect_Count);
        GetData(out iGetCoin);
        GetData(out iGetCandy);
        GetData(out iGetPowder);
        GetData(out iItemID);
        GetData(out iTotalCoin);
        GetData(out iTotalCandy);
        GetData(out iTotalPowder);
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
                + "\n byDailyConect_Count : " + byDailyConect_Count
                + "\n iGetCoin :" + iGetCoin
                + "\n iGetCandy :" + iGetCandy
                + "\n iGetPowder :" + iGetPowder
                + "\n iItemID :" + iItemID
                + "\n iTotalCoin :" + iTotalCoin
                + "\n iTotalCandy :" + iTotalCandy
                + "\n iTotalPowder :" + iTotalPowder
            );
        }

        if (byResult != 1)
            return;

        // Both ends are inclusive: a count of 1 or exactly CDefine._Max_Daily_Event_Count passes.
        // A count of 0, or one above the maximum, ends processing before any UI or tutorial
        // change.
        if (1 > byDailyConect_Count || byDailyConect_Count > CDefine._Max_Daily_Event_Count)
        {
            return;
        }

        // The else-if chain stops at the first positive amount. For example, coin 0 and candy 5
        // set the flag in the candy branch and skip the later checks. That is enough, because any
        // one positive amount counts as a gift.
        bool isGiftSet = false;
        //아이템이 없으면 굳이 출력할 필요가 없다.

        if (iGetCoin > 0)
        {
            isGiftSet = true;
        }
        else if (iGetCandy > 0)
        {
            isGiftSet = true;
        }
        else if (iGetPowder > 0)
        {
            isGiftSet = true;
        }
        else if (iItemID > 0)
        {
            isGiftSet = true;
        }


        if (isGiftSet == false)
        {
            // The flag is reset to None before the tutorial step runs, so a later empty answer
            // finds None and does not repeat the step.
            if (Global.m_OpenPopupFlag == (byte)E_OpenPopupFlag.DailyCheck)
            {
                Global.m_OpenPopupFlag = (byte)E_OpenPopupFlag.None;
                TutorialMgr.ProcessingStep_9_1();
            }          
            return;
        }
        // DailyEventMgr is filled before UiMain.OpenDailyEvent is called, and the received totals
        // are passed on together with the granted amounts.
        DailyEventMgr.SetDailyEvent(byDailyConect_Count, iGetCoin, iGetCandy, iGetPowder, iItemID, iTotalCoin, iTotalCandy, iTotalPowder);

        UiMain.OpenDailyEvent();

        //Icon 뜨는거 체크, 접속한번만 되는 에러 수정
        GuestMgr.Show_All_Chef_Icon(true);
    }
}
