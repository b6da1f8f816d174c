using UnityEngine;

/// <summary>
/// The write box itself: title label, text input and ok / cancel buttons on the ui_writeBox prefab.
/// </summary>
public class WriteBoxMono : MonoBehaviour
{
	public delegate void OnClose(bool bRet, string strMsg);

	public bool m_IsShowing = false;

	UILabel m_LB_Title = null;
	UIInput m_Input = null;
	OnClose m_OnClose = null;

	public void Initialize()
	{
		m_LB_Title = Util.FindChild(gameObject, "ui_writeBox_txt_title").GetComponent<UILabel>();
		m_Input = Util.FindChild(gameObject, "ui_writeBox_input").GetComponent<UIInput>();
		Button("ui_writeBox_bt_ok");
		Button("ui_writeBox_bt_cancel");
	}

	// A button sends its tap to the handler of the same name here.
	void Button(string _Name)
	{
		UIButtonMessage _Msg = Util.FindChild(gameObject, _Name).GetComponent<UIButtonMessage>();
		if (_Msg != null)
		{
			_Msg.target = gameObject;
			_Msg.functionName = _Name;
		}
	}

	public void Open(string _Title, OnClose _OnClose, int _MaxLength)
	{
		m_OnClose = _OnClose;
		m_LB_Title.text = _Title;
		m_Input.maxChars = _MaxLength;
		m_Input.text = string.Empty;

		m_IsShowing = true;
		ObjLoader.SetLayer_UI_PopUp(gameObject);
	}

	public void Close()
	{
		m_IsShowing = false;
		m_OnClose = null;
		ObjLoader.SetLayer_Not_Render(gameObject);
	}

	void ui_writeBox_bt_ok()
	{
		Answer(true, m_Input.text);
	}

	void ui_writeBox_bt_cancel()
	{
		Answer(false, string.Empty);
	}

	// The box is closed before the callback runs, so the callback may open it again.
	void Answer(bool _Ret, string _Msg)
	{
		OnClose _Func = m_OnClose;
		Close();

		if (_Func != null)
		{
			_Func(_Ret, _Msg);
		}
	}
}
