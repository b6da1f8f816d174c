using UnityEngine;
using System;

/// 접속 이벤트 보상 응답 (LoginEventMgr 가 보낸 시간대 보상)
public class PK_MC_CONNECT_EVENT_UP : PACKET
{
	public byte		byResult;
	public byte		byConnectTime_Flag;			// 시간대 1 ~ 3
	public byte		byPayType;
	public Int32	iPayValue;
	public Int32	iTotalCoin;
	public Int32	iTotalCandy;
	public Int32	iTotalPowder;
	public Int32	iTotalHeartPoint;

	/// <summary>
	/// Echoes the request (window, reward type, value), then the four totals after the reward.
	/// </summary>
	public PK_MC_CONNECT_EVENT_UP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out byConnectTime_Flag);
		GetData(out byPayType);
		GetData(out iPayValue);
		GetData(out iTotalCoin);
		GetData(out iTotalCandy);
		GetData(out iTotalPowder);
		GetData(out iTotalHeartPoint);
		Release_ANS();
	}

	/// <summary>
	/// Keeps the totals in Connect_EventMgr and shows the login-event reward popup for what grew.
	/// The popup itself stores the candy total when it shows a candy reward.
	/// </summary>
	public override void Process()
	{
		if (Util.IsLoging)
		{
			string str = GetType().ToString();
			Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
				+ "\n byConnectTime_Flag : " + byConnectTime_Flag
				+ "\n byPayType : " + byPayType
				+ "\n iPayValue : " + iPayValue
				+ "\n iTotalCoin : " + iTotalCoin
				+ "\n iTotalCandy : " + iTotalCandy
				+ "\n iTotalPowder : " + iTotalPowder
				+ "\n iTotalHeartPoint : " + iTotalHeartPoint);
		}

		if (byResult != (byte)eAnsCode.eSUCCESS)
			return;

		Connect_EventMgr.Set_Connect_Event(iTotalCoin, iTotalCandy, iTotalPowder, iTotalHeartPoint);

		int _DiffCoin = iTotalCoin - Global.m_MyInfo.GetCoin();
		int _DiffCandy = iTotalCandy - Global.m_MyInfo.GetCandy();
		int _DiffHeart = iTotalHeartPoint - Global.m_MyInfo.GetHeartPoint();

		Global.m_MyInfo.SetCoin(iTotalCoin);
		Global.m_MyInfo.SetPowderPoint(iTotalPowder);
		Global.m_MyInfo.SetHeartPoint(iTotalHeartPoint);

		if (_DiffCandy > 0)
			UiMain.Show_PopUp_Reward(eRewardsType.Login_Event_Candy, _DiffCandy);
		else if (_DiffHeart > 0)
			UiMain.Show_PopUp_Reward(eRewardsType.Login_Event_Heart, _DiffHeart);
		else if (_DiffCoin > 0)
			UiMain.Show_PopUp_Reward(eRewardsType.Login_Event_Coin, _DiffCoin);
	}
}
