using UnityEngine;
using System;

/** 친구리스트(레벨순 정렬) 응답
 *  byReq_ClientType 0 : 내 친구 리스트 (로딩 때 Send(1) → 6개가 다 차면 다음 페이지)
 *  그 외             : 프로필 탭(Tap_UserInfo)의 응원/팬 목록 한 페이지
 */
public class PK_MC_LOAD_FRIEND_LEVEL_LIST : PACKET
{
	public const int MAX_ARRAY = 6;				// 한 페이지 (Tap_UserInfo 의 6칸)

	public byte				byResult;
	public Int32			iView_UserKey;
	public byte				byReq_FriendState;
	public byte				byReq_ClientType;
	public byte				byPageNum;
	public byte				m_CurArrayCnt;		// 유효한 개수 ( <= MAX_ARRAY )
	public CFriendList[]	m_FriendList;

	/// <summary>
	/// Echoes the request (view key, friend state, client type, page), then the count and always
	/// MAX_ARRAY friend records in CFriendList field order.
	/// </summary>
	public PK_MC_LOAD_FRIEND_LEVEL_LIST(ref PACKET data)
	{
		Initialize_ANS(ref data);

		GetData(out byResult);
		GetData(out iView_UserKey);
		GetData(out byReq_FriendState);
		GetData(out byReq_ClientType);
		GetData(out byPageNum);
		GetData(out m_CurArrayCnt);

		m_FriendList = new CFriendList[MAX_ARRAY];
		for (int i = 0; i < MAX_ARRAY; i++)
		{
			CFriendList_Ex p = new CFriendList_Ex();
			GetData(out p.m_UKey);
			GetData(out p.m_Name, 13);
			GetData(out p.m_byFriendState);
			GetData(out p.m_SupportPoint);
			GetData(out p.m_byCoopState);
			GetData(out p.m_byMepaCount);
			GetData(out p.m_byHeartCount);
			GetData(out p.m_byVisitFlag);
			GetData(out p.m_byNewFlag);
			GetData(out p.m_byPictureFlag);
			GetData(out p.m_byLevel);
			GetData(out p.m_i64Kakao_Key);
			m_FriendList[i] = p;
		}

		Release_ANS();
	}

	public override void Process()
	{
		if (Util.IsLoging)
		{
			string str = GetType().ToString();
			Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
				+ "\n iView_UserKey : " + iView_UserKey
				+ "\n byReq_FriendState : " + byReq_FriendState
				+ "\n byReq_ClientType : " + byReq_ClientType
				+ "\n byPageNum : " + byPageNum
				+ "\n m_CurArrayCnt : " + m_CurArrayCnt);
		}

		if (byResult != (byte)eAnsCode.eSUCCESS)
		{
			UiMain.Show_Loading(false);
			MsgBox.Popup_FAIL(ptcl, byResult);
			return;
		}
		if (m_CurArrayCnt > MAX_ARRAY)
			m_CurArrayCnt = MAX_ARRAY;

		if (byReq_ClientType == 0)
			Process_MyFriendList();
		else
			Process_UserInfoTap();
	}

	/// <summary>
	/// Page 1 cleared Global.m_FriendList_Ex when it was sent; each page adds its friends and a full
	/// page asks for the next one. The last page sorts the list and redraws the friend window.
	/// </summary>
	void Process_MyFriendList()
	{
		for (int i = 0; i < m_CurArrayCnt; i++)
		{
			CFriendList_Ex p = (CFriendList_Ex)m_FriendList[i];
			// Coop and powder requests are open until one is made (Global.SetCoopAble_Friend ...).
			p.m_CoopAble = true;
			p.m_MepaAble = true;
			Global.m_FriendList_Ex.Add(p);
			Global.m_FriendPictureURLMgr.Add(p.m_UKey, p.m_byPictureFlag);
		}

		if (m_CurArrayCnt == MAX_ARRAY)
		{
			PK_CM_LOAD_FRIEND_LEVEL_LIST pk = new PK_CM_LOAD_FRIEND_LEVEL_LIST();
			pk.iView_UserKey = iView_UserKey;
			pk.byReq_FriendState = byReq_FriendState;
			pk.byReq_ClientType = byReq_ClientType;
			pk.Send((byte)(byPageNum + 1));
			pk = null;
			return;
		}

		NetworkCheckingMgr.SetReceveInfo(ptcl);
		Global.Sorting_FriendList();
		Global.Refresh_FriendCount();
		UiMain.Refresh(eUI.FriendList);
	}

	/// <summary>
	/// One page of the profile tab's supporter / fan list.
	/// </summary>
	void Process_UserInfoTap()
	{
		C_ui_social social = UiMain.Get(eUI.SocialWindow) as C_ui_social;
		if (social == null || !social.IsShowing)
		{
			UiMain.Show_Loading(false);
			return;
		}
		((Tap_UserInfo)social.GetTap(eTaps.UserInfo)).OnRecvPK_MC_LOAD_FRIEND_LEVEL_LIST(this);
	}
}
