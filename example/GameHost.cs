using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// The engine's part of a run: settings, the two scenes, the frame loop and the user's actions (tap,
/// type, key, wait, show). Nothing here decides game logic. The example program and the tests use it.
/// </summary>
public class GameHost : IDisposable
{
	/// <summary>Settings of a run (the phone, the server, the engine).</summary>
	public class Options
	{
		/// <summary>Port of a server stand-in already running on 127.0.0.1; 0 starts one in-process.</summary>
		public int m_ServerPort;
		/// <summary>The phone's UUID, which the game sends as its account id (PhoneBridge.UUID).</summary>
		public string m_Udid = PhoneBridge.UUID;
		/// <summary>The phone's language (PhoneBridge.Language).</summary>
		public string m_Language = PhoneBridge.Language;
		/// <summary>LoginInfo.IsPatchFromServer.</summary>
		public bool m_Patch;
		/// <summary>LoginInfo.GameVer.</summary>
		public string m_GameVer = "1.0.0";
		/// <summary>LoginInfo / GameInfo log level (0: the game's log is off).</summary>
		public byte m_LogLevel = 1;
		/// <summary>The phone's storage: PlayerPrefs, save files (name one to run again as the same phone);
		/// null: a new empty folder, removed at the end of the run.</summary>
		public string m_DataFolder;
		/// <summary>Simulated seconds per frame.</summary>
		public float m_Step = 0.05f;
		/// <summary>The in-process server stand-in answers "maintenance".</summary>
		public bool m_Maintenance;
		/// <summary>The in-process server stand-in's lowest game version that may log in (older: update, 38)
		/// and the seconds of silence after which a connection is dead to it (answers nothing; 0: never).</summary>
		public int m_MinGameVersion;
		public long m_IdleLimit;
		/// <summary>The Facebook and Google Play sign-in stand-ins answer with these accounts (null: cancelled).</summary>
		public string m_FacebookAccount = FB.TestAccountId;
		public string m_GoogleAccount = GooglePlayManager.TestAccountId;
		/// <summary>The GV platform's sign-in stand-in answers with this account (null: cancelled).</summary>
		public string m_GvAccount = PhoneBridge.GvTestAccountId;
		/// <summary>The picture the phone's photo picker picks (a file; null: cancelled).</summary>
		public string m_Photo = PhoneBridge.PhotoFile;
		/// <summary>The game runs in the editor (Application.isEditor): the editor and test tools are on.</summary>
		public bool m_Editor;
		/// <summary>The scene the run starts in; the editor may start in GameMain directly.</summary>
		public string m_Scene = "MiberaLogin";
		/// <summary>GameInfo's Inspector values by field name (TryOnline, __TestLogin_UKey, __Test_Miremex ...).</summary>
		public Dictionary<string, string> m_GameInfo = new Dictionary<string, string>();
		/// <summary>The editor's project folder (Application.dataPath is its Assets folder), the editor's working
		/// directory, where the editor tools write; null: the data folder.</summary>
		public string m_ProjectFolder;
	}

	/// <summary>Real milliseconds a frame that sent a packet waits for the first answer to arrive from a
	/// stand-in in another process (--port).</summary>
	public int m_AnswerWait = 2000;
	/// <summary>Real milliseconds after which a frame stops waiting for the in-process stand-in (a fault).</summary>
	const int StuckWait = 30000;
	public TextWriter m_Out = Console.Out;

	public readonly Options m_Options;
	/// <summary>The in-process server stand-in (null when the run uses one already running).</summary>
	public readonly GameServer.Server m_Server;
	readonly bool m_OwnServer;
	long m_ClockBase;
	string m_TempData;
	NetServer m_LastServer;
	int m_LastSent;
	string m_WorkingFolder;

	// The packets a connection has sent: the sequence number NetServer stamps on each (1..100, round again);
	// that of the last packet it read, and its socket.
	static readonly FieldInfo s_SendSequence = typeof(NetServer).GetField("m_bSendSequenceNum", BindingFlags.Instance | BindingFlags.NonPublic);
	static readonly FieldInfo s_RecvSequence = typeof(NetServer).GetField("m_sRecvSequenceNum", BindingFlags.Instance | BindingFlags.NonPublic);
	static readonly FieldInfo s_Client = typeof(NetServer).GetField("m_TcpClient", BindingFlags.Instance | BindingFlags.NonPublic);

