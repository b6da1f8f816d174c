// Stand-in for NGUI 2.x UIWidget, UILabel and UISprite (NGUI): plain widgets that hold their state.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	/// <summary>Nothing to resize here.</summary>
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	string m_Text = "";

	/// <summary>The text as set, NGUI colour codes ("[rrggbb]", "[-]") included.</summary>
	public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
}

public class UISprite : UIWidget
{
	public string spriteName = "";

	/// <summary>Local NGUI change: shows the named sprite.</summary>
	public void Set(string name) { spriteName = name; }
}
