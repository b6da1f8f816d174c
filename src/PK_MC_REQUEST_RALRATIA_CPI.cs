/*
 * Applies the answer to a reward request. On success it shows the candy gained, computed against
 * the local balance. It then overwrites coin and candy with the server totals and updates the shop
 * screen. Other results are ignored.
 */
using UnityEngine;

public class PK_MC_REQUEST_RALRATIA_CPI : PACKET
{
    public byte byResult;
    public int iCoin;
    public int iCandy;

    public PK_MC_REQUEST_RALRATIA_CPI(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out iCoin);
            GetData(out iCandy);
        }
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult + "\n" +
                   " i64Coin : " + iCoin + "\n" +
                   " i64Candy : " + iCandy
           );
        }

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            // The deltas are taken before the setters overwrite the balances. For example, 120
            // candy from the server against 100 locally shows 20. Only the candy delta is put in
            // the message.
            long coin = iCoin - Global.m_MyInfo.GetCoin();
            long candy = iCandy - Global.m_MyInfo.GetCandy();
            string message = string.Format(csvLoader.m_string_common.GetName(70000158), candy);
            MsgBox.Popup(message);

            Global.m_MyInfo.SetCoin(iCoin);
            Global.m_MyInfo.SetCandy(iCandy);

            UiMain.ShoprenewalAnsUpdate();
        }
    }
}
