/// <summary>
/// Rose tab of the guestbook: the notes left with the roses given to the house being viewed,
/// five a page, pages counted from 1. Read only; PK_MC_LOAD_GUESTBOOK sets the page shown.
/// </summary>
public static class RoseFriendGuestBookMgr
{
	public static byte	m_RoseFriendGuestBookgPage = 1;

	public static void InitRoseFriendGuestBook()
	{
		m_RoseFriendGuestBookgPage = 1;
		Send_Load( 1 );
	}

	public static void NextPage()
	{
		if( m_RoseFriendGuestBookgPage == byte.MaxValue )
			return;
		Send_Load( (byte)( m_RoseFriendGuestBookgPage + 1 ) );
	}

	public static void PrevPage()
	{
		if( m_RoseFriendGuestBookgPage <= 1 )
			return;
		Send_Load( (byte)( m_RoseFriendGuestBookgPage - 1 ) );
	}

	static void Send_Load( byte _Page )
	{
		PK_CM_LOAD_GUESTBOOK pk = new PK_CM_LOAD_GUESTBOOK();
		pk.iView_UserKey = Global.Get_VisitedUserKey();
		pk.byPage = _Page;
		pk.byRoseFlag = 1;
		pk.Send();
		pk = null;
	}
}
