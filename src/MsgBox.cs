using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Message-box service. Popups wait in a queue and are shown one at a time, the head of the queue,
/// in one popup object under uiCamera: the text in its label and the buttons its style asks for.
/// A tap on a button closes the head, hands the answer to its callback and shows the next one.
/// </summary>
public static class MsgBox
{
	const string m_PrefabPath = "UI_data/0_prefab/1_common/";
	const string m_PrefabName = "ui_msgBox";

	// Fixed messages of string_common.
	const int STR_NOT_ENOUGH_CANDY		= 70000950;	// candy short, go to the shop?
	const int STR_NOT_ENOUGH_COIN		= 70000951;	// coins short, go to the shop?
	const int STR_NOT_ENOUGH_HEART		= 70000952;	// hearts short
	const int STR_NOT_ENOUGH_MEPA		= 70000953;	// powder short, start with candy?
	const int STR_NOT_ENOUGH_MATERIAL	= 70000954;	// materials short
	const int STR_FAIL					= 70000955;	// failed ({0}/{1})

	/// <summary>
	/// Set just before AddMsgPopup for a message that came from a Facebook action; the next popup
	/// added takes it (showing the Facebook mark) and it is cleared.
	/// </summary>
	public static bool m_isfacebook = false;

	static List<PopupInfo> m_List = new List<PopupInfo>();

	static GameObject m_GO = null;
	static UILabel m_LB_Text = null;
	static GameObject m_GO_Ok = null;
	static GameObject m_GO_Yes = null;
	static GameObject m_GO_No = null;
	static GameObject m_GO_Close = null;
	static GameObject m_GO_Facebook = null;

	/// <summary>
	/// Called when a scene starts: the popup object of the last scene is gone with it, so the queue
	/// is dropped and the object is made again on the next popup.
	/// </summary>
	public static void initialize()
	{
		m_List.Clear();
		m_isfacebook = false;
		m_GO = null;
	}

	#region Popup : queued behind the popups already waiting
	public static void Popup(int _StringCode)
	{
		Add(new PopupInfo(PopupInfo.ePopupType.StringCode, _StringCode, null, PopupInfo.ePopupButtonType.Ok, null), false);
	}

	public static void Popup(string _Text)
	{
		Add(new PopupInfo(PopupInfo.ePopupType.String, 0, _Text, PopupInfo.ePopupButtonType.Ok, null), false);
	}

	public static void Popup(int _StringCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack _OnCloseCallBack)
	{
		Add(new PopupInfo(PopupInfo.ePopupType.StringCode, _StringCode, null, ButtonTypeOf(_Style), _OnCloseCallBack), false);
	}

	public static void Popup(string _Text, ePopupStyle _Style, PopupInfo.OnCloseCallBack _OnCloseCallBack)
	{
		Add(new PopupInfo(PopupInfo.ePopupType.String, 0, _Text, ButtonTypeOf(_Style), _OnCloseCallBack), false);
	}

	/// <summary>
	/// Generic failure of a reply: protocol number and result code.
	/// </summary>
	public static void Popup_FAIL(int _ptcl, byte _Result)
	{
		Popup(string.Format(Text(STR_FAIL, "Failed ({0}/{1})"), _ptcl, _Result));
	}

	/// <summary>
	/// Yes opens the candy page of the shop. A shortfall above 0 is shown under the text.
	/// </summary>
	public static void Popup_NotEnough_Candy(int _Lack)
	{
		Popup(Text(STR_NOT_ENOUGH_CANDY, "Not enough candy. Go to the shop?") + Lack(FIcon._CandyIcon(), _Lack),
			ePopupStyle.YesNo, UiMain.MoveToShop_Candy);
	}

	public static void Popup_NotEnough_Coin(int _Lack)
	{
		Popup(Text(STR_NOT_ENOUGH_COIN, "Not enough coins. Go to the shop?") + Lack(FIcon._CoinIcon(), _Lack),
			ePopupStyle.YesNo, UiMain.MoveToShop_Coin);
	}

