// Stand-in for NGUI 2.x UIInput (NGUI): a text field the host types into.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate void OnSubmit(string inputString);
	public delegate void OnSelection();
	public delegate void OnChange(string inputString);

	public int maxChars;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	public OnSubmit onSubmit;
	public OnSelection onSelection;
	public OnChange onChange;
	/// <summary>The label that shows the text (NGUI writes the typed text into it).</summary>
	public UILabel label;
	string m_Text = "";

	public string text { get { return m_Text; } set { m_Text = Cut(value); Show(); } }

	void Show()
	{
		if (label != null) label.text = m_Text;
	}

	string Cut(string s)
	{
		s = s ?? "";
		return maxChars > 0 && s.Length > maxChars ? s.Substring(0, maxChars) : s;
	}

	/// <summary>Host: the user selects the field and types this text (onSelection, then onChange).</summary>
	public void Type(string typed)
	{
		if (onSelection != null) onSelection();
		m_Text = Cut(typed);
		Show();
		if (onChange != null) onChange(m_Text);
	}

	/// <summary>Host: the user presses return: onSubmit, then functionName(text) to eventReceiver (default: its own object).</summary>
	public void Submit()
	{
		if (onSubmit != null) onSubmit(m_Text);
		GameObject go = eventReceiver != null ? eventReceiver : gameObject;
		EngineHost.SendMessageOptional(go, functionName, m_Text);
	}
}
