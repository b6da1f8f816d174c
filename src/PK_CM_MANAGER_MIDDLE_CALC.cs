/*
 * Sends protocol 110 with the user index, a middle time held as a long, and summed coin and
 * experience values, in that order.
 */
using UnityEngine;

public class PK_CM_MANAGER_MIDDLE_CALC : PACKET
{
	public CUserIndex m_UserIdx;
	/// <summary>
	/// Written through the long overload of SetData, so it takes 64 bits where the sums take 32.
	/// </summary>
	public long timeManagerMiddleTime;
	public int iMiddleSumCoin;
	public int iMiddleSumExp;

	public PK_CM_MANAGER_MIDDLE_CALC()
	{
		ptcl = 110;		// MSG Sequence.

		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();

		// Set User Index.
		SetData(ref m_UserIdx);

		// 매니저 Middle time.
		SetData(ref timeManagerMiddleTime);

		SetData(ref iMiddleSumCoin);
		SetData(ref iMiddleSumExp);

		#region DebugLog
		// Debug Log.
		if (Util.IsLoging ==true)
		{
			Util.Log("******************************************");
			Util.Log("PK_CM_MANAGER_MIDDLE_CALC" );
			Util.Log("timeManagerMiddleTime:: " + timeManagerMiddleTime);
			Util.Log("iMiddleSumCoin:: " + iMiddleSumCoin);
			Util.Log("iMiddleSumExp:: " + iMiddleSumExp);
			// Server time plus elapsed ticks is only logged here; that sum is not written into the
			// packet.
			Util.Log("SendTime:: " + (Global.GetServerTime() + Global.GetElpasedTick()));
			Util.Log("******************************************");
		}
		#endregion
		
		Release_REQ(ref NetMgr.m_pServer);
	}
}
