/// <summary>
/// Guestbook of the house being viewed (own or visited), five entries a page, pages counted
/// from 1. PK_MC_LOAD_GUESTBOOK fills the window and the keys of the rows shown, which a delete
/// sends back. m_DelReload marks the reload after a delete: an empty page then steps back one.
/// </summary>
public static class GuestBookMgr
{
	public static bool	m_DelReload = false;

	static byte			m_Page = 1;
	static int[]		m_Keys = new int[5];

	public static void InitGuestBook()
	{
		m_DelReload = false;
		m_Page = 1;
		Clear();
		Send_Load( 1 );
	}

	/// <summary>
	/// Forgets the keys of the rows shown.
	/// </summary>
	public static void Clear()
	{
		for( int i = 0; i < m_Keys.Length; ++i )
		{
			m_Keys[i] = 0;
		}
	}

	public static void SetGuestBook( byte _Page )
	{
		m_Page = _Page;
	}

	public static void SetGuestBook_Key( int _Index, int _Key )
	{
		m_Keys[_Index] = _Key;
	}

	public static void NextPage()
	{
		if( m_Page == byte.MaxValue )
			return;
		Send_Load( (byte)( m_Page + 1 ) );
	}

	public static void PrevPage()
	{
		if( m_Page <= 1 )
			return;
		Send_Load( (byte)( m_Page - 1 ) );
	}

	/// <summary>
	/// After a new entry: the newest entries are on the first page.
	/// </summary>
	public static void ReloadPage()
	{
		Send_Load( 1 );
	}

	/// <summary>
	/// After a delete the current page is loaded again.
	/// </summary>
	public static void DelReloadPage()
	{
		m_DelReload = true;
		Send_Load( m_Page );
	}

	/// <summary>
	/// Deletes the entry shown in row _Index (only the owner's guestbook shows delete buttons).
	/// </summary>
	public static void Del( int _Index )
	{
		if( _Index < 0 || _Index >= m_Keys.Length || m_Keys[_Index] == 0 )
			return;

		PK_CM_DELETE_GUESTBOOK pk = new PK_CM_DELETE_GUESTBOOK();
		pk.iGuestBox_Key = m_Keys[_Index];
		pk.byConfirmFlag = 0;
		pk.Send();
		pk = null;
	}

	/// <summary>
	/// Writes a new entry into the guestbook of the house being viewed.
	/// </summary>
	public static void WriteMessage( string _Msg )
	{
		if( string.IsNullOrEmpty( _Msg ) )
			return;

		PK_CM_SEND_GUESTBOOK pk = new PK_CM_SEND_GUESTBOOK();
		pk.iFriend_UserKey = Global.Get_VisitedUserKey();
		pk.bySendType = 0;
		pk.szMessage = _Msg;
		pk.Send();
		pk = null;
	}

	static void Send_Load( byte _Page )
	{
		PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();
		pk.iView_UserKey = Global.Get_VisitedUserKey();
		pk.byPage = _Page;
		pk.byRoseFlag = 0;
		pk.Send();
		pk = null;
	}
}
