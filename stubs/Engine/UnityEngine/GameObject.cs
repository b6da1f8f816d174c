// Stand-in for UnityEngine.GameObject (Unity engine): components, activity, lookup by name, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>Scene objects live in the scene; assets are prefabs from Resources; hidden ones are the
		/// placeholder prototypes (never in the scene, never found).</summary>
		internal enum Kind { Scene, Asset, Hidden }

		internal Kind m_Kind;
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroy;
		/// <summary>Placeholder hierarchy: missing children and components are made when asked for.</summary>
		internal bool m_Lenient;
		/// <summary>Prototype components recorded on this node by GetComponentsInChildren, one per type.</summary>
		internal Dictionary<Type, Component> m_Prototypes;

		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, Kind.Scene) { }

		internal GameObject(string name, Kind kind)
		{
			m_Name = name;
			m_Kind = kind;
			Transform t = new Transform();
			t.m_GameObject = this;
			m_Components.Add(t);
			if (kind != Kind.Hidden) EngineHost.s_Objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>In the scene (not an asset, not hidden, not destroyed).</summary>
		internal bool InScene
		{
			get
			{
				if (m_Destroyed) return false;
				Transform t = transform;
				while ((object)t.m_Parent != null) t = t.m_Parent;
				return t.m_GameObject.m_Kind == Kind.Scene;
			}
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; (object)t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			EngineHost.SyncTree(this);
		}

		// Unity 4 component shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>The first component of the type; inside a placeholder a missing one is added.</summary>
		public Component GetComponent(Type type)
		{
			Component c = FindComponent(type);
			if ((object)c == null && m_Lenient && !m_Destroyed && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
				c = AddComponentFrom(type, FindPrototype(type));
			return c;
		}

		public Component GetComponent(string type)
		{
			Type t = EngineHost.FindType(type);
			return t == null ? null : GetComponent(t);
		}

		internal Component FindComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			var l = new List<T>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T tc) l.Add(tc);
			return l.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return AddComponentFrom(type, null); }

		/// <summary>Adds a component by its class name (Unity 4).</summary>
		public Component AddComponent(string className)
		{
			Type t = EngineHost.FindType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: class '" + className + "' not found");
				return null;
			}
			return AddComponent(t);
		}

		/// <summary>Adds a new component, or a copy of a placeholder prototype; Awake runs when the object is active in the scene.</summary>
		internal Component AddComponentFrom(Type type, Component prototype)
		{
			if (m_Destroyed) return null;
			Component c;
			if ((object)prototype != null)
			{
				c = prototype.CloneFor(this);
				c.ReplaceStars(m_Name);
			}
			else
			{
				c = (Component)Activator.CreateInstance(type, true);
				c.m_GameObject = this;
			}
			m_Components.Add(c);
			if (c is MonoBehaviour mb) EngineHost.Sync(mb);
			return c;
		}

		/// <summary>The nearest prototype of the type on this node or its ancestors.</summary>
		internal Component FindPrototype(Type type)
		{
			for (Transform t = transform; (object)t != null; t = t.m_Parent)
			{
				Dictionary<Type, Component> p = t.m_GameObject.m_Prototypes;
				if (p != null && p.TryGetValue(type, out Component c)) return c;
			}
			return null;
		}

		/// <summary>The prototype of the type recorded on this node (made on first use).</summary>
		internal Component GetOwnPrototype(Type type)
		{
			if (m_Prototypes == null) m_Prototypes = new Dictionary<Type, Component>();
			if (!m_Prototypes.TryGetValue(type, out Component c))
			{
				// A new prototype starts as a copy of the one above (the same buttons, seen from lower down).
				Transform p = transform.m_Parent;
				Component above = (object)p == null ? null : p.m_GameObject.FindPrototype(type);
				GameObject hidden = new GameObject("*", Kind.Hidden);
				c = (object)above == null ? hidden.AddComponentFrom(type, null) : above.CloneFor(hidden);
				if ((object)above != null) hidden.m_Components.Add(c);
				m_Prototypes[type] = c;
			}
			return c;
		}

		/// <summary>Inside a placeholder: adds every component type that has a prototype above this object.</summary>
		internal void MaterializePrototypes()
		{
			if (!m_Lenient) return;
			var seen = new HashSet<Type>();
			for (Transform t = transform; (object)t != null; t = t.m_Parent)
			{
				if (t.m_GameObject.m_Prototypes == null) continue;
				foreach (Type type in new List<Type>(t.m_GameObject.m_Prototypes.Keys))
					if (seen.Add(type)) GetComponent(type);
			}
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return transform.GetComponentsInChildren(type, includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return transform.GetComponentsInChildren(type, false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return transform.GetComponentsInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() where T : Component { return transform.GetComponentsInChildren<T>(false); }
		public T GetComponentInChildren<T>() where T : Component { return transform.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName) { EngineHost.SendMessage(this, methodName, null, false, true, false); }
		public void SendMessage(string methodName, object value) { EngineHost.SendMessage(this, methodName, value, true, true, false); }

		/// <summary>The first active scene object with this name ("a/b" matches a child b of a).</summary>
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] parts = name.Split('/');
			bool fromRoot = name.StartsWith("/");
			foreach (GameObject go in EngineHost.s_Objects.ToArray())
			{
				if (go.m_Destroyed || go.m_Name != parts[parts.Length - 1] || !go.InScene || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= (fromRoot ? 1 : 0); i--)
				{
					t = t.m_Parent;
					if ((object)t == null || t.m_GameObject.m_Name != parts[i]) break;
				}
				if (i >= (fromRoot ? 1 : 0)) continue;
				if (fromRoot && (object)t.m_Parent != null) continue;
				return go;
			}
			return parts.Length == 1 ? FindInPlaceholder(name) : null;
		}

		/// <summary>
		/// A name no scene object has, but that names a part of a placeholder prefab by the project's naming
		/// rule (parts are named after their prefab: "ui_shop_bt_ok" in "ui_shop"), is made in the active
		/// placeholder object whose name is the longest such prefix. A prefab's variant name counts by its
		/// first two words ("ui_nickname_bt_sign" in the prefab "ui_nickname_ios").
		/// </summary>
		static GameObject FindInPlaceholder(string name)
		{
			GameObject owner = null;
			int ownerLen = 0;
			int second = name.IndexOf('_', name.IndexOf('_') + 1);
			foreach (GameObject go in EngineHost.s_Objects)
			{
				if (go.m_Destroyed || !go.m_Lenient || !go.InScene || !go.activeInHierarchy) continue;
				int len = name.StartsWith(go.m_Name + "_") ? go.m_Name.Length : 0;
				bool prefabRoot = (object)go.transform.m_Parent == null || !go.transform.m_Parent.m_GameObject.m_Lenient;
				if (len == 0 && prefabRoot && second > 0 && go.m_Name.StartsWith(name.Substring(0, second + 1))) len = second;
				if (len == 0) continue;
				if ((object)owner == null || len > ownerLen)
				{
					owner = go;
					ownerLen = len;
				}
			}
			return (object)owner == null ? null : owner.transform.MakeChild(name).gameObject;
		}
	}
}
