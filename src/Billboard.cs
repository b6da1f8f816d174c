using UnityEngine;

/// <summary>
/// Keeps its object turned the way the main camera looks; BG_EtcMgr puts it on each globe's centre.
/// </summary>
public class Billboard : MonoBehaviour
{
	void LateUpdate()
	{
		Camera _Cam = Global.GetMainCamera();
		if (_Cam != null)
		{
			transform.rotation = _Cam.transform.rotation;
		}
	}
}
