// Stand-in for the game's load balancer and game server (game server): one TCP port on 127.0.0.1 that
// answers both, one thread per connection, over a small in-memory world.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>Server time in seconds since 1970 (the client adds its own elapsed seconds to it).
		/// Standalone it is the real clock; a host may make it follow its simulated clock.</summary>
		public Func<long> Clock = () => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		/// <summary>The load balancer answers "maintenance" (start and end = now and now + 1 h).</summary>
		public bool Maintenance;
		/// <summary>Where the log lines go (null: nowhere).</summary>
		public Action<string> Logger = Console.WriteLine;

		public readonly World World;

		readonly TcpListener m_Listener;
		readonly List<Session> m_Sessions = new List<Session>();
		/// <summary>Every connection accepted, by the client's port on this machine.</summary>
		readonly Dictionary<int, Session> m_ByPort = new Dictionary<int, Session>();
		Thread m_AcceptThread;

		/// <summary>_Port 0 takes any free port; _ResourcesFolder holds Attribute/*.txt (the game's tables).</summary>
		public Server(int _Port, string _ResourcesFolder)
		{
			World = new World(Tables.Load(Path.Combine(_ResourcesFolder, "Attribute")), Clock());
			m_Listener = new TcpListener(IPAddress.Loopback, _Port);
		}

		public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }
		public long Now { get { return Clock(); } }

		public void Start()
		{
			m_Listener.Start();
			m_AcceptThread = new Thread(Accept) { IsBackground = true, Name = "GameServer accept" };
			m_AcceptThread.Start();
			Log("listening on 127.0.0.1:" + Port);
		}

		public void Stop()
		{
			m_Listener.Stop();
			lock (m_Sessions)
			{
				foreach (Session s in m_Sessions) s.Close();
				m_Sessions.Clear();
			}
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient c = m_Listener.AcceptTcpClient();
					c.NoDelay = true;
					Session s = new Session(this, c);
					lock (m_Sessions)
					{
						m_Sessions.Add(s);
						m_ByPort[((IPEndPoint)c.Client.RemoteEndPoint).Port] = s;
					}
					new Thread(s.Run) { IsBackground = true, Name = "GameServer session" }.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		internal void Closed(Session _s)
		{
			lock (m_Sessions) m_Sessions.Remove(_s);
		}

		/// <summary>The connection from the client's port _ClientPort has handled every request and the client
		/// has read every answer (Session.Answered); one not accepted yet has done so when nothing was sent.</summary>
		public bool Answered(int _ClientPort, int _SentNext, int _Received)
		{
			Session s;
			lock (m_Sessions) m_ByPort.TryGetValue(_ClientPort, out s);
			return s == null ? _SentNext == 0 : s.Answered(_SentNext, _Received);
		}

		/// <summary>Sends a push to every connection that joined as an account.</summary>
		public void Broadcast(Answer _Answer)
		{
			List<Session> to;
			lock (m_Sessions) to = m_Sessions.FindAll(s => s.UKey != 0);
			SendTo(to, _Answer);
		}

		/// <summary>Sends a server-initiated answer (a push) to the connections of the account _UKey, those
		/// that joined as it (PK_CM_NATIVE_SERVER_USER_JOIN); false when none is connected. Called with the
		/// world locked, as the handlers are.</summary>
		public bool Push(int _UKey, Answer _Answer)
		{
			List<Session> to;
			lock (m_Sessions) to = m_Sessions.FindAll(s => s.UKey == _UKey);
			SendTo(to, _Answer);
			return to.Count > 0;
		}

		static void SendTo(List<Session> _To, Answer _Answer)
		{
			foreach (Session s in _To)
			{
				try
				{
					s.Send(_Answer);
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException)
				{
					// The connection went away meanwhile: the push is lost, as on a phone.
				}
			}
		}

		public void Log(string _s)
		{
			Logger?.Invoke("[server] " + _s);
		}
	}
}
