/// <summary>
/// Income of the hired manager NPC. From the last harvest on, the manager earns Harvest_Get_Coin
/// and Harvest_Get_Exp every Count_Time seconds, for at most Harvest_Time seconds (manager_attribute).
/// Every few seconds the earned sums are worked out again and, when they have grown, reported with
/// PK_CM_MANAGER_MIDDLE_CALC; the reply stores them in Global.m_MyManagerInfo, where
/// C_ui_underBtMgr shows them and harvests them.
/// </summary>
public static class ManagerEventMgr
{
	static bool		m_IsUse			= true;
	static float	m_CheckTime		= 0.0f;
	static float	m_CheckTime_Max	= 5.0f;

	/// <summary>
	/// Offline play: nothing is reported from here on.
	/// </summary>
	public static void Clear()
	{
		m_IsUse		= false;
		m_CheckTime	= 0.0f;
	}

	public static void Update( float _delta )
	{
		if( m_IsUse == false )								return;
		if( Global.__IsOnlineMode == false )				return;
		if( GameStateMgr.State != eGameState.Playing )		return;
		if( Global.Get_IsMyHouse() == false )				return;

		m_CheckTime += _delta;
		if( m_CheckTime < m_CheckTime_Max )
			return;
		m_CheckTime = 0.0f;

		int _Coin, _Exp;
		if( Get_Earned( Global.GetCurrentTime(), out _Coin, out _Exp ) == false )
			return;

		// Only a grown sum is reported; the reply makes it the stored one.
		if( _Coin <= Global.m_MyManagerInfo.GetMiddleSumCoin() && _Exp <= Global.m_MyManagerInfo.GetMiddleSumExp() )
			return;

		PK_CM_MANAGER_MIDDLE_CALC pk = new PK_CM_MANAGER_MIDDLE_CALC();
		pk.timeManagerMiddleTime	= Global.GetCurrentTime();
		pk.iMiddleSumCoin			= _Coin;
		pk.iMiddleSumExp			= _Exp;
		pk.Send();
		pk = null;
	}

	/// <summary>
	/// Coin and exp earned since the last harvest, as of _Now (server seconds). False when the
	/// manager earns nothing.
	/// </summary>
	static bool Get_Earned( long _Now, out int _Coin, out int _Exp )
	{
		_Coin = 0;
		_Exp = 0;

		D_manager_attribute._Data _Attr = csvLoader.m_manager_attribute.GetData( Global.m_MyManagerInfo.GetManager_ID() );
		if( _Attr == null || _Attr.Count_Time <= 0 )
			return false;

		long _Elapsed = _Now - Global.m_MyManagerInfo.GettimeManagerHarvestTime();
		if( _Elapsed < 0 )
			_Elapsed = 0;
		if( _Attr.Harvest_Time > 0 && _Elapsed > _Attr.Harvest_Time )
			_Elapsed = _Attr.Harvest_Time;

		int _Count = (int)( _Elapsed / _Attr.Count_Time );
		_Coin	= _Count * _Attr.Harvest_Get_Coin;
		_Exp	= _Count * _Attr.Harvest_Get_Exp;
		return true;
	}
}
