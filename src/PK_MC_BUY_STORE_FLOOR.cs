/*
 * Applies the server's answer to buying a floor tile. The constructor reads eleven fields in
 * order, including a BaseTileInfo and max powder. Process logs, then resyncs coin, candy, exp,
 * deco, heart, max powder and NewMepa. This happens for success and for coin, candy or heart
 * shortfalls. Exp, deco and max-powder gains are taken from the held values before each overwrite.
 * On success the gains go to BuildingMgr.Add_ByPreviewByServer with the fixed _0_Normal state, and
 * the buy quest is checked. Failures show popups before the loading indicator is hidden.
 */
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte		m_AnsCode
// int		m_UKey
// int		m_BaseTileInfo
// int		m_Coin
// int		m_Candy
// int		m_iTotalHeart
// int		m_Exp
// int		m_DecoPoint
// long		m_HarvestTime
// int		iMaxPowderPoint
// int		m_TotalNewMepa

// AnsResult
// 1  정상
// 5  코인 부족
// 6  캔디 부족

// 마루 구입
public class PK_MC_BUY_STORE_FLOOR : PACKET
{
    public byte m_AnsCode = 0;
    public int m_UKey = 0;
    private BaseTileInfo m_BaseTileInfo;
    public int m_Coin = 0;
    public int m_Candy = 0;
    public int iTotalHeart = 0;
    public int m_Exp = 0;
    public int m_DecoPoint = 0;
    public long m_HarvestTime = 0;

    /// <summary>
    /// A server total for max powder. Its difference from the held value becomes the powder gain
    /// passed to BuildingMgr.
    /// </summary>
    public int iMaxPowderPoint = 0;

    public int m_TotalNewMepa = 0;

    public PK_MC_BUY_STORE_FLOOR(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out m_UKey);
        GetData(out m_BaseTileInfo);
        GetData(out m_Coin);
        GetData(out m_Candy);
        GetData(out iTotalHeart);
        GetData(out m_Exp);
        GetData(out m_DecoPoint);
        GetData(out m_HarvestTime);
        GetData(out iMaxPowderPoint);
        GetData(out m_TotalNewMepa);
        #region ### DEBUG ###
        Release_ANS();
        #endregion
    }
    public override void Process()
    {
        #region ### DEBUG ###
        if (Util.IsLoging)
        {
            string strName = this.GetType().ToString();
            Util.Log(strName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
                        "\n Coin : " + m_Coin + ", my:" + Global.m_MyInfo.GetCoin() +
                        "\n m_Candy : " + m_Candy + ", my:" + Global.m_MyInfo.GetCandy() +
                        "\n iTotalHeart=" + iTotalHeart + ", my:" + Global.m_MyInfo.GetHeartPoint() +
                        "\n Exp : " + m_Exp + ", my:" + Global.m_MyInfo.GetExp() +
                        "\n iMaxPowderPoint= " + iMaxPowderPoint + ", my:" + Global.m_MyInfo.GetPowderPoint_Max() +
                        "\n DecoPoint : " + m_DecoPoint + ", my:" + Global.m_MyInfo.GetDecoPoint() +
                        "\n m_UKey : " + m_UKey + ", itemCode:" + m_BaseTileInfo.m_Item_ID +
                        "\n m_TotalNewMepa : " + m_TotalNewMepa);
        }
        #endregion

        eAnsCode _ansCode = (eAnsCode)m_AnsCode;

        int addExp = 0;
        int addDeco = 0;
        int addPowderPoint = 0;

        // This handler also resyncs on a heart shortage. That code has no branch below, so it ends
        // at the generic failure popup after the balances update.
        if (_ansCode == eAnsCode.eSUCCESS
            || _ansCode == eAnsCode.eFAIL_NOT_ENOUGH_COIN
            || _ansCode == eAnsCode.eFAIL_NOT_ENOUGH_CANDY
            || _ansCode == eAnsCode.eFAIL_NOT_ENOUGH_HEART)
        {
            Global.m_MyInfo.SetCoin(m_Coin);
            Global.m_MyInfo.SetCandy(m_Candy);
            addExp = m_Exp - Global.m_MyInfo.GetExp();
            Global.m_MyInfo.SetExp(m_Exp);
            addDeco = m_DecoPoint - Global.m_MyInfo.GetDecoPoint();
            Global.m_MyInfo.SetDecoPoint(m_DecoPoint);
            Global.m_MyInfo.SetHeartPoint(iTotalHeart);

            // Computed before SetPowderPoint_Max. For example, held 40 and server 45 gives 5,
            // which would become 0 if the two lines were swapped.
            addPowderPoint = iMaxPowderPoint - Global.m_MyInfo.GetPowderPoint_Max();
            Global.m_MyInfo.SetPowderPoint_Max(iMaxPowderPoint);
            Global.m_MyInfo.Set_NewMepa(m_TotalNewMepa);
            UiMain.ShoprenewalAnsUpdate();
        }

        if (_ansCode == eAnsCode.eSUCCESS)
        {
            // The build state is fixed to _0_Normal here, unlike the store handler's _1_Building.
            bool bRet = BuildingMgr.Add_ByPreviewByServer(m_UKey, m_HarvestTime, eBS_ByServer._0_Normal, addExp, addDeco, addPowderPoint);
            QuestMgr.Checking_Object_Buy(m_BaseTileInfo.m_Item_ID);

            if (bRet == false)
            {
                if (Util.IsLoging)
                    Util.Log("Can't Add m_Item_ID :" + m_BaseTileInfo.m_Item_ID);
                // If the add fails, the handler logs and leaves Process here.
                return;
            }
        }
        else if (_ansCode == eAnsCode.eFAIL_NOT_ENOUGH_COIN)
        {
            MsgBox.Popup(70000000);
        }
        else if (_ansCode == eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
            MsgBox.Popup_NotEnough_Candy(0);
        }
        else if (_ansCode == eAnsCode.eFAIL_NOT_ENOUGH_NEWMEPA)
        {
            MsgBox.Popup(70000881); //마파 아메바 부족
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
        // Reached by every branch except a failed add.
        UiMain.Show_Loading(false);
    }
}
