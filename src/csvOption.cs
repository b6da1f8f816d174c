using UnityEngine;

/// <summary>
/// Scene object "csvOption": in the editor, m_IsLog makes csvLoadModule log every table line it
/// reads.
/// </summary>
public class csvOption : MonoBehaviour
{
	public bool m_IsLog = false;
}
