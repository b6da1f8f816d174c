using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's own send and receive path (PK_ classes, PACKET, NetServer, NetMgr, PacketProcess)
/// against a loopback listener that plays the server, with packets checked and built byte by byte
/// as shared/notes/protocol.md describes them.
/// </summary>
[Collection("Game")]
public class NetTest : IClassFixture<NetTest.Loopback>
{
	const string Udid = "udid-한글-0001";
	static readonly string LongUdid = new string('u', 60) + "0123456789";	// 70 chars, field of 64

	/// <summary>
	/// One connection for the class (NetServer's connect waits 1.5 s): the game connects through
	/// NetMgr and at once sends the first two requests of the login, which the listener keeps.
	/// </summary>
	public sealed class Loopback : IDisposable
	{
		readonly TcpListener m_Listener;
		readonly TcpClient m_Peer;
		public readonly NetworkStream Stream;
		byte[] m_First, m_Second;
		readonly Exception m_Error;

		public Loopback()
		{
			m_Listener = new TcpListener(IPAddress.Loopback, 0);
			m_Listener.Start();
			Task<TcpClient> accept = m_Listener.AcceptTcpClientAsync();
			Assert.True(NetMgr.Connect_ReTry("127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port, eSortOfServer.Game));
			Assert.True(accept.Wait(5000));
			m_Peer = accept.Result;
			Stream = m_Peer.GetStream();
			Stream.ReadTimeout = 5000;

			// Right after Connect the send thread may not have made its buffer yet (a send is then dropped).
			FieldInfo buffer = typeof(NetServer).GetField("m_btSendBuffer", BindingFlags.NonPublic | BindingFlags.Instance);
			Poll(() => buffer.GetValue(NetMgr.m_pServer) != null);

			// A fault here belongs to the request test alone: it is kept and thrown there.
			m_Error = Record.Exception(() =>
			{
				PK_CM_CHECK_LOGIN check = new PK_CM_CHECK_LOGIN();
				check.m_tstrRalraTia_UDID = Udid;
				check.Send();
				m_First = Read();

				new PK_CM_LOGIN().Send((byte)eLCA.guest, LongUdid, "gv-id", null, 1234567890123L);
				m_Second = Read();
			});
		}

		public byte[] First { get { Rethrow(); return m_First; } }
		public byte[] Second { get { Rethrow(); return m_Second; } }

		void Rethrow()
		{
			if (m_Error != null)
				ExceptionDispatchInfo.Throw(m_Error);
		}

		/// <summary>One whole packet as the listener receives it.</summary>
		public byte[] Read()
		{
			byte[] head = new byte[8];
			Stream.ReadExactly(head);
			byte[] p = new byte[U16(head, 4)];
			head.CopyTo(p, 0);
			Stream.ReadExactly(p, 8, p.Length - 8);
			return p;
		}

		public void Dispose()
		{
			NetMgr.DisConnect(0);
			m_Peer?.Close();
			m_Listener.Stop();
		}
	}

	readonly Loopback m_Net;

	public NetTest(Loopback net)
	{
		m_Net = net;
	}

	[Fact]
	public void RequestsArriveWithHeaderBodySequenceAndMaskedChecksum()
	{
		// PK_CM_CHECK_LOGIN: { i32 gameVersion, str64 UDID }, first packet of the connection.
		byte[] p = m_Net.First;
		Assert.Equal(0xE000 | (0 << 5), U16(p, 0));
		Assert.Equal(8 + 4 + 128, U16(p, 4));
		Assert.Equal(p.Length, U16(p, 4));
		Assert.Equal(357, U16(p, 6));
		Assert.Equal(Sum(p) ^ 0x1717, U16(p, 2));
		Assert.Equal(Body(w => { w.Write(21); w.Write(Str(Udid, 64)); }), p.Skip(8).ToArray());

		// PK_CM_LOGIN: { i32, u8 loginType, str64 UDID, str16, str30, i64 }, sequence 1; the 70-char
		// UDID is cut to 63 chars and a NUL, the null google id goes out as an empty field.
		p = m_Net.Second;
		Assert.Equal(0xE000 | (1 << 5), U16(p, 0));
		Assert.Equal(8 + 233, U16(p, 4));
		Assert.Equal(11, U16(p, 6));
		Assert.Equal(Sum(p) ^ 0x1717, U16(p, 2));
		Assert.Equal(Body(w =>
		{
			w.Write(21);
			w.Write((byte)eLCA.guest);
			w.Write(Str(LongUdid.Substring(0, 63), 64));
			w.Write(Str("gv-id", 16));
			w.Write(new byte[60]);
			w.Write(1234567890123L);
		}), p.Skip(8).ToArray());
	}

	[Fact]
	public void AnswerComesOutOfNetMgrProcessAsItsPacketAndIsApplied()
	{
		// MC_NATIVE_SERVER_USER_JOIN { u8 ans, str13 nick, i16 friends, i32 socialPoint, u8 randomCount, i64 serverTime }
		const string nick = "요리사Chef_12";	// 12 units + NUL fill the 13-unit field
		Global.m_MyNickName = "before";
		byte[] body = Body(w =>
		{
			w.Write((byte)1);
			w.Write(Str(nick, 13));
			w.Write((short)4);
			w.Write(777);
			w.Write((byte)3);
			w.Write(1765000000L);
		});
		m_Net.Stream.Write(Answer(0, 5, 18, body));

		PACKET got = null;
		Poll(() => (got = NetMgr.Process()) != null);

		Assert.Equal(18, got.ptcl);
		Assert.Equal(nick, Global.m_MyNickName);
		Assert.Equal(1765000000L, Global.GetServerTime());
		Assert.Equal(3, Global.m_MyInfo.m_RandomFriendCount);

		// Its Process asks for the user data next (CM_LOAD_USERDATA_INFO { CUserIndex, u8 friendFlag }).
		byte[] next = m_Net.Read();
		Assert.Equal(23, U16(next, 6));
		Assert.Equal(8 + 12 + 1, next.Length);
	}

	/// <summary>The rules under the wire format, each through its own path, without a connection.</summary>
	[Collection("Game")]
	public class Rules
	{
		[Fact]
		public void CheckRecvPacketTakesTheMaskFromTheFirstMarkAndCatchesBadPackets()
		{
			NetServer s = new NetServer("check");
			byte[] body = { 1, 2, 3, 4, 5 };

			Assert.True(Check(s, Answer(0, 5, 194, body)));		// seq 0: mask becomes key 5
			byte[] bad = Answer(1, 5, 194, body);
			bad[10] ^= 0x40;
			Assert.False(Check(s, bad));						// body changed after the checksum
			Assert.True(Check(s, Answer(2, 5, 194, body)));
			byte[] noMark = Answer(3, 5, 194, body);
			noMark[1] &= 0x1F;
			Assert.False(Check(s, noMark));						// start mark missing
			Assert.False(Check(s, Answer(4, 5, 194, body)));	// sequence 3 skipped
		}

		[Fact]
		public void APacketThatFailsItsCheckIsNotHandedOnAndEndsTheConnection()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Task<TcpClient> accept = listener.AcceptTcpClientAsync();
			NetServer s = new NetServer("checked");
			Assert.True(s.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, false));
			using (TcpClient peer = accept.Result)
			{
				byte[] body = { 1, 2, 3, 4, 5 };
				byte[] bad = Answer(1, 5, 194, body);
				bad[10] ^= 0x40;
				peer.GetStream().Write(Answer(0, 5, 194, body).Concat(bad).ToArray());
				Poll(() => s.IsEventDisconnectServer());
				Assert.Equal(194, s.PopPacket().ptcl);
				Assert.Null(s.PopPacket());
			}
			s.Disconnect();
			listener.Stop();
		}

