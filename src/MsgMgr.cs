/*
 * Queues pending popups as MsgData entries and shows them one at a time. Each AddMsg overload
 * builds the data subclass matching its arguments, tags it with the given eMsgType and appends it;
 * AddCompulsionMsg alone skips the queue and opens a message box at once. Update is polled by the
 * caller, and while the queue is non-empty it counts calls and periodically, if no blocking popup
 * is visible, hands the head to Process. Process switches on the head's type, casts it to the
 * matching subclass, opens that UI and removes the head, so messages drain first-in first-out.
 */
using UnityEngine;
using System.Collections.Generic;

//	**	MsgMgr.AddMsg()		:	CommonMsg_byString
//			AddCompulsionMsg

//	**	AddMsg				:			CommonMsgYesNo_byStringCode
//	**	AddMsg				:			CommonMsgYesNo_byString

//	**	AddMsg				:			CommonMsgClose_byString

//	**	AddMsg				:	CommonMsg_byStringCode

//	**	AddMsg				:			RewardMsg

//	**	AddMsg				:			LevelUp
public static class MsgMgr
{
	//	메시지 저장을 위한 리스트
	static List<MsgData>	m_MsgDataList	= new List<MsgData>();

	/// <summary>
	/// Counts Update calls made while the queue is non-empty; Update resets it to 0 on reaching 10
	/// and then increments it, so it stays between 0 and 10.
	/// </summary>
	static int		DelayCount			= 0;
	
	//	MsgBox가 떠 있는 지 체크하는 변수
	static bool		IsMsgBoxFlag				= false;
	/// <summary>
	/// Refreshed together with IsMsgBoxFlag at each main-page check in Update and read only in that
	/// check, so between checks they hold the last observed visibility.
	/// </summary>
	static bool		IsPopup_RewardFlag		= false;
	static bool		IsLevelUpFlag			= false;
	static bool		IsSocialPopupFlag		= false;
	static bool		IsInfo_RecipeFlag		= false;
	static bool		IsPopup_BigChanceFlag	= false;
	static bool		IsPopup_DailyEventFlag	= false;
	static bool		IsPopup_RoseRewardFlag  = false;
	
	//	강제 메시지
	public static void AddCompulsionMsg(int nStrCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{
		// Bypasses the queue and goes straight to MsgBox, so this popup is not held back by the
		// delay or by other open popups the way queued messages are.
		MsgBox.AddMsgPopup(nStrCode, _Style, fOnCloseCallBack);
	}

	/// <summary>
	/// The type passed decides how Process reads the entry: it must be one whose case casts to
	/// MsgCommonMsgData and reads a string code, such as CommonMsg_byStringCode; a type whose case
	/// casts to another subclass throws InvalidCastException when the entry reaches the head.
	/// </summary>
	public static void AddMsg(eMsgType m_Type, int StringCode)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / StringCode : " + StringCode);
		MsgCommonMsgData _NewMsgData		= new MsgCommonMsgData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.SetCommomMsg(StringCode);
		_NewMsgData.m_isfacebook			= false;
		m_MsgDataList.Add(_NewMsgData);
	}

