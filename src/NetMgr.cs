/*
 * Holds one process-wide NetServer in static fields and manages its lifetime. Connect and
 * ConnectGameServer first close any current server, then build and open a new one. DisConnect
 * closes it and clears the keep-alive flag. Process is the polling entry point: each call hands at
 * most one received packet to PacketProcess.execute. Two separate flags track the link:
 * m_eConnectState for Connect, and KeepAliveEventor.IsOn for the game server. All static fields,
 * including the packet lock table, are set only by the instance constructor, so one NetMgr must
 * exist before they are used.
 */
using System;

using System.Net.Sockets;

using System.Threading;

using System.Collections.Generic;// List


public partial class NetMgr
{

	/// <summary>
	/// One flag per index 0 to 432; all three accessors ignore indexes of 433 or more.
	/// </summary>
	public static bool[] m_PacketLock;

	public static NetServer m_pServer;
	public static eSortOfServer m_CurrentSort;
	/// <summary>
	/// Set to connecting only when Connect or Connect_Test fully succeeds; any failure and
	/// DisConnect put it back to disconnect.
	/// </summary>
	private static eConncectState m_eConnectState;

	public NetMgr()
	{
		NetMgr.m_CurrentSort = eSortOfServer.LoadBalancing;
		NetMgr.m_pServer = null;
		NetMgr.m_eConnectState = eConncectState.disconnect;
		NetMgr.m_PacketLock = new bool[433];
		this.Init_Packet_Lock();
	}

	/// <summary>
	/// ConnectGameServer never sets connecting, so its link is reported by IsConnectGameServer
	/// instead.
	/// </summary>
	public static bool IsConnect()
	{
		return 
			NetMgr.m_eConnectState == eConncectState.connecting &&
				NetMgr.m_pServer != null &&
				NetMgr.m_pServer.IsConnected();
	}

	/// <summary>
	/// Makes up to four attempts, since i runs from 0 to 3. It pauses 1 ms between attempts but not
	/// after the last, and each attempt goes through Connect, which closes the previous server
	/// first.
	/// </summary>
	public static bool Connect_ReTry( string _Ip, int _Port, eSortOfServer _sort  )
	{
		int ConnectCount = 3;

		for ( int i = 0; i <= ConnectCount; i ++ )
		{
			if ( NetMgr.Connect( _Ip, _Port, _sort ) )
			{
				return true;
			}
			else if ( i < ConnectCount )
			{
				Thread.Sleep(1);
			}
		}

		return false;
	}

	/// <summary>
	/// Runs the same steps as Connect but reports where it stopped: 1 on success, -1 if the
	/// NetServer could not be built, -2 if its Connect returned false, -3 if it threw.
	/// </summary>
	public static int Connect_Test( string _Ip, int _Port, eSortOfServer _sort )
	{
		Util.Log( "start Connect( Ip :" + _Ip + ", Port :" + _Port +
			",State : "+ NetMgr.m_eConnectState +",Sort : "+ _sort );

		if( NetMgr.m_pServer != null )
		{
			Util.Log( "if (m_pServer != null" );

			NetMgr.DisConnect( 0 );
			Thread.Sleep(100);
		}

		NetMgr.m_eConnectState = eConncectState.try_connection;

		try
		{
			NetMgr.m_pServer = new NetServer( _sort.ToString() );
		}
		catch( System.Exception e )
		{
			Util.Log( "new Netser ex : " + e.Message );
			NetMgr.m_eConnectState = eConncectState.disconnect;
			return -1;
		}

		try
		{
			Util.Log(" try -- Connect -- ");
			if (false == NetMgr.m_pServer.Connect(_Ip, _Port, true))
			{
				Util.Log(" m_pServer.Connect   ---- FAIL");
				NetMgr.m_eConnectState = eConncectState.disconnect;
				return -2;
			}
		}
		catch( System.Exception e )
		{
			Util.Log( " m_pServer.Connect  Ex :: " + e.Message );
			NetMgr.m_eConnectState = eConncectState.disconnect;
			return -3;
		}

		NetMgr.m_eConnectState = eConncectState.connecting;

		Util.Log( " m_pServer.Connect  Success!! " );

		return 1;
	}

