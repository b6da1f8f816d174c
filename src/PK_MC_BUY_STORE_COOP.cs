/*
 * Applies the server's answer to a building purchase that carries its own build state. The
 * constructor reads twelve fields in order, including byBuildState after the BaseTileInfo. Process
 * logs, then resyncs coin, candy, exp, deco, heart and NewMepa for success or a coin or candy
 * shortfall, taking exp and deco gains before each overwrite. On success, byBuildState is cast to
 * eBS_ByServer and passed with the gains to BuildingMgr.Add_ByPreviewByServer. After the add, the
 * buy quest is checked. Failures show popups, and the loading indicator is hidden last.
 */
using UnityEngine;
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte	m_AnsCode
// int	m_UKey
// int	m_BaseTileInfo
// byte byBuildState  // 0: 일반건물/ 1: 활성화 중인 도로/ 2: 비활성화 중인 도로/ 3: 활성화중인 다리
// byte	m_Scale
// int	m_Coin
// int	m_Candy
// int	m_iTotalHeart
// int	m_Exp
// int	m_DecoPoint
// long	m_HarvestTime
// int	m_TotalNewMepa

// 점포 구입
public class PK_MC_BUY_STORE_COOP : PACKET
{
    public byte m_AnsCode = 0;
    public int m_UKey = 0;
    private BaseTileInfo m_BaseTileInfo;
    /// <summary>
    /// Cast directly to eBS_ByServer in Process, so its byte values must match that enum's
    /// numbering.
    /// </summary>
    public byte byBuildState = 0;

    public byte m_Scale = 0;
    public int m_Coin = 0;
    public int m_Candy = 0;
    public int iTotalHeart = 0;
    public int m_Exp = 0;
    public int m_DecoPoint = 0;
    public long m_HarvestTime = 0;
    public int m_TotalNewMepa = 0;

    public PK_MC_BUY_STORE_COOP(ref PACKET data)
    {
        Initialize_ANS(ref data);

        GetData(out m_AnsCode);
        GetData(out m_UKey);
        GetData(out m_BaseTileInfo);
        GetData(out byBuildState);
        GetData(out m_Scale);
        GetData(out m_Coin);
        GetData(out m_Candy);
        GetData(out iTotalHeart);
        GetData(out m_Exp);
        GetData(out m_DecoPoint);
        GetData(out m_HarvestTime);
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
            // Debug-only remaining-time figure. For example, a harvest time of 1000 against a
            // server time of 940 logs 60.
            long t = Global.GetServerTime();
            long d = m_HarvestTime - t;
            string strName = this.GetType().ToString();
            Util.Log(strName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
                        "\n Coin : " + m_Coin + ", my:" + Global.m_MyInfo.GetCoin() +
                        "\n m_Candy : " + m_Candy + ", my:" + Global.m_MyInfo.GetCandy() +
                        "\n iTotalHeart=" + iTotalHeart + ", my:" + Global.m_MyInfo.GetHeartPoint() +
                        "\n Exp : " + m_Exp + ", my:" + Global.m_MyInfo.GetExp() +
                        "\n DecoPoint : " + m_DecoPoint + ", my:" + Global.m_MyInfo.GetDecoPoint() +
                        "\n m_UKey : " + m_UKey + ", itemCode:" + m_BaseTileInfo.m_Item_ID + "\n" +
                                m_HarvestTime + "<- HarvestTime \n" +
                                t + "<- _GetServerTime \n" +
                                d + "<- (m_HarvestTime - _GetServerTime) \n" +
                        " byBuildState : " + byBuildState +
                        "\n m_TotalNewMepa : " + m_TotalNewMepa);
        }
        #endregion
        eAnsCode _ansCode = (eAnsCode)m_AnsCode;

        int addExp = 0;
        int addDeco = 0;

        // Unlike the store and floor handlers, this resync has no max-powder step, because this
        // packet carries no max powder value.
        if (_ansCode == eAnsCode.eSUCCESS
            || _ansCode == eAnsCode.eFAIL_NOT_ENOUGH_COIN
            || _ansCode == eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
            Global.m_MyInfo.SetCoin(m_Coin);
            Global.m_MyInfo.SetCandy(m_Candy);
            // The gain is read before SetExp overwrites the held value. Held 200 and server 230
            // gives addExp 30.
            addExp = m_Exp - Global.m_MyInfo.GetExp();
            Global.m_MyInfo.SetExp(m_Exp);
            addDeco = m_DecoPoint - Global.m_MyInfo.GetDecoPoint();
            Global.m_MyInfo.SetDecoPoint(m_DecoPoint);
            Global.m_MyInfo.SetHeartPoint(iTotalHeart);
            Global.m_MyInfo.Set_NewMepa(m_TotalNewMepa);
            UiMain.ShoprenewalAnsUpdate();
        }

        if (_ansCode == eAnsCode.eSUCCESS)
        {
            // The powder gain is passed as a fixed 0, since this packet reports no max powder.
            bool bRet = BuildingMgr.Add_ByPreviewByServer(m_UKey, m_HarvestTime, (eBS_ByServer)byBuildState, addExp, addDeco, 0);
            QuestMgr.Checking_Object_Buy(m_BaseTileInfo.m_Item_ID);

            if (bRet == false)
            {
                if (Util.IsLoging)
                    Util.Log("Can't Add m_Item_ID :" + m_BaseTileInfo.m_Item_ID);
                // When the building cannot be added, the handler logs and leaves Process at this
                // point.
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
        // Runs after the popup branches, so the indicator clears once any message is up.
        UiMain.Show_Loading(false);
    }
}
