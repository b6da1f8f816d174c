/*
 * Holds four resource totals in public static fields; Set_Connect_Event overwrites all four at
 * once, and any code may read them.
 */
using UnityEngine;

//계정 연동시에 VillageInfo(건물) 셋팅이 다 끝난 후,
public static class Connect_EventMgr
{
	public static int m_TotalCoin = 0;
	public static int m_TotalCandy, m_TotalPowder, m_TotalHeartPoint;

	public static void Set_Connect_Event(int _TotalCoin, int _TotalCandy, int _TotalPowder, int _TotalHeartPoint)
	{
		m_TotalCoin = _TotalCoin;
		m_TotalCandy = _TotalCandy;
		m_TotalPowder = _TotalPowder;
		m_TotalHeartPoint = _TotalHeartPoint;
	}
}
