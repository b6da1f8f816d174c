// Stand-in for UnityEngine.Object (Unity engine): names, destruction, null semantics, Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable CS0660, CS0661

namespace UnityEngine
{
	public class Object
	{
		internal string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		/// <summary>A destroyed object counts as null, as in Unity.</summary>
		internal static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>Destroyed at the end of the current frame.</summary>
		public static void Destroy(Object obj) { EngineHost.QueueDestroy(obj); }

		/// <summary>Destroyed at once.</summary>
		public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

		/// <summary>The object's root survives Application.LoadLevelAsync.</summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if ((object)go != null) go.m_DontDestroy = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if ((object)go != null)
			{
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return o;
		}

		/// <summary>Deep copy of a GameObject hierarchy (or of the hierarchy a component sits on) with all
		/// components; references into the copied hierarchy are pointed at the copies; Awake runs on the clones.</summary>
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if ((object)src == null) return (Object)original.MemberwiseClone();
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(src, null, map);
			clone.m_Name = src.m_Name + "(Clone)";
			// Point references that lead into the copied hierarchy at the copies.
			foreach (Object o in map.Values)
			{
				Component c = o as Component;
				if ((object)c == null || c is Transform) continue;
				for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!typeof(Object).IsAssignableFrom(f.FieldType)) continue;
						Object v = f.GetValue(c) as Object;
						if ((object)v != null && map.TryGetValue(v, out Object nv)) f.SetValue(c, nv);
					}
				}
			}
			EngineHost.SyncTree(clone);
			if (original is Component) return map[original];
			return clone;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.m_Name, GameObject.Kind.Scene);
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.m_Lenient = src.m_Lenient;
			go.layer = src.layer;
			map[src] = go;
			Transform st = src.transform, t = go.transform;
			map[st] = t;
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			if ((object)parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				Component nc = c.CloneFor(go);
				go.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform ch in st.m_Children) CloneTree(ch.gameObject, t, map);
			return go;
		}

		public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")"; }
	}
}