	/// <summary>A run with the given settings; _Server: an in-process server to share (else one is made
	/// when no port is named).</summary>
	public GameHost(Options _Options, GameServer.Server _Server = null)
	{
		m_Options = _Options;
		m_Server = _Server;
		if (m_Server == null && m_Options.m_ServerPort == 0)
		{
			m_Server = new GameServer.Server(0, Path.Combine(AppContext.BaseDirectory, "Resources"));
			m_Server.Maintenance = m_Options.m_Maintenance;
			m_Server.MinGameVersion = m_Options.m_MinGameVersion;
			m_Server.IdleLimit = m_Options.m_IdleLimit;
			m_Server.Start();
			m_OwnServer = true;
		}
	}

	public int ServerPort { get { return m_Server != null ? m_Server.Port : m_Options.m_ServerPort; } }

	/// <summary>Sets the engine and the phone up and loads the first scene, MiberaLogin.</summary>
	public void Start()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		PhoneBridge.UUID = m_Options.m_Udid;
		PhoneBridge.Language = m_Options.m_Language;
		FB.TestAccountId = m_Options.m_FacebookAccount;
		GooglePlayManager.TestAccountId = m_Options.m_GoogleAccount;
		PhoneBridge.GvTestAccountId = m_Options.m_GvAccount;
		// A new run starts signed out of the platforms.
		FB.Logout();
		GooglePlayManager.Instance.LogOut();
		PhoneBridge.GvLiveId = null;

		EngineHost.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		EngineHost.Step = m_Options.m_Step;
		EngineHost.IsEditor = m_Options.m_Editor;
		EngineHost.Platform = RuntimePlatform.Android;
		if (m_Options.m_DataFolder == null)
			m_TempData = Path.Combine(Path.GetTempPath(), "game-example-" + Guid.NewGuid().ToString("N"));
		EngineHost.Reset(m_Options.m_DataFolder ?? m_TempData);
		EngineHost.SceneLoader = LoadScene;
		// The parts of blank prefabs the game needs, once a run (the loaded prefabs keep them; both scenes use them).
		foreach (KeyValuePair<string, SceneObject[]> p in Scenes.Prefabs)
			foreach (SceneObject part in p.Value) part.AddTo((GameObject)Resources.Load(p.Key));
		// The game's patch server (LoginInfo.Patch_Path) and photo servers (Global.Get_PhotoUrl, _Upload) are
		// the server stand-in's port on this machine.
		foreach (string server in new[] { "http://patch.example/", "http://photo.example/", "http://203.0.113.5/" })
			EngineHost.UrlMap[server] = "http://127.0.0.1:" + ServerPort + "/";
		PhoneBridge.PhotoFile = m_Options.m_Photo;
		EngineHost.ProjectFolder = null;
		if (m_Options.m_Editor)
		{
			// The editor runs in the project's folder, which holds the folders the editor code writes to.
			EngineHost.ProjectFolder = m_Options.m_ProjectFolder ?? EngineHost.DataFolder;
			foreach (string f in Scenes.ProjectFolders) Directory.CreateDirectory(Path.Combine(EngineHost.ProjectFolder, f));
			m_WorkingFolder = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(EngineHost.ProjectFolder);
		}

		// The server's clock follows the simulated one, so waiting in the game is waiting for the server.
		if (m_Server != null)
		{
			m_ClockBase = Math.Max(m_Server.Now, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
			m_Server.Clock = () => m_ClockBase + (long)Time.realtimeSinceStartup;
		}
		LoadScene(m_Options.m_Scene);
	}

	void LoadScene(string _Name)
	{
		switch (_Name)
		{
			case "MiberaLogin":
				SceneObject.Load(Scenes.MiberaLogin(m_Options, ServerPort));
				break;
			case "GameMain":
				SceneObject.Load(Scenes.GameMain(m_Options, ServerPort));
				break;
			default:
				m_Out.WriteLine("no scene named " + _Name);
				break;
		}
	}

	static int SentCount(NetServer _s)
	{
		return _s == null ? 0 : (ushort)s_SendSequence.GetValue(_s);
	}

