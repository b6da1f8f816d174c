/// <summary>
/// Pages of the ranking among the player's friends, of the type RankingInfo.mCurType; six
/// entries a page, pages counted from 1. Same rows as RankingMgr, in the friend tab of the rank
/// window. The friend rose reply fills its rows through RankingMgr.SetRanking.
/// </summary>
public static class RankingMgr_Friend
{
	static byte		m_Page = 1;

	public static void InitRanking()
	{
		m_Page = 1;
		C_ui_rank _ui = UiMain.Get( eUI.Rank ) as C_ui_rank;
		if( _ui != null )
			_ui.Clear();

		Send_Load( 1 );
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

	public static void SetRankingPage( byte _Page )
	{
		m_Page = _Page;
		C_ui_rank _ui = UiMain.Get( eUI.Rank ) as C_ui_rank;
		if( _ui != null )
			_ui.Clear();
	}

	public static void SetRanking( int _Index, int _Ranking, int _UserKey, string _NickName, int _Value )
	{
		RankingMgr.SetRanking( _Index, _Ranking, _UserKey, _NickName, _Value );
	}

	static void Send_Load( byte _Page )
	{
		switch( RankingInfo.mCurType )
		{
		case RankingInfo.eType.Rose:
			{
				PK_CM_LOAD_FRIEND_ROSERANK pk = new PK_CM_LOAD_FRIEND_ROSERANK();
				pk.byPageNum = _Page;
				pk.Send();
			}
			break;
		case RankingInfo.eType.Exp:
			{
				PK_CM_LOAD_FRIEND_EXPRANK pk = new PK_CM_LOAD_FRIEND_EXPRANK();
				pk.byPageNum = _Page;
				pk.Send();
			}
			break;
		case RankingInfo.eType.SP:
			{
				PK_CM_LOAD_FRIEND_SOCIALPOINT_RANK pk = new PK_CM_LOAD_FRIEND_SOCIALPOINT_RANK();
				pk.byPageNum = _Page;
				pk.Send();
			}
			break;
		}
	}
}
