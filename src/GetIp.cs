using System;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Turns a host name into the dotted address string the connect calls take.
/// </summary>
public static class GetIp
{
	/// <summary>
	/// The first IPv4 address of the host (else its first address); an empty string when the name
	/// does not resolve, so the connect that follows fails the usual way.
	/// </summary>
	public static string ByDomain(string _Domain)
	{
		try
		{
			IPAddress[] _List = Dns.GetHostAddresses(_Domain);
			foreach (IPAddress _Addr in _List)
			{
				if (_Addr.AddressFamily == AddressFamily.InterNetwork)
					return _Addr.ToString();
			}
			if (_List.Length > 0)
				return _List[0].ToString();
		}
		catch (Exception e)
		{
			Util.Log("GetIp.ByDomain(" + _Domain + ") fail : " + e.Message);
		}
		return string.Empty;
	}
}
