/// <summary>
/// Mystery letter (random friend suggestion) on the main button bar. In the player's own house,
/// from level 7, the letter state is asked for once a login (PK_CM_CHECK_MYSTERY_LETTER). A letter waiting
/// to be read (state LOCK, with the time it came) shows the mail effect on the letter button. Once
/// read (the load reply brings another state) the next letter is due m_Interval seconds after the
/// last one; it is shown with PK_CM_SHOW_MYSTERY_LETTER, whose reply unlocks it.
/// m_IsShowIcon / m_IsShowTime: the effect is to be shown as soon as the button bar is up.
/// </summary>
public static class UnkownLetterEventMgr
{
	public static bool	m_IsShowIcon	= false;
	public static bool	m_IsShowTime	= false;

	static long			m_Interval		= 3 * 3600;	// seconds from one letter to the next
	static bool			m_IsChecked		= false;	// check request sent
	static bool			m_IsStart		= false;	// check reply received
	static bool			m_IsLock		= false;	// waiting for the next letter
	static bool			m_IsSending		= false;	// show request sent, reply not yet in
	static NetServer	m_Session		= null;		// the connection (login) the state above belongs to

	static bool IsWaitingLetter()
	{
		Recommand_Friend_Info _Info = Global.m_MyInfo.m_Recommand_Friend_Info;
		return _Info.m_byMysteryLetterState == (byte)eMysteryLetterState.LOCK && _Info.m_i64LastMysteryLetterTime > 0;
	}

	/// <summary>
	/// Reply to the check: the state and the time of the last letter are in m_Recommand_Friend_Info.
	/// </summary>
	public static void Start()
	{
		m_IsStart	= true;
		m_IsSending	= false;
		CheckingIconState();
	}

	/// <summary>
	/// A letter waiting shows the effect; a read one removes it and the next letter is waited for.
	/// </summary>
	public static void CheckingIconState()
	{
		if( IsWaitingLetter() )
		{
			m_IsLock		= false;
			m_IsShowIcon	= true;
			m_IsShowTime	= true;
			return;
		}

		m_IsLock		= true;
		m_IsShowIcon	= false;
		m_IsShowTime	= false;
		C_ui_mainBt0 _ui = (C_ui_mainBt0)UiMain.Get( eUI.MainBt0 );
		if( _ui != null )
			_ui.Release();
	}

	/// <summary>
	/// Reply to the show request: the new letter is there.
	/// </summary>
	public static void UnLock()
	{
		m_IsLock	= false;
		m_IsSending	= false;
	}

	/// <summary>
	/// The mail effect object is being removed with the button bar; an unread letter brings it back
	/// when the bar is shown again.
	/// </summary>
	public static void EndEffenct()
	{
		if( IsWaitingLetter() )
		{
			m_IsShowIcon = true;
			m_IsShowTime = true;
		}
	}

	public static void Update()
	{
		if( Global.__IsOnlineMode == false )				return;
		if( GameStateMgr.State != eGameState.Playing )		return;
		if( Global.Get_IsMyHouse() == false )				return;

		// A new login asks again.
		if( m_Session != NetMgr.m_pServer )
		{
			m_Session	= NetMgr.m_pServer;
			m_IsChecked	= m_IsStart = m_IsLock = m_IsSending = false;
		}

		if( m_IsStart == false )
		{
			if( m_IsChecked == false && Global.m_MyInfo.GetLevel() >= 7 )
			{
				m_IsChecked = true;
				PacketSendMgr.Send_PK_CM_CHECK_MYSTERY_LETTER();
			}
			return;
		}

		if( m_IsShowIcon && UiMain.Get_IsShowing( eUI.MainBt0 ) )
		{
			m_IsShowIcon = false;
			m_IsShowTime = false;
			C_ui_mainBt0 _ui = (C_ui_mainBt0)UiMain.Get( eUI.MainBt0 );
			_ui.Start_Alarm_Mail();
		}

		if( m_IsLock && m_IsSending == false
			&& Global.GetCurrentTime() >= Global.m_MyInfo.m_Recommand_Friend_Info.m_i64LastMysteryLetterTime + m_Interval )
		{
			m_IsSending = true;
			PacketSendMgr.Send_PK_CM_SHOW_MYSTERY_LETTER();
		}
	}
}
