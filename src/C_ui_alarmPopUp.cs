/*
 * Shows queued notice texts one at a time in a label, playing the popup animation for each.
 * Reserve either builds the text from a push type and a nickname or takes it as given, then adds
 * it to the queue. Process is fed frame time and shows at most one entry every m_Time_Max seconds,
 * and only while the animation is idle. Initialize must run first, because it caches the animation
 * and the label.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ui_alarmPopUp : UiBase
{
	Animation m_pAni;
	float m_Time = 0f;
	UILabel m_pContents;

	Queue<string> m_Q_Codes = new Queue<string>();

	float	m_Time_Max	= 3.0f;

	public override void Initialize( eUI _ui )
	{
		base.Initialize( _ui );

		m_pAni = m_pGO.animation;
		m_pContents = GameObject.Find( "ui_alarmPopUp_txt_data" ).GetComponent<UILabel>();
		m_pContents.text = string.Empty;
	}

	public override void Just_Show( bool _IsShow )
	{
		IsShowing = _IsShow;

		if ( _IsShow == true )
			ObjLoader.SetLayer_UI_PopUp( m_pGO );
		else
			ObjLoader.SetLayer_Not_Render( m_pGO );
	}

	public void Reserve( ePushType _Type, string _strNick )
	{
		bool isMyHouse = Global.Get_IsMyHouse();

		byte	code = 0;
		switch ( _Type )
		{
		case ePushType.Max_Client:
		case ePushType.S_Coop_Reward:
		case ePushType.S_Mepa_Request:
		case ePushType.S_New_Gift:
		case ePushType.S_New_Msg:
		case ePushType.S_Add_Me:
			code = (byte)_Type;
			break;

		// Push types outside the listed cases are dropped and never reach the queue.
		default: return;
		}

		string str = string.Empty;
		D_string_notice._Data	pData = csvLoader.m_string_notice.GetData( code );
		if ( isMyHouse == true )	str = pData.InGame_Message_Me;
		else						str = pData.InGame_Message_Other;
		str = string.Format( str, _strNick );

		Reserve( str );
	}

	public void Reserve( string _str )
	{
		// An empty queue sets the timer to the full delay, so the next Process call shows this
		// entry at once instead of waiting 3 seconds.
		if ( m_Q_Codes.Count == 0 )
			m_Time = m_Time_Max;

		m_Q_Codes.Enqueue( _str );
	}

	public override void Process( float _deltaTime )
	{
		if ( m_Q_Codes.Count <= 0 ) return;
		m_Time += _deltaTime;
		if ( m_Time < m_Time_Max ) return;
		// The timer resets even when the animation is still playing, so a blocked entry waits
		// another full interval before it is tried again.
		m_Time = 0f;

		if ( m_pAni.isPlaying == false )
		{
			string str = m_Q_Codes.Dequeue();
			PopUp_Real( str );
		}
	}

	public void Clear()
	{
		m_Q_Codes.Clear();
		m_pAni.Stop();
	}

	public void PopUp_Real( string _str )
	{
		m_pAni.Play( "ui_alarmPopUp" );
		m_pContents.text = _str;
	}
}
