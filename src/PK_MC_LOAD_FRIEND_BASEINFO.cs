using UnityEngine;
using System;

/** 친구의 기본정보 응답 */
public class PK_MC_LOAD_FRIEND_BASEINFO : PACKET
{
	public byte		m_AnsCode;					// 응답코드 ~ eAnsCode 참고
	public Int32	iFriend_UserKey;			// 요청한 친구 UserKey
	public Int32	m_Object_UKey;				// 요청한 건물 Key (User_Main_Info 이면 0)
	public byte		m_Flag;						// eFBI_Flag
	public string	szID;						// NickName
	public byte		byLevel;
	public byte		byPictureFlag;

	/// <summary>
	/// Echoes the request's key, object and flag, then the friend's nickname, level and picture flag.
	/// </summary>
	public PK_MC_LOAD_FRIEND_BASEINFO(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out iFriend_UserKey);
		GetData(out m_Object_UKey);
		GetData(out m_Flag);
		GetData(out szID, 13);
		GetData(out byLevel);
		GetData(out byPictureFlag);

		Release_ANS();
	}

	/// <summary>
	/// The flag tells what asked: the visited user's info bar, or the popup of a coop / powder
	/// request on one of this player's buildings that was still waiting for the friend's name.
	/// </summary>
	public override void Process()
	{
		if (Util.IsLoging)
		{
			string str = GetType().ToString();
			Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_AnsCode
				+ "\n iFriend_UserKey=" + iFriend_UserKey
				+ "\n m_Object_UKey=" + m_Object_UKey
				+ "\n m_Flag=" + (eFBI_Flag)m_Flag
				+ "\n szID=" + szID
				+ "\n byLevel=" + byLevel
				+ "\n byPictureFlag=" + byPictureFlag);
		}

		if (m_AnsCode != (byte)eAnsCode.eSUCCESS)
			return;

		Global.m_FriendPictureURLMgr.Add(iFriend_UserKey, byPictureFlag);

		switch ((eFBI_Flag)m_Flag)
		{
			case eFBI_Flag.User_Main_Info:
				// A visited fan or stranger is not in the friend list, so its name comes from here.
				if (iFriend_UserKey == Global.Get_VisitedUserKey())
				{
					Global.m_VisitUser.NickName = szID;
					Global.m_VisitUser.Level = byLevel;
					UiMain.Refresh(eUI.UserInfo1);
				}
				break;

			case eFBI_Flag.Social_Req_Coop:
				{
					BuildingData build = BuildingMgr.IsExist(m_Object_UKey, eDbType.Coop);
					if (build == null)
						break;
					build.Set_FriendInfo(iFriend_UserKey, szID, byLevel);

					// The social popup opened on this request waits for the name (NickNameKey).
					C_ui_socialPopup ui = UiMain.Get(eUI.SocialPopup) as C_ui_socialPopup;
					if (ui != null && ui.NickNameKey == iFriend_UserKey)
					{
						ui.Refresh_Middle_Text_By_BuildingData(70000047, build);
						ui.NickNameKey = -1;
					}
				}
				break;

			case eFBI_Flag.Social_Req_Mepa:
				{
					BuildingData build = BuildingMgr.IsExist(m_Object_UKey, eDbType.Mepa);
					if (build != null)
						build.Set_FriendInfo(iFriend_UserKey, szID, byLevel);

					string s = string.Format(csvLoader.m_string_common.GetName(70000065), szID);
					UiMain.Show_PopUp_Sliding(s);
				}
				break;
		}
	}
}
