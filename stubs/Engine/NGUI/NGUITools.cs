// Stand-in for NGUI 2.x NGUITools (NGUI).
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>NGUI colour code "[rrggbb]" for the colour (local NGUI addition).</summary>
	public static string LabelColor(Color c)
	{
		return "[" + Byte(c.r) + Byte(c.g) + Byte(c.b) + "]";
	}

	static string Byte(float f) { return ((int)Mathf.Clamp(f * 255f + 0.5f, 0f, 255f)).ToString("x2"); }

	/// <summary>Activating also activates the children when none of them is active (NGUI 2.x).</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		if (state) Activate(go.transform);
		else go.SetActive(false);
	}

	static void Activate(Transform t)
	{
		t.gameObject.SetActive(true);
		foreach (Transform child in t)
			if (child.gameObject.activeSelf) return;
		foreach (Transform child in t) Activate(child);
	}

	/// <summary>Takes the object out of its parent at once and destroys it at the end of the frame.</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		if (obj is Transform t) obj = t.gameObject;
		if (obj is GameObject go) go.transform.parent = null;
		Object.Destroy(obj);
	}
}
