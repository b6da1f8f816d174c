// Stand-in for FBResult of the Facebook SDK for Unity: the answer of an FB call.
using UnityEngine;

public class FBResult
{
	/// <summary>
	/// Null when the call succeeded.
	/// </summary>
	public string Error { get; private set; }
	public string Text { get; private set; }
	/// <summary>
	/// Only picture queries carry one; none is ever answered here.
	/// </summary>
	public Texture2D Texture { get; private set; }

	internal FBResult(string _text, string _error)
	{
		Text = _text;
		Error = _error;
	}
}
