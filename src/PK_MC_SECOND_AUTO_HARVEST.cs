using System;
using UnityEngine;

/// 양갈비 자동수확 두번째 (수락된 협동을 친구가 제때 수확하지 않아 자동 수확됨)
public class PK_MC_SECOND_AUTO_HARVEST : PACKET
{
	public byte m_AnsCode;						/// 응답코드 ~ eAnsCode 참고
	public int Friend_UserKey;					/// 양갈비처리한(?) 친구의 UserKey
	public string szID;
	public int iCoopObjectKey;					/// 요청받은(?) 건물의 CoopObjectKey
	public int iItemID;							/// 요청받은(?) 건물의 ItemID

	/// <summary>
	/// Same layout as PK_MC_FIRST_AUTO_REJECT.
	/// </summary>
	public PK_MC_SECOND_AUTO_HARVEST(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out Friend_UserKey);
		GetData(out szID, 13);
		GetData(out iCoopObjectKey);
		GetData(out iItemID);

		Release_ANS();
	}

	/// <summary>
	/// Only recorded and logged, as for the first auto reject: the reward comes with the finish
	/// list (state 4, PK_MC_FINISH_COOP_HARVEST) and the pending list is reloaded every minute.
	/// </summary>
	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo(this.ptcl);

		if (Util.IsLoging)
		{
			string strLog = GetType().ToString();
			Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n szID:" + szID + "\n iCoopObjectKey:" + iCoopObjectKey + "\n iItemID:" + iItemID);
		}
	}
}
