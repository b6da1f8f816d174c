/*
 * NetworkBox records a sent protocol, a received protocol and the send time, and reports whether
 * that send has waited too long. NetworkCheckingMgr holds a static list of such boxes and a health
 * flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class NetworkBox
{
	public int SendPtcl;
	public int RecevPtcl;
	public float SendTime;

	public NetworkBox(){
		
	}

	public bool Checking( float InsertTime )
	{
		// Example: SendTime 2 and InsertTime 11 are 9 apart, so Checking returns true.
		if ( InsertTime - SendTime >= 9f )
		{
			return true;
		}
		return false;
	}
}

public static class NetworkCheckingMgr
{
	static public List<NetworkBox> m_NetworkBoxList = new List<NetworkBox>();	
	static public bool m_IsNetworkHealth = true;
	static public float m_Tick = 0f;
	static public float m_TempTick = 0f;
	
	static public void Init()
	{
	}
	
	static public void Reset()
	{
	}
	
	static public void Add( int SendPtcl )
	{
	}


	static public void SetSendInfo( int ptcl )
	{
	}
	
	static public void SetReceveInfo( int ptcl )
	{
	}
	
	static public void Update()
	{
	}
}
