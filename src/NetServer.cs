/*
 * Wraps one TCP connection that carries framed, checksummed packets. Connect opens the socket with
 * a timed wait and starts a send thread and a receive thread, which share one Mutex with the
 * public buffer and queue methods. FlushSendBuffer stamps each outgoing packet with a sequence/key
 * mark and a masked checksum, then appends it to a 32768-byte buffer. SendData writes that buffer,
 * either from the send thread or as soon as 1024 bytes are pending. The receive thread reads an
 * 8-byte header and then the body, checks the mark, sequence and checksum, and queues the packet
 * for PopPacket.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Text;



public class NetServer   {	


	//----------------------------
	public System.Threading.Mutex _Mutex = new Mutex(false);
	//----------------------------

	public NetServer( string _name)     {	

		// The receive counter starts at -1 because CheckSequenceNum increments before comparing,
		// so the first packet received must carry sequence 0.
		m_bThreadStop = false;
		m_bSendMask = 23;
		m_bRecvMask = 23;
		m_bSendSequenceNum = 0;
		m_sRecvSequenceNum = -1;
		m_bKeyIndex = 0;
		m_btSendBuffer = null;
		m_uSaveSendBytes = 0;
		m_TcpClient = null;

		m_ClientNetStream = null;
		m_RecvQueue = new Queue<PACKET>();

		m_RecvThread = null;
		m_SendThread = null;

		m_bEventDisconnectServer = false;
		m_strName = _name;
	}
	public bool IsEventDisconnectServer()	{			return m_bEventDisconnectServer;		}
	public void SetEventDisconnectServer(bool _flag, byte _caller )	{			
		m_bEventDisconnectServer = _flag;
	}
	
	~NetServer()
	{
		Disconnect();
	}

	//--Send관련
	//--
	private byte m_bSendMask;
	private byte m_bRecvMask;
	private ushort m_bSendSequenceNum;
	private short m_sRecvSequenceNum;
	private byte m_bKeyIndex;
	private byte[] m_btSendBuffer;
	private uint m_uSaveSendBytes;
	//--
	private TcpClient m_TcpClient;
	private NetworkStream m_ClientNetStream;
	
	public string m_strName;
	private bool m_bConnectSucc;

	private Queue<PACKET> m_RecvQueue;

	private System.Threading.Thread m_SendThread;
	private System.Threading.Thread m_RecvThread;

	private bool m_bThreadStop = false;
	private bool m_bSendThreadExit = false;
	private bool m_bRecvThreadExit = false;
	
	private bool m_bEventDisconnectServer = false;

	//Ping테스트 로직 수정	begin
	private void ConnectToServerRes(System.IAsyncResult _Asyncresult)
	{
		// Success is judged only by the client's Socket being non-null; any exception leaves
		// m_bConnectSucc false.
		Util.Log("PingToserverRes()");

		m_bConnectSucc = false;

		try{
			TcpClient pClient = _Asyncresult.AsyncState as TcpClient;
			if(pClient.Client != null)
			{
				m_bConnectSucc = true;
			}
		}catch(System.Exception e){
			Util.Log("ConnectToServerRes Res catch : " + e.Message);
		}
		Util.Log("Ping end ---------------- " + m_bConnectSucc);
	}

	/// <summary>
	/// Starts an asynchronous connect, waits on the event with a 1500 ms timeout, then returns
	/// whatever ConnectToServerRes has stored by then. A callback that arrives after the wait
	/// leaves the result false.
	/// </summary>
	public bool MakeConnect( string strIp, int nPort )
	{
		Util.Log("MakeConnect " + strIp + ",Port : " + nPort );

		m_bConnectSucc = false;

		m_TcpClient = new TcpClient();
		ManualResetEvent OnceSendEvent = new ManualResetEvent(false);

		ManualResetEvent tm_Event= 	(ManualResetEvent)OnceSendEvent;
		tm_Event.Reset();
		Thread.Sleep(1);

		try {
			
			System.IAsyncResult pResult;
			pResult = m_TcpClient.BeginConnect( strIp, nPort, new System.AsyncCallback(this.ConnectToServerRes), m_TcpClient );

			Util.Log("MakeConnect pResult : " + pResult  +
			         "\nAsyncState:" + pResult.AsyncState +
			         "\nAsyncWaitHandle:" + pResult.AsyncWaitHandle +
			         "\nIsCompleted:" + pResult.IsCompleted +
			         "\nLingerState " + m_TcpClient.LingerState );
		} catch(System.Exception ex ) {
			Util.Log("MakeConnect EX :\n " + ex.ToString());
			return false;
		}
		
		OnceSendEvent.WaitOne(1500,false);
		
		Util.Log("WaitOne : " + m_bConnectSucc );
		
		tm_Event = 	(ManualResetEvent)OnceSendEvent;
		tm_Event.Set();

		return m_bConnectSucc;
	}
	//Ping테스트 로직 수정	end


	public bool Connect( string server, int serverPort, bool _IsRout )
	{
		// The mutex is held while the socket opens and the threads start, and it is released on
		// every return path.
		Lock(1);
		
		SetEventDisconnectServer(false, 1);
		if( !MakeConnect( server, serverPort ) )
		{
			Util.Log("MakeConnect return false"  );
			UnLock(1);
			return false;
		}

		try
		{
			m_TcpClient.SendTimeout = 5000;
			m_TcpClient.SendBufferSize = 32768;	//32k

			m_TcpClient.ReceiveTimeout = 5000;
			m_TcpClient.ReceiveBufferSize = 32768;//32k

			m_ClientNetStream = m_TcpClient.GetStream();

			// These flags are reset because Disconnect and the ending threads leave them set from
			// the previous run.
			m_bThreadStop = false;
			m_bRecvThreadExit = false;
			m_bSendThreadExit = false;

			m_SendThread  = new Thread( new ThreadStart( 	this.SendThread  ));
			m_SendThread.Start();


			m_RecvThread  = new Thread( new ThreadStart ( 	this.RecvThread  ));
			m_RecvThread.Start();
		}
		catch(System.Exception e)
		{
			Util.Log( "서버와 연결하지 못햇습니다" + e.ToString() );
			UnLock(2);
			return false;
		}

		UnLock(3);
		
		return true;
	}

	/// <summary>
	/// Each failed check also raises the disconnect event flag, which Connect and Disconnect clear.
	/// </summary>
	public bool IsConnected()
	{
		try{

			if (m_TcpClient == null){
				SetEventDisconnectServer(true, 3);
				return false;
			}
	
			if (m_ClientNetStream == null) {
				SetEventDisconnectServer(true, 4);
				return false;
			}

			if (!m_TcpClient.Connected) {
				SetEventDisconnectServer(true, 6);
				return false;
			}

		}catch(System.Exception e){
			Util.Log("IsConnected Exception : " + e.ToString() );
			SetEventDisconnectServer(true, 8);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Gives each thread up to ten 1 ms waits to set its exit flag, then aborts and joins it either
	/// way. Only after both threads are gone are the stream and client closed.
	/// </summary>
	public void Disconnect()
	{
		Util.Log("Disconnect  -- BEGIN  "  );
		
		SetEventDisconnectServer(false, 10);

		try
		{
			m_bThreadStop = true;

			if (m_SendThread != null){
				for (int i = 0 ; i < 10 ; ++i ){
					if ( true == m_bSendThreadExit)
						break;
					Thread.Sleep(1);
				}
				try{
					m_SendThread.Abort();
					m_SendThread.Join();
				}catch(System.Exception e){
					Util.Log("m_SendThread Abort: "+e.ToString());
				}
				m_SendThread = null;
			}

			if (m_RecvThread != null){
				m_bThreadStop = true;
				for (int i = 0 ; i < 10 ; ++i ){
					if ( true == m_bRecvThreadExit)
						break;
					Thread.Sleep(1);
				}
				try{
					m_RecvThread.Abort();
					m_RecvThread.Join();
				}catch(System.Exception e){
					Util.Log("m_RecvThread Abort: "+e.ToString());
				}
				m_RecvThread = null;
			}

			if (m_ClientNetStream != null){
				m_ClientNetStream.Close();
				//가끔 이문에서 문제가 생겨 Recv Thread 를 강제로 죽인후 이것을 실행함.

				m_ClientNetStream = null;
			}

			if (m_TcpClient != null){
				m_TcpClient.Close();
				m_TcpClient = null;
			}
			

		}catch(System.Exception e){
			Util.Log( "Disconnect :  fail : " + e.ToString() );	
		}

		Util.Log("Disconnect   END -- "  );
	}



	//보내기 ------------------------------------------------------
	public bool FlushSendBuffer(ref MemoryStream ms, ref BinaryWriter bw)
	{
		// Returns false until the send thread has allocated m_btSendBuffer, and whenever the new
		// total would pass 32768 bytes. A zero total is refused too; because saveSize is a uint,
		// that is the only case of the <= 0 test.
		Lock(4);
		
		if(m_btSendBuffer == null){
			UnLock(13);
			return false;
		}
		uint saveSize = (uint)ms.Length + m_uSaveSendBytes;
		if ( saveSize > 32768 || saveSize <= 0 )
		{
			UnLock(11);
			return false;
		}
		
		// The mark and checksum are written through bw at its current position, so the caller
		// decides where those four bytes land.
		MakePacketMark( ref ms, ref bw, (int)ms.Length );
		
		Buffer.BlockCopy(ms.ToArray(), 0, m_btSendBuffer, (int)m_uSaveSendBytes, (int)ms.Length);
		m_uSaveSendBytes = saveSize;
		
		// Example: with 1000 bytes pending, a 40-byte packet brings the total to 1040, which is
		// sent at once under the mutex. Smaller totals wait for the send thread.
		if(m_uSaveSendBytes >= 1024){ SendData(); }
		
		UnLock(12);
		
		return true;
	}

	public bool SendData()
	{
		// Both shown callers already hold the mutex, so SendData does not take it itself.
		if(m_uSaveSendBytes == 0 || !IsConnected()) return false;
		if( m_uSaveSendBytes >= 32768) return false;

		try
		{
			if(m_ClientNetStream.CanWrite)
			{
				try{
					m_ClientNetStream.Flush();
				}
				catch(System.Net.Sockets.SocketException e )
				{
					Util.Log(e.ErrorCode +"  :  "+e.ToString() );
					SetEventDisconnectServer(true, 20);
					return false;
				}

				try{
					m_ClientNetStream.Write( m_btSendBuffer,0, (int)m_uSaveSendBytes);
				}
				catch(System.Net.Sockets.SocketException e )
				{
					Util.Log(e.ErrorCode +"  :  "+e.ToString() );
					SetEventDisconnectServer(true, 21);
					return false;
				}
				// The pending count is cleared only after a write. When CanWrite is false, the
				// bytes stay queued for the next pass.
				m_uSaveSendBytes = 0;
			}
			
		} 
		catch (System.Net.Sockets.SocketException e)	
		{
			Util.Log(e.ErrorCode +"  :  "+e.ToString() );
			SetEventDisconnectServer(true, 22);
			
		}
		catch (IOException e)
		{
			Util.Log("SendData IOException : " + e.ToString() );
			SetEventDisconnectServer(true, 23);
			return false;
		}

		return true;
	}

	public void SendThread()
	{
		// Because the buffer is allocated here, FlushSendBuffer refuses data until this thread
		// starts.
		m_btSendBuffer = new byte[32768];

		// bLocked records whether an abort arrives while this thread owns the mutex. A Mutex can
		// only be released by its owning thread, so the release happens here after the loop.
		bool bLocked = false;
		try
		{

			while(!m_bThreadStop){

				Lock(5);	bLocked = true;

				if(!IsConnected() ){
					UnLock(14);	bLocked = false;	
					break;
				}

				if(m_uSaveSendBytes > 0)
				{
					try
					{
						SendData();
					}
					catch( System.Net.Sockets.SocketException e )
					{
						Util.Log(e.ErrorCode +"  :  "+e.ToString() );
						SetEventDisconnectServer(true, 52);
					}
				}

				UnLock(15);	bLocked = false;

				try
				{
					// Sleeping outside the lock lets FlushSendBuffer and the receive thread take
					// the mutex.
					Thread.Sleep(1);
				}
				catch(System.Exception e){
					Util.Log("ThreadInterruptedException  :  "+e.ToString() );
				}
			}
		}catch(ThreadAbortException te){
			Util.Log( m_SendThread.Name+"] ThreadAbortException " + te.ToString( ) );
		}

		if(bLocked)	{	UnLock(150);	}


		Util.Log("Send 쓰레드 종료");

		m_bSendThreadExit = true;
	}
	//----------------------------------------------------------

	public void MakePacketMark( ref MemoryStream ms, ref BinaryWriter bw, int size )
	{
		// The checksum covers ms bytes from index 4 up to size, taken before the mark and checksum
		// are written.
		byte[] SendPacket = ms.ToArray();
		
		ushort CheckSum  = ApplyCheckSum( SendPacket, size );
		SendApplyMask( ref CheckSum );
		bw.Write(ApplyUnionMark());
		bw.Write(CheckSum);
	}

	public ushort ApplyUnionMark()
	{
		// The mark is 0xE000 plus the sequence shifted left 5 bits plus the current NetDefine.Key
		// entry; sequence 3, for example, adds 96. The key index cycles from 0 to 19. The sequence
		// runs 0, then 1 to 100, then back to 1, which is the cycle CheckSequenceNum expects.
		ushort UnionMark = 0xE000;
		
		UnionMark += (ushort)((ushort)m_bSendSequenceNum << 5);

		UnionMark += NetDefine.Key[(int)m_bKeyIndex];

		if (m_bKeyIndex < 19)		{ 
			this.m_bKeyIndex++;}
		else						{ m_bKeyIndex = 0;}
		
		if(m_bSendSequenceNum < 100 ){	
			m_bSendSequenceNum++; }
		else{
			m_bSendSequenceNum = 1; }
			
		return UnionMark;
	}

	public ushort ApplyCheckSum( byte[] packet, int size ){
		
		// The ushort sum wraps modulo 65536. Example: bytes 250 and 10 at indexes 4 and 5 with
		// size 6 give 260.
		ushort CheckSum = 0;
		for (int i = 4; i < size; i++)
		{
			CheckSum += packet[i];
		}
		
		return CheckSum;
	}

	public void SendApplyMask(ref ushort uCheckSum)
	{
		// Both bytes are XORed with one mask, so byte order does not matter and masking twice
		// restores the value. Example: mask 23 (0x17) turns 0x0102 into 0x1615.
		byte[] temp = BitConverter.GetBytes(uCheckSum);
		for(int i = 0; i < temp.Length; i++)
		{
			temp[i] ^= this.m_bSendMask;
		}
		
		uCheckSum = BitConverter.ToUInt16(temp, 0);
	}

	public void RecvApplyMask(ref ushort uCheckSum)
	{
		byte[] temp = BitConverter.GetBytes(uCheckSum);
		for(int i = 0; i < temp.Length; i++)
		{
			temp[i] ^= this.m_bRecvMask;
		}
		uCheckSum = BitConverter.ToUInt16(temp, 0);
	}

	public void RecvThread()
	{
		byte[] readBuffer;
		
		readBuffer = new byte[32768];

		bool bLocked = false;

		try
		{
			while(!m_bThreadStop){

				Thread.Sleep(1);

				if(!IsConnected())	{	break;}

				// From here through the header and body reads, which can each block up to the 5000
				// ms ReceiveTimeout, sends and PopPacket must wait.
				Lock(6);	bLocked = true;

				// When nothing is buffered, the lock is released and the loop polls again rather
				// than blocking in Read.
				if (m_TcpClient.Available <= 0)
				{
					UnLock(16);	bLocked = false;
					continue;
				}

				int nUnitBytes = 0, nTotalBytes = 0;
				try{
					// A zero-byte read means the peer closed. It sets nTotalBytes to 0 so the
					// check below ends the thread.
					while( nTotalBytes < 8 )
					{
						nUnitBytes = m_ClientNetStream.Read(readBuffer, nTotalBytes, 8 - nTotalBytes);
						if( nUnitBytes <= 0 ) { nTotalBytes = 0; break; }
						nTotalBytes += nUnitBytes;
					}
				}catch (System.Exception e){	//Fatal
					Util.Log("connection closed"+ e.ToString());
					SetEventDisconnectServer(true, 30);

					UnLock(17);	bLocked = false;
					break;
				}
				if (nTotalBytes <= 0) {//Fatal
					Util.Log("connection closed nTotalBytes <= 0");
					SetEventDisconnectServer(true, 31);
					
					UnLock(18);	bLocked = false;
					break;
				}

				try
				{
					MemoryStream ms = new MemoryStream( readBuffer );
					PACKET pPacket = new PACKET( ms );
					ms.Close();

					// The size must cover the 8-byte header and fit in readBuffer before it is
					// used as a read length.
					if( pPacket.size < 8 || pPacket.size > readBuffer.Length )
					{
						Util.Log("invalid packet size : " + pPacket.size );
						SetEventDisconnectServer(true, 41);

						UnLock(17);	bLocked = false;
						break;
					}

					// Example: a size of 20 needs 12 more bytes, and byteBuffer below receives
					// those 12 body bytes.
					while( pPacket.size > nTotalBytes )
					{
						nUnitBytes = m_ClientNetStream.Read( readBuffer, nTotalBytes, (int)(pPacket.size - nTotalBytes));
						if( nUnitBytes <= 0 )
						{
							throw new IOException("connection closed while reading packet body");
						}
						nTotalBytes += nUnitBytes;
					}

					// 받은 패킷에 이상이 없는지 검사한다 
					if(!CheckRecvPacket(readBuffer, pPacket))
					{
						Util.Log("invalid packet mark, sequence or checksum : " + pPacket.ptcl );
						SetEventDisconnectServer(true, 42);

						UnLock(17);	bLocked = false;
						break;
					}

					//패킷을 생성하여 모든 패킷은 Pushing한다
					uint size = (uint)(pPacket.size - 8);
					pPacket.byteBuffer = new byte[size];
					Buffer.BlockCopy(readBuffer, 8, pPacket.byteBuffer, 0, (int)size);
					
					PushPacket(ref pPacket);
				}
				catch (System.Exception e)
				{
					//Fatal
					Util.Log("connection closed" + e.ToString() );
					SetEventDisconnectServer(true, 40);

					UnLock(17);	bLocked = false;
					break;
				}
				UnLock(19);	bLocked = false;
			}
		}catch(ThreadAbortException te){
			Util.Log(m_RecvThread.Name +"] ThreadAbortException " + te.ToString( ) );
		}

		// The mutex is released here if an abort stopped the loop while this thread owned it.
		if(bLocked)
		{	UnLock(190);	}

		Util.Log("Recv 쓰레드 종료");

		m_bRecvThreadExit = true;
	}

	/// <summary>
	/// nCaller only labels log lines. Failed waits or releases, such as a release by a non-owning
	/// thread, are logged and not rethrown.
	/// </summary>
	private void Lock( int nCaller ){
		try{
			_Mutex.WaitOne();
		}catch(System.Exception e){
			Util.Log(nCaller+"] Lock Exception : " + e.ToString() );
		}
	}
	private void UnLock( int nCaller ){
		try{
			_Mutex.ReleaseMutex();
		}catch(System.Exception e){
			Util.Log(nCaller+"] UnLock Exception : " + e.ToString() );
		}
	}

	//Queue객체로부터 패킷을 Pop하여 반환한다
	public PACKET PopPacket()
	{
		// Returns the oldest queued packet, or null when the queue is empty.
		Lock(8);
		
		PACKET pNetPacket = null;
		if(m_RecvQueue.Count <= 0)
		{
			UnLock(20);
			return pNetPacket;
		}
		
		pNetPacket = new PACKET();
		pNetPacket = m_RecvQueue.Dequeue();
		
		UnLock(21);
		
		return pNetPacket;
	}
	
	//Queue객체의 Count값이 0이면 반환값은 TRUE
	public bool IsRecvQueueEmpty()
	{

		if(m_RecvQueue.Count <= 0){
			return true;
		}
		return false;
	}
	
	public bool PushPacket( ref PACKET _ReceivedPacket )
	{
		//log
		ushort ptcl = (ushort)_ReceivedPacket.ptcl;
		// This runs on the receive thread while it holds the mutex, which PopPacket also takes.
		Util.__Packet_Log( ptcl, false );

		//Queue객체의 pPacket포인터 변수를 넣어준다	
		m_RecvQueue.Enqueue(_ReceivedPacket);
		
		return true;
	}

	public bool CheckRecvPacket( byte[] buffer, PACKET pPacket)
	{
		if( pPacket.size < 8  )	{
			return false;
		}

		if ( pPacket.GetMark() != 0xE000 ){
			return false;
		}

		//Sequence넘버가 0이면 처음이므로 mRecvMask를 초기화해준다.
		if(pPacket.GetSequenceNum() == 0) {
			// A sequence-0 packet sets the receive mask to the low 5 bits of its Mark, before the
			// checksum is unmasked below.
			SetNextMask( (byte)( (ushort)( pPacket.Mark << 11 ) >> 11 ) );
		}
			
		// Unmasks pPacket.CheckSum in place, so the packet keeps the plain value.
		RecvApplyMask( ref pPacket.CheckSum );

		if(!CheckSequenceNum((byte)pPacket.GetSequenceNum()))
		{
			return false;
		}
		
		if(!CheckCheckSum(buffer, pPacket.size, pPacket.CheckSum ))
		{
			return false;
		}
		
		return true;
	}

	public void SetNextMask( byte MaskKey)
	{
		//	다음 수신 패킷에 사용할 1byte크기의 masking key를 저장한다
		m_bRecvMask = MaskKey;
	}

	/// <summary>
	/// The counter advances even on a mismatch. Starting from -1, the expected values run 0, then 1
	/// to 100, then 1 again.
	/// </summary>
	public bool CheckSequenceNum( byte Num ){

		if(m_sRecvSequenceNum < 100)	{	m_sRecvSequenceNum++;}
		else							{	m_sRecvSequenceNum = 1;}

		if(m_sRecvSequenceNum == Num)	{	return true;	}

		return false;

	}

	/// <summary>
	/// Uses the same wrapping sum from index 4 as ApplyCheckSum.
	/// </summary>
	public bool CheckCheckSum(byte[] packet, int size, int mCheckSum )
	{

		//	받은 패킷의 checksum은 이미 알고 있음
		//	실제 읽은 패킷의 checksum을 비교해선
		//	암호화된 Mask를 제대로 풀었는지 확인
		
		ushort RealCheckSum = 0;
		for(int i = 4; i < size; i++)
		{
			RealCheckSum += packet[i];
		}
		return mCheckSum == RealCheckSum;
	}
}
