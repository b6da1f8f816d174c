// Stand-in for UniWebViewEdgeInsets of the UniWebView plugin: the view's distance from each screen edge, in pixels.
public class UniWebViewEdgeInsets
{
	public int top;
	public int left;
	public int bottom;
	public int right;

	public UniWebViewEdgeInsets(int _top, int _left, int _bottom, int _right)
	{
		top = _top;
		left = _left;
		bottom = _bottom;
		right = _right;
	}
}
