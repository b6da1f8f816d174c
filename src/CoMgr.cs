/// <summary>
/// Coop chances of the player: how many coop requests are left (current) out of the most that can
/// be held (max), and the server time at which they are refilled to the max. The counts come from
/// PK_MC_LOAD_STORE_BASE at loading and from the level-up, coop purchase and gift replies; more
/// chances are bought with the item_ab_attribute packs (PK_CM_SEND_BUY_COOP).
/// The friend bar and the visit bar show "current/max" and the time left to the refill.
/// </summary>
public static class CoMgr
{
	static int		m_Cur		= 0;
	static int		m_Max		= 0;
	static long		m_ReFillTime = 0;			// server time of the next refill, 0 = none
	static float	m_RemainTime = 0.0f;		// seconds left to m_ReFillTime
	static float	m_DisplayTime = 0.0f;

	public static void initialize( int _Cur, int _Max, long _ReFillTime )
	{
		m_Cur			= _Cur;
		m_Max			= _Max;
		m_ReFillTime	= _ReFillTime;
		m_RemainTime	= ( _ReFillTime > 0 ) ? (float)( _ReFillTime - Global.GetCurrentTime() ) : 0.0f;
		m_DisplayTime	= 0.0f;

		__Log( "initialize" );
		Refresh_UI();
	}

	public static void __Log( string _str )
	{
		if( Util.IsLoging == false )
			return;
		Util.Log( "CoMgr ] " + _str + "\n cur/max = " + m_Cur + "/" + m_Max
			+ "\n m_ReFillTime = " + m_ReFillTime + "\n m_RemainTime = " + m_RemainTime );
	}

	public static int get_Current()
	{
		return m_Cur;
	}

	public static bool isEmpty()
	{
		return m_Cur <= 0;
	}

	public static bool isFull()
	{
		return m_Cur >= m_Max;
	}

	/// <summary>
	/// "current/max", e.g. "2/5".
	/// </summary>
	public static string get_State_for_DP()
	{
		return m_Cur + "/" + m_Max;
	}

	public static void level_up( int _Cur, int _Max )
	{
		m_Cur = _Cur;
		m_Max = _Max;
		Refresh_UI();
	}

	/// <summary>
	/// New current count after a coop pack was bought (_IsBuy) or received as a gift.
	/// </summary>
	public static void Receive_Buy( int _Cur, bool _IsBuy )
	{
		m_Cur = _Cur;
		__Log( _IsBuy ? "Receive_Buy" : "Receive_Gift" );
		Refresh_UI();
	}

	/// <summary>
	/// _ItemID is a row of item_ab_attribute; the reply is PK_MC_SEND_BUY_COOP.
	/// </summary>
	public static void Send_Buy( int _ItemID )
	{
		PK_CM_SEND_BUY_COOP pk = new PK_CM_SEND_BUY_COOP();
		pk.iCoopItemID = _ItemID;
		pk.Send();
		pk = null;
	}

	/// <summary>
	/// The frame timer stood still for _Diff seconds while the application was paused.
	/// </summary>
	public static void refresh_Time( float _Diff )
	{
		if( m_ReFillTime > 0 )
			m_RemainTime -= _Diff;
	}

	public static void process( float _Delta )
	{
		if( m_ReFillTime > 0 )
		{
			m_RemainTime -= _Delta;
			if( m_RemainTime <= 0.0f )
			{
				// Refill time reached: the chances are back to the max.
				m_ReFillTime	= 0;
				m_RemainTime	= 0.0f;
				if( m_Cur < m_Max )
					m_Cur = m_Max;
				__Log( "refill" );
				Refresh_UI();
				return;
			}
		}

		// The labels are redrawn once a second.
		m_DisplayTime += _Delta;
		if( m_DisplayTime < 1.0f )
			return;
		m_DisplayTime = 0.0f;
		Refresh_UI();
	}

	static string get_Time_for_DP()
	{
		if( m_ReFillTime <= 0 || isFull() )
			return string.Empty;
		return Global.Get_RemainTimeString_ByPercent( m_RemainTime, false );
	}

	static void Refresh_UI()
	{
		if( UiMain.Get_IsShowing( eUI.FriendList ) )
		{
			C_ui_friend _Friend = UiMain.Get( eUI.FriendList ) as C_ui_friend;
			_Friend.Refresh_Coop_Opportunity( get_State_for_DP(), get_Time_for_DP() );
		}
		if( UiMain.Get_IsShowing( eUI.UserInfo1 ) )
		{
			C_ui_userInfo1 _Info = UiMain.Get( eUI.UserInfo1 ) as C_ui_userInfo1;
			_Info.Refresh_Coop_Opportunity( get_State_for_DP(), get_Time_for_DP() );
		}
	}
}
