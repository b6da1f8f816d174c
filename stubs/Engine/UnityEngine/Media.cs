// Stand-in for UnityEngine Animation, AnimationClip, AudioSource, AudioClip, Renderer, Material, Texture2D, GUI and Handheld (Unity engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>Clips are placeholders (every name has one, 1 s long): a played clip counts as playing for its length.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, double> m_Playing = new Dictionary<string, double>();
		Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();

		internal override void OnCloned()
		{
			m_Playing = new Dictionary<string, double>();
			m_Clips = new Dictionary<string, AnimationClip>();
		}

		public AnimationClip GetClip(string name)
		{
			if (!m_Clips.TryGetValue(name ?? "", out AnimationClip c))
			{
				c = new AnimationClip { m_Name = name ?? "" };
				m_Clips[c.m_Name] = c;
			}
			return c;
		}

		/// <summary>Plays the default clip.</summary>
		public bool Play() { return Play(""); }

		/// <summary>Stops the others and plays this clip from its start.</summary>
		public bool Play(string name)
		{
			AnimationClip c = GetClip(name);
			m_Playing.Clear();
			m_Playing[c.m_Name] = EngineHost.s_Time + c.length;
			return true;
		}

		public bool IsPlaying(string name) { return m_Playing.TryGetValue(name ?? "", out double end) && EngineHost.s_Time < end - 1e-6; }

		public bool isPlaying
		{
			get
			{
				foreach (double end in m_Playing.Values)
					if (EngineHost.s_Time < end - 1e-6) return true;
				return false;
			}
		}

		public void Stop() { m_Playing.Clear(); }
	}

	public class AnimationClip : Object
	{
		public float length { get { return 1f; } }
	}

	/// <summary>Holds its state; nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = (object)clip != null; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override void OnCloned() { material = new Material(); }
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
	}

	public enum TextureFormat
	{
		RGB24 = 3,
	}

	/// <summary>A blank image of its size.</summary>
	public class Texture2D : Texture
	{
		readonly int m_Width;
		readonly int m_Height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
		}

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }

		/// <summary>There is no screen to read: the image stays blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }

		/// <summary>A black PNG of the texture's size.</summary>
		public byte[] EncodeToPNG()
		{
			var ms = new MemoryStream();
			ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			Put32(ihdr, 0, (uint)m_Width);
			Put32(ihdr, 4, (uint)m_Height);
			ihdr[8] = 8;	// bit depth
			ihdr[9] = 2;	// RGB
			Chunk(ms, "IHDR", ihdr);
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + m_Width * 3];	// filter 0 + black pixels
				for (int y = 0; y < m_Height; y++) z.Write(row, 0, row.Length);
			}
			Chunk(ms, "IDAT", raw.ToArray());
			Chunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}

		static void Put32(byte[] b, int o, uint v)
		{
			b[o] = (byte)(v >> 24);
			b[o + 1] = (byte)(v >> 16);
			b[o + 2] = (byte)(v >> 8);
			b[o + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			Put32(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4];
			Put32(c, 0, ~crc);
			s.Write(c, 0, 4);
		}
	}

	/// <summary>No immediate-mode GUI here: nothing is drawn; a button is pressed only when the host names its text
	/// (EngineHost.GuiButtonPressed).</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			if (text != EngineHost.GuiButtonPressed) return false;
			EngineHost.GuiButtonPressed = null;
			return true;
		}

		public static void Label(Rect position, string text) { }
	}

	public enum FullScreenMovieControlMode
	{
		Hidden = 3,
	}

	public enum FullScreenMovieScalingMode
	{
		AspectFit = 1,
	}

	public static class Handheld
	{
		/// <summary>No movie is shown; it returns at once.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return true; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Only here so that the namespace exists (one file imports it and uses nothing from it).</summary>
	public enum TimeScope
	{
		Today = 0,
		Week = 1,
		AllTime = 2,
	}
}
