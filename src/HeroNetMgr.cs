/*
 * Client side of a length-prefixed TCP protocol. DrateRelNetServer connects, then runs a send
 * thread and a receive thread that share one Mutex. Outgoing packets are built by DRATEREL_PACKET
 * subclasses through Initialize_REQ, SetData calls and Release_REQ. Their bytes are appended to a
 * 32768-byte send buffer, which is written at once when it reaches 1024 bytes and otherwise by the
 * send thread on its next 1 ms pass. The receive thread reads a 4-byte header, reads the rest of
 * the packet and queues a DRATEREL_PACKET holding the payload for PopPacket, and response
 * subclasses then parse that payload in field order. KeepAliver and KeepAliveEventor hold static
 * keep-alive state and a queue of kick events.
 */
using System;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// Owns one TCP connection and its two worker threads. The workers touch the send buffer, its byte
/// count and the receive queue while holding _Mutex. Because a Mutex is re-entrant for the thread
/// that owns it, SendData can run inside the lock FlushSendBuffer already holds.
/// </summary>
public class DrateRelNetServer
{
	/// <summary>
	/// XOR byte applied to both bytes of the outgoing checksum by SendApplyMask; the constructor
	/// sets it to 23.
	/// </summary>
	private byte	m_bSendMask;					
	/// <summary>
	/// Receive-side XOR byte used by RecvApplyMask; SetNextMask replaces it.
	/// </summary>
	private byte	m_bRecvMask;					
	/// <summary>
	/// Sequence number placed in bit 5 and up of each union mark; it cycles 0, 1..100, then back to
	/// 1.
	/// </summary>
	private ushort	m_bSendSequenceNum	;			
	/// <summary>
	/// Last receive sequence number checked; it starts at -1 so the first CheckSequenceNum call
	/// expects 0.
	/// </summary>
	private short	m_sRecvSequenceNum	;			
	/// <summary>
	/// Index into NetDefine.Key, cycling 0..19 to match the 20-entry table.
	/// </summary>
	private byte	m_bKeyIndex;					

	/// <summary>
	/// Outgoing byte buffer; it stays null until the send thread allocates it, so FlushSendBuffer
	/// fails before Connect has started that thread.
	/// </summary>
	private byte[]		m_btSendBuffer;				
	/// <summary>
	/// Number of bytes queued at the front of m_btSendBuffer; it is reset to 0 only after a
	/// successful stream Write.
	/// </summary>
	private uint		m_uSaveSendBytes = 0;		

	private TcpClient			m_TcpClient = null;
	private NetworkStream		m_ClientNetStream = null;
	/// <summary>
	/// Received packets, filled by the receive thread and drained by PopPacket.
	/// </summary>
	private Queue<DRATEREL_PACKET> m_RecvQueue;	
	public Mutex				_Mutex = new Mutex();

	private Thread				m_SendThread = null;
	private Thread				m_RecvThread = null;
	/// <summary>
	/// Connect sets this to false and Disconnect sets it to true; both worker loops test it on
	/// every pass.
	/// </summary>
	private bool				m_bThreadStop;		
	/// <summary>
	/// Each worker sets its own exit flag as its last step, so Disconnect can poll for an exit
	/// before aborting the thread.
	/// </summary>
	private bool				m_bSendThreadExit;	
	private bool				m_bRecvThreadExit;	
	
	/// <summary>
	/// Disconnect flag raised by IsConnected and by read or write failures; the owner polls it
	/// through IsEventDisconnectServer.
	/// </summary>
	private	bool				m_bEventDisconnectServer = false;
	
	public string				m_strName;
	
	
	private bool				m_bConnectSucc = false;
	public DrateRelNetServer(string _name){
		m_bThreadStop = false;
		
		m_bSendMask = 23;					
		m_bRecvMask = 23;					
		m_bSendSequenceNum	= 0;			
		m_sRecvSequenceNum	= -1;			
		m_bKeyIndex			= 0;					
		
		m_btSendBuffer = null;				
		m_uSaveSendBytes = 0;		
		
		
		m_TcpClient = null;
		m_ClientNetStream = null;
		m_RecvQueue = new Queue<DRATEREL_PACKET>();
		m_RecvThread = null;
		m_SendThread = null;
		
		m_bEventDisconnectServer = false;
		m_strName = _name;
		
	}
	
	public bool IsEventDisconnectServer()
	{
		return m_bEventDisconnectServer;
	}
	/// <summary>
	/// The _caller code is neither stored nor logged; it only tags call sites.
	/// </summary>
	public void SetEventDisconnectServer(bool _flag,byte _caller)
	{
		m_bEventDisconnectServer = _flag;
	}
	/// <summary>
	/// The finalizer tears down threads and sockets through Disconnect.
	/// </summary>
	~DrateRelNetServer()
	{
		Disconnect();
	}
	
