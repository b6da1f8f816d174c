/*
 * Decodes the server's answer to a dollar-shop purchase and applies it to the client. The
 * constructor reads thirteen fields in a fixed order between Initialize_ANS and Release_ANS.
 * Process then hides the loading indicators and branches on the answer code. On success, byType
 * selects an extra effect: a manager change for 0, or an upgrade count for 4. Bonus rewards are
 * then queued, and the server's totals overwrite the player's coin, candy, powder points and
 * NewMepa before the shop UI is refreshed. Coin or candy shortfalls resync those two balances and
 * show a popup, and any other code shows a generic failure.
 */
using System;
using DUNGEON.MathTool;

// 패킷 내용 및 구조 :
// byte	byResult
// int 	iItem_ID
// byte m_byType	// 0: 인테리어 m_iManagerID / 4 : 파우우더룸 점수상승
// int 	iGetValue
// int	iManagerID
// int	iTotalCoin
// int	iTotalCandy

// AnsResult
// 1  정상
// 6  캔디 부족

// 달러샵 구매
public class PK_MC_BUY_DOLLAR_ITEM : PACKET
{
    /// <summary>
    /// The answer code, compared in Process against eAnsCode values cast to int.
    /// </summary>
    private byte m_AnsCode = 0;
    int m_iItem_ID = 0;
    private byte byType = 0;
    int m_sGetValue = 0;
    int m_iManagerID = 0;
    public int iTotalCoin = 0;
    public int iTotalCandy = 0;

    /// <summary>
    /// The fields from here to m_TotalNewMepa are absolute values after the purchase, not deltas.
    /// For iBonusCandy and iBonusItemID, zero means no bonus.
    /// </summary>
    public int iCurPowderPoint = 0;
    public int iMaxPowderPoint = 0;
    public byte byMaxPowder_UpgradeCount = 0;
    public int iBonusCandy = 0;
    public int iBonusItemID = 0;
    public int m_TotalNewMepa;

    /// <summary>
    /// Each GetData call must follow the server's field order. Removing or reordering one would
    /// shift every later field onto the wrong bytes.
    /// </summary>
    public PK_MC_BUY_DOLLAR_ITEM(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out m_iItem_ID);
        GetData(out byType);
        GetData(out m_sGetValue);
        GetData(out m_iManagerID);
        GetData(out iTotalCoin);
        GetData(out iTotalCandy);
        GetData(out iCurPowderPoint);
        GetData(out iMaxPowderPoint);
        GetData(out byMaxPowder_UpgradeCount);
        GetData(out iBonusCandy);
        GetData(out iBonusItemID);
        GetData(out m_TotalNewMepa);
        #region ### DEBUG ###
        // Closes the read opened by Initialize_ANS, after the last field has been consumed.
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
                                "\n Type :" + byType +
                                "\n m_iItem_ID : " + m_iItem_ID +
                                " , m_iManagerID : " + m_iManagerID +
                                "\n i64TotalCoin : " + iTotalCoin +
                                ", i64TotalCandy : " + iTotalCandy +
                                "\n i64CurPowderPoint /i64MaxPowderPoint :" + iCurPowderPoint + " /  " + iMaxPowderPoint +
                                "\n byMaxPowder_UpgradeCount:" + byMaxPowder_UpgradeCount +
                                "\n iBonusCandy:" + iBonusCandy +
                                "\n iBonusItemID:" + iBonusItemID +
                                "\n TotalNewMepa :" + m_TotalNewMepa
                                );
        }
        #endregion
        // Both indicators are cleared before the answer code is checked, so every outcome,
        // including failures, dismisses them.
        UiMain.ShowLoadingBuy(false);
        UiMain.Show_Loading(false);

        if (m_AnsCode == (int)eAnsCode.eSUCCESS)
        {
        	if( byType == 0 ) //인테리어
        	{
				// For type 0, the server's manager id replaces the current one before
				// GuestMgr.BuyCash runs.
				Global.m_MyManagerInfo.SetManager_ID(m_iManagerID);
				GuestMgr.BuyCash();
        	}
        	else if( byType == 4 ) // 파우우더룸 강화
        	{
        		MsgBox.Popup( 70000172 ); //파우더룸 강화
				Global.m_MyInfo.byMaxPowder_UpgradeCount = byMaxPowder_UpgradeCount;
        	}
			// Looks up the shop row for m_iItem_ID. Only a PayType of 3 adds the extra notice
			// message.
			if (csvLoader.m_shop_renewal_attribute.GetData_byItemCode(m_iItem_ID).PayType == 3) // Dollar == 3
			{
				MsgMgr.AddMsg(eMsgType.CommonMsg_byStringCode, 70000175); //구매완료  마이> 보낸물품으로 이동함.
			}
			if(iBonusCandy != 0)
			{
				MsgMgr.AddMsg (eMsgType.RewardMsg, eRewardsType.Candy, iBonusCandy);
			}        	
			if(iBonusItemID != 0)
			{
				MsgMgr.AddMsg (eMsgType.RewardMsg, eRewardsType.Building, iBonusItemID, true);
				
				// The gift alarm is flagged and shown only when the main button UI can be found.
				// The reward message is queued whether or not it is found.
				C_ui_mainBt0 _main_bt0 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
				if (_main_bt0 != null) 
				{
					_main_bt0.m_Is_Alarm_Gift = true;
					_main_bt0.Show_Alarm_Gift (true);
				}
			}

			// Balances are overwritten, not added to. For example, if the server sends iTotalCoin
			// 1500, coin becomes 1500 whatever the client held before.
			Global.m_MyInfo.SetCoin(iTotalCoin);
			Global.m_MyInfo.SetCandy(iTotalCandy);

			Global.m_MyInfo.SetPowderPoint(iCurPowderPoint);
			Global.m_MyInfo.SetPowderPoint_Max(iMaxPowderPoint);
			Global.m_MyInfo.Set_NewMepa(m_TotalNewMepa);
			// Runs after every balance setter, so the refreshed shop reads the new totals.
			UiMain.ShoprenewalAnsUpdate();
        }
        else if (m_AnsCode == (int)eAnsCode.eFAIL_NOT_ENOUGH_COIN)
        {
			// On a shortfall the server's coin and candy still resync the client before the popup
			// appears.
			Global.m_MyInfo.SetCoin(iTotalCoin);
			Global.m_MyInfo.SetCandy(iTotalCandy);
			MsgBox.Popup(70000000);
        }
		else if (m_AnsCode == (int)eAnsCode.eFAIL_NOT_ENOUGH_CANDY)
        {
			Global.m_MyInfo.SetCoin(iTotalCoin);
			Global.m_MyInfo.SetCandy(iTotalCandy);
			MsgBox.Popup_NotEnough_Candy(0);
        }
		else if (m_AnsCode == (int)eAnsCode.eFAIL_NOT_ENOUGH_NEWMEPA)
		{
			// A NewMepa shortage shows only a popup and leaves all balances as they were.
			MsgBox.Popup(70000881); //마파 아메바 부족
		}
        else
        {
            // Any unhandled code goes to the generic failure popup, which receives the packet id
            // ptcl and the raw code.
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
    }
}
