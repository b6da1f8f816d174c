using System.Collections.Generic;

/// <summary>
/// Hearts carried by guests (HG). In the own house they are the hearts friends left: the server
/// lists them (PK_CM_LOAD_HEART_FROM_FRIEND) and they are reserved, at most one per normal guest.
/// In a friend's house they are the hearts still to give today: 3 a day per friend (or the event's
/// number). Reserved hearts go onto guests that stand free (Adjust_Reservation), again every few
/// seconds as guests come; a tap sends the request (HG.Click), the reply ends the heart
/// (Receive_Get / Receive_Give) or drops it (Remove).
/// </summary>
public static class HGMgr
{
	class Reservation
	{
		public int			m_UKey;			// heart key (own house) or npc key (friend's house)
		public int			m_FriendUKey;
		public HG.eState	m_State;
	}

	static List<HG>				m_List = null;
	static List<Reservation>	m_Reserve = null;
	static int					m_NpcKeySequence = 1;

	static float				m_CheckTime = 0.0f;
	static float				m_CheckTime_Max = 5.0f;

	public static void Initialize()
	{
		Release();
		m_List = new List<HG>();
		m_Reserve = new List<Reservation>();
		m_NpcKeySequence = 1;
		m_CheckTime = 0.0f;
	}

	public static void Release()
	{
		if( m_List != null )
		{
			foreach( HG pHG in m_List )
			{
				pHG.Release();
			}
			m_List.Clear();
		}
		m_List = null;
		m_Reserve = null;
	}

	/// <summary>
	/// Own house: asks for the hearts friends left, _Page from 1.
	/// </summary>
	public static void Send_Load( byte _Page )
	{
		PK_CM_LOAD_HEART_FROM_FRIEND pk = new PK_CM_LOAD_HEART_FROM_FRIEND();
		pk.Send( _Page );
		pk = null;
	}

	/// <summary>
	/// Hearts reserved so far, on a guest or still waiting for one.
	/// </summary>
	public static int GetCount_Reservation()
	{
		if( m_List == null )
			return 0;
		return m_List.Count + m_Reserve.Count;
	}

	public static void Reserve( int _UKey, int _FriendUKey, HG.eState _State )
	{
		if( m_List == null || Get( _UKey ) != null || m_Reserve.Exists( r => r.m_UKey == _UKey ) )
			return;

		Reservation _New = new Reservation();
		_New.m_UKey			= _UKey;
		_New.m_FriendUKey	= _FriendUKey;
		_New.m_State		= _State;
		m_Reserve.Add( _New );
	}

	/// <summary>
	/// Puts waiting hearts onto guests that stand free, as many as there are such guests.
	/// </summary>
	public static void Adjust_Reservation()
	{
		if( m_List == null )
			return;

		while( m_Reserve.Count > 0 )
		{
			Guest _pGuest = GuestMgr.Get_NowPlaying();
			if( _pGuest == null )
				break;

			Reservation _Res = m_Reserve[0];
			m_Reserve.RemoveAt( 0 );

			HG _New = new HG();
			_New.Initialize( _Res.m_UKey, _Res.m_FriendUKey, _Res.m_State, _pGuest );
			m_List.Add( _New );
		}
	}

	/// <summary>
	/// Friend's house: the hearts the player may still give this friend today.
	/// </summary>
	public static void Add_InFriendHouse()
	{
		if( m_List == null )
			return;

		int _Max = ( Global.m_EventType == 40 ) ? Global.Max_Event_Count_Of_Giving_Heart : 3;
		int _Count = _Max - Global.m_VisitUser.HeartCount;
		for( int i = 0; i < _Count; ++i )
		{
			Reserve( m_NpcKeySequence++, Global.m_VisitUser.UKey, HG.eState.give_heart );
		}
		Adjust_Reservation();
	}

	static HG Get( int _UKey )
	{
		if( m_List == null )
			return null;
		return m_List.Find( h => h.m_UKey == _UKey );
	}

	/// <summary>
	/// The server refused the heart: it is dropped.
	/// </summary>
	public static void Remove( int _UKey )
	{
		if( m_List == null )
			return;

		HG pHG = Get( _UKey );
		if( pHG != null )
		{
			pHG.Release();
			m_List.Remove( pHG );
		}
		m_Reserve.RemoveAll( r => r.m_UKey == _UKey );
	}

	/// <summary>
	/// The guest sits down: its heart waits for another guest.
	/// </summary>
	public static void Remove( Guest _pGuest )
	{
		if( m_List == null )
			return;

		HG pHG = m_List.Find( h => h.m_Guest == _pGuest );
		if( pHG == null || pHG.m_State == HG.eState.finish )
			return;

		Reservation _Res = new Reservation();
		_Res.m_UKey			= pHG.m_UKey;
		_Res.m_FriendUKey	= pHG.m_FriendUKey;
		_Res.m_State		= pHG.m_State;
		m_Reserve.Add( _Res );

		pHG.Release();
		m_List.Remove( pHG );
	}

	/// <summary>
	/// Ends the heart _UKey, also one that went back to waiting while the reply was on its way.
	/// </summary>
	static bool Receive( int _UKey, int _DiffHeart )
	{
		if( m_List == null )
			return false;

		HG pHG = Get( _UKey );
		if( pHG != null )
			pHG.Receive( _DiffHeart );
		return m_Reserve.RemoveAll( r => r.m_UKey == _UKey ) > 0 || pHG != null;
	}

	/// <summary>
	/// A heart a friend left was collected; _DiffHeart is the heart point gain.
	/// </summary>
	public static void Receive_Get( int _HeartKey, int _DiffHeart )
	{
		if( Receive( _HeartKey, _DiffHeart ) )
			Global.m_MyInfo.ReceiveHeartCount++;
	}

	/// <summary>
	/// A heart was given to the friend whose house this is.
	/// </summary>
	public static void Receive_Give( int _NpcKey, int _DiffHeart )
	{
		if( Receive( _NpcKey, _DiffHeart ) )
			Global.m_VisitUser.HeartCount++;
	}

	public static void Update( float _delta )
	{
		if( m_List == null )
			return;

		m_CheckTime += _delta;
		if( m_CheckTime >= m_CheckTime_Max )
		{
			m_CheckTime = 0.0f;
			Adjust_Reservation();
		}

		for( int i = 0; i < m_List.Count; i++ )
		{
			HG pHG = m_List[i];
			if( pHG.m_State == HG.eState.finish )
			{
				pHG.Release();
				m_List.RemoveAt( i );
				i--;
				continue;
			}
			pHG.Update( _delta );
		}
	}

	public static void ShowAll( bool _Is )
	{
		if( m_List == null )
			return;

		foreach( HG pHG in m_List )
		{
			pHG.Show( _Is );
		}
	}
}