	/// <summary>
	/// Stores a raw string, not a code, so the matching type is one whose case reads
	/// m_CommonMsg_String, such as CommonMsg_byString.
	/// </summary>
	public static void AddMsg(eMsgType m_Type, string _String)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / _String : " + _String);
		MsgCommonMsgData _NewMsgData		= new MsgCommonMsgData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.SetCommomMsg(_String);
		_NewMsgData.m_isfacebook			= false;
		m_MsgDataList.Add(_NewMsgData);
	}

	/// <summary>
	/// Differs from the AddMsg overload with the same arguments only by setting m_isfacebook to
	/// true; Process passes that mark on to MsgBox.m_isfacebook only for
	/// CommonMsgYesNo_byStringCode entries.
	/// </summary>
	public static void AddfacebookMsg(eMsgType m_Type, int nStrCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / nStrCode : " + nStrCode + " / _Style : " + _Style);
		MsgCommonMsgData _NewMsgData		= new MsgCommonMsgData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.m_isfacebook			= true;
		_NewMsgData.SetCommomMsg(nStrCode, _Style, fOnCloseCallBack);
		m_MsgDataList.Add(_NewMsgData);
	}

	public static void AddMsg(eMsgType m_Type, int nStrCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{
		if(Util.IsLoging) 
			Util.Log("AddMsg : " + m_Type + " / nStrCode : " + nStrCode + " / _Style : " + _Style);
		MsgCommonMsgData _NewMsgData		= new MsgCommonMsgData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.SetCommomMsg(nStrCode, _Style, fOnCloseCallBack);
		_NewMsgData.m_isfacebook			= false;
		m_MsgDataList.Add(_NewMsgData);
	}

	public static void AddMsg(eMsgType m_Type, string nString, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack, int _IsDupulicationFlag)
	{
		if(Util.IsLoging) 
			Util.Log("AddMsg : " + m_Type + " / nString : " + nString + " / _Style : " + _Style + " / _IsDupulicationFlag : " + _IsDupulicationFlag);
		MsgCommonMsgData	_NewMsgData			= new MsgCommonMsgData();
		_NewMsgData.m_Type						= m_Type;
		_NewMsgData.IsDupulicationFlag			= _IsDupulicationFlag;
		_NewMsgData.SetCommomMsg(nString, _Style, fOnCloseCallBack);
		_NewMsgData.m_isfacebook			= false;
		// When the flag is not -1 the message is dropped if any queued entry already carries the
		// same value; with an entry tagged 5 waiting, a second call with 5 returns without adding,
		// while -1 always enqueues. Only still-queued entries are checked, so once the first is
		// shown the same value can be added again.
		if(_IsDupulicationFlag != -1)
		{
			for(int i=0; i<m_MsgDataList.Count; ++i)
			{
				if(m_MsgDataList[i].IsDupulicationFlag == _IsDupulicationFlag)
				{
					return;
				}
			}
		}
		m_MsgDataList.Add(_NewMsgData);
	}

	public static void AddMsg(eMsgType m_Type, string nString, ePopupStyle _Style, PopupInfo.OnCloseCallBack fOnCloseCallBack)
	{
		if(Util.IsLoging) 
			Util.Log("AddMsg : " + m_Type + " / nString : " + nString + " / _Style : " + _Style);
		MsgCommonMsgData	_NewMsgData			= new MsgCommonMsgData();
		_NewMsgData.m_Type						= m_Type;
		_NewMsgData.SetCommomMsg(nString, _Style, fOnCloseCallBack);
		_NewMsgData.m_isfacebook			= false;
		m_MsgDataList.Add(_NewMsgData);
	}

	/// <summary>
	/// Process shows this entry with Show_PopUp_Reward when its type is RewardMsg, passing
	/// _Is_Receive_Inven, false unless given, through unchanged.
	/// </summary>
	public static void AddMsg(eMsgType m_Type, eRewardsType _Type, int _Value, bool _Is_Receive_Inven = false)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / _Type : " + _Type + " / _Value : " + _Value);
		MsgRewardMsgData _NewMsgData	= new MsgRewardMsgData();
		_NewMsgData.m_Type				= m_Type;
		_NewMsgData.SetRewardMsg(_Type, _Value, _Is_Receive_Inven);
		_NewMsgData.m_isfacebook		= false;
		m_MsgDataList.Add(_NewMsgData);
	}

	public static void AddMsg(eMsgType m_Type, byte _Levle, int _BonusCandy, int _BonusMepa)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / _Levle : " + _Levle + " / _BonusCandy : " + _BonusCandy + " / _BonusMepa : " + _BonusMepa);
		MsgLevelUpData _NewMsgData	= new MsgLevelUpData();
		_NewMsgData.m_Type			= m_Type;
		_NewMsgData.SetLevelUpMsg(_Levle, _BonusCandy, _BonusMepa);
		m_MsgDataList.Add(_NewMsgData);
	}

	//	CoopFinishPopup
	public static void AddMsg(eMsgType m_Type, int _Friend_UserKey, string _szID, int _GetCoin, int _GetExp)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / _Friend_UserKey : " + _Friend_UserKey + " / _szID : " + _szID + " / _GetCoin : " + _GetCoin + " / _GetExp : " + _GetExp);
		MsgCoopFinishPopupData _NewMsgData	= new MsgCoopFinishPopupData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.SetCoopFinishPopupMsg(_Friend_UserKey, _szID, _GetCoin, _GetExp);
		_NewMsgData.m_isfacebook			= false;
		m_MsgDataList.Add(_NewMsgData);
	}

	//	RejectPopup
	public static void AddMsg(eMsgType m_Type, string _szID, int _Friend_UserKey)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / _Friend_UserKey : " + _Friend_UserKey + " / _szID : " + _szID);
		MsgCoopRejectPopupData _NewMsgData	= new MsgCoopRejectPopupData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.SetCoopRejectPopupMsg(_Friend_UserKey, _szID);
		_NewMsgData.m_isfacebook			= false;
		m_MsgDataList.Add(_NewMsgData);
	}

	//	RecipInfoPopup
	public static void AddMsg(eMsgType m_Type, RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / _Chef_ID : " + _Chef_ID + " / _cook_Index : " + _cook_Index);
		MsgReceipeInfoMsgData _NewMsgData	= new MsgReceipeInfoMsgData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.SetReceipeInfoMsg(_pRecipeData, _Chef_ID, _cook_Index);
		m_MsgDataList.Add(_NewMsgData);
	}

	//	BigChancePopupMsg
	public static void AddMsg(eMsgType m_Type, bool _IsTable)
	{
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / _IsTable : " + _IsTable);
		MsgBigChancePopupData _NewMsgData	= new MsgBigChancePopupData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.SetBigChancePopupMsg(_IsTable);
		m_MsgDataList.Add(_NewMsgData);
	}

	//	RewardRosePopupMsg
	public static void AddRewardRose(eMsgType m_Type, int Ranking, int RoseCount)
	{
		// Named apart from AddMsg; for Process to open it through OpenRoseReward the type passed
		// must be RewardRosPopup.
		if(Util.IsLoging) Util.Log("AddMsg : " + m_Type + " / Ranking : " + Ranking + " / RoseCount : " + RoseCount);
		MsgRewardRosePopupData _NewMsgData	= new MsgRewardRosePopupData();
		_NewMsgData.m_Type					= m_Type;
		_NewMsgData.SetMsgRewardPopupMsg(Ranking, RoseCount);
		m_MsgDataList.Add(_NewMsgData);
	}
	
	//	업데이트
	public static void Update(bool _IsGameMain = true)
	{
		if(m_MsgDataList.Count == 0)
		{
			return;
		}
		else
		{
			// DelayCount starts at 0, so with a message waiting the 11th call is the first to
			// reach 10; after each check it resets to 0 and is incremented to 1, so later checks
			// come every 10 calls. A check that finds a blocking popup still resets the counter,
			// making the message wait another 10 calls.
			if(DelayCount == 10)
			{
				//	메인 페이지가 아닐때는 팝업이 없는가만 검사함
				if(!_IsGameMain)
				{
					if(!MsgBox.IsShow())
					{
						Process();
					}
				}
				else
				{
					IsMsgBoxFlag				= MsgBox.IsShow();
					IsPopup_RewardFlag			= UiMain.Get_IsShowing(eUI.Popup_Reward);
					IsLevelUpFlag				= UiMain.Get_IsShowing(eUI.LevelUp);
					IsSocialPopupFlag			= UiMain.Get_IsShowing(eUI.SocialPopup);
					IsInfo_RecipeFlag			= UiMain.Get_IsShowing(eUI.Info_Recipe);
					IsPopup_BigChanceFlag		= UiMain.Get_IsShowing(eUI.Popup_BigChance);
					IsPopup_DailyEventFlag		= UiMain.Get_IsShowing(eUI.DailyEvent_UI);
					IsPopup_RoseRewardFlag		= UiMain.Get_IsShowing(eUI.RoseReward);
					
					if(!IsMsgBoxFlag
					&& !IsPopup_RewardFlag
					&& !IsLevelUpFlag
					&& !IsSocialPopupFlag
					&& !IsInfo_RecipeFlag
					&& !IsPopup_BigChanceFlag
					&& !IsPopup_DailyEventFlag
					&& !IsPopup_RoseRewardFlag)
					{	
						Process();
					}
				}
				DelayCount		= 0;
			}
			DelayCount++;
		}
	}

	static void Process()
	{
		// Handles only the head entry per call, so at most one popup opens per check; each listed
		// case removes the head after its UI call, and every cast relies on the entry's type
		// matching the subclass its AddMsg overload built.
		if(Util.IsLoging) Util.Log("Process : m_MsgDataList[0].m_Type " + m_MsgDataList[0].m_Type);
		switch(m_MsgDataList[0].m_Type)
		{
			case eMsgType.CommonMsg_byString:
			{
				//	MagBox
				MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_String);
				//	리스트에서 제거
				m_MsgDataList.RemoveAt(0);
			}
			break;
			
			case eMsgType.CommonMsg_byStringCode:
			{
				//	MsgBox
				MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_StringCode);
				//	리스트에서 제거
				m_MsgDataList.RemoveAt(0);
			}
			break;

			case eMsgType.CommonMsgYesNo_byStringCode:
			{
				// Only this case forwards the entry's m_isfacebook mark, writing it to the static
				// MsgBox flag before the popup opens; other cases leave that flag as it was.
				MsgBox.m_isfacebook		= ((MsgCommonMsgData)m_MsgDataList[0]).m_isfacebook;
				//	MagBox
				MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_StringCode,
								   ((MsgCommonMsgData)m_MsgDataList[0]).m_Style,
									((MsgCommonMsgData)m_MsgDataList[0]).m_fOnCloseCallBack);
				//	리스트에서 제거
				m_MsgDataList.RemoveAt(0);
			}
			break;

			case eMsgType.CommonMsgYesNo_byString:
			{
				//	MagBox
				MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_String,
								   ((MsgCommonMsgData)m_MsgDataList[0]).m_Style,
									((MsgCommonMsgData)m_MsgDataList[0]).m_fOnCloseCallBack);
				//	리스트에서 제거
				m_MsgDataList.RemoveAt(0);
			}
			break;				
			
			case eMsgType.CommonMsgClose_byString:
			{
				//	MagBox
				MsgBox.AddMsgPopup(((MsgCommonMsgData)m_MsgDataList[0]).m_CommonMsg_String,
								   ((MsgCommonMsgData)m_MsgDataList[0]).m_Style,
									((MsgCommonMsgData)m_MsgDataList[0]).m_fOnCloseCallBack);
				//	리스트에서 제거
				m_MsgDataList.RemoveAt(0);
			}
			break;

			case eMsgType.RewardMsg:
			{
				UiMain.Show_PopUp_Reward(((MsgRewardMsgData)m_MsgDataList[0]).m_RewardMsg_Type,
										 ((MsgRewardMsgData)m_MsgDataList[0]).m_RewardMsg_Value,
										 ((MsgRewardMsgData)m_MsgDataList[0]).m_RewardMsg_Is_Receive_Inven);
				m_MsgDataList.RemoveAt(0);
			}
			break;
			
			case eMsgType.LevelUp:
			{
				// These three logs run without the Util.IsLoging check used everywhere else in
				// this class.
				Util.Log("Process : m_Level :  " + ((MsgLevelUpData)m_MsgDataList[0]).m_Level);
				Util.Log("Process : m_BonusCandy :  " + ((MsgLevelUpData)m_MsgDataList[0]).m_BonusCandy);
				Util.Log("Process : m_BonusMepa :  " + ((MsgLevelUpData)m_MsgDataList[0]).m_BonusMepa);

				// Shows and refreshes the level-up UI before fetching it by eUI.LevelUp and
				// casting to C_ui_lvUpPopup, whose Open then receives the queued level and
				// bonuses.
				UiMain.Show(eUI.LevelUp, true);
				UiMain.Refresh(eUI.LevelUp);
				C_ui_lvUpPopup _C_ui_lvUpPopup = (C_ui_lvUpPopup)UiMain.Get(eUI.LevelUp);
				_C_ui_lvUpPopup.Open(((MsgLevelUpData)m_MsgDataList[0]).m_Level,
									 ((MsgLevelUpData)m_MsgDataList[0]).m_BonusCandy,
									 ((MsgLevelUpData)m_MsgDataList[0]).m_BonusMepa);
				m_MsgDataList.RemoveAt(0);
			}
			break;

			case eMsgType.CoopFinishPopup:
			{
				// Same show, refresh and cast sequence as the level-up case, on the social popup,
				// filled by __Show_CoopFinishPopup with the queued friend key, ID, coin and exp.
				UiMain.Show(eUI.SocialPopup, true);
				UiMain.Refresh(eUI.SocialPopup);
				C_ui_socialPopup _C_ui_socialPopup = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);
				_C_ui_socialPopup.__Show_CoopFinishPopup(((MsgCoopFinishPopupData)m_MsgDataList[0]).m_Friend_UserKey,
														 ((MsgCoopFinishPopupData)m_MsgDataList[0]).m_szID,
														 ((MsgCoopFinishPopupData)m_MsgDataList[0]).m_GetCoin,
														 ((MsgCoopFinishPopupData)m_MsgDataList[0]).m_GetExp);
				m_MsgDataList.RemoveAt(0);
			}
			break;

			case eMsgType.CoopRejectPopup:
			{
				UiMain.Show(eUI.SocialPopup, true);
				UiMain.Refresh(eUI.SocialPopup);
				C_ui_socialPopup _C_ui_socialPopup = (C_ui_socialPopup)UiMain.Get(eUI.SocialPopup);
				// Title and body come from the common string table by fixed codes; the body is a
				// format string whose first placeholder receives the queued ID.
				string _szTitle = csvLoader.m_string_common.GetName(70000165);
				_C_ui_socialPopup.SetText_Title(_szTitle);
				string szMiddle = csvLoader.m_string_common.GetName(70000022);
				string szMiddle_Real = string.Format(szMiddle, ((MsgCoopRejectPopupData)m_MsgDataList[0]).m_szID);
				_C_ui_socialPopup.SetText_Middle(szMiddle_Real);
				_C_ui_socialPopup.Show_FriendPhoto(true, ((MsgCoopRejectPopupData)m_MsgDataList[0]).m_Friend_UserKey);
				// All three state backgrounds, indices 0 to 2, are hidden for this popup.
				_C_ui_socialPopup.Show_StateBack(0, false);
				_C_ui_socialPopup.Show_StateBack(1, false);
				_C_ui_socialPopup.Show_StateBack(2, false);
				m_MsgDataList.RemoveAt(0);
			}
			break;
			
			case eMsgType.RecipInfoPopup:
			{
				// Opens with the recipe data, chef ID and cook index captured when the entry was
				// queued.
				UiMain.Show_PopUp_Info_Recipe_Pass(((MsgReceipeInfoMsgData)m_MsgDataList[0]).m_pRecipeData,
													((MsgReceipeInfoMsgData)m_MsgDataList[0]).m_Chef_ID,
													((MsgReceipeInfoMsgData)m_MsgDataList[0]).m_cook_Index);
				m_MsgDataList.RemoveAt(0);
			}
			break;

			case eMsgType.BigChancePopup:
			{
				UiMain.Show_PopUp_BigChance(((MsgBigChancePopupData)m_MsgDataList[0]).m_IsTable);
				m_MsgDataList.RemoveAt(0);
			}
			break;

			case eMsgType.RewardRosPopup:
			{
				UiMain.OpenRoseReward(((MsgRewardRosePopupData)m_MsgDataList[0]).m_Ranking,
										((MsgRewardRosePopupData)m_MsgDataList[0]).m_RoseCount);
				m_MsgDataList.RemoveAt(0);
			}
			break;
		}
	}

	//	해당 타입의 메시지가 있는가 검색
	public static bool IsExist(eMsgType _Type)
	{
		// Scans from head to tail and returns true at the first entry of the given type, including
		// a head Process has not yet shown; an empty queue or no match returns false.
		if(m_MsgDataList.Count == 0)
		{
			return false;
		}

		//	해당 타입의 메시지가 있는가 검색
		foreach(MsgData _Msg in m_MsgDataList)
		{
			if(_Msg.m_Type == _Type)
			{
				return true;
			}
		}

		return false;
	}
}