	/// <summary>
	/// One frame. With the in-process stand-in, the frame begins and ends by waiting until the stand-in has
	/// handled every request the game has sent (a tap between frames sends too) and the game has read every
	/// answer, so a run gives the same frames on a busy machine as on an idle one. With one in another
	/// process (--port), a frame that sent a packet waits (real time, up to m_AnswerWait) until an answer
	/// has arrived.
	/// </summary>
	public void Frame()
	{
		if (m_Server != null)
		{
			WaitForServer();
			EngineHost.Frame();
			WaitForServer();
			return;
		}
		EngineHost.Frame();
		NetServer s = NetMgr.m_pServer;
		int sent = SentCount(s);
		// Sent since the last frame ended (a tap between frames sends too).
		bool waiting = s != null && (s == m_LastServer ? sent != m_LastSent : sent > 0);
		m_LastServer = s;
		m_LastSent = sent;
		if (!waiting) return;
		Stopwatch w = Stopwatch.StartNew();
		while (s.IsRecvQueueEmpty() && NetMgr.m_pServer == s && s.IsConnected() && w.ElapsedMilliseconds < m_AnswerWait)
			Thread.Sleep(1);
	}

	void WaitForServer()
	{
		NetServer s = NetMgr.m_pServer;
		Stopwatch stuck = Stopwatch.StartNew();
		while (s != null && NetMgr.m_pServer == s && !Answered(s))
		{
			if (stuck.ElapsedMilliseconds > StuckWait)
			{
				m_Out.WriteLine("(the server stand-in has not answered for " + StuckWait / 1000 + " s)");
				return;
			}
			Thread.Sleep(1);
		}
	}

	/// <summary>The in-process stand-in has answered all the connection sent, and the game has read it all
	/// (NetServer's lock keeps its reading thread between packets meanwhile).</summary>
	bool Answered(NetServer _s)
	{
		_s._Mutex.WaitOne();
		try
		{
			TcpClient c = (TcpClient)s_Client.GetValue(_s);
			if (c == null || c.Client == null || !c.Connected) return true;
			return m_Server.Answered(((IPEndPoint)c.Client.LocalEndPoint).Port, SentCount(_s), (short)s_RecvSequence.GetValue(_s));
		}
		finally
		{
			_s._Mutex.ReleaseMutex();
		}
	}

	/// <summary>Runs frames for this many simulated seconds (or until the game quits).</summary>
	public void Wait(float _Seconds)
	{
		int frames = (int)Math.Round(_Seconds / EngineHost.Step);
		for (int i = 0; i < frames && !EngineHost.QuitRequested; i++) Frame();
	}

	/// <summary>Runs frames until the condition holds (true) or _MaxSeconds of simulated time pass (false).</summary>
	public bool RunUntil(Func<bool> _Done, float _MaxSeconds)
	{
		int frames = (int)Math.Round(_MaxSeconds / EngineHost.Step);
		for (int i = 0; i < frames; i++)
		{
			if (_Done()) return true;
			if (EngineHost.QuitRequested) return false;
			Frame();
		}
		return _Done();
	}

	/// <summary>The object at a path ("root/child/...") or of that name (inside a blank prefab, the
	/// part the name stands for).</summary>
	public GameObject Find(string _Path)
	{
		return EngineHost.FindByPath(_Path) ?? GameObject.Find(_Path);
	}

	/// <summary>The object is there and active.</summary>
	public bool Showing(string _Path)
	{
		GameObject go = Find(_Path);
		return go != null && go.activeInHierarchy;
	}

	/// <summary>The user taps the object (NGUI: OnClick); then one frame runs.</summary>
	public bool Tap(string _Path)
	{
		GameObject go = Find(_Path);
		if (go == null || !UICamera.Tap(go))
		{
			m_Out.WriteLine(go == null ? "tap: nothing named " + _Path : "tap: " + _Path + " is hidden or disabled");
			return false;
		}
		Frame();
		return true;
	}

	/// <summary>The user selects the text field and types the text; then one frame runs.</summary>
	public bool Type(string _Path, string _Text)
	{
		GameObject go = Find(_Path);
		UIInput input = go == null ? null : go.GetComponent<UIInput>();
		if (input == null || !go.activeInHierarchy)
		{
			m_Out.WriteLine("type: no text field " + _Path);
			return false;
		}
		input.Type(_Text);
		Frame();
		return true;
	}

	/// <summary>The app goes to the background for this many seconds (no frames; the clocks go on), then
	/// comes back; one frame runs.</summary>
	public void Pause(float _Seconds)
	{
		EngineHost.Background(_Seconds);
		Frame();
	}

	/// <summary>A key press: down in one frame, up in the next.</summary>
	public void Key(KeyCode _Key)
	{
		Input.QueueKey(_Key);
		Frame();
		Frame();
	}

