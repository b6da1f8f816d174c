using System;
using UnityEngine;

/// 친구 상태 리스트
/// 양갈비요청거절 (내가 보낸 협동 요청을 친구가 거절함)
public class PK_MC_REJECT_COOPSTATE : PACKET
{
	public byte m_AnsCode;						/// 응답코드 ~ eAnsCode 참고
	public int Friend_UserKey;					/// 거절한 친구의 UserKey
	public int CoopObjectKey;					/// 요청했던 건물의 CoopObjectKey
	public int iItemID;							/// 요청했던 건물의 ItemID
	public Int64 FirstCoopFailTime;
	public Int64 SecondCoopFailTime;

	/// <summary>
	/// Same layout as PK_MC_ACCEPT_COOPSTATE.
	/// </summary>
	public PK_MC_REJECT_COOPSTATE(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out Friend_UserKey);
		GetData(out CoopObjectKey);
		GetData(out iItemID);
		GetData(out FirstCoopFailTime);
		GetData(out SecondCoopFailTime);

		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
		{
			string strLog = GetType().ToString();
			Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n CoopObjectKey:" + CoopObjectKey + "\n iItemID:" + iItemID + "\n FirstCoopFailTime:" + FirstCoopFailTime + "\n SecondCoopFailTime:" + SecondCoopFailTime);
		}

		if (m_AnsCode != (byte)eAnsCode.eNormal)
			return;

		// The rejected request leaves the pending list, so this friend can be asked again.
		Global.m_FriendCoopStateList.RemoveAll(p => p.m_Friend_UserKey == Friend_UserKey && p.m_CoopObjectKey == CoopObjectKey);
		Global.SetCoopAble_Friend(Friend_UserKey, true);

		if (!Global.Get_IsMyHouse())
		{
			Global.Check_FriendCoopState();
		}
	}
}
