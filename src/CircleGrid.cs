using UnityEngine;

/// <summary>
/// Circle on the floor marking the usable radius of the globe, around the centre tile. It is
/// drawn only while shown, and drawn again after the camera turns.
/// </summary>
public static class CircleGrid
{
	static GameObject m_GO = null;
	static bool m_IsShow = false;

	public static void Show(bool _IsShow)
	{
		m_IsShow = _IsShow;

		if (_IsShow)
		{
			ReDraw();
		}
		else if (m_GO)
		{
			ObjLoader.SetLayer_Not_Render(m_GO);
		}
	}

	/// <summary>
	/// Puts the circle on the centre tile with the globe's current radius (TileMgr).
	/// </summary>
	public static void ReDraw()
	{
		if (m_IsShow == false)
		{
			return;
		}

		if (!m_GO)
		{
			m_GO = ObjLoader.Create("3D_data/Prefab/", "circleGrid");
		}

		int _Center = CDefine.CenterTileIndex();
		Vector3 _Pos;
		TileMgr.IndexToPos(_Center, _Center, out _Pos, eTPosType.start);

		m_GO.transform.position = _Pos;
		m_GO.transform.localScale = Vector3.one * (TileMgr.m_Radius_ByLevel * 2.0f);
		ObjLoader.SetLayer(m_GO, (int)eLayer.MarkTile);
	}

	public static void Release()
	{
		ObjLoader.Destroy(m_GO);
		m_GO = null;
		m_IsShow = false;
	}
}
