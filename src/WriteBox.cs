using UnityEngine;

/// <summary>
/// Text-entry popup for letters, guest-book lines and board comments. One box per scene, made
/// from its prefab under uiCamera on first use; its WriteBoxMono does the work.
/// </summary>
public static class WriteBox
{
	static WriteBoxMono m_Box = null;

	/// <summary>
	/// Opens the box titled _Title (the addressee or the writer) with an empty text of at most
	/// _MaxLength characters. _OnClose gets (true, text) for ok and (false, "") for cancel.
	/// </summary>
	public static void Show(string _Title, WriteBoxMono.OnClose _OnClose, int _MaxLength)
	{
		if (!m_Box)
		{
			GameObject _Parent = GameObject.Find("uiCamera");
			GameObject _GO = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_writeBox", _Parent != null ? _Parent.transform : null, false);
			m_Box = _GO.AddComponent<WriteBoxMono>();
			m_Box.Initialize();
		}

		m_Box.Open(_Title, _OnClose, _MaxLength);
	}

	public static bool IsShowing()
	{
		return m_Box && m_Box.m_IsShowing;
	}

	/// <summary>
	/// Closes the box without an answer (back key, social window closing).
	/// </summary>
	public static void Hide()
	{
		if (m_Box)
		{
			m_Box.Close();
		}
	}
}
