// Stand-in for UnityEngine.Component and UnityEngine.Behaviour (Unity engine).
using System;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's Component and Behaviour: lookups and messages forward to the owning
	/// GameObject or its Transform, and CloneFor copies a component onto another object.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		/// <summary>
		/// Gives null for a component with no owner object; in Unity every component belongs to a
		/// GameObject.
		/// </summary>
		public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.transform; } }

		public override string name
		{
			get { return (object)m_GameObject == null ? m_Name : m_GameObject.name; }
			set { if ((object)m_GameObject == null) m_Name = value; else m_GameObject.name = value; }
		}

		// Unity 4 component shortcuts.
		public Renderer renderer { get { return m_GameObject.renderer; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		public Animation animation { get { return m_GameObject.animation; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Camera camera { get { return m_GameObject.camera; } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return m_GameObject.GetComponents<T>(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return transform.GetComponentsInChildren(type, includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return transform.GetComponentsInChildren(type, false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return transform.GetComponentsInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() where T : Component { return transform.GetComponentsInChildren<T>(false); }
		public T GetComponentInChildren<T>() where T : Component { return transform.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

		/// <summary>A field-by-field copy attached to another object (Instantiate, placeholder prototypes).</summary>
		internal Component CloneFor(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.m_GameObject = go;
			c.m_Destroyed = false;
			c.OnCloned();
			return c;
		}

		/// <summary>Lets a copy drop the engine state it must not share with its original.</summary>
		internal virtual void OnCloned() { }

		/// <summary>A string field holding "*" (the prototype's own name) takes the new owner's name.</summary>
		internal void ReplaceStars(string ownerName)
		{
			for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.FieldType == typeof(string) && (string)f.GetValue(this) == "*") f.SetValue(this, ownerName);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		/// <summary>Disabled behaviours get no Update; OnEnable/OnDisable run on change.</summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb) EngineHost.Sync(mb);
			}
		}
	}
}
