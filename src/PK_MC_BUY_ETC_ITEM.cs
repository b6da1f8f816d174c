/*
 * Applies the server's answer to buying a non-building item, with the kind given by byItemType.
 * The constructor reads seven fields in order. Process first reports receipt to NetworkCheckingMgr
 * and hides the loading indicator, then branches on the answer code. Success overwrites coin,
 * candy, heart and NewMepa with server totals and shows a confirmation. It then dispatches on
 * byItemType to apply the item, run the matching quest check and, for types 1 to 3, add an
 * inventory entry. Shortfall codes and code 46 resync balances and show a popup, and other codes
 * show a popup without touching balances.
 */
using UnityEngine;
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte	byResult
// int 	iItem_ID
// byte byItemType	// 0: 천구 크기 / 1: 천구 / 2: 배경 / 3: 음악
// int	iCoin
// int	iCandy

// AnsResult
// 1  정상
// 5  게임머니 부족
// 6  캔디 부족

// 기타 아이템 구매
public class PK_MC_BUY_ETC_ITEM : PACKET
{
    byte m_AnsCode = 0;
    int iItem_ID = 0;
    byte byItemType = 0;
    int m_Coin = 0;
    int iCandy = 0;
    /// <summary>
    /// iTotalHeart and m_TotalNewMepa are read after the five fields listed in the header, so both
    /// must stay last in this order.
    /// </summary>
    public int iTotalHeart = 0;
    public int m_TotalNewMepa = 0;

    public PK_MC_BUY_ETC_ITEM(ref PACKET data)
    {
        Initialize_ANS(ref data);

        GetData(out m_AnsCode);
        GetData(out iItem_ID);
        GetData(out byItemType);
        GetData(out m_Coin);
        GetData(out iCandy);
        GetData(out iTotalHeart);
        GetData(out m_TotalNewMepa);
        #region ### DEBUG ###
        Release_ANS();
        #endregion
    }
    public override void Process()
    {
        // Receipt is recorded with ptcl before the answer code is examined, so NetworkCheckingMgr
        // sees failures as well as successes.
        NetworkCheckingMgr.SetReceveInfo(ptcl);
        UiMain.Show_Loading(false);

        #region ### DEBUG ###
        if (Util.IsLoging)
        {
            string strName = this.GetType().ToString();
            Util.Log(strName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +
                                ",iItem_ID : " + iItem_ID);
        }
        #endregion


        if (m_AnsCode == (int)eAnsCode.eSUCCESS)
        {
            Global.m_MyInfo.SetCoin(m_Coin);
            Global.m_MyInfo.SetCandy(iCandy);
            Global.m_MyInfo.SetHeartPoint(iTotalHeart);
            Global.m_MyInfo.Set_NewMepa(m_TotalNewMepa);
            MsgBox.Popup(70000007);
            // The inner switch runs only on success. An unknown byItemType logs an error and falls
            // through to the shop refresh below.
            switch (byItemType)
            {
                case 0: // 천구 크기
                    // A scale purchase stores the scale id, refreshes the background immediately
                    // and checks its quest. It adds no inventory entry.
                    Global.m_MyInfo.SetGlobeScaleID(iItem_ID);
                    BG_EtcMgr.Refresh_BGG_immediately(true, 5);
                    QuestMgr.Checking_Glove_Expand_QuestCondition(iItem_ID);
                    break;
                case 1: // 천구
                    BG_EtcMgr.Buy_Globe(iItem_ID);
                    Global.m_MyInfo.SetGlobe(iItem_ID);
                    QuestMgr.Checking_SnowGlove_Change(iItem_ID);
                    // Each of types 1 to 3 marks its inventory category as not fully loaded, then
                    // adds the item with the same fixed arguments. The categories are 2 for a
                    // globe, 4 for a background and 3 for music.
                    InventoryMgr.SetCompleteLoad(2, false);
                    InventoryMgr.AddData(2, -100, iItem_ID, 0, 1, 1, 0);
                    // Only the globe purchase opens the account UI, tagged with BuyGlobe.
                    UiMain.Open_AccountFrom(eAccountOpenFrom.BuyGlobe);
                    break;
                case 2: // 배경
                    BG_EtcMgr.Buy_BGI(iItem_ID);
                    Global.m_MyInfo.SetBackImage(iItem_ID);
                    QuestMgr.Checking_BackGround_Change(iItem_ID);
                    InventoryMgr.SetCompleteLoad(4, false);
                    InventoryMgr.AddData(4, -100, iItem_ID, 0, 1, 1, 0);
                    break;
                case 3: // 음악
                    BG_EtcMgr.Buy_BGM(iItem_ID);
                    // The bought track is registered with Buy_BGM and played before it is stored
                    // as the player's music.
                    BG_EtcMgr.Play_BGM(true);
                    Global.m_MyInfo.SetBackMusic(iItem_ID);
                    QuestMgr.Checking_Music_Change(iItem_ID);
                    InventoryMgr.SetCompleteLoad(3, false);
                    InventoryMgr.AddData(3, -100, iItem_ID, 0, 1, 1, 0);
                    break;
                default:
                    Util.LogError("[Error] PK_MC_BUY_ETC_ITEM iItem_ID :  " + iItem_ID + "// byItemType : " + byItemType);
                    break;
            }
			// Refreshes the shop after every type, including the default case.
			UiMain.ShoprenewalAnsUpdate();
        }
        else if (m_AnsCode == (int)eAnsCode.eFAIL_NOT_ENOUGH_COIN)
        {
            // Coin, candy and heart resync on a coin shortfall, but NewMepa does not.
            Global.m_MyInfo.SetCoin(m_Coin);
			Global.m_MyInfo.SetCandy(iCandy);
            Global.m_MyInfo.SetHeartPoint(iTotalHeart);
            MsgBox.Popup(70000000);
        }
        else if (m_AnsCode == (int)eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
            Global.m_MyInfo.SetCoin(m_Coin);
            Global.m_MyInfo.SetCandy(iCandy);
            Global.m_MyInfo.SetHeartPoint(iTotalHeart);
            MsgBox.Popup_NotEnough_Candy(0);
        }
        else if (m_AnsCode == 46)
        {
            // Code 46 is compared as a raw number and handled like a shortfall: three balances
            // resync, then a popup shows.
            Global.m_MyInfo.SetCoin(m_Coin);
            Global.m_MyInfo.SetCandy(iCandy);
            Global.m_MyInfo.SetHeartPoint(iTotalHeart);
            MsgBox.Popup(70000224);
        }
        else if (m_AnsCode == (int)eAnsCode.eFAIL_SYSTEM)                   	// 42
        {
            // A system failure shows only its popup, with no balance changes.
            MsgBox.Popup(70000200); //상품 준비중입니다.
        }
		else if(m_AnsCode == (int)eAnsCode.eFAIL_NOT_ENOUGH_NEWMEPA)		//65
		{
			MsgBox.Popup(70000881); //마파 아메바 부족
		}
        else
        {
            // Codes not matched above reach the generic failure popup with ptcl and the raw code.
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
    }
}
