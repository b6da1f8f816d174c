/*
 * Applies the server's answer to buying a store building. The constructor reads twelve fields in
 * order, including a BaseTileInfo. Process hides the loading indicator. For success or a coin or
 * candy shortfall, it overwrites coin, candy, exp, deco, heart, max powder and NewMepa with server
 * totals. Exp, deco and max-powder gains are computed as the difference from the held value just
 * before each overwrite. Only on success are those gains passed, with the key and harvest time, to
 * BuildingMgr.Add_ByPreviewByServer, and the buy quest checked. Other codes show popups.
 */
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte		m_AnsCode
// int		m_UKey
// int		m_BaseTileInfo
// byte		m_byScale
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

// 점포 구입
public class PK_MC_BUY_STORE : PACKET
{
    public byte m_AnsCode = 0;
    public int m_UKey = 0;
    /// <summary>
    /// Read as one value; only its m_Item_ID is used here, for logging and the quest check.
    /// </summary>
    private BaseTileInfo m_BaseTileInfo;
    public byte m_byScale = 0;
    public int m_Coin = 0;
    public int m_Candy = 0;
    public int iTotalHeart = 0;
    public int m_Exp = 0;
    public int m_DecoPoint = 0;
    public long m_HarvestTime = 0;

    public int iMaxPowderPoint;

    public int m_TotalNewMepa = 0;

    public PK_MC_BUY_STORE(ref PACKET data)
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
        GetData(out iMaxPowderPoint);
        GetData(out m_TotalNewMepa);
        #region ### DEBUG ###
        Release_ANS();
        #endregion
    }

    #region _Log_
    /// <summary>
    /// Logs each server total beside the value Global.m_MyInfo currently holds. Called before the
    /// totals are applied, it shows old and new values side by side.
    /// </summary>
    protected void __Log(string _className)
    {
        #region ### DEBUG ###
        if (Util.IsLoging)
        {
            Util.Log(_className + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
                        "\n m_UKey : " + m_UKey + ", itemCode:" + m_BaseTileInfo.m_Item_ID +
                        "\n Coin : " + m_Coin + ", my:" + Global.m_MyInfo.GetCoin() +
                        "\n m_Candy : " + m_Candy + ", my:" + Global.m_MyInfo.GetCandy() +
                        "\n iTotalHeart=" + iTotalHeart + ", my:" + Global.m_MyInfo.GetHeartPoint() +
                        "\n Exp : " + m_Exp + ", my:" + Global.m_MyInfo.GetExp() +
                        "\n DecoPoint : " + m_DecoPoint + ", my:" + Global.m_MyInfo.GetDecoPoint() +
                        "\n iMaxPowderPoint= " + iMaxPowderPoint + ", my:" + Global.m_MyInfo.GetPowderPoint_Max() +
                        "\n m_TotalNewMepa : " + m_TotalNewMepa);
        }
        #endregion

    }
    #endregion
    public override void Process()
    {
        UiMain.Show_Loading(false);
        eAnsCode _ansCode = (eAnsCode)m_AnsCode;

        // These gains stay zero unless the answer is success or a coin or candy shortfall.
        int addExp = 0;
        int addDeco = 0;
        int addPowderPoint = 0;

        if (_ansCode == eAnsCode.eSUCCESS
            || _ansCode == eAnsCode.eFAIL_NOT_ENOUGH_COIN
            || _ansCode == eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
            Global.m_MyInfo.SetCoin(m_Coin);
            Global.m_MyInfo.SetCandy(m_Candy);
            // The difference must be taken before SetExp. For example, held 900 and server 950
            // gives addExp 50; swapping the two lines would always give 0.
            addExp = m_Exp - Global.m_MyInfo.GetExp();
            Global.m_MyInfo.SetExp(m_Exp);
            addDeco = m_DecoPoint - Global.m_MyInfo.GetDecoPoint();
            Global.m_MyInfo.SetDecoPoint(m_DecoPoint);
            Global.m_MyInfo.SetHeartPoint(iTotalHeart);

            // Uses the same before-overwrite order, so the gain is new max minus old max.
            addPowderPoint = iMaxPowderPoint - Global.m_MyInfo.GetPowderPoint_Max();
            Global.m_MyInfo.SetPowderPoint_Max(iMaxPowderPoint);
            Global.m_MyInfo.Set_NewMepa(m_TotalNewMepa);
            UiMain.ShoprenewalAnsUpdate();
        }

        if (_ansCode == eAnsCode.eSUCCESS)
        {
            // The build state is fixed to _1_Building for this packet, and the three gains
            // computed above go along with it.
            bool bRet = BuildingMgr.Add_ByPreviewByServer(m_UKey, m_HarvestTime, eBS_ByServer._1_Building, addExp, addDeco, addPowderPoint);

            QuestMgr.Checking_Object_Buy(m_BaseTileInfo.m_Item_ID);

            // A failed add is only logged. The quest check above has already run by then.
            if (bRet == false)
            {
                if (Util.IsLoging)
                    Util.Log("Can't Add m_Item_ID :" + m_BaseTileInfo.m_Item_ID);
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
            // A NewMepa shortage is outside the resync set above, so no balance changes before
            // this popup.
            MsgBox.Popup(70000881); //마파 아메바 부족
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
    }
}