		[Fact]
		public void SequenceWrapsAfter100BackTo1OnBothSides()
		{
			NetServer sender = new NetServer("send");
			NetServer receiver = new NetServer("recv");
			List<int> seqs = new List<int>();
			for (int i = 0; i < 203; i++)
			{
				ushort mark = sender.ApplyUnionMark();
				Assert.Equal(0xE000, mark & 0xE01F);	// start mark, key table all zeros
				seqs.Add((mark >> 5) & 0x7F);
				Assert.True(receiver.CheckSequenceNum((byte)seqs[i]));
			}
			Assert.Equal(Enumerable.Range(0, 101).Concat(Enumerable.Range(1, 100)).Concat(Enumerable.Range(1, 2)), seqs);
		}

		[Fact]
		public void CodesNoHandlerTakesAreDroppedWithoutException()
		{
			// 2 = server keep-alive, 20 = MC_CREATE_USER (not dispatched), 5000 = in range but no
			// protocol, 30000 = out of range. The body is too short for any answer class.
			foreach (int code in new[] { 2, 20, 5000, 30000 })
			{
				byte[] raw = Answer(0, 0, code, new byte[] { 1 });
				PACKET pk = new PACKET(new MemoryStream(raw));
				pk.byteBuffer = raw.Skip(8).ToArray();
				Assert.Null(Record.Exception(() => PacketProcess.execute(ref pk)));
			}
		}

