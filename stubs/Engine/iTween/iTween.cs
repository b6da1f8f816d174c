// Stand-in for iTween, the tweening library: MoveTo moves an object to a world position over the frames.
using UnityEngine;

/// <summary>
/// Like the library, a tween is a component added to the object it moves, and it removes itself when done.
/// The move is linear in time.
/// </summary>
public class iTween : MonoBehaviour
{
	Vector3 m_From;
	Vector3 m_To;
	float m_Time;
	float m_Elapsed;
	string m_OnComplete;
	GameObject m_OnCompleteTarget;

	public static void MoveTo(GameObject _target, Vector3 _position, float _time)
	{
		MoveTo(_target, _position, _time, null, null);
	}

	/// <summary>
	/// When the move ends, _onComplete (if any) is sent to _onCompleteTarget, or to the moved object.
	/// </summary>
	internal static void MoveTo(GameObject _target, Vector3 _position, float _time, string _onComplete, GameObject _onCompleteTarget)
	{
		iTween tween = _target.AddComponent<iTween>();
		tween.m_From = _target.transform.position;
		tween.m_To = _position;
		tween.m_Time = _time;
		tween.m_OnComplete = _onComplete;
		tween.m_OnCompleteTarget = _onCompleteTarget ? _onCompleteTarget : _target;
	}

	void Update()
	{
		m_Elapsed += Time.deltaTime;
		float t = m_Time > 0f ? System.Math.Min(1f, m_Elapsed / m_Time) : 1f;
		transform.position = Vector3.Lerp(m_From, m_To, t);
		if (t < 1f)
			return;
		Destroy(this);
		if (!string.IsNullOrEmpty(m_OnComplete))
			m_OnCompleteTarget.SendMessage(m_OnComplete);
	}
}
