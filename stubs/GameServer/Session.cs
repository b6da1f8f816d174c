// Stand-in for one client connection of the game server (game server): the framing the client's
// NetServer.cs expects, and the dispatch of each request to the handler that answers it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;

namespace GameServer
{
	/// <summary>
	/// Marks a Session method that answers the request with this protocol number. Handlers live in
	/// Handlers/*.cs, one file per job area, as parts of the partial class Session.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class HandlesAttribute : Attribute
	{
		public readonly int m_Ptcl;

		public HandlesAttribute(eProtocol _ptcl)
		{
			m_Ptcl = (int)_ptcl;
		}
	}

	/// <summary>
	/// One connection, served on its own thread. Header (8 bytes, little-endian): Mark, CheckSum, size
	/// (with the header), ptcl. Mark = 0xE000 + (sequence &lt;&lt; 5) + key; the key table is all zeros.
	/// CheckSum is the byte sum of [4, size): the client masks its requests' sum with 23; the answers are
	/// masked with the low 5 bits of the Mark of the first answer (sequence 0), which is 0 here.
	/// </summary>
	public partial class Session
	{
		const int ClientMask = 23;
		const int MaxPacket = 32768;

		static readonly Dictionary<int, MethodInfo> s_Handlers = FindHandlers();

		readonly Server m_Server;
		readonly TcpClient m_Client;
		readonly NetworkStream m_Stream;
		int m_SendSeq;
		int m_SendMask;
		/// <summary>The account this connection joined as (0: none yet); Server.Push finds it by this.</summary>
		public int UKey;
		/// <summary>As the client numbers them: the sequence number that follows the last request handled (0:
		/// none yet) and that of the last answer sent (-1: none yet); Server.Answered compares them with the client's.</summary>
		volatile int m_HandledNext;
		volatile int m_SentLast = -1;
		volatile bool m_Closed;

		public World World { get { return m_Server.World; } }
		public long Now { get { return m_Server.Now; } }

		public Session(Server _Server, TcpClient _Client)
		{
			m_Server = _Server;
			m_Client = _Client;
			m_Stream = _Client.GetStream();
		}

		static Dictionary<int, MethodInfo> FindHandlers()
		{
			var map = new Dictionary<int, MethodInfo>();
			foreach (MethodInfo m in typeof(Session).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				foreach (HandlesAttribute a in m.GetCustomAttributes<HandlesAttribute>())
					map.Add(a.m_Ptcl, m);
			return map;
		}

		public void Run()
		{
			try
			{
				byte[] head = new byte[8];
				while (ReadFully(head, 8))
				{
					int mark = BitConverter.ToUInt16(head, 0);
					int check = BitConverter.ToUInt16(head, 2);
					int size = BitConverter.ToUInt16(head, 4);
					int ptcl = BitConverter.ToUInt16(head, 6);
					if (ServedPatch(head)) break;
					if ((mark & 0xE000) != 0xE000 || size < 8 || size > MaxPacket)
					{
						m_Server.Log("bad header, closing: mark " + mark + " size " + size);
						break;
					}
					byte[] body = new byte[size - 8];
					if (!ReadFully(body, body.Length)) break;
					if (Mask(Sum(head, body), ClientMask) != check)
						m_Server.Log("checksum mismatch on ptcl " + ptcl);
					if (!IdleTooLong()) Dispatch(ptcl, body);
					int seq = (mark >> 5) & 0x7F;
					m_HandledNext = seq < 100 ? seq + 1 : 1;
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			finally
			{
				m_Closed = true;
				m_Client.Close();
				m_Server.Closed(this);
			}
		}

		void Dispatch(int _ptcl, byte[] _body)
		{
			MethodInfo m;
			if (!s_Handlers.TryGetValue(_ptcl, out m))
			{
				m_Server.Log("no answer for " + _ptcl + " " + (eProtocol)_ptcl);
				return;
			}
			try
			{
				// One request at a time touches the world.
				lock (World) m.Invoke(this, new object[] { new Request(_ptcl, _body) });
			}
			catch (TargetInvocationException e)
			{
				m_Server.Log("handler of " + _ptcl + " failed: " + e.InnerException);
			}
		}

		bool ReadFully(byte[] _buf, int _count)
		{
			int got = 0;
			while (got < _count)
			{
				int n = m_Stream.Read(_buf, got, _count - got);
				if (n <= 0) return false;
				got += n;
			}
			return true;
		}

		static int Sum(byte[] _head, byte[] _body)
		{
			int sum = _head[4] + _head[5] + _head[6] + _head[7];
			foreach (byte b in _body) sum += b;
			return sum & 0xFFFF;
		}

		static int Mask(int _sum, int _mask)
		{
			return ((_sum & 0xFF) ^ _mask) | ((((_sum >> 8) & 0xFF) ^ _mask) << 8);
		}

		/// <summary>The account of the user index a request starts with (null: none).</summary>
		Account Me(Request _rq)
		{
			return World.Find(_rq.UserIndex().m_UKey);
		}

		/// <summary>
		/// Sends an answer: sequence 0 first, then 1..100 and round again from 1.
		/// </summary>
		public void Send(Answer _Answer)
		{
			byte[] b = _Answer.Bytes();
			int mark = 0xE000 + (m_SendSeq << 5);	// key 0
			if (m_SendSeq == 0) m_SendMask = mark & 0x1F;
			m_SentLast = m_SendSeq;
			m_SendSeq = m_SendSeq < 100 ? m_SendSeq + 1 : 1;
			int sum = 0;
			for (int i = 4; i < b.Length; i++) sum += b[i];
			int check = Mask(sum & 0xFFFF, m_SendMask);
			b[0] = (byte)mark;
			b[1] = (byte)(mark >> 8);
			b[2] = (byte)check;
			b[3] = (byte)(check >> 8);
			lock (m_Stream)
			{
				m_Stream.Write(b, 0, b.Length);
			}
		}

		/// <summary>Every request the client sent has been handled (_SentNext: the sequence number of its next
		/// one) and it has read every answer (_Received: the sequence number of the last one it read); a closed
		/// connection has nothing more to come.</summary>
		public bool Answered(int _SentNext, int _Received)
		{
			return m_Closed || (m_HandledNext == _SentNext && m_SentLast == _Received);
		}

		public void Close()
		{
			m_Client.Close();
		}
	}
}