	/// <summary>
	/// Callback for BeginConnect. It marks success when the client's underlying socket exists; any
	/// exception leaves m_bConnectSucc false.
	/// </summary>
	private void ConnectToServerRes(IAsyncResult _Asyncresult)
	{
		
		if(Util.IsLoging)
		Util.Log("PingToserverRes()");
		
		
		m_bConnectSucc = false;
		
		try
		{
			TcpClient pClient = _Asyncresult.AsyncState as TcpClient;
			
			if(pClient.Client != null){
				
				
				m_bConnectSucc = true;
			}
			
		}
		catch(Exception _Ex)
		{
			if(Util.IsLoging)
			Util.Log("ConnectToServerRes Res catch : "+_Ex.Message);
		}
		if(Util.IsLoging)
		Util.Log("Ping end ---------------- "+m_bConnectSucc);
		
	}
	
	
	/// <summary>
	/// Starts an asynchronous connect on a fresh TcpClient and returns whatever ConnectToServerRes
	/// has stored in m_bConnectSucc when the wait ends. An exception from BeginConnect returns
	/// false at once.
	/// </summary>
	public bool MakeConnect(string strIp, int nPort)
	{

		if(Util.IsLoging)
		Util.Log("MakeConnect "+strIp+",Port : "+nPort);
		
		
		m_bConnectSucc = false;
		m_TcpClient = new TcpClient();
		
		ManualResetEvent m_PingWaitHandle = new ManualResetEvent(false);

		m_PingWaitHandle.Reset();

		Thread.Sleep(1);  
		
		
		try
		{
			IAsyncResult pResult = m_TcpClient.BeginConnect(strIp, nPort, new AsyncCallback(ConnectToServerRes), m_TcpClient);
			if(Util.IsLoging)
			{
				Util.Log("MakeConnect pResult : "+pResult+
						"\nAsyncState:"+pResult.AsyncState+
						"\nAsyncWaitHandle:"+pResult.AsyncWaitHandle+
						"\nIsCompleted:"+pResult.IsCompleted+
						"\nLingerState "+m_TcpClient.LingerState);
			}
		}
		catch (Exception e)
		{
			if(Util.IsLoging)
			Util.Log("MakeConnect EX :\n "+e.ToString());
			
			return false;
		}

		// Nothing sets the local event before this line, so the call returns after 1500 ms. A
		// callback that arrives later cannot change the value returned below.
		m_PingWaitHandle.WaitOne(1500,false);

		if(Util.IsLoging)
		Util.Log("WaitOne : "+m_bConnectSucc);
		
		m_PingWaitHandle.Set();
		
		
		return m_bConnectSucc;
	}
	
	/// <summary>
	/// Holds the mutex across the whole connect, including MakeConnect's wait. On success it sets 5
	/// s timeouts and 32768-byte socket buffers, opens the stream, clears the stop and exit flags,
	/// and starts the send thread before the receive thread.
	/// </summary>
	public bool Connect(string server, int serverPort,bool _IsRout)
	{

		Lock(1);
		// Clears any earlier disconnect event so a new attempt starts with no pending disconnect.
		SetEventDisconnectServer(false,1);
		
		if(!MakeConnect(server,serverPort))
		{
			if(Util.IsLoging)
			Util.Log("MakeConnect return false");
			
			UnLock(1);
			return false;
		}
		
		try
		{
			m_TcpClient.SendTimeout = 5000;
			m_TcpClient.SendBufferSize = 32768;
			m_TcpClient.ReceiveTimeout = 5000;
			m_TcpClient.ReceiveBufferSize = 32768;
			
			m_ClientNetStream = m_TcpClient.GetStream();

			// These flags must be reset before the threads start; a stop flag left true by
			// Disconnect would otherwise end both loops at once.
			m_bThreadStop		= false;
			m_bRecvThreadExit	= false;
			m_bSendThreadExit	= false;

			
			m_SendThread = new Thread(new ThreadStart(DrateRelSendThread));	
			m_SendThread.Start();
			
			m_RecvThread = new Thread(new ThreadStart(DrateRelRecvThread));	
			m_RecvThread.Start();

			// 스레드 시작
		}
		catch (Exception _Ex)
		{
			if(Util.IsLoging)
			Util.Log("서버와 연결하지 못햇습니다" + _Ex.ToString());
			
			UnLock(2);
			return false;
		}
		UnLock(3);
		return true;
		
	}
	
