// Stand-in for UnityAdsHelper, the Unity Ads sample helper: no ad network, so no ad is shown and no reward follows.
using System.Collections.Generic;

public static class UnityAdsHelper
{
	/// <summary>
	/// The zones asked for, in order (null: the default zone).
	/// </summary>
	public static List<string> m_Requests = new List<string>();

	public static void ShowAd(string _zoneId, bool _handleFinish)
	{
		m_Requests.Add(_zoneId);
	}
}
