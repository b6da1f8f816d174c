// Stand-in for iTweenEvent of the iTween Visual Editor: a tween set up in the Inspector, played by name.
using UnityEngine;

/// <summary>
/// Holds the Inspector values of a MoveTo event: where to, how long, and the message sent when it ends (as
/// the gotcha cards' "arrived at the centre" is). Prefabs are not written here, so whoever builds the object
/// sets them.
/// </summary>
public class iTweenEvent : MonoBehaviour
{
	public string tweenName = string.Empty;
	public Vector3 position;
	public float time = 1f;
	public string oncomplete;
	public GameObject oncompletetarget;

	public void Play()
	{
		iTween.MoveTo(gameObject, position, time, oncomplete, oncompletetarget);
	}
}
