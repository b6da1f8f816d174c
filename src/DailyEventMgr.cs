/*
 * Holds the daily check-in state received from the server in static fields. SetDailyEvent stores
 * it, the daily-event UI reads it, and SetMyReward applies it and then clears everything through
 * Init.
 */
using UnityEngine;

public static class DailyEventMgr
{
	public static byte			m_byDailyEventCount;	// 보상을 받지 않은 날짜 수
	public static byte			m_byDailyConect_Count;	// 일간 이벤트 달성 count

	// get reward
	public static int			m_iGetCoin;
	public static int			m_iGetCandy;
	public static int			m_iGetPowder;
	public static int			m_iItemID;

	// my reward
	public static int			m_iTotalCoin;
	public static int			m_iTotalCandy;
	public static int			m_iTotalPowder;

	public static void Init()
	{
		m_byDailyEventCount			= 0;
		m_byDailyConect_Count		= 0;
		m_iGetCoin					= 0;
		m_iGetCandy					= 0;
		m_iGetPowder				= 0;
		m_iItemID					= 0;
		m_iTotalCoin				= 0;
		m_iTotalCandy				= 0;
		m_iTotalPowder				= 0;
	}

	public static void SetDailyEvent( byte _dailyConnectCount, int _getCoin, int _getCandy, int _getPowder, int _ItemID, int _totalCoin, int _totalCandy, int _totalPowder )
	{
		m_byDailyConect_Count			= _dailyConnectCount;
		m_iGetCoin						= _getCoin;
		m_iGetCandy						= _getCandy;
		m_iGetPowder					= _getPowder;
		m_iItemID						= _ItemID;
		m_iTotalCoin					= _totalCoin;
		m_iTotalCandy					= _totalCandy;
		m_iTotalPowder					= _totalPowder;
	}
	/// <summary>
	/// Sets totals rather than adding amounts, and only for currencies with a positive amount; the
	/// item ID is not applied here. Init then zeroes every field, including the connect count.
	/// </summary>
	public static void SetMyReward()
	{
		if( m_iGetCoin > 0 )
		{
			Global.m_MyInfo.SetCoin( m_iTotalCoin );
		}
		if( m_iGetCandy > 0 )
		{
			Global.m_MyInfo.SetCandy( m_iTotalCandy );
		}
		if( m_iGetPowder > 0 )
		{
			Global.m_MyInfo.SetPowderPoint( m_iTotalPowder );
		}
		Init();
	}
}
