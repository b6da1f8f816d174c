// Stand-in for UnityEngine.Input, KeyCode and Touch (Unity engine): the host queues the events, one per frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		struct MouseEvent
		{
			public Vector3 pos;
			public bool down;
		}

		static readonly Queue<MouseEvent> s_Mouse = new Queue<MouseEvent>();
		static readonly Queue<KeyValuePair<KeyCode, bool>> s_Keys = new Queue<KeyValuePair<KeyCode, bool>>();
		static Vector3 s_MousePos;
		static Vector3 s_MouseDelta;
		static bool s_Held, s_Down, s_Up;
		static readonly HashSet<KeyCode> s_KeyHeld = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeyDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeyUp = new HashSet<KeyCode>();
		// A second finger on the screen (the mouse is the first): a pinch.
		static readonly Queue<MouseEvent> s_Finger2 = new Queue<MouseEvent>();
		static Vector3 s_Finger2Pos;
		static Vector3 s_Finger2Delta;
		static bool s_Finger2Held;

		/// <summary>Host: the (left) mouse button goes down (or moves while down) or up at a screen position, in the next free frame.</summary>
		public static void QueueMouse(Vector3 pos, bool down) { s_Mouse.Enqueue(new MouseEvent { pos = pos, down = down }); }

		/// <summary>Host: a second finger goes down (or moves while down) or up at a screen position, in the next free frame.</summary>
		public static void QueueFinger2(Vector3 pos, bool down) { s_Finger2.Enqueue(new MouseEvent { pos = pos, down = down }); }

		/// <summary>Host: a key press, down in one frame and up in the next.</summary>
		public static void QueueKey(KeyCode key)
		{
			s_Keys.Enqueue(new KeyValuePair<KeyCode, bool>(key, true));
			s_Keys.Enqueue(new KeyValuePair<KeyCode, bool>(key, false));
		}

		/// <summary>Takes the next queued mouse event and key event for this frame.</summary>
		internal static void BeginFrame()
		{
			s_Down = s_Up = false;
			s_MouseDelta = Vector3.zero;
			s_KeyDown.Clear();
			s_KeyUp.Clear();
			if (s_Mouse.Count > 0)
			{
				MouseEvent e = s_Mouse.Dequeue();
				s_MouseDelta = e.pos - s_MousePos;
				s_MousePos = e.pos;
				if (e.down && !s_Held) s_Down = true;
				if (!e.down && s_Held) s_Up = true;
				s_Held = e.down;
			}
			s_Finger2Delta = Vector3.zero;
			if (s_Finger2.Count > 0)
			{
				MouseEvent e = s_Finger2.Dequeue();
				s_Finger2Delta = s_Finger2Held ? e.pos - s_Finger2Pos : Vector3.zero;
				s_Finger2Pos = e.pos;
				s_Finger2Held = e.down;
			}
			if (s_Keys.Count > 0)
			{
				KeyValuePair<KeyCode, bool> k = s_Keys.Dequeue();
				if (k.Value)
				{
					s_KeyHeld.Add(k.Key);
					s_KeyDown.Add(k.Key);
				}
				else if (s_KeyHeld.Remove(k.Key)) s_KeyUp.Add(k.Key);
			}
		}

		internal static void Reset()
		{
			s_Mouse.Clear();
			s_Keys.Clear();
			s_MousePos = s_MouseDelta = Vector3.zero;
			s_Held = s_Down = s_Up = false;
			s_Finger2.Clear();
			s_Finger2Pos = s_Finger2Delta = Vector3.zero;
			s_Finger2Held = false;
			s_KeyHeld.Clear();
			s_KeyDown.Clear();
			s_KeyUp.Clear();
		}

		public static Vector3 mousePosition { get { return s_MousePos; } }

		public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }

		public static bool GetKey(KeyCode key) { return s_KeyHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_KeyDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_KeyUp.Contains(key); }

		/// <summary>No axes here: always 0.</summary>
		public static float GetAxis(string axisName) { return 0f; }

		/// <summary>The held mouse button counts as one touch (also in the frame it is released); a held second finger as another
		/// (it has not moved in the frame it comes down).</summary>
		public static int touchCount { get { return (s_Held || s_Up ? 1 : 0) + (s_Finger2Held ? 1 : 0); } }

		public static Touch[] touches
		{
			get
			{
				var l = new List<Touch>();
				if (s_Held || s_Up) l.Add(new Touch { m_Position = s_MousePos, m_DeltaPosition = s_MouseDelta });
				if (s_Finger2Held) l.Add(new Touch { m_Position = s_Finger2Pos, m_DeltaPosition = s_Finger2Delta });
				return l.ToArray();
			}
		}
	}

	public struct Touch
	{
		internal Vector2 m_Position;
		internal Vector2 m_DeltaPosition;

		public Vector2 position { get { return m_Position; } }
		public Vector2 deltaPosition { get { return m_DeltaPosition; } }
	}

	/// <summary>Unity's key codes (the ones the game names).</summary>
	public enum KeyCode
	{
		Space = 32,
		Minus = 45,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Escape = 27,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		PageUp = 280,
		PageDown = 281,
		F1 = 282, F2, F3, F4,
	}
}