	public static void Popup_NotEnough_Heart(int _Lack)
	{
		Popup(Text(STR_NOT_ENOUGH_HEART, "Not enough hearts.") + Lack(FIcon._HeartPoint(), _Lack));
	}

	/// <summary>
	/// Not enough powder: offers to start with _NeedCandy candy instead; the answer goes to the
	/// caller's callback.
	/// </summary>
	public static void Popup_NotEnough_Mepa(short _NeedCandy, PopupInfo.OnCloseCallBack _OnCloseCallBack)
	{
		Popup(Text(STR_NOT_ENOUGH_MEPA, "Not enough powder. Start with candy?") + Lack(FIcon._CandyIcon(), _NeedCandy),
			ePopupStyle.YesNo, _OnCloseCallBack);
	}

	public static void Popup_Not_Enough_Material()
	{
		Popup(Text(STR_NOT_ENOUGH_MATERIAL, "Not enough materials."));
	}
	#endregion

	#region AddMsgPopup : shown at once, in front of the popup on screen (MsgMgr)
	public static void AddMsgPopup(int _StringCode)
	{
		Add(new PopupInfo(PopupInfo.ePopupType.StringCode, _StringCode, null, PopupInfo.ePopupButtonType.Ok, null), true);
	}

	public static void AddMsgPopup(string _Text)
	{
		Add(new PopupInfo(PopupInfo.ePopupType.String, 0, _Text, PopupInfo.ePopupButtonType.Ok, null), true);
	}

	public static void AddMsgPopup(int _StringCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack _OnCloseCallBack)
	{
		Add(new PopupInfo(PopupInfo.ePopupType.StringCode, _StringCode, null, ButtonTypeOf(_Style), _OnCloseCallBack), true);
	}

	public static void AddMsgPopup(string _Text, ePopupStyle _Style, PopupInfo.OnCloseCallBack _OnCloseCallBack)
	{
		Add(new PopupInfo(PopupInfo.ePopupType.String, 0, _Text, ButtonTypeOf(_Style), _OnCloseCallBack), true);
	}
	#endregion

	/// <summary>
	/// Closes the popup on screen as if answered _IsOk (the back key answers false), then shows
	/// the next one.
	/// </summary>
	public static void Close(bool _IsOk)
	{
		if (m_List.Count == 0)
		{
			return;
		}

		PopupInfo _Info = m_List[0];
		m_List.RemoveAt(0);
		Refresh();

		// The callback runs after the popup is gone, so it may open a new one.
		if (_Info.m_OnCloseCallBack != null)
		{
			_Info.m_OnCloseCallBack(_IsOk);
		}
	}

	/// <summary>
	/// Drops every popup, on screen and waiting, without calling their callbacks.
	/// </summary>
	public static void Close_All()
	{
		m_List.Clear();
		Refresh();
	}

	public static int GetCount()
	{
		return m_List.Count;
	}

	public static bool IsShow()
	{
		return m_List.Count > 0;
	}

	#region Internal
	static PopupInfo.ePopupButtonType ButtonTypeOf(ePopupStyle _Style)
	{
		return _Style == ePopupStyle.YesNo ? PopupInfo.ePopupButtonType.YesNo : PopupInfo.ePopupButtonType.Close;
	}

	static void Add(PopupInfo _Info, bool _AtOnce)
	{
		_Info.m_isfacebook = m_isfacebook;
		m_isfacebook = false;

		if (_AtOnce)
		{
			m_List.Insert(0, _Info);
		}
		else
		{
			m_List.Add(_Info);
		}

		if (Util.IsLoging) Util.Log("MsgBox Add : " + TextOf(_Info) + " / " + _Info.m_ButtonType + " / count " + m_List.Count);

		Refresh();
	}

