/*
 * Invite-tab variant of the friend list. Most overrides and helpers here have empty bodies, so
 * refresh, row taps and paging do nothing. The logic it does carry applies an invite reward
 * packet: each nonzero coin, powder or candy amount is shown as a reward message and added to the
 * player's total. A nonzero item id shows an item reward and turns on the gift alarm of the main
 * button panel. The up and down buttons forward to the page moves.
 */
using System.Collections.Generic;
using UnityEngine;

public class AddInviteTab : AddFriendBase
{
    int mSelectedItem;

    protected override void _InitOwn()
	{
    }

	public override void Refresh(bool IsForce)
    {
    }

	public override void OnListButtonDown(int nIndex)
    {
    }

	public override void OnSubButtonDown(int nIndex)
	{
    }

    #region 공통
	// 날짜가 바뀌면 초기화
    static void CheckInviteDate()
	{
	}
    
	// 초대할 친구정보
	static void LoadInviteInfo()
	{
    }
    
    private void OnChagePage()
    {
    }

	/// <summary>
	/// Counts rows up to the current page; page 1 with 5 per page and 3 filled gives 1*5+3 = 8.
	/// </summary>
	private int GetTotalListCount()
	{
		return mCurListPage * mListPerPage + mCurListCount;
	}
    #endregion

    #region List
    private void ShowNextFriends()
    {
    }

    private void ShowPrevFriends()
    {
    }

    private bool IsListOver()
    {
        return true;
    }
    #endregion

    #region Common
    private void SendPK_CM_CHECK_KAKAO_INVITE()
	{
    }

	public void OnRecvPK_MC_CHECK_KAKAO_INVITE(byte invitable, long i64Friend_Kakao_Key)
	{
    }

	/// <summary>
	/// Replaces the base AddScroll with an empty body, so rows are never filled through it on this
	/// tab.
	/// </summary>
	protected override void AddScroll(int nKey, string strNick, string strKakaoId, bool bBlocked, int nTab, bool _IsAlreadyInvite, string _Pic = "")
    {
	}

    private void _AddScroll(string strPic, string strNick, string strKakaoId, bool bBlocked, bool bInvitable)
    {
    }

    private void OnEndAddInvites()
    {
    }
    #endregion
    
    public void OnRecvPK_MC_KAKAO_FRIEND_INVITE(PK_MC_KAKAO_FRIEND_INVITE pPacket)
    {
        bool bItemReward = false;
        // Each reward kind is checked on its own, so one packet can grant several at once, and a
        // zero amount is skipped.
        if (pPacket.iGetCoin != 0)
        {
            MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Coin, pPacket.iGetCoin, false);
            Global.m_MyInfo.SetCoin(Global.m_MyInfo.GetCoin() + pPacket.iGetCoin);
        }

        if (pPacket.iGetPowder != 0)
        {
            MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Mepa, pPacket.iGetPowder, false);
            Global.m_MyInfo.SetPowderPoint(Global.m_MyInfo.GetPowderPoint() + pPacket.iGetPowder);
        }

        if (pPacket.iGetCandy != 0)
        {
            MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Candy, pPacket.iGetCandy, false);
            Global.m_MyInfo.SetCandy(Global.m_MyInfo.GetCandy() + pPacket.iGetCandy);
        }
        if (pPacket.iItemID != 0)
        {
            // Items are only announced and flagged for the gift alarm, not added to a stored
            // total.
            MsgMgr.AddMsg(eMsgType.RewardMsg, eRewardsType.Building, pPacket.iItemID, true);
            bItemReward = true;
        }

        if (bItemReward)
        {
            C_ui_mainBt0 _Cs = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
            _Cs.m_Is_Alarm_Gift = true;
            _Cs.Show_Alarm_Gift(true);
        }

        // Runs after every reward is applied; SetInviteCount has an empty body.
        SetInviteCount(pPacket.iInviteCount);
    }

    private void SetInviteCount(int nInviteCount)
    {

    }

    public void OnKakaoSendMessageFunc(bool bRet, int nError)
    {

    }

    public void ui_socialFind_bt_up()
    {
        ShowPrevFriends();
    }

    public void ui_socialFind_bt_down()
    {
        ShowNextFriends();
    }
}
