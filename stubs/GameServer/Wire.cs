// Stand-in for the game server's packet coding (game server): the game's own PACKET reads the requests
// and writes the answers, so both sides share one encoder.
using System.IO;
using System.Reflection;

namespace GameServer
{
	/// <summary>
	/// A request body, read field by field in the order its PK_CM_* Send() wrote it.
	/// </summary>
	public class Request : PACKET
	{
		public Request(int _ptcl, byte[] _body)
		{
			PACKET data = new PACKET();
			data.ptcl = _ptcl;
			data.byteBuffer = _body;
			Initialize_ANS(ref data);
		}

		public byte Byte() { byte v; GetData(out v); return v; }
		public int Int() { int v; GetData(out v); return v; }
		public long Long() { long v; GetData(out v); return v; }
		/// <summary>A string field of _size UTF-16 units; an empty field gives "".</summary>
		public string Str(int _size) { string v; GetData(out v, _size); return v ?? string.Empty; }
		public CUserIndex UserIndex() { CUserIndex v; GetData(out v); return v; }
		public BaseTileInfo Tile() { BaseTileInfo v; GetData(out v); return v; }
	}

	/// <summary>
	/// An answer, written field by field in the order its PK_MC_* constructor reads it; Bytes() gives the
	/// packet with its header (Mark and CheckSum are filled by the session that sends it).
	/// </summary>
	public class Answer : PACKET
	{
		// PACKET keeps its stream to itself; the body written by SetData is taken from it here.
		static readonly FieldInfo s_Stream = typeof(PACKET).GetField("ms", BindingFlags.Instance | BindingFlags.NonPublic);

		public Answer(int _ptcl)
		{
			ptcl = _ptcl;
			Initialize_REQ();
		}

		public Answer Byte(int _v) { byte v = (byte)_v; SetData(ref v); return this; }
		public Answer Short(int _v) { short v = (short)_v; SetData(ref v); return this; }
		public Answer Int(int _v) { SetData(ref _v); return this; }
		public Answer Long(long _v) { SetData(ref _v); return this; }
		public Answer Str(string _v, int _size) { SetData(ref _v, _size); return this; }
		public Answer Tile(BaseTileInfo _v) { SetData(ref _v); return this; }

		/// <summary>Writes _count zero bytes (empty slots of a fixed-size array).</summary>
		public Answer Zeros(int _count)
		{
			for (int i = 0; i < _count; i++) Byte(0);
			return this;
		}

		public byte[] Bytes()
		{
			MemoryStream ms = (MemoryStream)s_Stream.GetValue(this);
			byte[] b = ms.ToArray();
			b[4] = (byte)b.Length;
			b[5] = (byte)(b.Length >> 8);
			return b;
		}
	}
}