	/// <summary>
	/// Shows the head of the queue, or hides the popup when the queue is empty.
	/// </summary>
	static void Refresh()
	{
		if (m_List.Count == 0)
		{
			if (m_GO)
			{
				ObjLoader.SetLayer_Not_Render(m_GO);
			}
			return;
		}

		if (!m_GO)
		{
			Create();
		}

		PopupInfo _Info = m_List[0];

		ObjLoader.SetLayer_UI_PopUp(m_GO);
		m_LB_Text.text = TextOf(_Info);

		if (_Info.m_ButtonType != PopupInfo.ePopupButtonType.Ok)		ObjLoader.SetLayer_Not_Render(m_GO_Ok);
		if (_Info.m_ButtonType != PopupInfo.ePopupButtonType.YesNo)	ObjLoader.SetLayer_Not_Render(m_GO_Yes);
		if (_Info.m_ButtonType != PopupInfo.ePopupButtonType.YesNo)	ObjLoader.SetLayer_Not_Render(m_GO_No);
		if (_Info.m_ButtonType != PopupInfo.ePopupButtonType.Close)	ObjLoader.SetLayer_Not_Render(m_GO_Close);
		if (_Info.m_isfacebook == false)								ObjLoader.SetLayer_Not_Render(m_GO_Facebook);
	}

	static void Create()
	{
		GameObject _Parent = GameObject.Find("uiCamera");
		m_GO = ObjLoader.Create(m_PrefabPath, m_PrefabName, _Parent != null ? _Parent.transform : null, false);
		m_GO.AddComponent<MsgBoxMono>();

		m_LB_Text		= Util.FindChild(m_GO, "ui_msgBox_txt_data").GetComponent<UILabel>();
		m_GO_Ok			= Button("ui_msgBox_bt_ok");
		m_GO_Yes		= Button("ui_msgBox_bt_yes");
		m_GO_No			= Button("ui_msgBox_bt_no");
		m_GO_Close		= Button("ui_msgBox_bt_close");
		m_GO_Facebook	= Util.FindChild(m_GO, "ui_msgBox_img_facebook");
	}

	// A button sends its tap to the handler of the same name on the popup root.
	static GameObject Button(string _Name)
	{
		GameObject _GO = Util.FindChild(m_GO, _Name);
		UIButtonMessage _Msg = _GO.GetComponent<UIButtonMessage>();
		if (_Msg != null)
		{
			_Msg.target = m_GO;
			_Msg.functionName = _Name;
		}
		return _GO;
	}

	static string TextOf(PopupInfo _Info)
	{
		if (_Info.m_Type == PopupInfo.ePopupType.String)
		{
			return _Info.m_Text;
		}
		return Text(_Info.m_StringCode, _Info.m_StringCode.ToString());
	}

	// Common string _StringCode, or _Default while the tables are not loaded or lack it.
	static string Text(int _StringCode, string _Default)
	{
		string _Str = null;
		if (csvLoader.m_string_common != null)
		{
			_Str = csvLoader.m_string_common.GetName(_StringCode);
		}
		return _Str ?? _Default;
	}

	static string Lack(string _Icon, int _Lack)
	{
		return _Lack > 0 ? "\n" + _Icon + _Lack : string.Empty;
	}

	static void OnButton(PopupInfo.eButtonClip _Button)
	{
		Close(_Button != PopupInfo.eButtonClip.No);
	}
	#endregion

	/// <summary>
	/// Sits on the popup root and receives its button taps.
	/// </summary>
	public class MsgBoxMono : MonoBehaviour
	{
		void ui_msgBox_bt_ok()		{ OnButton(PopupInfo.eButtonClip.Ok); }
		void ui_msgBox_bt_yes()		{ OnButton(PopupInfo.eButtonClip.Yes); }
		void ui_msgBox_bt_no()		{ OnButton(PopupInfo.eButtonClip.No); }
		void ui_msgBox_bt_close()	{ OnButton(PopupInfo.eButtonClip.Close); }
	}
}
