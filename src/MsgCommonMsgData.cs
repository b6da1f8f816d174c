/*
 * Message payload for a common popup, identified either by a string code or by literal text, with
 * a popup style and a close callback.
 */
using UnityEngine;

public class MsgCommonMsgData : MsgData
{
	public int  				m_CommonMsg_StringCode;
	public string 				m_CommonMsg_String;
	public ePopupStyle			m_Style;
	public PopupInfo.OnCloseCallBack m_fOnCloseCallBack;
	public bool m_isfacebook;

	public MsgCommonMsgData()
	{
		// No setter here touches m_isfacebook, so callers assign it directly.
		m_isfacebook = false;
	}

	/// <summary>
	/// The single-argument overloads set only the code or the text, leaving the style and callback
	/// as they were.
	/// </summary>
	public void SetCommomMsg( int _CommonMsg_StringCode )
	{
		m_CommonMsg_StringCode = _CommonMsg_StringCode;
	}

	public void SetCommomMsg( string _CommonMsg_String )
	{
		m_CommonMsg_String = _CommonMsg_String;
	}

	public void SetCommomMsg( int _CommonMsg_StringCode, ePopupStyle _Style, PopupInfo.OnCloseCallBack _fOnCloseCallBack )
	{
		m_CommonMsg_StringCode = _CommonMsg_StringCode;
		m_Style = _Style;
		m_fOnCloseCallBack = _fOnCloseCallBack;
		
		// Only this overload logs, and only when Util.IsLoging is set.
		if( Util.IsLoging )
		{
			Util.Log( "SetCommomMsg()" );	
		}
	}

	public void SetCommomMsg( string _CommonMsg_String, ePopupStyle _Style, PopupInfo.OnCloseCallBack _fOnCloseCallBack )
	{
		m_CommonMsg_String = _CommonMsg_String;
		m_Style = _Style;
		m_fOnCloseCallBack = _fOnCloseCallBack;
	}
}
