/*
 * Keeps one shared set of placement marker objects: a footprint tile, a larger click tile and four
 * edge markers, all loaded once by Initialize. Refresh moves and scales them to match a building's
 * transform and size. It then recolours them by swapping materials, based on TileMgr's fill
 * checks, the building's db type and the level from Global.m_MyInfo. Show toggles visibility by
 * moving the objects between the marker layer and a non-rendered layer, not by activating them.
 * Initialize must run before Refresh, because Refresh and Enable use the objects without null
 * checks; only Show returns early when the mark is missing.
 */
using UnityEngine;

public static class CollisionTileMgr
{
	private static GameObject m_Mark;
	public static Material m_MT_Mark_Enable;
	public static Material m_MT_Mark_Enable_Special;
	public static Material m_MT_Mark_Disable;
	private static GameObject m_Mark_Click;

	public static Material m_MT_Mark_Dir_Enable;
	public static Material m_MT_Mark_Dir_Disable;

	private enum eMarkDir
	{
		Left = 0,
		Right,
		Up,
		Down,
		Max
	}

	private static GameObject[] m_Mark_Dir = null;

	/// <summary>
	/// Scratch vector reused first for the footprint scale and then, after padding, for the
	/// click-tile scale; Refresh overwrites x, y and z on every call, so the initial 0.03 y only
	/// lasts until the first Refresh.
	/// </summary>
	private static Vector3 m_Scale = new Vector3(0, 0.03f, 0);
	public static void Initialize()
	{
		m_Mark = ObjLoader.Create("3D_data/Prefab/", "collisionTile");
		m_MT_Mark_Enable = (Material)ObjLoader.LoadResource("3D_data/Materials/collisionTile_0");
		m_MT_Mark_Disable = (Material)ObjLoader.LoadResource("3D_data/Materials/collisionTile_1");
		m_MT_Mark_Enable_Special = (Material)ObjLoader.LoadResource("3D_data/Materials/collisionTile_2");

		m_Mark_Click = ObjLoader.Create("3D_data/Prefab/", "collisionTile_Click");

		m_Mark_Dir = new GameObject[(int)eMarkDir.Max];

		// Each edge marker keeps only the first child of its spawned prefab, so positions,
		// materials and layers are applied to that child rather than to the prefab root.
		m_Mark_Dir[(int)eMarkDir.Left] = ObjLoader.Create("3D_data/Prefab/", "collisionTile_Left").transform.GetChild(0).gameObject;
		m_Mark_Dir[(int)eMarkDir.Right] = ObjLoader.Create("3D_data/Prefab/", "collisionTile_Right").transform.GetChild(0).gameObject;		
		m_Mark_Dir[(int)eMarkDir.Up] = ObjLoader.Create("3D_data/Prefab/", "collisionTile_Up").transform.GetChild(0).gameObject;		
		m_Mark_Dir[(int)eMarkDir.Down] = ObjLoader.Create("3D_data/Prefab/", "collisionTile_Down").transform.GetChild(0).gameObject;

		m_MT_Mark_Dir_Enable = (Material)ObjLoader.LoadResource("3D_data/Materials/Mark_Dir_Enable");
		m_MT_Mark_Dir_Disable = (Material)ObjLoader.LoadResource("3D_data/Materials/Mark_Dir_Disable");
  
		// Starts in the disabled look and hidden; with the default flag the footprint gets the
		// plain disable material.
		Enable(false);
		Show(false);
	}


	/// <summary>
	/// Full fill check passing gives the enable look. Otherwise Normal buildings, and any building
	/// while the level is below 1, get the disable look; other db types at level 1 or above fall
	/// back to the one-side check.
	/// </summary>
	private static void Refresh_WithSpecial(ref BuildingData _pWhose)
	{
		bool pass = TileMgr.FillCheck(_pWhose);
		if (pass == true)
		{
			Enable(pass);
		}
		else
		{
			if (_pWhose.GetDbType() == eDbType.Normal)
			{
				Enable(false);
			}
			else if(Global.m_MyInfo.GetLevel() >= 1) //레벨 1=견습꾼 부터 특공
			{
				pass = TileMgr.FillCheck_OneSide(_pWhose);
				// A passing one-side check gives the enable look and a failing one gives the plain
				// disable material, because the special flag is false.
				Enable(pass, false);
			}
			else
			{
				Enable(false);
			}
		}
	}
	

