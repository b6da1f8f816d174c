// Stand-in for NGUI 2.x UIGrid with the project's AddItem/RemoveItem/ClearItems additions (NGUI).
using UnityEngine;

/// <summary>Lays its children out in a column, in child order, one cellHeight apart.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	/// <summary>Places the active children from the top down in their order.</summary>
	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(0f, -cellHeight * i, t.localPosition.z);
			i++;
		}
	}

	/// <summary>Makes the item the last child and lays the grid out again.</summary>
	public void AddItem(Transform item) { Place(item, transform.childCount); }

	/// <summary>Makes the item the child at the index (clamped) and lays the grid out again; the index is also
	/// the key the item's button sends with its message (UIButtonMessage.functionParam).</summary>
	public void AddItem(Transform item, int index)
	{
		Place(item, index);
		UIButtonMessage m = item.GetComponent<UIButtonMessage>();
		if (m != null) m.functionParam = index.ToString();
	}

	void Place(Transform item, int index)
	{
		item.parent = transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		EngineHost.MoveChild(item, index);
		Reposition();
	}

	/// <summary>Takes the child at the index out of the grid (destroying it when asked) and lays the grid out again.</summary>
	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= transform.childCount) return;
		Transform t = transform.GetChild(index);
		t.parent = null;
		if (destroy) Destroy(t.gameObject);
		Reposition();
	}

	/// <summary>Removes and destroys every child.</summary>
	public void ClearItems()
	{
		while (transform.childCount > 0) RemoveItem(0, true);
	}
}
