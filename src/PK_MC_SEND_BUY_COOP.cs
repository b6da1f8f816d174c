/// <summary>
/// Handles the answer to buying from the coop display. The constructor reads the result, item ID
/// and current coop count, then the coin, candy, heart and powder totals, in that order. On success
/// Process sets the four balances and passes the count to CoMgr.Receive_Buy. iCoopItemID is only
/// logged.
/// </summary>
public class PK_MC_SEND_BUY_COOP : PACKET
{
    public byte byResult;
    public int iCoopItemID;
    public short sCurCoopCount;
    public int iCoin;
    public int iCandy;
    public int iHeart;
    public int iPowder;

    public PK_MC_SEND_BUY_COOP(ref PACKET data)
    {
        Initialize_ANS( ref data );

        GetData(out byResult);
        GetData(out iCoopItemID);
        GetData(out sCurCoopCount);

        GetData(out iCoin);
        GetData(out iCandy);

        GetData(out iHeart);
        GetData(out iPowder);
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string sName = GetType().ToString();
            Util.Log(sName 
                + " Process() AnsCode= " + (eAnsCode)byResult
                + "\n iCoopItemID=" + iCoopItemID
                + "\n sCurCoopCount  =" + sCurCoopCount 

                + "\n iCoin  =" + iCoin 
                + "\n iCandy  =" + iCandy

                + "\n iHeart  =" + iHeart 
                + "\n iPowder  =" + iPowder

           );
        }

        // eFAIL_MAX_CNT shows its popup and then also reaches the return below; other failures
        // return with no message.
        if (byResult == (int)eAnsCode.eFAIL_MAX_CNT)
        {
            MsgBox.Popup(70000578);
        }

        if (byResult != (int)eAnsCode.eSUCCESS)
        {
            return;
        }
  
        {
            Global.m_MyInfo.SetCoin(iCoin);
            Global.m_MyInfo.SetCandy(iCandy);
            Global.m_MyInfo.SetHeartPoint(iHeart);
            Global.m_MyInfo.SetPowderPoint(iPowder);

            // 협력진열장 구매
            CoMgr.Receive_Buy(sCurCoopCount, true);
        }
    }
}
