/// <summary>
/// Handles the server's verdict on a purchase receipt. Success reports the purchase, stores the
/// bonus candy and bonus item in BillingMgr, consumes the purchase, sets the candy total and
/// refreshes the shop popup. Both invalid-receipt answers also consume the purchase but credit no
/// candy. Any other answer hides the buy loading indicator and shows the verification failure
/// popup.
/// </summary>
public class PK_MC_REQUEST_RECEIPT : PACKET
{
    public byte byResult;
    public int iItemID;
    public int iTotalCandy;
    public int iBonusCandy;
    public int iBonusItemID;

    public PK_MC_REQUEST_RECEIPT(ref PACKET data)
    {
        Initialize_ANS( ref data );

        GetData(out byResult);
        GetData(out iItemID);
        GetData(out iTotalCandy);
        GetData(out iBonusCandy);
        GetData(out iBonusItemID);

        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string sName = GetType().ToString();
            Util.Log(sName
                + " Process() byResult: " + (eAnsCode)byResult
                + "\n iItemID :" + iItemID
                + "\n iTotalCandy :" + iTotalCandy
                + "\n iBonusCandy :" + iBonusCandy
                + "\n iBonusItemID :" + iBonusItemID
                );
        }

        if (byResult == (int)eAnsCode.eSUCCESS)
        {
            // IGAW 구매결제 보고
            IgawManager.Instance.Buying(csvLoader.m_shop_renewal_attribute.GetData(iItemID).CashItemCodeString);

            
			// coupond
			if(PhonePlugin.getLanguage() == "ja") { 
				// Runs only when PhonePlugin reports the language code "ja", and sends the shop
				// row's price as a string.
				eeatPlugin.CPA ("YOUR_CAMPAIGN_ID", "2", Global.m_MyNickName, csvLoader.m_shop_renewal_attribute.GetData(iItemID).Price.ToString(), "YOUR_CPA_KEY");
			}

            // 보너스 캔디 / 아이템 받아두기
            BillingMgr.AddBonusCandy(iBonusCandy);
            BillingMgr.AddBonusItemID(iBonusItemID);

            BillingMgr.ConsumePurchase(iItemID, 0);
            Global.m_MyInfo.SetCandy(iTotalCandy);
            
            // 캔디가 상점 팝업에 업데이트 되도록
            UiMain.ShoprenewalAnsUpdate();
        }
        else if (byResult == (int)eAnsCode.eFAIL_INVALID_RECEIPT)
        {
            // Consumes with 0, as on success, but no candy or bonus is applied.
            BillingMgr.ConsumePurchase(iItemID, 0);
        }
        else if (byResult == (int)eAnsCode.eFAIL_INVALID_RECEIPT_PACKAGE)
        {
            // Here the result code itself is passed as the second argument to ConsumePurchase.
            BillingMgr.ConsumePurchase(iItemID, byResult);
        }
        else
        {
            UiMain.ShowLoadingBuy(false);
            MsgBox.Popup((int)eTextKey_General.Veirf_Receipt_Fail); 
        }
    }

}
