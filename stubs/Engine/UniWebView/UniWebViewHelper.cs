// Stand-in for UniWebViewHelper of the UniWebView plugin: the screen size in pixels.
using UnityEngine;

public static class UniWebViewHelper
{
	public static int screenWidth
	{
		get { return Screen.width; }
	}

	public static int screenHeight
	{
		get { return Screen.height; }
	}
}
