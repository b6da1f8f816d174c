using UnityEngine;
using System;

/// 버프 이벤트 조회 응답 (로딩 때 한번)
public class PK_MC_ONCE_BUFFSYSTEM : PACKET
{
	public byte		byResult;
	public Int32	iEventType;					// 0 : 진행중인 이벤트 없음
	public byte		byEventRate;
	public Int64	i64EndTime;
	public byte		byMaxGiveHeart;

	/// <summary>
	/// The result, then the same fields as the PK_EVENT_BUFFSYSTEM push.
	/// </summary>
	public PK_MC_ONCE_BUFFSYSTEM(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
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
			Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
				+ "\n iEventType : " + iEventType
				+ "\n byEventRate : " + byEventRate
				+ "\n i64EndTime : " + i64EndTime
				+ "\n byMaxGiveHeart : " + byMaxGiveHeart);
		}

		if (byResult != (byte)eAnsCode.eSUCCESS)
			return;

		PK_EVENT_BUFFSYSTEM.Apply(iEventType, byEventRate, i64EndTime, byMaxGiveHeart);
	}
}
