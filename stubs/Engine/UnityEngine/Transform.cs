// Stand-in for UnityEngine.Transform (Unity engine): hierarchy, lookup by name and path, local/world space.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position, rotation and scale (Unity's behaviour).</summary>
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (ReferenceEquals(m_Parent, value)) return;
				for (Transform p = value; (object)p != null; p = p.m_Parent)
					if (ReferenceEquals(p, this)) return;
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				if ((object)m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if ((object)value != null) value.m_Children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = (object)value == null ? Vector3.one : value.lossyScale;
				m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				EngineHost.SyncTree(m_GameObject);
			}
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.m_Parent != null) t = t.m_Parent;
				return t;
			}
		}

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>World scale (the product of the scales up the chain).</summary>
		public Vector3 lossyScale { get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		/// <summary>Local point to world point through every parent's scale, rotation and position.</summary>
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
			return (object)m_Parent == null ? v : m_Parent.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = (object)m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
			v = Quaternion.Inverse(m_LocalRotation) * (v - m_LocalPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}

		public Vector3 right { get { return rotation * new Vector3(1f, 0f, 0f); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Turns by the angle (degrees) about the axis given in local space.</summary>
		public void Rotate(Vector3 axis, float angle) { m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis); }

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public int childCount { get { return m_Children.Count; } }
		public int GetChildCount() { return m_Children.Count; }

		/// <summary>The child at the index; inside a placeholder missing children up to it are made.</summary>
		public Transform GetChild(int index)
		{
			if (m_GameObject.m_Lenient && !m_Destroyed)
				while (m_Children.Count <= index) MakeChild("child" + m_Children.Count);
			if (index < 0 || index >= m_Children.Count) throw new IndexOutOfRangeException("Transform child out of bounds");
			return m_Children[index];
		}

		/// <summary>A direct child by name, or a path "a/b/c"; inside a placeholder a missing child is made.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (c.m_GameObject.m_Name == part) { next = c; break; }
				if ((object)next == null && t.m_GameObject.m_Lenient && !t.m_Destroyed) next = t.MakeChild(part);
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}

		/// <summary>A new placeholder child (lenient like its parent).</summary>
		internal Transform MakeChild(string childName)
		{
			GameObject go = new GameObject(childName, GameObject.Kind.Scene);
			go.m_Lenient = true;
			go.layer = m_GameObject.layer;
			Transform t = go.transform;
			t.m_Parent = this;
			m_Children.Add(t);
			return t;
		}

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; (object)t != null; t = t.m_Parent)
				if (ReferenceEquals(t, p)) return true;
			return false;
		}

		public IEnumerator GetEnumerator() { return new List<Transform>(m_Children).GetEnumerator(); }

		/// <summary>Components of the type in this subtree (self first). Inside a placeholder the result also
		/// holds one hidden prototype per node that stands for the components not made yet.</summary>
		public new Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var list = new List<Component>();
			Collect(type, includeInactive, list);
			if (m_GameObject.m_Lenient && !m_Destroyed && type != typeof(Transform))
			{
				list.Add(m_GameObject.GetOwnPrototype(type));
				CollectPrototypes(type, list, true);
			}
			return list.ToArray();
		}

		public new T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			Component[] a = GetComponentsInChildren(typeof(T), includeInactive);
			T[] r = new T[a.Length];
			for (int i = 0; i < a.Length; i++) r[i] = (T)a[i];
			return r;
		}

		public new T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		/// <summary>The first active component of the type in the subtree; inside a placeholder one is added here if none.</summary>
		public new T GetComponentInChildren<T>() where T : Component
		{
			var list = new List<Component>();
			Collect(typeof(T), false, list);
			if (list.Count > 0) return (T)list[0];
			return m_GameObject.m_Lenient ? m_GameObject.GetComponent<T>() : null;
		}

		/// <summary>Existing components only (the engine's own searches use this).</summary>
		internal void Collect(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !m_GameObject.activeInHierarchy) return;
			foreach (Component c in m_GameObject.m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			foreach (Transform ch in m_Children.ToArray())
				if (!ch.m_Destroyed) ch.Collect(type, includeInactive, list);
		}

		void CollectPrototypes(Type type, List<Component> list, bool self)
		{
			if (!self && m_GameObject.m_Prototypes != null && m_GameObject.m_Prototypes.TryGetValue(type, out Component p)) list.Add(p);
			foreach (Transform ch in m_Children)
				if (!ch.m_Destroyed) ch.CollectPrototypes(type, list, false);
		}
	}
}
