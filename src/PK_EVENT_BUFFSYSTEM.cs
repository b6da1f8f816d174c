using UnityEngine;
using System;

/// 버프 이벤트 알림 (Server -> Client, 이벤트 시작/변경 시)
public class PK_EVENT_BUFFSYSTEM : PACKET
{
	public Int32	iEventType;					// 0 : 없음, 10~1415 : 상점 할인, 50 : 뽑기 할인, 40 : 하트 ...
	public byte		byEventRate;				// 할인율(%) 또는 배수
	public Int64	i64EndTime;					// 이벤트 종료 시간 (서버 시간)
	public byte		byMaxGiveHeart;				// 이벤트 40 : 친구에게 줄 수 있는 하트 수

	/// <summary>
	/// Event type, rate, end time, hearts to give.
	/// </summary>
	public PK_EVENT_BUFFSYSTEM(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out iEventType);
		GetData(out byEventRate);
		GetData(out i64EndTime);
		GetData(out byMaxGiveHeart);
		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
		{
			string str = GetType().ToString();
			Util.Log(str + " Process()\n iEventType : " + iEventType
				+ "\n byEventRate : " + byEventRate
				+ "\n i64EndTime : " + i64EndTime
				+ "\n byMaxGiveHeart : " + byMaxGiveHeart);
		}

		Apply(iEventType, byEventRate, i64EndTime, byMaxGiveHeart);
	}

	/// <summary>
	/// Puts the event in Global, where EventBuffSystem counts its time down and the shop and the
	/// main buttons read it; the main buttons and an open shop are refreshed at once.
	/// </summary>
	public static void Apply(int _EventType, byte _EventRate, long _EndTime, byte _MaxGiveHeart)
	{
		Global.m_EventType = _EventType;
		Global.m_EventRate = _EventRate;
		Global.Max_Event_Count_Of_Giving_Heart = _MaxGiveHeart;
		Global.Set_Buff_EndTime(_EndTime);

		if (UiMain.Get(eUI.MainBt0) != null)
		{
			Global.AlterDiscountRate();
			Global.AlterEventTitle();
		}
		UiMain.ShoprenewalAnsUpdate();
	}
}
