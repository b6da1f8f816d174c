// Stand-in for ADCAdManager, the AdColony sample ad manager: no ad network, so the ad is never shown and its callback never runs.
using System;

public static class ADCAdManager
{
	/// <summary>
	/// The callback of the last ad asked for, run when the ad has been watched. Nothing here runs it; a test
	/// may call it to act as a watched ad.
	/// </summary>
	public static Action m_Callback;

	public static void SetCallback(Action _onWatched)
	{
		m_Callback = _onWatched;
	}
}
