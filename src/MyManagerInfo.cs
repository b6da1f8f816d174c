/*
 * Holds one manager's state in private fields behind paired getters and setters: which manager it
 * is, the middle-settlement and harvest times, the coin and exp accumulated at middle settlement,
 * and a client start time. No setter validates or derives anything, so values stay exactly as
 * callers store them. The constructor zeroes every time and sum, sets the manager ID to 10000000
 * and marks the record unused.
 */
using UnityEngine;

public class MyManagerInfo {

	private int		m_Manager_ID;							// 어떤 매니저
	private long 	m_timeManagerMiddleTime;				// 매니저중간정산시간
	private long 	m_timeManagerHarvestTime;				// 매니저 수확시간
	private int 	m_iMiddleSumCoin;						// 매니저 중간정산 누적코인
	private int 	m_iMiddleSumExp;						// 매니저 중간정산 누적Exp
	private long	m_timeClientStartTime;					// 클라이언트가 실행된 시작 시간
	
	/// <summary>
	/// Unlike the other fields, m_IsUse is public with no accessor, and it stays false until a
	/// caller sets it.
	/// </summary>
	public bool		m_IsUse;

	// 생성자
	public MyManagerInfo()
	{
		m_timeManagerMiddleTime = 0;							// 매니저중간정산시간
		m_iMiddleSumCoin = 0;									// 매니저 중간정산 누적코인
		m_iMiddleSumExp = 0;									// 매니저 중간정산 누적Exp
		m_timeManagerHarvestTime = 0;							// 매니저 수확시간
		m_Manager_ID = 10000000;								// 어떤 매니저
		m_timeClientStartTime = 0;								// 클라이언트가 실행된 시작 시간
		m_IsUse = false;
	}

	// 속성 접근자
	public void SettimeManagerMiddleTime( long _timeManagerMiddleTime )
	{
		m_timeManagerMiddleTime = _timeManagerMiddleTime;
	}

	public long GettimeManagerMiddleTime()
	{
		return m_timeManagerMiddleTime;
	}

	public void SetMiddleSumCoin( int _iMiddleSumCoin )
	{
		m_iMiddleSumCoin = _iMiddleSumCoin;
	}
	public int GetMiddleSumCoin()
	{
		return m_iMiddleSumCoin;
	}

	public void SetMiddleSumExp( int _iMiddleSumExp )
	{
		m_iMiddleSumExp = _iMiddleSumExp;
	}
	public int GetMiddleSumExp()
	{
		return m_iMiddleSumExp;
	}

	public void SettimeManagerHarvestTime( long _timeManagerHarvestTime )
	{
		m_timeManagerHarvestTime = _timeManagerHarvestTime;
	}

	public long GettimeManagerHarvestTime()
	{
		return m_timeManagerHarvestTime;
	}


	public void SetManager_ID( int _iManager_ID )
	{
		m_Manager_ID = _iManager_ID;
	}
	public int GetManager_ID()
	{
		return m_Manager_ID;
	}

	public void SettimeClientStartTime( long _timeClientStartTime )
	{
		m_timeClientStartTime = _timeClientStartTime;
	}
	public long GettimeClientStartTime()
	{
		return m_timeClientStartTime;
	}
}
