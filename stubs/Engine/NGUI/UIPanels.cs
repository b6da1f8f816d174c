// Stand-in for NGUI 2.x UIPanel, UIDraggablePanel, UIRoot and UISlider (NGUI).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	/// <summary>Nothing is drawn: nothing to rebuild.</summary>
	public void Refresh() { }
}

/// <summary>A scroll view; nothing is dragged here, so it only keeps its scroll amount.</summary>
public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragMore();

	/// <summary>Local NGUI change: called when the list is dragged past its end.</summary>
	public OnDragMore onDragMore;
	public Vector2 dragAmount;

	/// <summary>The content never leaves its bounds here: nothing to move.</summary>
	public bool RestrictWithinBounds(bool instant) { return false; }

	public void SetDragAmount(float x, float y, bool updateScrollbars) { dragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y)); }
}

public class UIRoot : MonoBehaviour
{
	public int maximumHeight = 1536;
}

public class UISlider : MonoBehaviour
{
	float m_Value = 1f;

	/// <summary>0..1.</summary>
	public float sliderValue { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
}
