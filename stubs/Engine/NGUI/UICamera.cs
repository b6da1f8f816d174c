// Stand-in for NGUI 2.x UICamera (NGUI): the host delivers taps through it.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>The camera of the first active UICamera in the scene.</summary>
	public static Camera mainCamera
	{
		get
		{
			foreach (UICamera uc in EngineHost.ActiveInScene<UICamera>())
			{
				Camera c = uc.gameObject.GetComponent<Camera>();
				if (c != null) return c;
			}
			return null;
		}
	}

	/// <summary>Host: a tap on the object, the way NGUI delivers it: OnClick is sent to it when it is active and
	/// not a disabled button. Inside a placeholder, the button components standing above it are made first.</summary>
	public static bool Tap(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		EngineHost.MaterializePrototypes(go);
		UIButton b = go.GetComponent<UIButton>();
		if (b != null && !b.isEnabled) return false;
		EngineHost.SendMessageOptional(go, "OnClick", null, false);
		return true;
	}
}
