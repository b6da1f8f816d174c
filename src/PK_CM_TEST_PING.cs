/*
 * Sends protocol 193 with a single ping type byte and no user index.
 */
using UnityEngine;

public class PK_CM_TEST_PING : PACKET
{
	public byte byPingType;
	
	public PK_CM_TEST_PING()
	{
		ptcl = 193;	// Ping Test
	}
	
	public override void Send()
	{
		Initialize_REQ();
		
		SetData(ref byPingType);
		
		Release_REQ(ref NetMgr.m_pServer);
	}
}
