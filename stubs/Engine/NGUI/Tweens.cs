// Stand-in for NGUI 2.x TweenColor, UISpriteAnimation and ActiveAnimation (NGUI).
using System;
using UnityEngine;

public class TweenColor : MonoBehaviour
{
	public Color from = Color.white;
	public Color to = Color.white;
	Color m_Color = Color.white;

	public Color color { get { return m_Color; } set { m_Color = value; } }

	/// <summary>Back to the start of the tween.</summary>
	public void Reset() { m_Color = from; }
}

public class UISpriteAnimation : MonoBehaviour
{
	public bool loop = true;
	/// <summary>Public here (local NGUI change).</summary>
	public bool mActive = true;
}

/// <summary>Plays a legacy Animation in a direction (AnimationOrTween values; the enums are the game's own).</summary>
public class ActiveAnimation : MonoBehaviour
{
	/// <summary>An enable condition of EnableThenPlay (1) activates the object first; the clip then plays.</summary>
	public static ActiveAnimation Play(Animation anim, string clipName, Enum playDirection, Enum enableBeforePlay, Enum disableCondition)
	{
		if (anim == null) return null;
		if (Convert.ToInt32(enableBeforePlay) == 1) anim.gameObject.SetActive(true);
		anim.Play(clipName);
		return anim.gameObject.GetComponent<ActiveAnimation>() ?? anim.gameObject.AddComponent<ActiveAnimation>();
	}
}
