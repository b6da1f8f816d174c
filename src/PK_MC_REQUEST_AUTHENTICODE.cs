/// <summary>
/// Handles the answer carrying an authentication code and a shop code. The code is read as a string
/// of length 20 right after the result. Success hands the shop code and that string to
/// BillingMgr.PurchaseAndroid. Failure hides the buy loading indicator and shows the
/// Veirf_Receipt_Fail text.
/// </summary>
public class PK_MC_REQUEST_AUTHENTICODE : PACKET
{
    public byte byResult;
    public string szAuthentiCode;
    public int ShopCode;

    public PK_MC_REQUEST_AUTHENTICODE(ref PACKET data)
    {
        Initialize_ANS( ref data );

        GetData(out byResult);
        GetData(out szAuthentiCode, 20);
        GetData(out ShopCode);

        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string sName = GetType().ToString();
            Util.Log(sName
                + " Process() AnsCode: " + (eAnsCode)byResult
                + "\n szAuthentiCode :" + szAuthentiCode
                + "\n ShopCode :" + ShopCode
                );
        }

        if (byResult == (int)eAnsCode.eSUCCESS)
        {
            BillingMgr.PurchaseAndroid( ShopCode, szAuthentiCode );
        }
        else
        {
            UiMain.ShowLoadingBuy(false);
            MsgBox.Popup((int)eTextKey_General.Veirf_Receipt_Fail); 
        }
    }
}
