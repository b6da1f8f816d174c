// The bare name ePopupStyle used across the game is this nested enum.
global using static PopupInfo;

/// <summary>
/// One message-box popup waiting in MsgBox's queue: its text, its buttons and the callback that
/// gets the answer.
/// </summary>
public class PopupInfo
{
	public delegate void OnCloseCallBack(bool _IsOk);

	// Where the text came from.
	public enum ePopupType
	{
		StringCode,
		String,
	}

	// Buttons asked for by the caller.
	public enum ePopupStyle
	{
		YesNo,
		Close,
	}

	// Buttons the popup shows: a plain popup has Ok only.
	public enum ePopupButtonType
	{
		Ok,
		YesNo,
		Close,
	}

	// The button a tap came from.
	public enum eButtonClip
	{
		Ok,
		Yes,
		No,
		Close,
	}

	public ePopupType		m_Type;
	public int				m_StringCode;
	public string			m_Text;
	public ePopupButtonType	m_ButtonType;
	public OnCloseCallBack	m_OnCloseCallBack;
	public bool				m_isfacebook;

	public PopupInfo(ePopupType _Type, int _StringCode, string _Text, ePopupButtonType _ButtonType, OnCloseCallBack _OnCloseCallBack)
	{
		m_Type = _Type;
		m_StringCode = _StringCode;
		m_Text = _Text;
		m_ButtonType = _ButtonType;
		m_OnCloseCallBack = _OnCloseCallBack;
	}
}
