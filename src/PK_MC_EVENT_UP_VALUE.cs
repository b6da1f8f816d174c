/*
 * Applies server-sent totals of exp, coin and candy after an event reward. Process drops any
 * result other than 1. Otherwise it computes each gain as the received total minus the client's
 * current value, shows a candy-gain popup for two event types, then overwrites the client's exp,
 * coin and candy and refreshes the shop UI.
 */
using UnityEngine;

public class PK_MC_EVENT_UP_VALUE : PACKET
{
    public byte byResult = 0;
    public byte byEventType = 0;
    public int iExp = 0;
    public int iCoin = 0;
    public int iCandy = 0;

    public PK_MC_EVENT_UP_VALUE(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out byEventType);
        GetData(out iExp);
        GetData(out iCoin);
        GetData(out iCandy);
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
                + "\n byEventType : " + (eEventUpType)byEventType
                + "\n i64Exp : " + iExp
                + "\n i64Coin : " + iCoin
                + "\n i64Candy : " + iCandy
            );
        }

        if (byResult != 1)
            return;


        // The gains must be taken before the Set calls below overwrite the values they subtract.
        // For example, a current candy of 40 and a received 55 give add_candy 15.
        long add_exp = iExp - (long)Global.m_MyInfo.GetExp();
        long add_coin = iCoin - (long)Global.m_MyInfo.GetCoin();
        long add_candy = iCandy - (long)Global.m_MyInfo.GetCandy();


        switch ((eEventUpType)byEventType)
        {
            // StarPopup, and any type not listed, reach the totals update without a popup.
            case eEventUpType.StarPopup:
                break;
            case eEventUpType.RalraTia_CPI:                
                string RalraTiaCpiCfreditMessage = string.Format(csvLoader.m_string_common.GetName(70000158), add_candy );
                MsgBox.Popup(RalraTiaCpiCfreditMessage);
                break;
            case eEventUpType.Unity_Ads:                
                string AdsfreditMessage = string.Format(csvLoader.m_string_common.GetName(70000158), add_candy );
                MsgBox.Popup(AdsfreditMessage);
                // Only the Unity_Ads branch raises the global ad count.
                Global.m_UnityAdsCount++;
                break;
        }

        Global.m_MyInfo.SetExp(iExp);
        Global.m_MyInfo.SetCoin(iCoin);
        Global.m_MyInfo.SetCandy(iCandy);

        UiMain.ShoprenewalAnsUpdate();
    }
}
