// Stand-in for UnityEngine.Camera, Physics, Collider, BoxCollider and RaycastHit (Unity engine).
using System;

namespace UnityEngine
{
	/// <summary>Projects through its transform's position and rotation, looking along local +z over the whole screen.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public int cullingMask = -1;
		float m_Aspect = -1f;

		/// <summary>Screen width / height unless set.</summary>
		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : Screen.width / (float)Screen.height; }
			set { m_Aspect = value; }
		}

		// Half height and half width of the view at camera depth z.
		float HalfHeight(float z) { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0) * z; }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			Vector3 local = new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z);
			if (h == 0f) h = 1e-6f;
			return new Vector3((local.x / (h * aspect) + 1f) * 0.5f, (local.y / h + 1f) * 0.5f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		/// <summary>From the near plane through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			if (orthographic) return new Ray(near, transform.rotation * Vector3.forward);
			return new Ray(near, near - transform.position);
		}
	}

	/// <summary>A unit box around the object's origin (scaled by its transform).</summary>
	public class Collider : Component
	{
		public bool enabled = true;

		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public struct RaycastHit
	{
		internal Collider m_Collider;
		internal Vector3 m_Point;
		internal float m_Distance;

		public Collider collider { get { return m_Collider; } }
		public Vector3 point { get { return m_Point; } }
		public float distance { get { return m_Distance; } }
		public Transform transform { get { return (object)m_Collider == null ? null : m_Collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit hitInfo; return Raycast(ray, out hitInfo, distance, layerMask); }

		/// <summary>The nearest enabled collider of an active scene object on a layer in the mask, within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool hit = false;
			foreach (GameObject go in EngineHost.s_Objects.ToArray())
			{
				if (go.m_Destroyed || (layerMask & (1 << go.layer)) == 0 || !go.InScene || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					if (!(c is Collider col) || !col.enabled || c.m_Destroyed) continue;
					// In the collider's local space the ray stays a line with the same parameter t.
					Transform t = go.transform;
					Vector3 o = t.InverseTransformPoint(ray.origin);
					Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
					Vector3 min = col.Center - col.Size * 0.5f, max = col.Center + col.Size * 0.5f;
					if (Slab(o, d, min, max, out float enter) && enter <= best)
					{
						best = enter;
						hit = true;
						hitInfo.m_Collider = col;
						hitInfo.m_Point = ray.GetPoint(enter);
						hitInfo.m_Distance = enter;
					}
				}
			}
			return hit;
		}

		static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float enter)
		{
			float tmin = 0f, tmax = float.PositiveInfinity;
			enter = 0f;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			enter = tmin;
			return true;
		}
	}
}
