using UnityEngine;

/// <summary>
/// Server-run buff event (sale, bonus harvest, extra hearts ...): Global.m_EventType, m_EventRate
/// and the time left, m_EventRemainTime (seconds), come from PK_MC_ONCE_BUFFSYSTEM at loading and
/// PK_EVENT_BUFFSYSTEM pushes. The time left runs down here with the frames; once it is below
/// zero the event is over. The main button bar shows the time and the sale marks.
/// </summary>
public static class EventBuffSystem
{
	public static void Update()
	{
		if( Global.m_EventType == 0 )
			return;

		Global.m_EventRemainTime -= Time.deltaTime;
		if( Global.m_EventRemainTime >= 0.0f )
			return;

		if( Util.IsLoging )
			Util.Log( "EventBuffSystem ] event " + Global.m_EventType + " is over" );
		Global.m_EventType = 0;
		Global.m_EventRate = 0;
		UiMain.ShoprenewalAnsUpdate();
	}
}