	/// <summary>
	/// Checks the client, then the stream, then the Connected property. Each failure, and any
	/// exception, raises the disconnect event as a side effect, so a worker loop that calls this
	/// also signals the owner.
	/// </summary>
	public bool IsConnected()
	{

		try
		{
			if(m_TcpClient == null)
			{
				SetEventDisconnectServer(true,3);
				
				return false;
			}
			if(m_ClientNetStream == null)
			{
				SetEventDisconnectServer(true,4);
				
				return false;
			}
			if(!m_TcpClient.Connected)
			{
				SetEventDisconnectServer(true,6);
				
				return false;
			}
		}
		catch (Exception _Ex)
		{
			if(Util.IsLoging)
			Util.Log("IsConnected Exception : "+_Ex.ToString());
			
			SetEventDisconnectServer(true,8);
			
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Asks both workers to stop and gives each one up to ten 1 ms sleeps to set its exit flag. It
	/// then aborts and joins each thread regardless, and finally closes the stream before the
	/// client. It starts by clearing the disconnect event flag.
	/// </summary>
	public void Disconnect()
	{
		if(Util.IsLoging)
		Util.Log ("Disconnect  -- BEGIN  ");

		SetEventDisconnectServer(false,10);
		
		try
		{
			m_bThreadStop = true;
			if(m_SendThread != null  )
			{
				for(int i = 0; i<10;i++)
				{
					if(m_bSendThreadExit)
						break;
					
					Thread.Sleep(1);
				}
				
				try
				{
					// Abort runs even after a clean exit, and Join then waits until the thread has
					// finished before the stream is closed.
					m_SendThread.Abort();
					m_SendThread.Join();
				}catch(Exception _Ex)
				{
					if(Util.IsLoging)
					Util.Log("m_SendThread Abort: "+_Ex.ToString());
				}
				
				m_SendThread = null;
			}
			
			if(m_RecvThread != null)
			{
				m_bThreadStop = true;

				for(int i = 0; i<10;i++)
				{
					if(m_bRecvThreadExit)
						break;
					
					Thread.Sleep(1);
				}
				try
				{
					m_RecvThread.Abort();
					m_RecvThread.Join();
				}catch(Exception _Ex)
				{
					if(Util.IsLoging)
					Util.Log("m_RecvThread Abort: "+_Ex.ToString());
				}
				m_RecvThread = null;
			}
			
			if(m_ClientNetStream != null)
			{
				m_ClientNetStream.Close();
				m_ClientNetStream = null;
			}
			
			if(m_TcpClient != null)
			{
				m_TcpClient.Close();
				m_TcpClient = null;
			}
		}
		catch (Exception _Ex)
		{
			if(Util.IsLoging)
			Util.Log("Disconnect :  fail : "+_Ex.ToString());
		}

		if(Util.IsLoging)
		Util.Log ("Disconnect   END -- ");	
		
	}
	
	/// <summary>
	/// Appends a finished packet to the send buffer under the mutex, copying the whole stream
	/// through ToArray whatever its position. It fails when the buffer is not allocated yet or when
	/// the total would exceed SEND_BUFFER_SIZE. Example: 600 queued bytes plus a 500-byte packet
	/// make 1100, which fits in 32768 and is at least 1024, so SendData writes all 1100 bytes now.
	/// </summary>
	public bool FlushSendBuffer(ref MemoryStream ms, ref BinaryWriter bw)
	{
		
		Lock(4);
		if(m_btSendBuffer != null)
		{
			uint uSaveLength = (uint)(ms.Length) + (uint)m_uSaveSendBytes;
			// Both sizes are unsigned, so the lower test only catches an empty packet added to an
			// empty buffer.
			if(uSaveLength > NetDefine.SEND_BUFFER_SIZE || uSaveLength <= 0)
			{
				if(Util.IsLoging)
				Util.Log("데이터 넣기 실패 "+m_uSaveSendBytes+" : "+uSaveLength);
				UnLock(11);
				return false;
			}
			
			Buffer.BlockCopy(ms.ToArray(),0,m_btSendBuffer,(int)m_uSaveSendBytes,(int)(ms.Length));
			m_uSaveSendBytes = uSaveLength;

			
			if(uSaveLength >= 1024)
			{
				SendData();
			}
			
			UnLock(12);
			return true;
		}
		else
		{
			UnLock(13);
			return false;
		}
		
		
	}
	
	
	/// <summary>
	/// Writes every queued byte in one Write call; both callers shown hold the mutex. It returns
	/// false when nothing is queued, when IsConnected fails, or when the count has reached
	/// SEND_BUFFER_SIZE. It also returns false when Flush or Write throws an IOException, and that
	/// raises the disconnect event.
	/// </summary>
	public bool SendData()
	{
		if(m_uSaveSendBytes == 0 )
			return false;
		
		if(!IsConnected())
			return false;
		
		
		if(m_uSaveSendBytes >= NetDefine.SEND_BUFFER_SIZE )
		{
			if(Util.IsLoging)
			Util.Log("SendData  :  "+m_uSaveSendBytes);
			return false;
		}
		try
		{
			if(m_ClientNetStream.CanWrite)
			{
				try
				{
				m_ClientNetStream.Flush();
				}catch(IOException e)
				{
					if(Util.IsLoging)
					Util.Log (e.ToString());
					
					SetEventDisconnectServer(true,20);
					
					return false;
					
				}
				
				try
				{
					m_ClientNetStream.Write(m_btSendBuffer,0,(int)(m_uSaveSendBytes));	
				}catch(IOException e)
				{
					if(Util.IsLoging)
					Util.Log (e.ToString());
					
					SetEventDisconnectServer(true,21);
					
					return false;
				}                                  
				
				// The count is cleared only after Write succeeds, so the bytes stay queued when an
				// exception leaves this method early.
				m_uSaveSendBytes = 0;
			}
		}catch(SocketException e)
		{
			if(Util.IsLoging)
			Util.Log (e.ErrorCode+"  :  "+e.ToString());
			
			SetEventDisconnectServer(true,22);

		}
		
		return true;
	}
	
	/// <summary>
	/// Send worker. It allocates the send buffer, then about every 1 ms takes the mutex, leaves the
	/// loop if the connection is gone, and drains any queued bytes through SendData. check is true
	/// only between taking and releasing the mutex, and the lines after the loop release the mutex
	/// when check is still set.
	/// </summary>
	public void DrateRelSendThread()
	{
		m_btSendBuffer = new byte[NetDefine.SEND_BUFFER_SIZE];
		bool check = false;
		
		try
		{
			while (!m_bThreadStop)
			{
				Lock(5);
				check = true;
				if(!IsConnected())
				{
					UnLock(14);
					check= false;
					break;
				}
				
				if(m_uSaveSendBytes > 0)
				{
					try
					{
						SendData();
					}catch(SocketException e)
					{
						if(Util.IsLoging)
						Util.Log (e.ErrorCode+"  :  "+e.ToString());
						
						SetEventDisconnectServer(true,52);
					}
				}
					
				UnLock(15);
				
				check = false;

				
				try
				{
					Thread.Sleep(1);
				}catch (Exception e)
				{
					if(Util.IsLoging)
					Util.Log("ThreadInterruptedException  :  "+e.ToString());

				}
			}
			
			
			
		}catch(ThreadAbortException e)
		{
			if(Util.IsLoging)
			Util.Log (m_SendThread.Name+"] ThreadAbortException "+e.ToString());
		}
		
		
		if(check)
			UnLock(150);
		
		if(Util.IsLoging)
		Util.Log (	"Send 쓰레드 종료");
		m_bSendThreadExit = true;
	}
	
	
	/// <summary>
	/// Computes the checksum of bytes 4 to size-1 of the stream and masks it with m_bSendMask. It
	/// then appends the union mark and the masked checksum through bw. Each call advances the send
	/// sequence and the key index once.
	/// </summary>
	public void MakePacketMark(ref MemoryStream ms, ref BinaryWriter bw, int size)
	{
		byte[]	buffer			= ms.ToArray();
		ushort	uCheckSum		= ApplyCheckSum(buffer, size);
		

		SendApplyMask(ref uCheckSum);
		bw.Write(ApplyUnionMark());
		bw.Write(uCheckSum);
	}
	
	/// <summary>
	/// Builds a 16-bit mark from STARTMARK, plus the send sequence shifted left 5, plus the key
	/// byte at the current index, then advances both counters. Example: sequence 3 adds 3&lt;&lt;5
	/// = 96 to 0xE000. The largest sequence adds 100&lt;&lt;5 = 3200, and 57344 + 3200 + 255 =
	/// 60799 still fits in a ushort.
	/// </summary>
	public ushort ApplyUnionMark()
	{
		ushort usMark = NetDefine.STARTMARK;
		usMark += (ushort)(m_bSendSequenceNum<<5);
		usMark += NetDefine.Key[m_bKeyIndex];

		if(m_bKeyIndex < 19)
			m_bKeyIndex++;
		else
			m_bKeyIndex = 0;

		if(m_bSendSequenceNum < 100)
			m_bSendSequenceNum++;
		else
			m_bSendSequenceNum = 1;
			
		return usMark;
	}
	
	/// <summary>
	/// Sums the bytes from index 4, just past the length and command header, up to size-1 into a
	/// ushort that wraps on overflow. Example: bytes 10, 20 and 30 at indexes 4 to 6 with size 7
	/// give 60.
	/// </summary>
	public ushort ApplyCheckSum(byte[] packet, int size)
	{
		ushort uCheckSum = 0;
		
		for (int i = 4; i < size; i++)
		{
			uCheckSum += packet[i];
		}
		
		return uCheckSum;
	}
	
	/// <summary>
	/// XORs each of the two checksum bytes with m_bSendMask; GetBytes and ToUInt16 use the same
	/// byte order, so the two conversions match. Example: with mask 23 (0x17), 60 (0x003C) becomes
	/// 0x172B, which is 5931. Applying the same mask again restores 60.
	/// </summary>
	public void SendApplyMask(ref ushort uCheckSum)
	{
		byte[] arrBytesCheckSum = BitConverter.GetBytes(uCheckSum);
		for (int i = 0; i < arrBytesCheckSum.Length; i++)
		{
			arrBytesCheckSum[i] = (byte)(arrBytesCheckSum[i] ^ m_bSendMask);
		}

		uCheckSum = BitConverter.ToUInt16(arrBytesCheckSum, 0);
	}
	
	/// <summary>
	/// Same XOR as SendApplyMask, but with m_bRecvMask, which SetNextMask can change on its own.
	/// </summary>
	public void RecvApplyMask(ref ushort uCheckSum)
	{
		byte[] arrBytesCheckSum = BitConverter.GetBytes(uCheckSum);
		
		for (int i = 0; i < arrBytesCheckSum.Length; i++)
		{
			arrBytesCheckSum[i] = (byte)(arrBytesCheckSum[i] ^ m_bRecvMask);
		}
		uCheckSum = BitConverter.ToUInt16(arrBytesCheckSum, 0);
	}
	
	
	/// <summary>
	/// Receive worker. About every 1 ms, when bytes are available, it takes the mutex, reads the
	/// 4-byte header, and reads until sLength bytes are in the 32768-byte buffer. It then copies
	/// the payload after the header into the packet and queues it. The mutex stays held across
	/// these blocking reads, so PopPacket and FlushSendBuffer wait until a whole packet is in. A
	/// read failure or a short header raises the disconnect event and ends the loop.
	/// </summary>
	public void DrateRelRecvThread()
	{
		byte[] receivebytes = null;
		receivebytes = new Byte[32768];
			
		bool check = false;
		try
		{
			while (!m_bThreadStop)
			{
				Thread.Sleep(1);

				if(!IsConnected())
					break;
				
				Lock(6);				
				check= true;
				if(m_TcpClient.Available <=0 )
				{
					UnLock(16);
					check = false;
					continue;
				}	
	
				int	nTotalBytes	= 0;
				int	nLen=0;
		
				try
				{
					// Read can return fewer bytes than asked for; the loop keeps reading until 4
					// bytes arrive or a read returns 0 at the end of the stream.
					nLen = m_ClientNetStream.Read(receivebytes, 0, 4);		
					nTotalBytes+=nLen;
					while(nLen > 0 && nTotalBytes < 4)
					{
						nLen = m_ClientNetStream.Read(receivebytes, nTotalBytes, 4 - nTotalBytes);
						nTotalBytes += nLen;
					}
				}
				catch(Exception e)
				{
					if(Util.IsLoging)
					Util.Log("connection closed" + e.ToString() );
					
					SetEventDisconnectServer(true,30);
						
					UnLock(17);
					check = false;
					break;
				}
				
				if(nTotalBytes	< 4) {
					if(Util.IsLoging)
					Util.Log ("connection closed nTotalBytes < 4");
					
					SetEventDisconnectServer(true,31);
					
					UnLock(18);
					check= false;
					break;
				}
				
				try
				{
					// Only the first 4 bytes are parsed here, giving sLength and sCommand.
					MemoryStream	ms		= new MemoryStream(receivebytes );
					DRATEREL_PACKET data	= new DRATEREL_PACKET(ms);
					ms.Close();
							
					// Rejects lengths shorter than the header or longer than the receive buffer
					// before reading more. Example: sLength 20 reads 16 more bytes and yields a
					// 16-byte payload copied from offset 4.
					if(data.sLength < NetDefine.DRATEREL_PACKET_HEADER_SIZE || data.sLength > receivebytes.Length)
						throw new IOException("invalid packet length : "+data.sLength);
							
					while(data.sLength	> nTotalBytes)
					{
						nLen = m_ClientNetStream.Read(receivebytes, nTotalBytes, data.sLength - nTotalBytes);
						if(nLen <= 0)
							throw new IOException("connection closed while reading packet");
						nTotalBytes += nLen;
					}
					if (!CheckRecvPacket(receivebytes,data) )
					{
					}
					
					UInt32	nPayloadSize = 0;
					
					nPayloadSize = (UInt32)((data.sLength) - NetDefine.DRATEREL_PACKET_HEADER_SIZE);
	
					data.byteBuffer = new byte[nPayloadSize];	////부하가 크지 않을까?
					System.Buffer.BlockCopy(receivebytes, 4, data.byteBuffer, 0, (int)nPayloadSize);
					
					PushPacket( ref data );
				}
				catch(Exception e)
				{
					Util.Log("connection closed" + e.ToString() );
					
					SetEventDisconnectServer(true,40);
					
					UnLock(17);
					check = false;
					break;
				}
			
				UnLock(19);
				check= false;
			}
			
		}catch(ThreadAbortException e)
		{
			Util.Log (m_RecvThread.Name+"] ThreadAbortException "+e.ToString());
		}

		if(check)
			UnLock(190);
		
		Util.Log (	"Recv 쓰레드 종료");
		m_bRecvThreadExit = true;
	}	
	/// <summary>
	/// Waits for the shared Mutex; the caller number only appears in the log if WaitOne throws.
	/// </summary>
	private void Lock(int nCaller)
	{
		try{
			_Mutex.WaitOne();
		}catch(Exception _Ex)
		{
			Util.Log(nCaller+"] Lock Exception : "+_Ex.ToString());
		}
	}
	/// <summary>
	/// ReleaseMutex throws when the calling thread does not own the mutex; here that exception is
	/// only logged.
	/// </summary>
	private void UnLock(int nCaller)
	{
		try{
			_Mutex.ReleaseMutex();
		}catch(Exception _Ex)
		{
			Util.Log(nCaller+"] UnLock Exception : "+_Ex.ToString());
		}
	}
	/// <summary>
	/// Removes the oldest received packet under the mutex, or returns null when the queue is empty.
	/// The receive thread adds packets while holding the same mutex.
	/// </summary>
	public DRATEREL_PACKET PopPacket()
	{
		Lock(8);
		DRATEREL_PACKET _Packet = null;
		if(m_RecvQueue.Count <= 0 )
		{
			UnLock(20);
			return _Packet; 
		}
		_Packet = new DRATEREL_PACKET();
		_Packet = m_RecvQueue.Dequeue();
		UnLock(21);
		
		return _Packet;
	}
	
	public bool IsRecvQueueEmpty()
	{
		
		if(m_RecvQueue.Count <= 0 ) 
			return true;
		
		return false;
	}
	/// <summary>
	/// Takes no lock itself; the receive thread calls it while holding the mutex.
	/// </summary>
	public bool PushPacket(ref DRATEREL_PACKET _ReceivedPacket)
	{
		m_RecvQueue.Enqueue(_ReceivedPacket);
		
		return true;
	}
	public bool CheckRecvPacket(byte[] buffer, DRATEREL_PACKET pPacket)
	{
		return true;
		
		
	}
	
	/// <summary>
	/// Changes only the receive mask; the send mask keeps the value set in the constructor.
	/// </summary>
	public void SetNextMask(byte MaskKey)
	{
		m_bRecvMask = MaskKey;
	}
	
	/// <summary>
	/// Advances the expected receive sequence before comparing, using the same 0, 1..100, 1 cycle
	/// as the sender. From the initial -1 the first call expects 0, and the call after 100 expects
	/// 1. The counter advances even when the numbers do not match.
	/// </summary>
	public bool CheckSequenceNum(byte Num)
	{
		if(m_sRecvSequenceNum < 100)
			m_sRecvSequenceNum++;
		else
			m_sRecvSequenceNum = 1;
			
		if( m_sRecvSequenceNum == Num)
			return true;
		return false;
	}
	
	/// <summary>
	/// Recomputes the same wrapped sum as ApplyCheckSum over bytes 4 to size-1 and compares it with
	/// mCheckSum as given; no mask is removed here.
	/// </summary>
	public bool CheckCheckSum(byte[] packet, int size, int mCheckSum)
	{
		UInt16		uTempCheckSum =0;
			
		for (int i = 4; i < size; i++)
		{
			uTempCheckSum += packet[i];
		}
		
		return (mCheckSum == uTempCheckSum);
	}
}
/// <summary>
/// Base packet holding the 4-byte header (sLength, sCommand) and, for received packets, the
/// payload. Subclasses either build a request with Initialize_REQ, SetData and Release_REQ, or
/// parse a response in their constructor with Initialize_ANS, GetData and Release_ANS.
/// </summary>
public class DRATEREL_PACKET
{
	// 기본 헤더
	public	ushort	sLength;			// 패킷 길이
	public	ushort	sCommand;			// 패킷 커맨드
	
	/// <summary>
	/// Payload bytes without the 4-byte header, filled by the receive thread.
	/// </summary>
	public byte[]	byteBuffer;
	private MemoryStream ms; // MemoryStream 객체
	protected BinaryReader br;
	private BinaryWriter bw;
	
	
	public DRATEREL_PACKET()
	{
		sLength	= 0;
		sCommand= 0;
		
	}
	/// <summary>
	/// BinaryReader reads little-endian, so the first two bytes form sLength and the next two form
	/// sCommand. Closing the reader also closes the stream passed in.
	/// </summary>
	public DRATEREL_PACKET(MemoryStream ms)
	{
		BinaryReader	tempbr	= new BinaryReader(ms);
		
		sLength	= tempbr.ReadUInt16();						// 패킷 길이
		sCommand = tempbr.ReadUInt16();						// 패킷 커맨드
		tempbr.Close();
	}
	
	
	/// <summary>
	/// Writes a zero length placeholder followed by the command; WriteEnd later patches in the real
	/// length once the body is written.
	/// </summary>
	public void WriteBegin(ref BinaryWriter bw)
	{
		bw.Write((UInt16)0);
		bw.Write(sCommand);
	}
	/// <summary>
	/// Overwrites the first two bytes with the total length, header included, and leaves the
	/// position at 0. Example: a 242-byte body gives a Length of 246.
	/// </summary>
	public void WriteEnd(ref BinaryWriter bw,ushort Length)
	{
		bw.Seek(0, SeekOrigin.Begin);  // 스트림 커서를 위치 0으로 이동시킨다
		bw.Write(Length);
		bw.Seek(0, SeekOrigin.Begin);  // 스트림 커서를 위치 0으로 이동시킨다
	}
	
	//응답
	protected void Initialize_ANS(ref DRATEREL_PACKET data)
	{																															
		// The reader starts at the payload, so GetData calls must follow the field order on the
		// wire exactly.
		ms	= new MemoryStream( data.byteBuffer );																	
		br	= new BinaryReader( ms );																					
		
		this.sCommand	=data.sCommand;
		
	}																															
	
	protected void Release_ANS()
	{																															
		br.Close();
		ms.Close();
	}
	
	
	//요청
	protected void Initialize_REQ()
	{																															
		ms	= new MemoryStream();																	
		bw	= new BinaryWriter( ms );																					
		WriteBegin(ref bw);
	}																															

	/// <summary>
	/// Sends nothing when the manager is null or not connected. Otherwise the length must be
	/// patched before FlushSendBuffer, because FlushSendBuffer copies the stream bytes as they
	/// stand.
	/// </summary>
	protected void Release_REQ(ref DrateRelNetServer pNetMgr)
	{																															
		if(pNetMgr == null )
		{
			return;
		}
		if(!pNetMgr.IsConnected())
		{
			Util.Log ("pNetMgr.Is not Connected, name :"+pNetMgr.m_strName+", sCommand :"+sCommand);
			return;
		}
		WriteEnd(ref bw, (ushort)ms.Length);
		pNetMgr.FlushSendBuffer( ref ms, ref bw );																			
		bw.Close();																									
		ms.Close();	
		Util.__Packet_Log(sCommand,true);
	}																															
	
	
	protected		void	GetData(out  byte _data)			{	_data=br.ReadByte();		}
	protected		void	GetData(out  short _data)			{	_data=br.ReadInt16();		}																		
	/// <summary>
	/// Reads a signed value and casts it, which keeps the same 16 bits an unsigned read would give.
	/// </summary>
	protected		void	GetData(out  ushort _data)			{	_data=(ushort)br.ReadInt16();		}		
	protected		void	GetData(out  uint _data)			{	_data=(uint)br.ReadInt32();	}																														
	protected		void	GetData(out  long _data)			{	_data=br.ReadInt64();		}
	protected		void	GetData(out  int _data)				{	_data=br.ReadInt32();		}																													
	/// <summary>
	/// Reads two bytes per character, so _size is a character count.
	/// </summary>
	protected		void	GetData(out  string _data,int _size){
		byte[]	tempString	= br.ReadBytes(_size * 2);
		_data				=NetUtil.ByteArrayToStringUniCode(tempString);
	}																													
		
	protected		void	GetData(out  bool _data)			{	_data=br.ReadBoolean();		}
	protected		void	GetData(out  double _data)			{	_data=br.ReadDouble();		}
	
	protected void	SetData(ref byte _data)			{	bw.Write(_data);		}
	protected void	SetData(ref ushort _data)			{	bw.Write(_data);		}
	protected void	SetData(ref short _data)			{	bw.Write(_data);		}
	protected void	SetData(ref uint _data)			{	bw.Write(_data);		}
	protected void	SetData(ref int _data)				{	bw.Write(_data);		}
	protected void	SetData(ref long _data)			{	bw.Write(_data);		}
	/// <summary>
	/// Writes exactly nCharCount characters, truncating longer strings and padding shorter ones
	/// with '\0'. BinaryWriter's default UTF-8 encoding gives ASCII one byte per character.
	/// Example: "abc" with 10 writes 'a', 'b', 'c' and seven zero bytes, 10 bytes in all, while
	/// non-ASCII characters take more.
	/// </summary>
	protected void	SetData(ref string _data	,	int nCharCount ){		
		
		char[]	charArray	= _data.ToCharArray();
		
		char[]	byteArray	= new Char[nCharCount];
		
		for(int i=0;i<charArray.Length && i<nCharCount ; i++)
		{
			byteArray[i]	= charArray[i];
		}
		
		bw.Write(byteArray,0, nCharCount);
	}																													
	protected void	SetData(ref float _data)			{	bw.Write(_data);		}
	protected void	SetData(ref double _data)			{	bw.Write(_data);		}
	
	/// <summary>
	/// No-op hooks by default; PK_PG_CS_CONNECT overrides Send.
	/// </summary>
	virtual public void Process(){}
	virtual public void Send(){}
}
/// <summary>
/// Connect request that gathers device identifiers and writes them as fixed-width fields, using "0"
/// (or "Dummy" for the model) when the plugin returns null. With all-ASCII text the body is
/// 64+64+64+30+10 = 232 string bytes plus two bytes and two 4-byte ints, 242 in all. The packet is
/// then 246 bytes and, being under 1024, waits for the send thread.
/// </summary>
public class PK_PG_CS_CONNECT : DRATEREL_PACKET{
	
	public string strUUID;
	public string strPhone_Number;
	public string strUDID;
	public string strPhone_Model;
	public string strApp_Ver;
	public byte bySaleCode;
	public byte	byConpanyCode;
	public int iGameID;
	public int iLastBuySeq;

	public PK_PG_CS_CONNECT(){
		sCommand = (int)PG_CMD.PK_PG_CS_CONNECT;
	}
	
	override public void	Send(){
		
		Initialize_REQ();
		
		if(PhonePlugin.getUUID() == null)
		{
			strUUID = "0";
		}
		else {
			strUUID = PhonePlugin.getUUID();
		}
				
		if(PhonePlugin.GetPhoneModel() == null)
		{
			strPhone_Model = "Dummy";
		}
		else{
			strPhone_Model = PhonePlugin.GetPhoneModel();
		}
		
		// The phone number is read only on Android; every other platform sends "0".
		if(Application.platform == RuntimePlatform.Android)
		{	
			if(PhonePlugin.getPhoneNumber()  == null)
			{
				Util.Log("PhonePlugin.getPhoneNumber() == null");
				strPhone_Number = "0";
			}
			else {
				strPhone_Number = PhonePlugin.getPhoneNumber();
				Util.Log("strPhone_Number : "+strPhone_Number);
			}
		}
		else
		{
			//정보를 반환받을수 없음.
			strPhone_Number = "0";
		}
		
		if(PhonePlugin.getUDID() == null)
		{
			strUDID = "0";
		}
		else{
			strUDID = PhonePlugin.getUDID();
		}
		strApp_Ver = Global.Get_GameVersion();			// 이펀트 버젼
		bySaleCode = (byte)Global.m_MarketInfo.GetPayCode(); // 장터코드
		byConpanyCode = (byte)Global.m_MarketInfo.Get_CompanyCode(); // 사용자 회사코드
		iGameID = 17412;			// 게임아이디
		iLastBuySeq = 0;
		
		// The write order and widths define the wire layout that the server reads.
		SetData(ref strUUID			,64);
		SetData(ref strPhone_Number,64);
		SetData(ref strUDID			,64);
		SetData(ref strPhone_Model	,30);
		SetData(ref strApp_Ver		,10);
		SetData(ref bySaleCode		);
		SetData(ref byConpanyCode	);
		SetData(ref iGameID			);
		SetData(ref iLastBuySeq		);   
		
		
		Util.Log(	"PK_PG_CS_CONNECT Send ---\n "+
					"strUUID : "+strUUID+"\n " +
					"strPhone_Number : "+strPhone_Number+"\n " +
					"strPhone_Model : "+strPhone_Model+"\n " +
					"strUDID : "+strUDID+"\n " +
					"strApp_Ver : "+strApp_Ver+"\n " +
					"bySaleCode : "+bySaleCode+"\n " +
					"byConpanyCode : "+byConpanyCode+"\n " +
					"iGameID : "+iGameID+"\n " +
					"iLastBuySeq : "+iLastBuySeq);

		// Hands the packet to the shared server connection; nothing is sent if that connection is
		// not connected.
		Release_REQ(ref DrateRelNetMgr.m_pServer);
	}	
}
/// <summary>
/// Connect response whose payload is one result byte followed by three 4-byte ints, 13 bytes read
/// in that order. A result of 1 moves CheckkingDrateRelMgr into its connected state; any other
/// value calls CheckkingDrateRelMgr.Del().
/// </summary>
public class PK_PG_SC_CONNECT_RESULT : DRATEREL_PACKET{

	public byte byResult;
	public int iCur_Cash_1;
	public int iCur_Cash_2; 

	public int iCur_Cash_3; 


	public PK_PG_SC_CONNECT_RESULT(ref DRATEREL_PACKET data){	
		
		Initialize_ANS(ref data);
		
		GetData(out byResult);
		Util.Log("byResult : "+byResult);
		GetData(out iCur_Cash_1);
		Util.Log("iCur_Cash_1 : "+ iCur_Cash_1 );
		GetData(out iCur_Cash_2);
		Util.Log("iCur_Cash_2 : "+ iCur_Cash_2 );
		GetData(out iCur_Cash_3);
		Util.Log("iCur_Cash_3 : "+ iCur_Cash_3 );

		
		if(byResult == 1)
		{
			CheckkingDrateRelMgr.m_State = CheckkingDrateRelMgr.CheckkingDrateRelMgrState.Connect_CheckkingDrateRelMgrState;
			Util.Log ("++++++++++ChangeState");
		}
		else
		{
			CheckkingDrateRelMgr.Del();
		}
		
		Release_ANS();
	}
	
}
/// <summary>
/// Purchase request built from a shop row. Name and pay code both come from CashItemLogCodeStrring
/// and the price from KoreaCoin. The amount comes from the item table only when IsSale is non-zero,
/// otherwise it is 1. Send(int) is an overload, not an override, so the base Send() does nothing
/// here. With ASCII text the body is 1+40+12+4+4+20+4 = 85 bytes, 89 with the header.
/// </summary>
public class PK_PG_CS_BUY_ITEM_REQ_V4 : DRATEREL_PACKET{

	public byte 	item_type;
	public string 	item_name;
	public string 	item_paycode;
	public int		item_price;
	public int		item_amount;
	public string 	lv_stage;
	public int 		cur_slot;
	
	public PK_PG_CS_BUY_ITEM_REQ_V4(){
		sCommand = (int)PG_CMD.PK_PG_CS_BUY_ITEM_REQ_V4;
	}
	
	public void Send(int ShopCode)
	{
		Util.Log("PK_PG_CS_BUY_ITEM_REQ_V4 Send : "+ShopCode);

		Initialize_REQ();

		D_shop_renewal_attribute attr = csvLoader.m_shop_renewal_attribute;
		D_shop_renewal_attribute._Data GetDataInfo = attr.GetData(ShopCode);
		D_item_c_attribute._Data 	   pItem_c_attribute = null;
		Util.Log("GetDataInfo.IsSale : "+GetDataInfo.IsSale);
		Util.Log("GetDataInfo.ItemID : "+GetDataInfo.ItemID);
		if(GetDataInfo.IsSale != 0)
			pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(GetDataInfo.ItemID);
		
		item_type	= 0;
		item_name	= GetDataInfo.CashItemLogCodeStrring;
		Util.Log("item_name : "+item_name);
		
		item_paycode = GetDataInfo.CashItemLogCodeStrring;
		Util.Log("item_paycode : "+item_paycode);
		item_price	= GetDataInfo.KoreaCoin;
		Util.Log("item_price : "+item_price);
		
		if(pItem_c_attribute == null)
		{
			item_amount= 1;
			Util.Log("pItem_c_attribute == null item_amount : "+ item_amount);
		}  
		else { 
			item_amount	= pItem_c_attribute.Value;
			Util.Log("item_amount : "+item_amount);
		}
		
		lv_stage	= "0";
		cur_slot	= 0;

		
		SetData(ref item_type);
		SetData(ref item_name			,	 40);
		SetData(ref item_paycode		,	 12);
		SetData(ref item_price			);
		SetData(ref item_amount			);
		SetData(ref lv_stage			,	 20);
		SetData(ref cur_slot			);
		
		
		Util.Log(	"PK_PG_CS_BUY_ITEM_REQ_V4 Send ---\n "+
					"item_type : "		+item_type	+"\n " +
				"item_name : "		+item_name	+"\n " +
				"item_paycode : "	+item_paycode+"\n " +
				"item_price : "		+item_price	+"\n " +
				"item_amount : "	+item_amount+"\n " +
				"lv_stage : "		+lv_stage	+"\n " +
				"cur_slot : "		+cur_slot
		);
		
		Release_REQ(ref DrateRelNetMgr.m_pServer);
	}
}
/// <summary>
/// Purchase response with the same 13-byte layout as the connect response; after reading it, it
/// always calls CheckkingDrateRelMgr.Del(), whatever byResult is.
/// </summary>
public class PK_PG_SC_BUY_ITEM_REQ_V4 : DRATEREL_PACKET{

	public byte byResult;
	public int iCur_Cash_1;
	public int iCur_Cash_2; 
	
	public int iCur_Cash_3; 
	
	
	public PK_PG_SC_BUY_ITEM_REQ_V4(ref DRATEREL_PACKET data){	
		
		Initialize_ANS(ref data);
		
		GetData(out byResult);
		Util.Log("byResult : "+byResult);
		GetData(out iCur_Cash_1);
		Util.Log("iCur_Cash_1 : "+ iCur_Cash_1 );
		GetData(out iCur_Cash_2);
		Util.Log("iCur_Cash_2 : "+ iCur_Cash_2 );
		GetData(out iCur_Cash_3);
		Util.Log("iCur_Cash_3 : "+ iCur_Cash_3 );
		
		CheckkingDrateRelMgr.Del();
		
		Release_ANS();
	}
}
/// <summary>
/// Static queue of keep-alive events plus the IsOn flag; popEvent returns eKeepAliveEvent.None when
/// the queue is empty.
/// </summary>
public static class KeepAliveEventor
{
	public static bool IsOn;
	private	static Queue<eKeepAliveEvent>  m_qEvents = new Queue<eKeepAliveEvent>();
	public	static void Clear()
	{
		m_qEvents.Clear();
	}
	public	static void addEvent(eKeepAliveEvent _Event)
	{
		m_qEvents.Enqueue(_Event);
	}

	public	static eKeepAliveEvent popEvent()
	{
		eKeepAliveEvent _Event = eKeepAliveEvent.None;
		
		if(m_qEvents.Count > 0)
		{
			_Event = m_qEvents.Dequeue();
		}
		return _Event;
	}
}
/// <summary>
/// Static keep-alive bookkeeping. StartThread resets the timestamps and waiting flag and replaces
/// any running thread with a new one named Keep_0, Keep_1 and so on. Send marks a ping as
/// outstanding and is ignored until Receive clears it. Kick replaces the queued events with the
/// given one and stops the thread through Quit.
/// </summary>
public static class KeepAliver
{
	private const float m_KickSec = 2f;
	private const float m_CheckCycleSec = 4f;
	static DateTime m_LastCheckTime;
	static DateTime m_LastSentTime;
	static bool IsWaiting = false;

	private static int m_NameIndex = 0;
	private static System.Threading.Thread m_Thread = null;

	static void SetWaiting(bool _set)
	{
		IsWaiting = _set;
	}
	
	/// <summary>
	/// Abort and then Join, so the thread has finished before its reference is dropped.
	/// </summary>
	static void Delete_Thread()
	{
		if(m_Thread != null)
		{
			m_Thread.Abort();
			m_Thread.Join();
			m_Thread = null;
		}
	}

	public static void StartThread()
	{
		Initialize();
		
		Delete_Thread();
		
		m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(Update));
		m_Thread.Name = "Keep_"+(m_NameIndex++);
		m_Thread.Start();
	}
	
	static void	Initialize()
	{
		KeepAliveEventor.IsOn = true;
		SetWaiting(false);
		
		DateTime _Now = DateTime.Now;
		m_LastCheckTime = _Now;
		m_LastSentTime = _Now;
	}
	
	public static void Quit(string _Desc)
	{
		KeepAliveEventor.IsOn = false;
		
		Delete_Thread();
	}
	
	public static void	Receive()
	{
		SetWaiting(false);
	}
	
	public static bool	IsAliveThread()
	{
		if(m_Thread == null)
			return false;
		if(m_Thread.IsAlive == false)
			return false;
		return true;
	}
	
	public static void	Send(byte _desc)
	{
		if(IsWaiting)
			return;
		
		DateTime _Now = DateTime.Now;
		m_LastCheckTime = _Now;
		m_LastSentTime = _Now;
		
		SetWaiting(true);
	}
	
	public static void Kick(eKeepAliveEvent _Event)
	{
		KeepAliveEventor.Clear();
		KeepAliveEventor.addEvent(_Event);
		Quit(_Event.ToString());
	}
	
	/// <summary>
	/// Each call while IsOn is false, for example after Quit, replaces the event queue with a
	/// single Kick_Default.
	/// </summary>
	public static void Check_n_Kick()
	{
		if(KeepAliveEventor.IsOn == false)
			Kick (eKeepAliveEvent.Kick_Default);
	}
	
	static void Update()
	{
	}
}
/// <summary>
/// Protocol constants shared by the send, receive and packet code.
/// </summary>
public static class NetDefine
{	
	public	const int		BUFFER_SIZE								=	5120;						// 정상 버퍼 사이즈
	/// <summary>
	/// Capacity of the send buffer and the ceiling checked by FlushSendBuffer and SendData.
	/// </summary>
	public const int SEND_BUFFER_SIZE = 32768;
	public const int MAX_SEND_BUFFER_SIZE = 65536;

	// 헤더 체크 마크
	public	const ushort	STARTMARK								=	0xE000; // 11100000 00000000
	public const uint PACKET_HEADER_SIZE = 8;				// 하나의 패킷의 헤더(PacketInformation)의 크기 (Byte)
	/// <summary>
	/// Size of the ushort length plus the ushort command; payloads start at this offset.
	/// </summary>
	public	const UInt32	DRATEREL_PACKET_HEADER_SIZE				= 4;		// draterel PacketHeader 길이

	public const int	CLIENT_DISCONNECT						= 1;
	public	const int CLIENT_KEEPALIVE						= 10;

	public	const int		CLIENT_GRACEFUL_DISCONNECT				=	3;
	public	const int		COMMAND_CHECK_NETSTATE					=	4;		
	public	const int		SERVER_CONNECT							=	5;
	public	const int		SERVER_CONNECT_FAIL						=	6;
	public	const int		SERVER_DISCONNECT						=	7;
	public	const int		PTCL_P2P_NOTIFICATION					=   11;




	
	// 키 테이블 (20바이트)
	public	static byte[] Key =
	{
			0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
			0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
	};
}
