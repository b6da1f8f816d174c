/// <summary>
/// Applies the server's answer to buying a store item that also tracks new mepa. The constructor
/// reads its fields in the server's order, ending with the new mepa total. Process syncs coin,
/// candy, exp, deco point, heart and new mepa to the server totals on success and also on the
/// not-enough-coin and not-enough-candy answers, so local balances follow the server in all three
/// cases. Only success places the building through BuildingMgr and reports the purchase to
/// QuestMgr. Each known failure has its own popup, and the rest go to Popup_FAIL.
/// </summary>
public class PK_MC_BUY_STORE_MEPA : PACKET
{
    public byte m_AnsCode;
    public int m_UKey;

    private BaseTileInfo m_BaseTileInfo;

    public byte m_byScale;
    public int m_Coin;
    public int m_Candy;
    public int iTotalHeart;
    public int m_Exp;
    public int m_DecoPoint;
    public long m_HarvestTime;

    public int m_TotalNewMepa;	// 배열국 전체 메파 보유량


    public PK_MC_BUY_STORE_MEPA(ref PACKET data)
    {
        Initialize_ANS(ref data);

        GetData(out m_AnsCode);
        GetData(out m_UKey);

        GetData(out m_BaseTileInfo);
      
        GetData(out m_byScale);
        GetData(out m_Coin);
        GetData(out m_Candy);
        GetData(out iTotalHeart);
        GetData(out m_Exp);
        GetData(out m_DecoPoint);

        GetData(out m_HarvestTime);

        GetData(out m_TotalNewMepa );
        
        Release_ANS();
    }

    public override void Process()
    {
        eAnsCode AnsCode = (eAnsCode)m_AnsCode;

        if (Util.IsLoging)
        {
            string sName = GetType().ToString();
            Util.Log(sName
                + " Process() AnsCode: " + (eAnsCode)m_AnsCode
                + "\n Coin : " + m_Coin + ", my:" + Global.m_MyInfo.GetCoin()
                + "\n m_Candy : " + m_Candy + ", my:" + Global.m_MyInfo.GetCandy()
                + "\n iTotalHeart=" + iTotalHeart + ", my:" + Global.m_MyInfo.GetHeartPoint()
                + "\n Exp : " + m_Exp + ", my:" + Global.m_MyInfo.GetExp()
                + "\n DecoPoint : " + m_DecoPoint + ", my:" + Global.m_MyInfo.GetDecoPoint()
                + "\n m_UKey : " + m_UKey + ", itemCode:" + m_BaseTileInfo.m_Item_ID
                + "\n m_TotalNewMepa : " + m_TotalNewMepa
                );
        }

        // These stay 0 unless the sync block below runs; they only reach Add_ByPreviewByServer on
        // success, and that block always runs on success.
        int plusExp = 0;
        int plusDecoPoint = 0;
        if (AnsCode == eAnsCode.eSUCCESS
            || AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_COIN
            || AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
            Global.m_MyInfo.SetCoin(m_Coin);
            Global.m_MyInfo.SetCandy(m_Candy);

            // Taken before SetExp; for example, local 40 and packet 55 give 15.
            plusExp = m_Exp - Global.m_MyInfo.GetExp();
            Global.m_MyInfo.SetExp(m_Exp);

            plusDecoPoint = m_DecoPoint - Global.m_MyInfo.GetDecoPoint();
            Global.m_MyInfo.SetDecoPoint(m_DecoPoint);

            Global.m_MyInfo.SetHeartPoint(iTotalHeart);

            Global.m_MyInfo.Set_NewMepa( m_TotalNewMepa );

            UiMain.ShoprenewalAnsUpdate();
        }
        
        if (AnsCode == eAnsCode.eSUCCESS)
        {
            bool bIsAdd = BuildingMgr.Add_ByPreviewByServer(m_UKey
                , m_HarvestTime
                , eBS_ByServer._1_Building
                , plusExp
                , plusDecoPoint
                , 0);

            // The quest check runs before bIsAdd is tested, so it counts the purchase even when
            // the building cannot be added.
            QuestMgr.Checking_Object_Buy(m_BaseTileInfo.m_Item_ID);

            if (bIsAdd == false)
            {
                if (Util.IsLoging)
                {
                    Util.Log("Can't Add m_Item_ID :" + m_BaseTileInfo.m_Item_ID);
                }
                // This early return also skips the Show_Loading(false) call at the end of Process.
                return;
            }
        }
        else if (AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_COIN)
        {
            MsgBox.Popup(70000000);
        }
        else if (AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
            MsgBox.Popup_NotEnough_Candy(0);
        }
        else if (AnsCode == eAnsCode.eFAIL_NOT_ENOUGH_NEWMEPA)
        {
            MsgBox.Popup(70000881);         // 구입하지 못했습니다.  새로운 메파가 부족합니다.
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
        // Reached by every path except the failed add above.
        UiMain.Show_Loading(false);
    }
}
