using System;

/// <summary>
/// Connect-time event: login_event_popup_attribute gives, per day of the month, up to three hour
/// windows (start hour, length in hours, 99 = unused), each with a reward type and value. Entering
/// the game inside a window asks the server for that reward with PK_CM_CONNECT_EVENT_UP (the flag
/// is the window, 1..3), once per window and day. The same windows light the snow on the globe
/// (BG_EtcMgr).
/// </summary>
public static class LoginEventMgr
{
	static int		m_LastSent = 0;			// yyyymmdd * 10 + window of the last request

	public static void CheckingLoginEvent()
	{
		if( Global.Get_IsMyHouse() == false )
			return;

		DateTime _Now = DateTime.Now;
		D_login_event_popup_attribute._Data _Data = csvLoader.m_login_event_popup_attribute.GetData( _Now.Day );
		if( _Data == null )
			return;

		byte _Flag = 0;
		byte _Type = 0;
		int _Value = 0;
		if( IsIn( _Data.Start_Time_01, _Data.End_Time_01, _Now.Hour ) )		{ _Flag = 1; _Type = _Data.Type_01; _Value = _Data.Value_01; }
		else if( IsIn( _Data.Start_Time_02, _Data.End_Time_02, _Now.Hour ) )	{ _Flag = 2; _Type = _Data.Type_02; _Value = _Data.Value_02; }
		else if( IsIn( _Data.Start_Time_03, _Data.End_Time_03, _Now.Hour ) )	{ _Flag = 3; _Type = _Data.Type_03; _Value = _Data.Value_03; }
		if( _Flag == 0 )
			return;

		int _Key = ( _Now.Year * 10000 + _Now.Month * 100 + _Now.Day ) * 10 + _Flag;
		if( _Key == m_LastSent )
			return;
		m_LastSent = _Key;

		if( Util.IsLoging )
			Util.Log( "LoginEventMgr ] window " + _Flag + " type " + _Type + " value " + _Value );
		PacketSendMgr.Send_PK_CM_CONNECT_EVENT_UP( _Flag, _Type, _Value );
	}

	/// <summary>
	/// Both ends count: start 20 with length 2 covers hours 20, 21 and 22.
	/// </summary>
	static bool IsIn( byte _Start, byte _Length, int _Hour )
	{
		if( _Start == 99 )
			return false;
		return _Start <= _Hour && _Hour <= _Start + _Length;
	}
}
