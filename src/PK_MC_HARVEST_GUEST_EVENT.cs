using UnityEngine;

/** 비회원 이벤트 보상 받기 응답 */
public class PK_MC_HARVEST_GUEST_EVENT : PACKET
{
	public byte		byResult;
	public byte		byEventType;
	public int		iGuestUKey;
	public int		iTotalCoin;
	public int		iTotalCandy;
	public int		iTotalHeart;

	/// <summary>
	/// Echoes the event type and guest key, then the new totals after the reward.
	/// </summary>
	public PK_MC_HARVEST_GUEST_EVENT(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out byEventType);
		GetData(out iGuestUKey);
		GetData(out iTotalCoin);
		GetData(out iTotalCandy);
		GetData(out iTotalHeart);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
		{
			string str = GetType().ToString();
			Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
				+ "\n byEventType=" + byEventType
				+ "\n iGuestUKey=" + iGuestUKey
				+ "\n iTotalCoin=" + iTotalCoin
				+ "\n iTotalCandy=" + iTotalCandy
				+ "\n iTotalHeart=" + iTotalHeart);
		}

		UiMain.Show_Loading_NoMark(false);

		EG pEG = EGMgr.Get(iGuestUKey);

		// A refused reward sends the guest away without one.
		if (byResult != (byte)eAnsCode.eSUCCESS)
		{
			if (pEG != null)
				pEG.SetState(EG.eState.finish_disappear);
			return;
		}

		// The gains are taken before the totals are stored, e.g. 500 held and a total of 650
		// give 150.
		int _DiffCoin = iTotalCoin - Global.m_MyInfo.GetCoin();
		int _DiffCandy = iTotalCandy - Global.m_MyInfo.GetCandy();
		int _DiffHeart = iTotalHeart - Global.m_MyInfo.GetHeartPoint();

		Global.m_MyInfo.SetCoin(iTotalCoin);
		Global.m_MyInfo.SetCandy(iTotalCandy);
		Global.m_MyInfo.SetHeartPoint(iTotalHeart);

		eEG_Reward _Reward = eEG_Reward.Coin;
		int _Value = _DiffCoin;
		if (_DiffCandy > 0)			{ _Reward = eEG_Reward.Candy;	_Value = _DiffCandy; }
		else if (_DiffHeart > 0)	{ _Reward = eEG_Reward.Heart;	_Value = _DiffHeart; }

		if (pEG != null)
			pEG.Receive_Harvest(iGuestUKey, _Reward, _Value);

		// Today's counts, as the offline path counts them.
		if (EGMgr.m_Events != null && byEventType < EGMgr.m_Events.Length)
		{
			EGMgr.m_Events[byEventType].m_byDailyCount++;
			if (_Reward == eEG_Reward.Candy)
				EGMgr.m_Events[byEventType].m_byCandyCount++;
			else if (_Reward == eEG_Reward.Heart)
				EGMgr.m_Events[byEventType].m_byHeartCount++;
		}
	}
}