	public static bool Connect(string _Ip, int _Port, eSortOfServer _sort )
	{
		Util.Log( "start Connect( Ip :" + _Ip + ", Port :" + _Port +
		         ",State : "+ NetMgr.m_eConnectState +",Sort : "+ _sort );

		if( NetMgr.m_pServer != null )
		{
			Util.Log( "if (m_pServer != null" );

			// DisConnect already sleeps 100 ms, so replacing a live server waits about 200 ms in
			// all.
			NetMgr.DisConnect( 0 );
			Thread.Sleep(100);
		}

		NetMgr.m_eConnectState = eConncectState.try_connection;
		
		try
		{
			NetMgr.m_pServer = new NetServer( _sort.ToString() );
		}
		catch( System.Exception e )
		{
			Util.Log( "new Netser ex : " + e.Message );
			NetMgr.m_eConnectState = eConncectState.disconnect;
			return false;
		}

		try
		{
			Util.Log(" try -- Connect -- ");
			if (false == NetMgr.m_pServer.Connect(_Ip, _Port, true))
			{
				Util.Log(" m_pServer.Connect   ---- FAIL");
				NetMgr.m_eConnectState = eConncectState.disconnect;
				return false;
			}
		}
		catch( System.Exception e )
		{
			Util.Log( " m_pServer.Connect  Ex :: " + e.Message );
			NetMgr.m_eConnectState = eConncectState.disconnect;
			return false;
		}

		NetMgr.m_eConnectState = eConncectState.connecting;

		Util.Log( " m_pServer.Connect  Success!! " );

		return true;
	}

	/// <summary>
	/// _Caller is only logged. The state and keep-alive flag are cleared even when there is no
	/// server.
	/// </summary>
	public static void DisConnect( byte _Caller )
	{
		Util.Log( "DisConnectRoutServer  --------- Caller " + _Caller );

		KeepAliveEventor.IsOn = false;
		NetMgr.m_eConnectState = eConncectState.disconnect;

		if(NetMgr.m_pServer == null)
			return;

		NetMgr.m_pServer.Disconnect();
		NetMgr.m_pServer = null;
		Thread.Sleep(100);
	}

	private static bool Inspect_Received_Packet()
	{
		if(NetMgr.m_pServer == null)
		{
			return false;
		}
		
		// Drops the reference without calling Disconnect; the server's send and receive loops end
		// on their own IsConnected checks.
		if(!NetMgr.m_pServer.IsConnected())
		{
			NetMgr.m_pServer = null;
			return false;
		}
		
		if(NetMgr.m_pServer.IsRecvQueueEmpty()){
			return false;
		}
		
		return true;
	}
	/// <summary>
	/// Because the packet is passed by reference, the returned packet is whatever
	/// PacketProcess.execute leaves in it. Callers must keep polling to drain the queue.
	/// </summary>
	public static PACKET Process()
	{
		if(!Inspect_Received_Packet())
		{
			return null;
		}
		
		PACKET pNetPacket = NetMgr.m_pServer.PopPacket();
		
		if(pNetPacket == null){
			return null;
		}
		
		PacketProcess.execute( ref pNetPacket );

		return pNetPacket;
	}

	public static bool IsConnectGameServer()
	{
		return KeepAliveEventor.IsOn;
	}

	/// <summary>
	/// Opens the link with NetServer.Connect's flag set to false. Success is recorded only in
	/// KeepAliveEventor.IsOn; m_eConnectState is never set to connecting here.
	/// </summary>
	public static bool ConnectGameServer(string strIp, int nPort)
	{
		if(NetMgr.m_pServer != null)
		{
			NetMgr.DisConnect(4);
			Thread.Sleep(100);
		}
		
		try
		{
			NetMgr.m_pServer = new NetServer("GameServer");
		}
		catch(System.Exception e)
		{
			Util.Log(e.Message);
			KeepAliveEventor.IsOn = false;
			return false;
		}
		
		try
		{
			if(false == NetMgr.m_pServer.Connect(strIp, nPort, false ))
			{
				KeepAliveEventor.IsOn = false;
				return false;
			}
		}
		catch(System.Exception e)
		{
			Util.Log(e.Message);
			KeepAliveEventor.IsOn = false;
			return false;
		}
		
		KeepAliveEventor.IsOn = true;
		return true;
	}

	public void Init_Packet_Lock()
	{
		for ( int i = 0; i < 433; i++ )
		{
			NetMgr.m_PacketLock[i] = false;
		}
	}

	public void Packet_Lock( int eType )
	{
		if ( eType >= 433 )
			return;

		NetMgr.m_PacketLock[eType] = true;
	}

	public void Packet_UnLock( int eType )
	{
		if ( eType >= 433 )
			return;

		NetMgr.m_PacketLock[eType] = false;
	}

	public static bool Is_Packet_Lock( int eType )
	{
		if ( eType >= 433 )
			return false;

		return NetMgr.m_PacketLock[eType];
	}

}
