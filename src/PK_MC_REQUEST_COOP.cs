using UnityEngine;
using System;

/// 양갈비 요청 응답 (친구집의 협동 건물에 협동 요청)
public class PK_MC_REQUEST_COOP : PACKET
{
	public byte m_AnsCode;						/// 응답코드 ~ eAnsCode 참고
	public int Friend_UserKey;					/// 방문한 친구의 UserKey
	public int CoopObjectKey;					/// 요청한 건물의 CoopObjectKey
	public int iItemID;							/// 요청한 건물의 ItemID

	/// <summary>
	/// Echoes the request: result, friend key, coop object key, item id.
	/// </summary>
	public PK_MC_REQUEST_COOP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out Friend_UserKey);
		GetData(out CoopObjectKey);
		GetData(out iItemID);

		Release_ANS();
	}

	public override void Process()
	{
		NetworkCheckingMgr.SetReceveInfo(ptcl);

		if (Util.IsLoging)
		{
			string strLog = GetType().ToString();
			Util.Log(strLog + " Process() AnsCode: " + ((eAnsCode)m_AnsCode) + "\n Friend_UserKey:" + Friend_UserKey + "\n CoopObjectKey:" + CoopObjectKey + "\n iItemID:" + iItemID);
		}

		// The request balloon is hidden for every result; the loading overlay shown by the
		// request closes here.
		BuildingData build = BuildingMgr.IsExist(CoopObjectKey, eDbType.Coop);
		if (build != null)
		{
			build.Show_BalloonUI(eBUI_Type.Req_Coop, false);
		}

		if (m_AnsCode == (byte)eAnsCode.eNormal)
		{
			if (build != null)
			{
				// The building now carries this player's request, which the friend's side shows
				// as the accept balloon.
				build.Hide_BalloonUI_All();
				build.Set_CoopState(eCoopState.Request);
				build.Set_FriendInfo(Global.m_MyUserIndex.m_UKey, Global.m_MyNickName, Global.m_MyInfo.GetLevel());
				build.Show_BalloonUI(eBUI_Type.Accept_Coop, true);
			}

			// One coop per friend: the other coop buildings of this house stop offering it.
			Global.Set_IsCoopThisFriend(true);
			Global.SetCoopAble_Friend(Friend_UserKey, false);
			BuildingMgr.Hide_BalloonUI_All(eBUI_Type.Req_Coop);
		}
		else
		{
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);
		}

		UiMain.Show_Loading(false);
	}
}