	/// <summary>A touch on the screen point (pixels from the bottom left), as a finger on the world: the button
	/// goes down in one frame and up in the next.</summary>
	public void Touch(Vector3 _At)
	{
		Input.QueueMouse(_At, true);
		Input.QueueMouse(_At, false);
		Frame();
		Frame();
	}

	/// <summary>A touch where the object (a model in the world, e.g. a walking guest) is seen on screen through
	/// the main camera; false when it is not on screen.</summary>
	public bool TouchObject(string _Path)
	{
		GameObject go = Find(_Path);
		GameObject cam = GameObject.Find("Main Camera");
		if (go == null || cam == null) return false;
		Vector3 p = cam.GetComponent<Camera>().WorldToScreenPoint(go.transform.position);
		if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) return false;
		Touch(new Vector3(p.x, p.y, 0f));
		return true;
	}

	/// <summary>A finger drags from one screen point to another: down, five moves while held, up; a frame each.</summary>
	public void Drag(Vector3 _From, Vector3 _To)
	{
		const int Moves = 5;
		Input.QueueMouse(_From, true);
		for (int i = 1; i <= Moves; i++) Input.QueueMouse(Vector3.Lerp(_From, _To, i / (float)Moves), true);
		Input.QueueMouse(_To, false);
		for (int i = 0; i < Moves + 2; i++) Frame();
	}

	/// <summary>Two fingers on the middle of the screen move from _From to _To pixels apart (a pinch; apart zooms
	/// in): one down, the other down a frame later, five moves while held, up; a frame each.</summary>
	public void Pinch(float _From, float _To)
	{
		const int Moves = 5;
		Vector3 c = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		for (int i = -1; i <= Moves + 1; i++)
		{
			Vector3 half = new Vector3((_From + (_To - _From) * Math.Max(0, Math.Min(i, Moves)) / Moves) / 2f, 0f, 0f);
			Input.QueueMouse(c - half, i <= Moves);
			Input.QueueFinger2(c + half, i >= 0 && i <= Moves);
		}
		for (int i = 0; i < Moves + 3; i++) Frame();
	}

	/// <summary>The user drags the list (the object's UIDraggablePanel) past its end, which asks for more
	/// (NGUI onDragMore); then one frame runs.</summary>
	public bool Scroll(string _Path)
	{
		GameObject go = Find(_Path);
		UIDraggablePanel panel = go == null ? null : go.GetComponent<UIDraggablePanel>();
		if (panel == null || !go.activeInHierarchy)
		{
			m_Out.WriteLine("scroll: no list " + _Path);
			return false;
		}
		if (panel.onDragMore != null) panel.onDragMore();
		Frame();
		return true;
	}

	/// <summary>The user presses the immediate-mode GUI button (OnGUI, GUI.Button) showing this text; then one frame runs.</summary>
	public bool PressGuiButton(string _Text)
	{
		EngineHost.GuiButtonPressed = _Text;
		Frame();
		bool pressed = EngineHost.GuiButtonPressed == null;
		EngineHost.GuiButtonPressed = null;
		if (!pressed) m_Out.WriteLine("gui: no button \"" + _Text + "\" on screen");
		return pressed;
	}

	/// <summary>In the editor, the Inspector (a tool's button) calls a method of the object's components, with
	/// a text argument or none; then one frame runs.</summary>
	public bool Call(string _Path, string _Method, string _Arg)
	{
		GameObject go = Find(_Path);
		if (!EngineHost.IsEditor || go == null)
		{
			m_Out.WriteLine(go == null ? "call: nothing named " + _Path : "call: only in the editor (--editor)");
			return false;
		}
		if (_Arg == null) go.SendMessage(_Method);
		else go.SendMessage(_Method, _Arg);
		Frame();
		return true;
	}

	/// <summary>The labels on screen under the object, "name: text", in hierarchy order (empty ones left out).</summary>
	public List<string> Labels(string _Path)
	{
		List<string> l = new List<string>();
		GameObject go = Find(_Path);
		if (go != null) Collect(go.transform, l);
		return l;
	}

	static void Collect(Transform _t, List<string> _l)
	{
		if (!_t.gameObject.activeInHierarchy) return;
		foreach (UILabel label in _t.gameObject.GetComponents<UILabel>())
			if (label.text.Length > 0) _l.Add(_t.name + ": " + label.text);
		foreach (Transform child in _t) Collect(child, _l);
	}

	/// <summary>
	/// One user action: tap PATH, type PATH TEXT, touch X Y (or touch PATH: where the object is seen), drag X1 Y1 X2 Y2, pinch FROM TO, scroll PATH, key KEYCODE, gui TEXT, call PATH METHOD
	/// [ARG], wait SECONDS, pause SECONDS, show PATH, quit; blank lines and lines starting with # are skipped. False when the run is over (quit, or the game quit).
	/// </summary>
	public bool Execute(string _Line)
	{
		string line = _Line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return !EngineHost.QuitRequested;
		m_Out.WriteLine("> " + line);
		int urls = EngineHost.OpenedUrls.Count;
		string[] w = line.Split(new[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1].Trim() : string.Empty;
		switch (w[0])
		{
			case "tap":
				Tap(arg);
				break;
			case "type":
				string[] t = arg.Split(new[] { ' ' }, 2);
				Type(t[0], t.Length > 1 ? t[1] : string.Empty);
				break;
			case "key":
				KeyCode k;
				if (Enum.TryParse(arg, out k)) Key(k);
				else m_Out.WriteLine("key: no key named " + arg);
				break;
			case "touch":
				float[] p = Numbers(arg, 2);
				if (p != null) Touch(new Vector3(p[0], p[1], 0f));
				else if (!TouchObject(arg)) m_Out.WriteLine("touch: X Y, or an object on screen, expected");
				break;
			case "drag":
				float[] d = Numbers(arg, 4);
				if (d != null) Drag(new Vector3(d[0], d[1], 0f), new Vector3(d[2], d[3], 0f));
				else m_Out.WriteLine("drag: X1 Y1 X2 Y2 expected");
				break;
			case "pinch":
				float[] z = Numbers(arg, 2);
				if (z != null) Pinch(z[0], z[1]);
				else m_Out.WriteLine("pinch: FROM TO (finger gap in pixels) expected");
				break;
			case "scroll":
				Scroll(arg);
				break;
			case "gui":
				PressGuiButton(arg);
				break;
			case "call":
				string[] c = arg.Split(new[] { ' ' }, 3);
				if (c.Length > 1) Call(c[0], c[1], c.Length > 2 ? c[2] : null);
				else m_Out.WriteLine("call: PATH METHOD [ARG] expected");
				break;
			case "wait":
				float s;
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) Wait(s);
				else m_Out.WriteLine("wait: seconds expected");
				break;
			case "pause":
				float away;
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out away)) Pause(away);
				else m_Out.WriteLine("pause: seconds expected");
				break;
			case "show":
				List<string> labels = Labels(arg);
				if (Find(arg) == null) m_Out.WriteLine("show: nothing named " + arg);
				foreach (string l in labels) m_Out.WriteLine("  " + l);
				break;
			case "quit":
				return false;
			default:
				m_Out.WriteLine("unknown command: " + w[0] + " (tap, type, touch, drag, pinch, scroll, key, gui, call, wait, pause, show, quit)");
				break;
		}
		for (int i = urls; i < EngineHost.OpenedUrls.Count; i++) m_Out.WriteLine("(the browser opens " + EngineHost.OpenedUrls[i] + ")");
		if (EngineHost.QuitRequested) m_Out.WriteLine("the game quit");
		return !EngineHost.QuitRequested;
	}

	/// <summary>_Count numbers separated by spaces (null: not so).</summary>
	static float[] Numbers(string _s, int _Count)
	{
		string[] w = _s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float[] v = new float[w.Length];
		for (int i = 0; i < w.Length; i++)
			if (!float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i])) return null;
		return v.Length == _Count ? v : null;
	}

	/// <summary>Runs the actions of a script or of standard input until quit or its end.</summary>
	public void Run(TextReader _Script)
	{
		string line;
		while ((line = _Script.ReadLine()) != null)
			if (!Execute(line)) break;
	}

	/// <summary>The app closes: OnApplicationQuit, the socket closes; an own server stops.</summary>
	public void Dispose()
	{
		EngineHost.Quit();
		if (NetMgr.m_pServer != null) NetMgr.DisConnect(0);
		// The server's clock stays at the time this run reached; a next run against it goes on from there.
		if (m_Server != null)
		{
			long last = m_Server.Now;
			m_Server.Clock = () => last;
		}
		if (m_OwnServer) m_Server.Stop();
		if (m_WorkingFolder != null) Directory.SetCurrentDirectory(m_WorkingFolder);
		if (m_TempData != null && Directory.Exists(m_TempData)) Directory.Delete(m_TempData, true);
	}
}
