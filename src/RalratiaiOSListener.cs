/*
 * Persistent Unity component whose public string-argument methods serve as callbacks for purchase
 * results, an exit request and a banner close, mostly logging them.
 */
using UnityEngine;
public class RalratiaiOSListener : MonoBehaviour
{
	void Start()
	{
		// Keeping the object across scene loads lets these callbacks still reach it after a scene
		// changes.
		DontDestroyOnLoad(gameObject);
	}
	
	void Update()
	{
	}
	
	public void OnPurchasesComplete(string strItemID)
	{
		Debug.Log("[Unity3D] Dev - Call OnPurchasesComplete() strItemID=" + strItemID);
	}
	
	public void OnPurchasesError(string strError)
	{
		int.Parse(strError);
	}
	
	public void GoExitRalratia(string strError)
	{
		Application.Quit();
	}
	
	void OnApplicationQuit()
	{
		Debug.Log("[Unity] OnApplicationQuit");
	}
	
	public void FullBanner1_Close(string CloseID)
	{
		Debug.Log("RalratiaOSListener:FullBanner1_Close");
	}
}
