// Stand-in for UniWebView, the in-app web view plugin: it loads and shows nothing, but raises its events as the plugin does.
using System;
using UnityEngine;

/// <summary>
/// Load reports the page loaded on the next frame, so the game goes on to Show as on a device; Show asks the
/// game for the view's insets (and places nothing). There is no page, so no message, script result or close request ever comes.
/// </summary>
public class UniWebView : MonoBehaviour
{
#pragma warning disable CS0067 // never raised: there is no page
	public event Action<UniWebView, UniWebViewMessage> OnReceivedMessage;
	public event Action<UniWebView, bool, string> OnLoadComplete;
	public event Func<UniWebView, bool> OnWebViewShouldClose;
	public event Action<UniWebView, string> OnEvalJavaScriptFinished;
#pragma warning restore CS0067
	public event Func<UniWebView, UniWebViewOrientation, UniWebViewEdgeInsets> InsetsForScreenOreitation;

	bool m_IsLoading;

	public void Load(string _url)
	{
		m_IsLoading = true;
	}

	public void Show()
	{
		if (InsetsForScreenOreitation != null)
		{
			UniWebViewOrientation orientation = Screen.width >= Screen.height ? UniWebViewOrientation.LandScape : UniWebViewOrientation.Portrait;
			InsetsForScreenOreitation(this, orientation);
		}
	}

	public void Hide()
	{
		// Nothing is shown, so there is nothing to hide.
	}

	void Update()
	{
		if (!m_IsLoading)
			return;
		m_IsLoading = false;
		if (OnLoadComplete != null)
			OnLoadComplete(this, true, null);
	}
}
