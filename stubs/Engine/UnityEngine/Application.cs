// Stand-in for UnityEngine.Application, Time, Screen, Debug, Resources, TextAsset and PlayerPrefs (Unity engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		IPhonePlayer = 8,
		Android = 11,
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static bool isEditor { get { return EngineHost.IsEditor; } }
		public static bool isPlaying { get { return true; } }
		public static string persistentDataPath { get { return EngineHost.DataFolder; } }
		public static string dataPath { get { return EngineHost.IsEditor && EngineHost.ProjectFolder != null ? Path.Combine(EngineHost.ProjectFolder, "Assets") : EngineHost.DataFolder; } }

		/// <summary>Asks the host to stop (EngineHost.QuitRequested).</summary>
		public static void Quit() { EngineHost.QuitRequested = true; }

		/// <summary>Recorded in EngineHost.OpenedUrls; nothing is opened.</summary>
		public static void OpenURL(string url) { EngineHost.OpenedUrls.Add(url); }

		/// <summary>At the end of this frame the scene's objects (not DontDestroyOnLoad) go and the host builds the named scene.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName) { return EngineHost.LoadLevelAsync(levelName); }
	}

	/// <summary>The simulated clock: each frame adds EngineHost.Step (times timeScale).</summary>
	public static class Time
	{
		public static float time { get { return (float)EngineHost.s_Time; } }
		public static float deltaTime { get { return EngineHost.Step * EngineHost.s_TimeScale; } }
		public static float realtimeSinceStartup { get { return (float)EngineHost.s_RealTime; } }
		public static float timeScale { get { return EngineHost.s_TimeScale; } set { EngineHost.s_TimeScale = value; } }
	}

	public static class Screen
	{
		public static int width { get { return EngineHost.ScreenWidth; } }
		public static int height { get { return EngineHost.ScreenHeight; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>The log goes to the console.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public class TextAsset : Object
	{
		internal byte[] m_Bytes;

		public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
		public byte[] bytes { get { return m_Bytes; } }
	}

	/// <summary>Reads EngineHost.ResourcesFolder: path.txt/.csv/.bytes is a TextAsset, path.png a blank texture,
	/// path.mat a blank material; anything else is a blank placeholder prefab named after the path's last part.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (s_Loaded.TryGetValue(path, out Object o) && !Object.IsNull(o)) return o;
			o = null;
			foreach (string ext in new[] { ".txt", ".csv", ".bytes" })
			{
				string file = Path.Combine(EngineHost.ResourcesFolder, path + ext);
				if (File.Exists(file))
				{
					o = new TextAsset { m_Name = Path.GetFileName(path), m_Bytes = File.ReadAllBytes(file) };
					break;
				}
			}
			if ((object)o == null && File.Exists(Path.Combine(EngineHost.ResourcesFolder, path + ".png")))
				o = new Texture2D(1, 1, TextureFormat.RGB24, false) { m_Name = Path.GetFileName(path) };
			if ((object)o == null && File.Exists(Path.Combine(EngineHost.ResourcesFolder, path + ".mat")))
				o = new Material { m_Name = Path.GetFileName(path) };
			if ((object)o == null) o = Placeholder(path);
			s_Loaded[path] = o;
			return o;
		}

		/// <summary>A blank placeholder prefab (an asset: not in the scene until instantiated).</summary>
		internal static GameObject Placeholder(string path)
		{
			string n = path.Substring(path.LastIndexOf('/') + 1);
			GameObject go = new GameObject(n, GameObject.Kind.Asset);
			go.m_Lenient = true;
			return go;
		}

		public static void UnloadUnusedAssets() { }

		internal static void Reset() { s_Loaded.Clear(); }
	}

	/// <summary>Kept in PlayerPrefs.json in the host's data folder, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;

		static string FilePath { get { return Path.Combine(EngineHost.DataFolder, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return s_Values;
			}
		}

		public static void SetString(string key, string value) { Values[key] = "s:" + value; Save(); }
		public static void SetInt(string key, int value) { Values[key] = "i:" + value; Save(); }

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
		}

		public static void Save()
		{
			Directory.CreateDirectory(EngineHost.DataFolder);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		internal static void Reset() { s_Values = null; }
	}
}
