// Stand-in for UnityEngine.WWW, WWWForm, AssetBundle and Caching (Unity engine): HTTP to this machine only, or file://.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	/// <summary>The request runs to its end in the constructor, so a run repeats frame for frame; only
	/// http(s) to 127.0.0.1/localhost (or an address EngineHost.UrlMap maps there) and file:// are reached,
	/// anything else ends with an error.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		byte[] m_Bytes = new byte[0];
		string m_Error;
		AssetBundle m_Bundle;

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			foreach (KeyValuePair<string, string> m in EngineHost.UrlMap)
				if (url.StartsWith(m.Key, StringComparison.Ordinal))
				{
					url = m.Value + url.Substring(m.Key.Length);
					Debug.Log("WWW " + this.url + " is " + url);
				}
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					if (File.Exists(uri.LocalPath)) m_Bytes = File.ReadAllBytes(uri.LocalPath);
					else m_Error = "Couldn't open file " + uri.LocalPath;
				}
				else if ((uri.Scheme == "http" || uri.Scheme == "https") && (uri.Host == "127.0.0.1" || uri.Host == "localhost"))
				{
					var req = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, uri);
					if (form != null) req.Content = form.Content();
					using (HttpResponseMessage res = s_Http.Send(req))
					{
						m_Bytes = res.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						if (!res.IsSuccessStatusCode) m_Error = (int)res.StatusCode + " " + res.ReasonPhrase;
					}
				}
				else m_Error = "Couldn't resolve host '" + uri.Host + "' (only this machine can be reached)";
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
		}

		/// <summary>Downloads the url; a success gives a blank asset bundle.</summary>
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			WWW w = new WWW(url);
			if (w.m_Error == null) w.m_Bundle = new AssetBundle { m_Name = url.Substring(url.LastIndexOf('/') + 1) };
			return w;
		}

		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		/// <summary>null on success.</summary>
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes; } }
		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
		public AssetBundle assetBundle { get { return m_Bundle; } }
		/// <summary>Images are not decoded here: a blank texture of the image's size, read from its PNG or
		/// JPEG header (8x8 for anything else).</summary>
		public Texture2D texture
		{
			get
			{
				byte[] b = m_Bytes;
				Func<int, int> be16 = i => b[i] << 8 | b[i + 1];
				int w = 8, h = 8;
				if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
				{
					w = be16(16) << 16 | be16(18);
					h = be16(20) << 16 | be16(22);
				}
				else if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
				{
					// The frame header (SOF0..SOF15 but DHT, JPG, DAC) after the segments before it.
					for (int i = 2; i + 8 < b.Length && b[i] == 0xFF; i += 2 + be16(i + 2))
						if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xCF && b[i + 1] != 0xC4 && b[i + 1] != 0xC8 && b[i + 1] != 0xCC)
						{
							h = be16(i + 5);
							w = be16(i + 7);
							break;
						}
				}
				return new Texture2D(w, h, TextureFormat.RGB24, false);
			}
		}

		public void Dispose() { }
	}

	/// <summary>Form fields sent as multipart/form-data.</summary>
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		readonly List<Tuple<string, byte[], string>> m_Files = new List<Tuple<string, byte[], string>>();

		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { m_Files.Add(Tuple.Create(fieldName, contents, fileName)); }

		internal HttpContent Content()
		{
			var c = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in m_Fields) c.Add(new StringContent(f.Value ?? ""), f.Key);
			foreach (Tuple<string, byte[], string> f in m_Files) c.Add(new ByteArrayContent(f.Item2), f.Item1, f.Item3);
			return c;
		}
	}

	/// <summary>A blank bundle: it holds nothing (Contains is false); Load gives a placeholder prefab.</summary>
	public class AssetBundle : Object
	{
		public bool Contains(string name) { return false; }

		public Object Load(string name) { return Resources.Placeholder(name); }
	}

	/// <summary>The bundle cache: always ready, nothing kept.</summary>
	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;

		public static bool CleanCache() { return true; }
	}
}
