using UnityEngine;

/** 비회원 이벤트 받기 응답 */
public class PK_MC_LOAD_GUEST_EVENT : PACKET
{
	public byte					byResult;
	public CGuestEvent_Info[]	cEvents;		// 이벤트 타입별 [4]

	/// <summary>
	/// The result, then always 4 event records (one per event type), each type, daily count,
	/// candy count, heart count and last event time.
	/// </summary>
	public PK_MC_LOAD_GUEST_EVENT(ref PACKET data)
	{
		Initialize_ANS(ref data);

		cEvents = new CGuestEvent_Info[4];

		GetData(out byResult);
		for (int i = 0; i < 4; i++)
		{
			cEvents[i] = new CGuestEvent_Info();
			GetData(out cEvents[i].m_byType);
			GetData(out cEvents[i].m_byDailyCount);
			GetData(out cEvents[i].m_byCandyCount);
			GetData(out cEvents[i].m_byHeartCount);
			GetData(out cEvents[i].m_i64LastEventTime);
		}

		Release_ANS();
	}

	/// <summary>
	/// Stores today's counts in EGMgr and starts its periodic check, which makes the event guests
	/// appear.
	/// </summary>
	public override void Process()
	{
		if (Util.IsLoging)
		{
			string str = GetType().ToString();
			Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult);
		}

		if (byResult != (byte)eAnsCode.eSUCCESS)
			return;

		// EGMgr.Initialize (sent together with the request) made the array; a reply arriving
		// after EGMgr.Release finds none.
		if (EGMgr.m_Events == null)
			return;

		for (int i = 0; i < 4; i++)
		{
			EGMgr.m_Events[i] = cEvents[i];
		}
		EGMgr.__Log(GetType().ToString());

		EGMgr.m_IsInspectStart = true;
	}
}