		[Fact]
		public void SaveFileIsEncryptedAndReadsBack()
		{
			EngineHost.Reset(Path.Combine(Path.GetTempPath(), "game-tests-net-save"));
			SaveMgr.Initialize();
			Global.m_Option.SetDefault();
			Global.m_Option.BgmOn = false;
			Global.m_Option._Push[3] = false;
			Global.m_OpenEventDay = 20261213;
			StarPopupMgr.m_List[1].m_WasPop = true;
			SaveMgr.Save();

			string text = Encoding.UTF8.GetString(File.ReadAllBytes(SaveMgr.GetSaveDirName()));
			Assert.DoesNotContain("Bgm", text);

			Global.m_Option.BgmOn = true;
			Global.m_Option._Push[3] = true;
			Global.m_OpenEventDay = 0;
			Global.Load_SavedFile();

			Assert.False(Global.m_Option.BgmOn);
			Assert.False(Global.m_Option._Push[3]);
			Assert.True(Global.m_Option._Push[2]);
			Assert.Equal(20261213, Global.m_OpenEventDay);
			Assert.True(StarPopupMgr.m_List[1].m_WasPop);
			Assert.False(StarPopupMgr.m_List[0].m_WasPop);
		}
	}

	// ---- wire helpers (as protocol.md §1) ----

	static int U16(byte[] p, int at)
	{
		return BitConverter.ToUInt16(p, at);
	}

	/// <summary>Checksum before masking: bytes [4, size) summed mod 65536.</summary>
	static int Sum(byte[] p)
	{
		int sum = 0;
		for (int i = 4; i < p.Length; i++)
			sum += p[i];
		return sum & 0xFFFF;
	}

	/// <summary>A fixed string field of n UTF-16LE units, NUL-padded.</summary>
	static byte[] Str(string s, int n)
	{
		byte[] field = new byte[n * 2];
		Encoding.Unicode.GetBytes(s).CopyTo(field, 0);
		return field;
	}

	static byte[] Body(Action<BinaryWriter> write)
	{
		MemoryStream ms = new MemoryStream();
		write(new BinaryWriter(ms));
		return ms.ToArray();
	}

	/// <summary>A server packet: Mark 0xE000|seq&lt;&lt;5|key, checksum masked by the key of the
	/// connection's first (sequence 0) packet, which is the key used here for every packet.</summary>
	static byte[] Answer(int seq, int key, int ptcl, byte[] body)
	{
		byte[] p = Body(w =>
		{
			w.Write((ushort)(0xE000 | (seq << 5) | key));
			w.Write((ushort)0);
			w.Write((ushort)(8 + body.Length));
			w.Write((ushort)ptcl);
			w.Write(body);
		});
		int mask = key | (key << 8);
		BitConverter.GetBytes((ushort)(Sum(p) ^ mask)).CopyTo(p, 2);
		return p;
	}

	static bool Check(NetServer s, byte[] raw)
	{
		return s.CheckRecvPacket(raw, new PACKET(new MemoryStream(raw)));
	}

	static void Poll(Func<bool> done)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(sw.ElapsedMilliseconds < 5000, "timed out");
			Thread.Sleep(2);
		}
	}
}
