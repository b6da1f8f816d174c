// Stand-in for the Unity player's own loop (Unity engine): the host (example program, tests) drives frames, settings and input through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		// ---- Settings of the host ----

		/// <summary>Folder Resources.Load reads (default: Resources next to the running program).</summary>
		public static string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>Game seconds one Frame() advances the clock by.</summary>
		public static float Step = 0.05f;
		/// <summary>Application.isEditor.</summary>
		public static bool IsEditor = false;
		/// <summary>In the editor, the project's folder: Application.dataPath is its Assets folder.</summary>
		public static string ProjectFolder;
		/// <summary>Application.platform.</summary>
		public static RuntimePlatform Platform = RuntimePlatform.Android;
		/// <summary>Screen.width.</summary>
		public static int ScreenWidth = 960;
		/// <summary>Screen.height.</summary>
		public static int ScreenHeight = 640;
		/// <summary>Builds the named scene's objects; called at the end of the frame Application.LoadLevelAsync was asked in.</summary>
		public static Action<string> SceneLoader;
		/// <summary>Web addresses of the game's servers on this machine: WWW reads a url that starts with a key from
		/// the value's address instead (the host maps the patch server onto the server stand-in).</summary>
		public static readonly Dictionary<string, string> UrlMap = new Dictionary<string, string>();
		/// <summary>The text of the immediate-mode GUI button the user presses: the next GUI.Button showing it answers
		/// true, once (then this is null).</summary>
		public static string GuiButtonPressed;

		// ---- State the host reads ----

		/// <summary>Folder of Application.persistentDataPath/dataPath and of the PlayerPrefs file.</summary>
		public static string DataFolder { get; private set; } = Path.Combine(Path.GetTempPath(), "EngineData");
		/// <summary>Set by Application.Quit().</summary>
		public static bool QuitRequested { get; internal set; }
		/// <summary>Every url given to Application.OpenURL, in order.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();
		/// <summary>Exceptions thrown by game callbacks (logged and swallowed, as Unity does).</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>Frames run since Reset.</summary>
		public static int FrameCount { get; private set; }

		// ---- Engine state ----

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static string s_PendingScene;
		static AsyncOperation s_PendingOp;
		internal static double s_Time;
		internal static double s_RealTime;
		internal static float s_TimeScale = 1f;

		sealed class InvokeEntry
		{
			public MonoBehaviour mb;
			public string name;
			public double due;
			public float rate;
		}

		/// <summary>Destroys every scene object and resets time, input, prefs, quit flag, urls, invokes, coroutines and the random seed; dataFolder becomes the data folder.</summary>
		public static void Reset(string dataFolder)
		{
			// Scene objects go; assets (prefabs the game may still hold) stay usable.
			foreach (GameObject go in s_Objects)
			{
				if (!go.InScene) continue;
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_PendingDestroy.Clear();
			s_Invokes.Clear();
			s_Coroutines.Clear();
			s_PendingScene = null;
			s_PendingOp = null;
			s_Time = 0;
			s_RealTime = 0;
			s_TimeScale = 1f;
			FrameCount = 0;
			QuitRequested = false;
			OpenedUrls.Clear();
			GuiButtonPressed = null;
			Errors.Clear();
			DataFolder = dataFolder;
			Directory.CreateDirectory(dataFolder);
			Input.Reset();
			PlayerPrefs.Reset();
			Resources.Reset();
			Random.seed = 0;
		}

		/// <summary>The scene's root objects (inactive ones too), oldest first.</summary>
		public static GameObject[] Roots
		{
			get
			{
				var l = new List<GameObject>();
				foreach (GameObject go in s_Objects)
					if (!go.m_Destroyed && go.m_Kind == GameObject.Kind.Scene && (object)go.transform.m_Parent == null) l.Add(go);
				return l.ToArray();
			}
		}

		/// <summary>The object at "root/child/..." (inactive ones too; inside a placeholder a missing child is made).
		/// When no root has the first name, the first scene object of that name is the start ("name[n]": the n-th,
		/// from 0). A later part "name[n]" is the n-th child of that name, for lists whose entries share one name.</summary>
		public static GameObject FindByPath(string path)
		{
			string[] parts = path.Split('/');
			GameObject start = null;
			foreach (GameObject go in Roots)
				if (go.m_Name == parts[0]) { start = go; break; }
			string name = parts[0];
			int n = 0, open = name.EndsWith("]") ? name.LastIndexOf('[') : -1;
			if (open > 0 && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out n)) name = name.Substring(0, open);
			if ((object)start == null)
				foreach (GameObject go in s_Objects)
					if (!go.m_Destroyed && go.m_Name == name && go.InScene && n-- == 0) { start = go; break; }
			if ((object)start == null) return null;
			Transform t = start.transform;
			for (int i = 1; i < parts.Length && (object)t != null; i++) t = parts[i].EndsWith("]") ? NthChild(t, parts[i]) : t.Find(parts[i]);
			return (object)t == null ? null : t.gameObject;
		}

		static Transform NthChild(Transform t, string part)
		{
			int open = part.LastIndexOf('[');
			if (open < 0 || !int.TryParse(part.Substring(open + 1, part.Length - open - 2), out int n)) return null;
			foreach (Transform c in t.m_Children)
				if (!c.m_Destroyed && c.m_GameObject.m_Name == part.Substring(0, open) && n-- == 0) return c;
			return null;
		}

		/// <summary>One frame: Start, FixedUpdate, Update, invokes, coroutines, LateUpdate, OnGUI, end-of-frame coroutines,
		/// destroys, a pending scene load, then the clock moves on by Step.</summary>
		public static void Frame()
		{
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours())
				if (Runnable(mb) && !mb.m_Started) RunStart(mb);
			foreach (MonoBehaviour mb in Behaviours())
				if (Runnable(mb) && mb.m_Started) CallMessage(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!Runnable(mb)) continue;
				if (!mb.m_Started) RunStart(mb);
				if (Runnable(mb)) CallMessage(mb, "Update");
			}
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour mb in Behaviours())
				if (Runnable(mb) && mb.m_Started) CallMessage(mb, "LateUpdate");
			foreach (MonoBehaviour mb in Behaviours())
				if (Runnable(mb) && mb.m_Started) CallMessage(mb, "OnGUI");
			RunCoroutines(true);
			ProcessDestroys();
			if (s_PendingScene != null)
			{
				string scene = s_PendingScene;
				AsyncOperation op = s_PendingOp;
				s_PendingScene = null;
				s_PendingOp = null;
				foreach (GameObject go in Roots)
					if (!go.m_DontDestroy) DestroyObject(go, false);
				SceneLoader?.Invoke(scene);
				op.m_Done = true;
			}
			s_Time += Step * s_TimeScale;
			s_RealTime += Step;
			FrameCount++;
		}

		/// <summary>Sends OnApplicationPause(paused) to every behaviour of the active scene objects.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_Awoken && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) SendTo(mb, "OnApplicationPause", paused, true, false);
		}

		/// <summary>The app goes to the background for this many seconds: OnApplicationPause(true), the real clock
		/// (realtimeSinceStartup) moves on with no frames run, OnApplicationPause(false).</summary>
		public static void Background(float seconds)
		{
			Pause(true);
			s_RealTime += seconds;
			Pause(false);
		}

		/// <summary>Sends OnApplicationQuit to every behaviour of the active scene objects (the host is closing).</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_Awoken && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) CallMessage(mb, "OnApplicationQuit");
		}

		// ---- Life cycle ----

		static List<MonoBehaviour> Behaviours()
		{
			var l = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.InScene) continue;
				foreach (Component c in go.m_Components)
					if (c is MonoBehaviour mb) l.Add(mb);
			}
			return l;
		}

		static bool Runnable(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Awoken && mb.m_Enabled && mb.m_GameObject.InScene && mb.m_GameObject.activeInHierarchy;
		}

		static void RunStart(MonoBehaviour mb)
		{
			mb.m_Started = true;
			if (CallMessage(mb, "Start") is IEnumerator e) StartCoroutine(mb, e);
		}

		/// <summary>Brings one behaviour's Awake/OnEnable/OnDisable up to date with its object's state.</summary>
		internal static void Sync(MonoBehaviour mb)
		{
			GameObject g = mb.m_GameObject;
			if (mb.m_Destroyed || (object)g == null) return;
			bool active = g.InScene && g.activeInHierarchy;
			if (active && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				CallMessage(mb, "Awake");
				if (mb.m_Destroyed) return;
				active = g.InScene && g.activeInHierarchy;
			}
			bool en = active && mb.m_Awoken && mb.m_Enabled;
			if (en != mb.m_EnableState)
			{
				mb.m_EnableState = en;
				CallMessage(mb, en ? "OnEnable" : "OnDisable");
			}
			if (!active) s_Coroutines.RemoveAll(c => ReferenceEquals(c.m_Owner, mb));
		}

		internal static void SyncTree(GameObject g)
		{
			if (g.m_Destroyed) return;
			foreach (Component c in g.m_Components.ToArray())
				if (c is MonoBehaviour mb) Sync(mb);
			foreach (Transform t in g.transform.m_Children.ToArray()) SyncTree(t.m_GameObject);
		}

		// ---- Destruction ----

		internal static void QueueDestroy(Object obj)
		{
			if (!Object.IsNull(obj) && !s_PendingDestroy.Contains(obj)) s_PendingDestroy.Add(obj);
		}

		static void ProcessDestroys()
		{
			while (s_PendingDestroy.Count > 0)
			{
				Object[] l = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach (Object o in l) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject g) DestroyObject(g, true);
			else if (obj is Transform t) DestroyObject(t.m_GameObject, true);
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.m_EnableState)
				{
					mb.m_EnableState = false;
					CallMessage(mb, "OnDisable");
				}
				c.m_Destroyed = true;
				c.m_GameObject?.m_Components.Remove(c);
				DropRunning(c);
			}
			else obj.m_Destroyed = true;
		}

		static void DestroyObject(GameObject g, bool detach)
		{
			if (g.m_Destroyed) return;
			foreach (Transform ch in g.transform.m_Children.ToArray()) DestroyObject(ch.m_GameObject, false);
			foreach (Component c in g.m_Components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.m_EnableState)
				{
					mb.m_EnableState = false;
					CallMessage(mb, "OnDisable");
				}
			}
			foreach (Component c in g.m_Components)
			{
				c.m_Destroyed = true;
				DropRunning(c);
			}
			Transform p = g.transform.m_Parent;
			if (detach && (object)p != null) p.m_Children.Remove(g.transform);
			g.m_Destroyed = true;
			s_Objects.Remove(g);
			s_PendingDestroy.Remove(g);
		}

		static void DropRunning(Component c)
		{
			s_Invokes.RemoveAll(e => ReferenceEquals(e.mb, c));
			s_Coroutines.RemoveAll(e => ReferenceEquals(e.m_Owner, c));
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float rate)
		{
			s_Invokes.Add(new InvokeEntry { mb = mb, name = name, due = s_Time + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			s_Invokes.RemoveAll(e => ReferenceEquals(e.mb, mb) && (name == null || e.name == name));
		}

		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			return s_Invokes.Exists(e => ReferenceEquals(e.mb, mb) && e.name == name);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e)) continue;
				if (e.mb.m_Destroyed)
				{
					s_Invokes.Remove(e);
					continue;
				}
				if (e.due > s_Time + 1e-6) continue;
				if (e.rate > 0f) e.due += e.rate;
				else s_Invokes.Remove(e);
				CallByName(e.mb, e.name);
			}
		}

		// ---- Coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_Owner = mb, m_Routine = routine };
			s_Coroutines.Add(c);
			StepCoroutine(c);
			return c;
		}

		static void StepCoroutine(Coroutine c)
		{
			bool more;
			try
			{
				more = c.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				c.m_Done = true;
				s_Coroutines.Remove(c);
				return;
			}
			object w = c.m_Routine.Current;
			c.m_Wait = w;
			c.m_LastFrame = FrameCount;
			if (w is WaitForSeconds ws) c.m_WaitUntil = s_Time + ws.m_Seconds;
			else if (w is IEnumerator nested) c.m_Wait = StartCoroutine(c.m_Owner, nested);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done || !s_Coroutines.Contains(c)) continue;
				if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy)
				{
					s_Coroutines.Remove(c);
					continue;
				}
				if (Ready(c, endOfFrame)) StepCoroutine(c);
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || c.m_LastFrame >= FrameCount) return false;
			if (w is WaitForSeconds) return s_Time + 1e-6 >= c.m_WaitUntil;
			if (w is WWW www) return www.isDone;
			if (w is AsyncOperation op) return op.isDone;
			if (w is Coroutine sub) return sub.m_Done;
			return true;
		}

		// ---- Scenes ----

		internal static AsyncOperation LoadLevelAsync(string name)
		{
			s_PendingScene = name;
			s_PendingOp = new AsyncOperation();
			return s_PendingOp;
		}

		// ---- For the NGUI stand-in (same library) ----

		internal static void SendButtonMessage(GameObject go, string name, string param, bool hasParam) { SendMessage(go, name, param, hasParam, false, true); }

		internal static void SendMessageOptional(GameObject go, string name, object arg, bool hasArg = true) { SendMessage(go, name, arg, hasArg, false, false); }

		/// <summary>Existing components of the type under t (inactive ones too), no placeholder prototypes.</summary>
		internal static List<T> ExistingInChildren<T>(Transform t) where T : Component
		{
			var l = new List<Component>();
			t.Collect(typeof(T), true, l);
			return l.ConvertAll(c => (T)c);
		}

		/// <summary>Components of the type on active scene objects, oldest first.</summary>
		internal static List<T> ActiveInScene<T>() where T : Component
		{
			var l = new List<T>();
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.InScene && go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is T tc && !c.m_Destroyed) l.Add(tc);
			return l;
		}

		internal static void MaterializePrototypes(GameObject go) { go.MaterializePrototypes(); }

		/// <summary>Moves a child to the index among its siblings (clamped).</summary>
		internal static void MoveChild(Transform t, int index)
		{
			Transform p = t.m_Parent;
			if ((object)p == null) return;
			p.m_Children.Remove(t);
			p.m_Children.Insert(Math.Max(0, Math.Min(index, p.m_Children.Count)), t);
		}

		// ---- Messages by name (Unity finds private methods too) ----

		static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		/// <summary>Instance methods of that name on the runtime type and its bases (the game's and NGUI's classes).</summary>
		static MethodInfo[] Methods(Type type, string name)
		{
			if (s_Methods.TryGetValue((type, name), out MethodInfo[] r)) return r;
			var l = new List<MethodInfo>();
			var sigs = new HashSet<string>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					var sig = string.Join(",", Array.ConvertAll(m.GetParameters(), p => p.ParameterType.FullName));
					if (sigs.Add(sig)) l.Add(m);
				}
			}
			r = l.ToArray();
			s_Methods[(type, name)] = r;
			return r;
		}

		/// <summary>Calls the parameterless method of that name if the behaviour has one.</summary>
		static object CallMessage(MonoBehaviour mb, string name)
		{
			foreach (MethodInfo m in Methods(mb.GetType(), name))
				if (m.GetParameters().Length == 0) return Call(m, mb, null);
			return null;
		}

		/// <summary>Invoke/StartCoroutine by name: the parameterless method, or an error in the log.</summary>
		internal static object CallByName(MonoBehaviour mb, string name)
		{
			foreach (MethodInfo m in Methods(mb.GetType(), name))
				if (m.GetParameters().Length == 0) return Call(m, mb, null);
			Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
			return null;
		}

		/// <summary>SendMessage: every behaviour of an active object that has the method gets it; a method without
		/// parameters is called too when an argument is given. convertString turns a string argument into the
		/// parameter's type (UIButtonMessage.functionParam).</summary>
		internal static bool SendMessage(GameObject go, string name, object arg, bool hasArg, bool require, bool convertString)
		{
			bool found = false;
			if (!Object.IsNull(go) && go.activeInHierarchy && !string.IsNullOrEmpty(name))
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb && !mb.m_Destroyed && SendTo(mb, name, arg, hasArg, convertString)) found = true;
			if (!found && require) Debug.LogError("SendMessage " + name + " has no receiver!");
			return found;
		}

		static bool SendTo(MonoBehaviour mb, string name, object arg, bool hasArg, bool convertString)
		{
			MethodInfo[] ms = Methods(mb.GetType(), name);
			if (hasArg)
			{
				foreach (MethodInfo m in ms)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length != 1) continue;
					Type pt = ps[0].ParameterType;
					if (arg == null ? !pt.IsValueType : pt.IsInstanceOfType(arg))
					{
						Call(m, mb, new object[] { arg });
						return true;
					}
					if (convertString && arg is string s && TryConvert(s, pt, out object v))
					{
						Call(m, mb, new object[] { v });
						return true;
					}
				}
			}
			foreach (MethodInfo m in ms)
			{
				if (m.GetParameters().Length == 0)
				{
					Call(m, mb, null);
					return true;
				}
			}
			if (ms.Length > 0)
			{
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": the argument does not fit");
				return true;
			}
			return false;
		}

		static bool TryConvert(string s, Type t, out object v)
		{
			v = null;
			try
			{
				if (t.IsEnum) v = Enum.Parse(t, s);
				else if (t.IsPrimitive) v = Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
				else return false;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		static object Call(MethodInfo m, object target, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
				return null;
			}
		}

		/// <summary>Logs an exception from game code and keeps it in Errors; the frame goes on.</summary>
		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		/// <summary>A class by name (AddComponent(string)): the game's global classes first, then UnityEngine's.</summary>
		internal static Type FindType(string name)
		{
			if (s_Types.TryGetValue(name, out Type r)) return r;
			foreach (string n in new[] { name, "UnityEngine." + name })
			{
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (a.IsDynamic) continue;
					r = a.GetType(n, false);
					if (r != null) break;
				}
				if (r != null) break;
			}
			s_Types[name] = r;
			return r;
		}
	}
}
