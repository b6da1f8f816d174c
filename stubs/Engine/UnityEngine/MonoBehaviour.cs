// Stand-in for UnityEngine.MonoBehaviour, Coroutine and the yield instructions (Unity engine).
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Life-cycle state kept by the frame loop (EngineHost).
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_EnableState;

		internal override void OnCloned()
		{
			m_Awoken = false;
			m_Started = false;
			m_EnableState = false;
		}

		/// <summary>Calls the method by name after the delay (game seconds).</summary>
		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }

		/// <summary>Calls the method by name after the delay, then every rate seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }

		/// <summary>Runs the routine at once up to its first yield, then on from the frame loop.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

		/// <summary>Starts the routine method of this name (no parameters).</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator e = EngineHost.CallByName(this, methodName) as IEnumerator;
			if (e == null)
			{
				Debug.LogError("StartCoroutine: no coroutine '" + methodName + "' on " + GetType().Name);
				return null;
			}
			return StartCoroutine(e);
		}
	}

	public class YieldInstruction
	{
	}

	/// <summary>A running routine; yielding it waits until it ends.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal object m_Wait;
		internal double m_WaitUntil;
		internal int m_LastFrame;
		internal bool m_Done;
	}

	/// <summary>Waits for game time (scaled by Time.timeScale).</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>Waits until the end of the current frame.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>The progress of Application.LoadLevelAsync; done when the scene has been built.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;

		public bool isDone { get { return m_Done; } }
		public float progress { get { return m_Done ? 1f : 0.9f; } }
	}
}
