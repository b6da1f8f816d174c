/// <summary>
/// Pages of the whole-server ranking of the type RankingInfo.mCurType (rose, exp or social
/// point), six entries a page, pages counted from 1. The replies in C_PK_RANKING.cs set the page
/// and fill the rows of the rank window; a page that comes back empty leaves the current one.
/// </summary>
public static class RankingMgr
{
	static byte		m_Page = 1;

	static C_ui_rank Get_UI()
	{
		return UiMain.Get( eUI.Rank ) as C_ui_rank;
	}

	/// <summary>
	/// First page, and the player's own rank (for roses it follows the page reply).
	/// </summary>
	public static void InitRanking()
	{
		m_Page = 1;
		C_ui_rank _ui = Get_UI();
		if( _ui != null )
			_ui.Clear();

		Send_Load( 1 );

		switch( RankingInfo.mCurType )
		{
		case RankingInfo.eType.Exp:
			{
				PK_CM_LOAD_MY_EXP_RANK pk = new PK_CM_LOAD_MY_EXP_RANK();
				pk.Send();
			}
			break;
		case RankingInfo.eType.SP:
			{
				PK_CM_LOAD_MY_SOCIALPOINT_RANK pk = new PK_CM_LOAD_MY_SOCIALPOINT_RANK();
				pk.Send();
			}
			break;
		}
	}

	public static void NextRanking()
	{
		if( m_Page == byte.MaxValue )
			return;
		Send_Load( (byte)( m_Page + 1 ) );
	}

	public static void PrevRanking()
	{
		if( m_Page <= 1 )
			return;
		Send_Load( (byte)( m_Page - 1 ) );
	}

	/// <summary>
	/// A page has arrived: it becomes the current one and the rows are emptied for its entries.
	/// </summary>
	public static void SetRankingPage( byte _Page )
	{
		m_Page = _Page;
		C_ui_rank _ui = Get_UI();
		if( _ui != null )
			_ui.Clear();
	}

	/// <summary>
	/// One row of the window; _Index is the slot 0..5 on the page, _Ranking the place.
	/// </summary>
	public static void SetRanking( int _Index, int _Ranking, int _UserKey, string _NickName, int _Value )
	{
		C_ui_rank _ui = Get_UI();
		if( _ui != null )
			_ui.Setting( _Index, _UserKey, _Ranking, _NickName, _Value );
	}

	static void Send_Load( byte _Page )
	{
		switch( RankingInfo.mCurType )
		{
		case RankingInfo.eType.Rose:
			{
				PK_CM_LOAD_ROSE_RANKING pk = new PK_CM_LOAD_ROSE_RANKING();
				pk.byPage = _Page;
				pk.Send();
			}
			break;
		case RankingInfo.eType.Exp:
			{
				PK_CM_LOAD_EXP_RANKING pk = new PK_CM_LOAD_EXP_RANKING();
				pk.byPage = _Page;
				pk.Send();
			}
			break;
		case RankingInfo.eType.SP:
			{
				PK_CM_LOAD_SOCIALPOINT_RANKING pk = new PK_CM_LOAD_SOCIALPOINT_RANKING();
				pk.byPage = _Page;
				pk.Send();
			}
			break;
		}
	}
}
