/*
	초대 메세지 선택
*/
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Popup for choosing an invite message to send to a friend. In a second mode it instead shows one
/// fixed message and runs a callback supplied by the caller.
/// </summary>
public class C_ui_textBoxPopup : UiBase {
	public override void Initialize(eUI _ui) {
		base.Initialize (_ui);

		// Slots 0 and 1 match eLB._data and eLB._Desc_Msg, which the rest of the class uses to
		// reach these two labels.
		m_textList [0] = Util.FindChild (m_pGO, "ui_textBoxPopup_txt_data").GetComponent<UILabel>();
		m_textList [1] = Util.FindChild (m_pGO, "ui_textBoxPopup_txt_event").GetComponent<UILabel>();


		m_GO_Left	= Util.FindChild (m_pGO, "ui_textBoxPopup_bt_left");
		m_GO_Right	= Util.FindChild (m_pGO, "ui_textBoxPopup_bt_right");


		Initialize_text (m_pGO, "ui_textBoxPopup_txt_cancel",	70000236);	//취소
		Initialize_text (m_pGO, "ui_textBoxPopup_txt_ok",		70000235);	//확인


		Initialize_text (m_pGO, "ui_textBoxPopup_txt_title",	70000681);	//메시지 박스

		m_textList [0].text = string.Empty;


		_cMsgSet _SetData = null;

		
		//1
		_SetData		= new _cMsgSet(73000052, 195);
		m_MsgSet.Add( _SetData);
		
		//2
		_SetData		= new _cMsgSet(73000053, 194);
		m_MsgSet.Add(_SetData);

		//3
		_SetData		= new _cMsgSet(73000054, 193);
		m_MsgSet.Add(_SetData);

		//4
		_SetData		= new _cMsgSet(73000055, 192);
		m_MsgSet.Add(_SetData);




		// Caches the entry count (4 here) for the wrap-around in the arrow handlers, so adding
		// entries above lengthens the cycle without other changes.
		m_MsgMax		=m_MsgSet.Count;
		m_CurrentMsg	=0;
	}
	//======================================================
	public override void Show() {
		base.Show();
		// Guests are hidden and camera scroll and zoom are turned off while the popup is up. Hide
		// undoes all three, so the two methods must change together.
		GuestMgr.Hide_All();

		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);
	}
	//======================================================
	public override void Hide() {
		base.Hide();
		GuestMgr.Show_All_By_Zoom();

		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);
	}


	//======================================================
	private void	Refresh_Msg() {
		// m_CurrentMsg must stay within 0..m_MsgMax-1. The arrow handlers keep it there by
		// wrapping.
		string _str = csvLoader.m_string_common.GetName(m_MsgSet[m_CurrentMsg].m_ST_Code);	//%1님과 함께 도시를 꾸밀 도우미를 찾고 있어요

		// Any {0} placeholder in the looked-up text is filled with the player's own nickname, not
		// the friend's.
		_str = string.Format(_str, Global.m_MyNickName);

		m_textList[(int)eLB._data].text = _str;
	}


	//======================================================
	public void	Open_by_Invite(string _KT_Ukey, string _nick)	{
		// Kept for the OK handler, which sends the invite to this key.
		m_Friend_KT_Ukey		= _KT_Ukey;
		m_Friend_Nick			= _nick;


		// m_CurrentMsg is not reset here, so reopening shows the message that was selected last.
		Refresh_Msg();

		

		m_textList[(int)eLB._Desc_Msg].text = csvLoader.m_string_common.GetName(70000568);	//초대 메시지 선택

		// Clearing the flag sends the OK button down the invite branch.
		m_Is_Open_by_ComeBack	=false;



		//링 선택
		ObjLoader.Show_UI(m_GO_Left,  true);
		ObjLoader.Show_UI(m_GO_Right, true);
	}
	//-------------------------------------------------------------------
	public void	Open_by_ComeBack(string _nick, _CallBack _Func) {
		m_Friend_Nick		=_nick;
		// The callback is held until OK runs it or cancel drops it.
		m_Func				=_Func;

		
		//돌아오세요! 보고 싶을 거에요!
		m_textList[(int)eLB._data].text = csvLoader.m_string_common.GetName(70000570);
		
		//%1 도우미
		m_textList[(int)eLB._Desc_Msg].text = csvLoader.m_string_common.GetName(70000569);

		
		m_Is_Open_by_ComeBack =true;

		
		
		//링 미선택
		ObjLoader.Show_UI(m_GO_Left,  false);
		ObjLoader.Show_UI(m_GO_Right, false);
	}

	//======================================================
	public void ui_textBoxPopup_bt_cancel ()	{
		// With the callback dropped, a later OK in comeback mode does nothing until
		// Open_by_ComeBack supplies a new one.
		m_Func	=null;

		Hide();
	}
	//-------------------------------------------------------------------
	public void ui_textBoxPopup_bt_ok ()	{
		if (Util.IsLoging)	Util.Log("ui_textBoxPopup_bt_ok()");

		// The branch follows the mode set by whichever Open_ method ran last.
		if ( m_Is_Open_by_ComeBack)	{
			if ( m_Func != null)	{
				m_Func.Invoke();
				// Cleared after the call, so the callback runs at most once per opening.
				m_Func	=null;
			}
		}
		else	{
			// The second code of the chosen entry goes out as the log key, e.g. "195" when the
			// first entry is selected.
			string	_Log_Key		=m_MsgSet[m_CurrentMsg].m_KT_Code.ToString();

			//카카오 초대
			PhonePlugin.KakaoSendInviteMessage( OnKakaoSendMessageFunc, m_Friend_KT_Ukey, _Log_Key, Global.m_MyNickName, string.Empty);
		}
		
		// The popup hides as soon as the send starts. The result comes back later through
		// OnKakaoSendMessageFunc.
		Hide();
	}

	//-------------------------------------------------------------------
	private void OnKakaoSendMessageFunc(bool bRet, int nError) {
		Util.Log ("OnKakaoSendMessageFunc result =" + bRet + "error:" + nError);


		//친구 신청 카카오 메세지 전송 처리
		C_ui_social _Ui = (C_ui_social)UiMain.Get(eUI.SocialWindow);

		if ( _Ui.SelectIndex == eTaps.AddFriend)	{
			Tap_AddFriend _Win = (Tap_AddFriend)_Ui.GetTap(eTaps.AddFriend);

			_Win.GetInviteTab().OnKakaoSendMessageFunc(bRet, nError);
		}
	}



	//======================================================
	public void ui_textBoxPopup_bt_left ()	{
		m_CurrentMsg --;
		
		// Wraps around: stepping left from 0 lands on m_MsgMax-1, which is 3 with four entries.
		if ( m_CurrentMsg < 0)	m_CurrentMsg =m_MsgMax -1;
		
		Refresh_Msg();
	}
	//-------------------------------------------------------------------
	public void ui_textBoxPopup_bt_right ()	{
		m_CurrentMsg ++;
		
		// Wraps around: stepping right from 3 lands back on 0.
		if ( m_CurrentMsg >= m_MsgMax)	m_CurrentMsg =0;
		
		Refresh_Msg();
	}




	public class _cMsgSet	{
		public int	m_ST_Code=0;	//st_common.neo : ex)73000052, 친구 맺었어?
		public int	m_KT_Code=0;	//팝업에 보여줄 문구,카톡에 전송할 응답 문구	ex)195, 친구맺었어?
		
		public _cMsgSet(int _ST_Code, int _KT_Code)		{
			m_ST_Code		=_ST_Code;
			m_KT_Code		=_KT_Code;
		}
	};//class _cMsgSet
	
	/// <summary>
	/// Indices into m_textList. Max sets the array length, so a new label needs a value added
	/// before Max.
	/// </summary>
	public enum eLB	: int	{
		_data	=0,
		_Desc_Msg,

		Max,
	};




	private int	m_MsgMax, m_CurrentMsg;


	private List<_cMsgSet>	m_MsgSet	= new List<_cMsgSet>();
	private _CallBack		m_Func;

	private string			m_Friend_Nick		=string.Empty;
	private string			m_Friend_KT_Ukey	=string.Empty;


	private UILabel[]		m_textList		= new UILabel[(int)eLB.Max];
	private GameObject		m_GO_Left,  m_GO_Right;
	/// <summary>
	/// True while comeback mode is active. It is set by both Open_ methods.
	/// </summary>
	private bool			m_Is_Open_by_ComeBack =false;
}