	public static void Refresh(ref BuildingData _pWhose, bool _IsEnterFromShop)
	{	
		m_Mark.transform.localPosition = _pWhose.m_Trans.localPosition;
		m_Mark_Click.transform.localPosition = _pWhose.m_Trans.localPosition;
		// Width goes to x and height to z in the mark's local axes, while rotation is copied from
		// the building, so a turned footprint rotates with it.
		m_Scale.x = _pWhose.GetSize().width;
	
		if(_pWhose.GetDbType() == eDbType.Normal)
		{
			// Normal buildings get a thin 0.01 tile; every other db type gets a flat one.
			m_Scale.y = 0.01f;
		}

		else
		{
			m_Scale.y = 0;

		}

		m_Scale.z = _pWhose.GetSize().height;


		m_Mark.transform.localScale = m_Scale;
		m_Mark.transform.localRotation = _pWhose.m_Trans.localRotation;



		// Each edge marker sits 0.05 times the scaled extent plus 0.05 from the centre: for width
		// 4 that is 0.05*4+0.05 = 0.25 on each side.
		float markOffset = 0.05f;
		Vector3 setPos;
		// For Up and Down, width is measured along x and height along z; any other direction swaps
		// the two so the markers follow the rotated footprint.
		if (_pWhose.GetDirection() == eDir.Down || _pWhose.GetDirection() == eDir.Up)
		{
			//left right 
			setPos = m_Mark.transform.localPosition;
			setPos.x -= (markOffset * m_Scale.x + markOffset);
			m_Mark_Dir[(int)eMarkDir.Left].transform.localPosition = setPos;

			setPos = m_Mark.transform.localPosition;
			setPos.x += (markOffset * m_Scale.x + markOffset);
			m_Mark_Dir[(int)eMarkDir.Right].transform.localPosition = setPos;

			//up down
			setPos = m_Mark.transform.localPosition;
			setPos.z += (markOffset * m_Scale.z + markOffset);
			// In both branches Down is placed on +z and Up on -z.
			m_Mark_Dir[(int)eMarkDir.Down].transform.localPosition = setPos;

			setPos = m_Mark.transform.localPosition;
			setPos.z -= (markOffset * m_Scale.z + markOffset);
			m_Mark_Dir[(int)eMarkDir.Up].transform.localPosition = setPos;
		}
		else //90 올렸을 때
		{
			//left right 
			setPos = m_Mark.transform.localPosition;
			setPos.x -= (markOffset * m_Scale.z + markOffset);
			m_Mark_Dir[(int)eMarkDir.Left].transform.localPosition = setPos;

			setPos = m_Mark.transform.localPosition;
			setPos.x += (markOffset * m_Scale.z + markOffset);
			m_Mark_Dir[(int)eMarkDir.Right].transform.localPosition = setPos;

			//up down
			setPos = m_Mark.transform.localPosition;
			setPos.z += (markOffset * m_Scale.x + markOffset);
			m_Mark_Dir[(int)eMarkDir.Down].transform.localPosition = setPos;

			setPos = m_Mark.transform.localPosition;
			setPos.z -= (markOffset * m_Scale.x + markOffset);
			m_Mark_Dir[(int)eMarkDir.Up].transform.localPosition = setPos;

		}

		// Click tile is the footprint padded by 4 on x and z with the same y, so a 2 by 3
		// footprint gives a 6 by 7 click area.
		float val = 4.0f;
		m_Scale.x = m_Scale.x + val;
		m_Scale.z = m_Scale.z + val;

		m_Mark_Click.transform.localScale = m_Scale;
		m_Mark_Click.transform.localRotation = _pWhose.m_Trans.localRotation;


		Refresh_WithSpecial(ref _pWhose); //!! 스페셜 무브에 대해서는 이 아래에서 처리
	}

	/// <summary>
	/// On success the footprint and all four edge markers take the enable materials. On failure
	/// every edge marker takes the disable material, and the footprint takes the special material
	/// if _SpecialMove is set and the disable material if not.
	/// </summary>
	private static void Enable(bool _Enable, bool _SpecialMove = false)
	{
		if (_Enable)
		{
			m_Mark.renderer.material = m_MT_Mark_Enable;
            //선 Enable
            for (int i = 0; i < (int)eMarkDir.Max; ++i)
            {
                m_Mark_Dir[i].renderer.material = m_MT_Mark_Dir_Enable;
            }
		}
		else
		{
			if(_SpecialMove)
			{
				m_Mark.renderer.material = m_MT_Mark_Enable_Special;
			}
			else
				m_Mark.renderer.material = m_MT_Mark_Disable;
		
			//선 Disable
			for (int i = 0; i < (int)eMarkDir.Max; ++i)
			{
				m_Mark_Dir[i].renderer.material = m_MT_Mark_Dir_Disable;
			}
		}
	}

	public static void Show(bool _Show)
	{
		// Only m_Mark is checked, so this does nothing before Initialize has run.
		if(m_Mark == null)
			return;

		if(_Show)
		{
			ObjLoader.SetLayer(m_Mark, (int)eLayer.MarkTile);
			for (int i = 0; i < (int)eMarkDir.Max; ++i)
			{
				ObjLoader.SetLayer(m_Mark_Dir[i], (int)eLayer.MarkTile);
			}
			ObjLoader.SetLayer(m_Mark_Click, (int)eLayer.MarkTile);
		}
		else
		{
			// Hiding also parks both tiles at the origin; the edge markers keep their last
			// positions until the next Refresh.
			m_Mark.transform.localPosition = Vector3.zero;
			m_Mark_Click.transform.localPosition = Vector3.zero;
			
			ObjLoader.SetLayer_Not_Render(m_Mark);
			for (int i = 0; i < (int)eMarkDir.Max; ++i)
			{
			    ObjLoader.SetLayer_Not_Render(m_Mark_Dir[i]);
			}
			ObjLoader.SetLayer_Not_Render(m_Mark_Click);
		}

	}
}
