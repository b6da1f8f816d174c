using UnityEngine;

/// <summary>
/// Named colours set in the Inspector of a UI object (the UI camera, the social window ...), so
/// windows take their label colours from the scene instead of the code.
/// </summary>
public class DGColor : MonoBehaviour
{
	public string[] m_Name = new string[0];
	public Color[] m_Color = new Color[0];

	/// <summary>
	/// The colour under _Name; white when the object has none by that name.
	/// </summary>
	public Color GetColor(string _Name)
	{
		for (int i = 0; i < m_Name.Length && i < m_Color.Length; i++)
		{
			if (m_Name[i] == _Name)
			{
				return m_Color[i];
			}
		}

		Util.LogError("DGColor <-- Not Found Color :: " + _Name);
		return Color.white;
	}
}
