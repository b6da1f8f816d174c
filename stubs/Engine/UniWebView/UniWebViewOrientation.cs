// Stand-in for UniWebViewOrientation of the UniWebView plugin.
public enum UniWebViewOrientation
{
	Portrait,
	LandScape,
}
