// Stand-in for eeatPlugin, a CPA/CPI ad-tracking plugin: it records each call and reports nowhere.
using System.Collections.Generic;

public static class eeatPlugin
{
	/// <summary>
	/// Every call, in order, as "Name arg,arg".
	/// </summary>
	public static List<string> m_Calls = new List<string>();

	public static void ADINIT()
	{
		m_Calls.Add("ADINIT");
	}

	public static void CPA(string _campaign, string _action, string _user, string _price, string _key)
	{
		m_Calls.Add("CPA " + string.Join(",", _campaign, _action, _user, _price, _key));
	}

	public static void CPI(string _code, string _appName, string _appTitle, string _user, string _key)
	{
		m_Calls.Add("CPI " + string.Join(",", _code, _appName, _appTitle, _user, _key));
	}
}
