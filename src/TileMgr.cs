/*
 * Keeps a square grid of eLayerType cells, indexed [y, x], that records what occupies each tile,
 * and converts between tile indices and ground positions at 0.1 units per tile, columns along +x
 * and rows along -z. Only a centred square of Global.Get_Limit_Tile_Count tiles is opened from
 * NoExist to Exist, and placement is further limited to a circle around the centre tile whose
 * radius comes from Refresh_Globe_Radius. Placement checks run bounds, layer and circle tests over
 * a building's TileFillSize; Fill then writes its layer, and Empty restores the floor or Exist
 * state beneath it. GetEmptyIndex shifts a building by one footprint in each direction until a
 * check passes. Initialize must run before the grid is read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public static partial class TileMgr
{
    /// <summary>
    /// One cell per tile, indexed [y, x]; allocated once by Initialize and reset there to NoExist.
    /// </summary>
    static eLayerType[,] m_TileState;
	public static bool m_IsLog		= true;

    /// <summary>
    /// Scale applied to each marker object made by __make and __make2.
    /// </summary>
    static Vector3 pTestCollision		= new Vector3(0.5f, 0.1f, 0.5f );

	/// <summary>
	/// Marker objects made by __make and __make2, destroyed by __clear.
	/// </summary>
	static List<GameObject>	m_debugObj_List = new List<GameObject>();

    /// <summary>
    /// Circle radius in world units; it stays 0 until Refresh_Globe_Radius runs, which leaves a
    /// circle of only 0.1 since IsIn_TheGlobe adds 0.1.
    /// </summary>
    public static float m_Radius_ByLevel = 0.0f;

    /// <summary>
    /// Shared scratch corners rewritten on each FillCheck_by_InTheGlobe call.
    /// </summary>
    static Point m_LeftBottom_Point_for_check   = new Point();
    static Point m_RightUp_Point_for_check      = new Point();

    /// <summary>
    /// Open square [m_start, m_end) on both axes and the centre index, as last computed by
    /// refresh_start_end.
    /// </summary>
    static int m_start = 0;
    static int m_end = 0;
    static int m_center = 0;
    static int m_Limit_Tile_Count = 0;


    /// <summary>
    /// Directions still to try in GetEmptyIndex, rebuilt by Refresh_InspectDirList.
    /// </summary>
    static List<eDir> m_DirList = new List<eDir>();    

    public static void __clear()
    {
		foreach (GameObject obj in m_debugObj_List)
		{
            ObjLoader.Destroy(obj);
		}
		m_debugObj_List.Clear();
    }

	public static void __make( int x , int y , int testname )
	{
		string s = string.Format("{0},{1}", x, y);
		// Removes any earlier marker for this tile, found by its "x,y" name; new markers are
		// parented under the scene object named BG2.
		UnityEngine.Object.DestroyImmediate(GameObject.Find(s));
		GameObject group = GameObject.Find("BG2");
		
		Vector3 c = new Vector3(0.0f, 180.0f, 0.0f);

		Point pt = new Point(x,y);
		Vector3 v;
		IndexToCenterPos_Quality(ref pt , out v);

		// Prefab picked by appending testname to c_test; a missing prefab simply skips the marker.
		GameObject obj = ObjLoader.Create("3D_data/Prefab/", "c_test" + testname , v);
		if (obj != null)
		{
			obj.name = string.Format("{0},{1}", x, y);
			obj.transform.localScale = pTestCollision;
			obj.transform.localRotation = Quaternion.Euler(c);
			obj.transform.parent = group.transform;

			m_debugObj_List.Add(obj);
		}
	}
	
    public static void __make2( int x , int y , int testname )
	{
        GameObject group = GameObject.Find("BG_Grids");
		
		Vector3 c = new Vector3(0.0f, 180.0f, 0.0f);

		Point pt = new Point(x,y);
		Vector3 v;
        // Tile centre lifted 0.1 so the marker shows above the ground.
        IndexToPos(ref pt, out v, eTPosType.center);
        v.y += 0.1f;

        GameObject obj = ObjLoader.Create("3D_data/Prefab/", "c_test" + testname, v);
		if (obj != null)
		{
            obj.name = string.Format("{0},{1}", x, y);
			obj.transform.localScale = pTestCollision;
			obj.transform.localRotation = Quaternion.Euler(c);

            obj.transform.parent = group.transform;

            m_debugObj_List.Add(obj);
		}
	}
    public static void __makeField()
    {
        __clear();
	    // Covers the open square minus a 14-tile border on each side, using m_start and m_end as
	    // last refreshed; each marker's prefab is picked by the tile's layer value.
	    int start = m_start+14;
	    int end = m_end-14;

        for (int y = start; y < end; y++)
        {
            for (int x = start; x < end; x++)
            {
                __make2(x, y, (byte)m_TileState[y, x]);
			}
		}
	}


    public static void Initialize()
    {
        int max_tile_count = CDefine.MaxTileCount();
        if (m_TileState == null)
        {
            // The array is kept across calls, so a later change in CDefine.MaxTileCount would not
            // resize it.
            m_TileState = new eLayerType[max_tile_count, max_tile_count];
        }
        
        // Every cell goes back to NoExist before the centre square is reopened, dropping any
        // filled state.
        Set( 0,0,max_tile_count,max_tile_count , eLayerType.NoExist );

        // The logging switch comes from the GameInfo component on the scene object named GameInfo,
        // which must exist.
        GameInfo info = GameObject.Find("GameInfo").GetComponent<GameInfo>();
        m_IsLog = info._Log_TileMgr;
        if (m_IsLog)
        {
            Util.Log("Initialize()-------------- Max_Tile_ Count :" + max_tile_count);
        }

        Wide_NoExist_To_Exist_ByBoughtGlobe();
    }

    static void refresh_start_end()
    {
        m_center = CDefine.CenterTileIndex();
        m_Limit_Tile_Count = Global.Get_Limit_Tile_Count();

        // E.g. centre 50 and limit 6 give m_start 47 and m_end 53, tiles 47 to 52, three before
        // the centre and two after; limit 7 gives tiles 47 to 53, balanced.
        m_start = m_center - (m_Limit_Tile_Count /2 );
        m_end = m_start + m_Limit_Tile_Count;
    }

    // 처음엔 6x6로 시작한 후, 뉴비복지, 지구본 구매를 통해 타일 확장
    public static void Wide_NoExist_To_Exist_ByBoughtGlobe()
    {
        refresh_start_end();
        // Only NoExist cells change, so anything already filled in the square keeps its layer when
        // the square grows.
        Set_TileState_NoExist_To_Exist(m_start, m_start, m_end, m_end);
    }

    // Assist ------------------------------
    static void Set_TileState_NoExist_To_Exist(int start_x, int start_y, int end_x, int end_y)
    {
        int max_index = CDefine.MaxTileCount();
        for (int y = start_y; y < end_y; y++)
        {
            // Negative rows and columns are skipped rather than rejected, so a square partly off
            // the grid is clipped.
            if (y < 0) continue;
            if (y > max_index) continue;

            for (int x = start_x; x < end_x; x++)
            {
                if (x < 0) continue;
                if (x > max_index) continue;

                if (m_TileState[y, x] == eLayerType.NoExist)
                {
                    m_TileState[y, x] = eLayerType.Exist;
                }
            }
        }
    }

    // 지구본 Radius 변수 갱신
    public static void Refresh_Globe_Radius()
    {
        refresh_start_end();
        // Halving is done in integers before scaling: limit 6 and limit 7 both give 0.3.
        m_Radius_ByLevel = (0.1f * (m_Limit_Tile_Count / 2));
    }
  


    //---------------------------------------------------------------------
    // Fill - Remove

    public static bool FillCheck( TileFillSize _size , eLayerType _LayerType)
    {
        if (m_IsLog) 
        {
            Util.Log("FillCheck, start xy:" + _size.s.x + "," + _size.s.y + ", end xy : " + _size.e.x +"," + _size.e.y + ", LayerType :"+_LayerType );
        }
        // Rectangle bounds come first; then every cell in [s, e) must accept the layer and have
        // its centre inside the circle, and the first failing cell ends the check.
        if( false == FillCheck_byMinusArea(ref _size) ) return false;

        if ( false == FillCheck_byOverArea(ref _size) ) return false;

        Point pt = new Point();

        for (int yi = _size.s.y; yi < _size.e.y; yi++)
        {
            for (int xi = _size.s.x; xi < _size.e.x; xi++)
            {
                bool b = FillCheck_by_Layer(xi, yi, _LayerType);
                if (b)
                {
                    pt.x = xi;
                    pt.y = yi;
                    b = IsIn_TheGlobe(pt);
                    if (!b)
                    {
                        if (m_IsLog)
                        {
                            Util.Log("IsIn_TheGlobe , xy :" + xi + "," + yi);
                        }
                        
                        return false;
                    }
                }
                else
                {
                    if (m_IsLog)
                    {
                        Util.Log("FillCheck_byLayer , [ X ]");
                    }
                    return false;
                }
            }
        }
        return true;
    }
    public static bool FillCheck_After_Special(BuildingData _pData)
    {
        // The strict layer check runs first; FillCheck_OneSide can turn its failure into success
        // but never the reverse.
        bool IsOk = FillCheck(_pData);
        if( !IsOk )
        {
            if ( Global.m_MyInfo.GetLevel () >= 1 )
                IsOk = FillCheck_OneSide(_pData);       // 레벨 1이하에서는 예외조건이 먹어서는 안되므로..체크.
        }
        if (m_IsLog)
            Util.Log("FillCheck_After_Special IsOk =[ " + IsOk);
        return IsOk;
    }
    

    /// <summary>
    /// 한쪽만 맞으면 된다.
    /// 타일 범위를 벗어 났는지 , 
    /// 유저 Level 지구본범위 체크. 
    /// 지형이 바닥인지 or 합성 칸인지 체크
    /// </summary>
    public static bool FillCheck_OneSide(BuildingData _pData)
    {
        // Unlike FillCheck, only four corner tiles are tested against the circle, and the
        // footprint passes when it is wholly Floor or wholly Exist, without comparing the
        // building's own layer.
        TileFillSize size = _pData.GetTileFillSize();
        #region ------
        if (false == FillCheck_byMinusArea(ref size) ) return false;

        if (false == FillCheck_byOverArea(ref size) ) return false;

        if (false == FillCheck_by_InTheGlobe(ref size)) return false;
        #endregion

        bool IsOnTheFloor = IsOn_TheFloor(_pData);
        bool IsOnTheField = IsOn_TheField(_pData);

        if ( false == IsOnTheField && false == IsOnTheFloor)
        {
            if (m_IsLog)
            {
                Util.Log("X ] FillCheck_OneSide _IsOnTheFloor : " + IsOnTheFloor + ", _IsOnTheField : " + IsOnTheField);
            }
            return false;
        }

        return true;
    }
   
    
    /// <summary>
    /// 현재 건물이 초기화된 필드에 있는지!
    /// </summary>
    public static bool IsOn_TheField(BuildingData _pData)
    {
        // The building's own index must lie in the circle before its cells are read.
        if (false == IsIn_TheGlobe(_pData.GetIndex()))
        {
            return false;
        }


        TileFillSize _size	= _pData.GetTileFillSize();

        bool _return		= true;

        // The result is false as soon as any cell is not Exist; the break leaves only the inner
        // loop, but _return stays false, and an empty rectangle returns true.
        for (int yi = _size.s.y; yi < _size.e.y; yi++)
        {
            for (int xi = _size.s.x; xi < _size.e.x; xi++)
            {
                eLayerType cur = m_TileState[yi, xi];
                if (cur != eLayerType.Exist)
                {
                    _return = false;
                    break;
                }
            }
        }

        return _return;
    }

    /// <summary>
    /// 현재 건물이 바닥에 있는지 체크!!
    /// </summary>
    public static bool IsOn_TheFloor(BuildingData _pData)
    {
        TileFillSize _size = _pData.GetTileFillSize();
        if (false == IsIn_TheGlobe(_pData.GetIndex()))
        {
            return false;
        }
        // True only when every cell is Floor.
        for (int yi = _size.s.y; yi < _size.e.y; yi++)
        {
            for (int xi = _size.s.x; xi < _size.e.x; xi++)
            {
                eLayerType cur = m_TileState[yi, xi];
                if (cur != eLayerType.Floor)
                {
                    return false;
                }
            }
        }

        return true;
    }


    public static bool Is_StandUp_TheFloor(BuildingData _pData)
    {
        TileFillSize _size = _pData.GetTileFillSize();
        if (false == IsIn_TheGlobe(_pData.GetIndex()))
        {
            return false;
        }
        // True when at least one cell is Floor, unlike IsOn_TheFloor, which needs all of them.
        for (int yi = _size.s.y; yi < _size.e.y; yi++)
        {
            for (int xi = _size.s.x; xi < _size.e.x; xi++)
            {
                eLayerType cur = m_TileState[yi, xi];
                if (cur == eLayerType.Floor)
                {
                    return true;
                }
            }
        }

        return false;

    }
   

    #region -------------------------------

    public static bool FillCheck(BuildingData _p)
    {
        // Any placement fails while BuildingMgr reports the selected floor as not empty.
        if (false == BuildingMgr.m_IsEmptyOnSelectedFloor) return false;

        TileFillSize s = _p.GetTileFillSize();
        return FillCheck(s, _p.GetLayerType());
    }

    
    /// <summary>
    /// Tests the tile's centre point, not its corners.
    /// </summary>
    static bool IsIn_TheGlobe(Point _pt)
    {
        Vector3 v;
        IndexToPos(ref _pt, out v, eTPosType.center);
        return IsIn_TheGlobe(v);
    }

    static bool IsIn_TheGlobe( Vector3 _v )
    {
        // The circle centre is the start corner of the centre tile, (0.1·center, 0, -0.1·center),
        // and the bound is strict; e.g. radius 0.3 gives a limit of 0.4.
        float radius_local = m_Radius_ByLevel + 0.1f;

        Vector3 start;
        IndexToPos(m_center, m_center, out start, eTPosType.start );
        float distance = Util.Get_Distance(_v, start);
        if( distance < radius_local ) return true;
        return false;
    }



    

    static bool FillCheck_byOverArea(ref TileFillSize _size)
    {
        refresh_start_end();
        // The upper bound is m_end rather than the grid size, so a rectangle reaching past the
        // open square fails; e equal to m_end passes because e is exclusive.
        int max_index = m_end;

		if (_size.s.x > max_index || _size.s.y > max_index || _size.e.x > max_index || _size.e.y > max_index)
        {
            if (m_IsLog)
            {
                Util.Log("FillCheck_byOverArea");
            }
            return false; 
        }
        return true;
    }
    static bool FillCheck_byMinusArea(ref TileFillSize _size)
    {
        // Only negative coordinates fail; zero is allowed.
        if (_size.s.x < 0 || _size.s.y < 0 || _size.e.x < 0 || _size.e.y < 0)
        {
            if (m_IsLog)
            {
                Util.Log("FillCheck_byMinusArea");
            }
            return false;
        }
        return true;
    }
    static bool FillCheck_by_InTheGlobe(ref TileFillSize _size)
    {
        // Tile centres at the four index corners are tested; because e is exclusive, three of the
        // four tested tiles lie just beyond the footprint.
        m_LeftBottom_Point_for_check.x = _size.s.x;
        m_LeftBottom_Point_for_check.y = _size.e.y;

        m_RightUp_Point_for_check.x = _size.e.x;
        m_RightUp_Point_for_check.y = _size.s.y;

        if (	false == IsIn_TheGlobe(_size.s)						    ||
                false == IsIn_TheGlobe(_size.e)						    ||
                false == IsIn_TheGlobe(m_LeftBottom_Point_for_check)	|| 
                false == IsIn_TheGlobe(m_RightUp_Point_for_check)
            ) 
        {
            if (m_IsLog)
            {
                Util.Log("FillCheck_by_InTheGlobe");
            }
            return false;
        }
        return true;
    }

    static bool FillCheck_by_Layer(int _x, int _y, eLayerType _layer)
    {
        eLayerType cur = m_TileState[_y, _x];
        bool b = false;
        // Exterior needs an Exist cell; any other layer needs the cell to hold the enum value just
        // below it, so layers stack in declaration order.
        if (_layer == eLayerType.Exterior )
        {
            if (cur == eLayerType.Exist)
            {
                b = true;
            }
        }
        else if( cur == (_layer-1) )
        {
            b = true;
        }
        if (m_IsLog)
        {
            if (b)
            {
                Util.Log("O] FillCheck_byLayer : xy" + _x + ", " + _y + ",current=" + cur + ", try= " + _layer);
            }
            else
            {
                Util.Log("X] FillCheck_byLayer : xy" + _x + ", " + _y + ",current=" + cur + ", try= " + _layer);
            }
        }
        return b;

    }

    public static void Set( int start_x, int start_y , int end_x, int end_y , eLayerType _sort )
    {
        // Clips negatives the same way Set_TileState_NoExist_To_Exist does, and overwrites
        // whatever the cells held.
        int max_index = CDefine.MaxTileCount();
        for (int yi = start_y; yi < end_y; yi++)
        {
            if (yi < 0) continue;
            if (yi > max_index) continue;

            for (int xi = start_x; xi < end_x; xi++)
            {
                if (xi < 0) continue;
                if (xi > max_index) continue;

                m_TileState[yi, xi] = _sort;
            }
        }
    }

    public static void Fill(BuildingData _p)
    {
        eLayerType sort = _p.GetLayerType();
        TileFillSize tile = _p.GetTileFillSize();
        Set( tile.s.x, tile.s.y, tile.e.x, tile.e.y, sort);
    }

    public static void Empty(BuildingData _p)
    {
        eLayerType sort;
        // Restores what the building stood on: Floor when it was on a floor, otherwise plain
        // Exist.
        if (_p.m_IsOnTheFloor)
        {
            sort = eLayerType.Floor;
        }
        else
        {
            sort = eLayerType.Exist;
        }

        TileFillSize tile = _p.GetTileFillSize();
        Set(tile.s.x, tile.s.y, tile.e.x, tile.e.y, sort);
    }

    #endregion

    // 타일의 Index를 3D 포지션으로 ---------------------------------

    /// <summary>
    /// Ground position (y 0) of a tile, the inverse of PosToIndex: columns run along +x and rows
    /// along -z, 0.1 per tile. start is the tile's corner nearest the origin, center its middle and
    /// end the opposite corner.
    /// </summary>
    public static void IndexToPos(ref Point _pt, out Vector3 _v, eTPosType _Type)
    {
        // Each enum step adds 0.05, half a tile; e.g. pt (3,4) with an offset of 0.05 gives (0.35,
        // 0, -0.45).
        float offset = 0.05f * (int)_Type;
        _v = new Vector3(0.1f * _pt.x + offset, 0.0f, -0.1f * _pt.y - offset);
    }

    public static void IndexToPos(int _x, int _y, out Vector3 _v, eTPosType _Type)
    {
        Point pt = new Point(_x, _y);
        IndexToPos(ref pt, out _v, _Type);
        pt = null;
    }


    /// <summary>
    /// Rows run toward negative z and columns toward positive x, 0.1 per tile; a hit inside the
    /// globe that matches no unlocked cell returns false with (0,0).
    /// </summary>
    public static bool PosToIndex( ref Vector3 _Input, out Point _Index)
    {
        // Left null when the position is outside the grid square or the circle, so callers must
        // check the result before using _Index.
        _Index = null;

        if (false == AblePlacement(ref _Input))
        {
            return false;
        }

        refresh_start_end();

        int xi = 0;
        int yi = 0;
        bool b = false;


        // Only the open square is searched. Row cnt covers z in (-0.1·cnt - 0.1, -0.1·cnt] and
        // column index covers x in [0.1·index, 0.1·index + 0.1); e.g. (4.81, -4.73) gives column
        // 48, row 47 when both are open.
        for (int cnt = m_start; cnt < m_end; cnt++)
        {
            float high = 0.0f - (cnt * 0.1f);
            float low = high - 0.1f;
            if (_Input.z <= high && _Input.z > low)
            {
                // range side..
                for (int index = m_start; index < m_end; index++)
                {
                    float left = 0.0f + (index * 0.1f);
                    float right = left + 0.1f;

                    if (_Input.x >= left && _Input.x < right)
                    {
                        xi = index;
                        yi = cnt;
                        b = true;
                        break;
                    }
					    
				}
			}

			if (b)
			{
				break;
			}
		}
		Point pt	= new Point(xi, yi);
		_Index		= pt;

		return b;
    }

	public static bool IndexToCenterPos_Quality( ref Point _pt, out Vector3 _v)
	{
		IndexToPos(ref _pt, out _v, eTPosType.center );
		return true;
	}

	public static bool AblePlacement_Quality( ref Vector3 _v)
	{
		return AblePlacement(ref _v);
	}

    public static bool CenterPosToIndex_Quality(ref Vector3 _Input, out Point _Index)
	{
		// On failure _Index is a fresh (0,0), not null as in PosToIndex.
		Point pt	= new Point();
        _Index = pt;

        if (AblePlacement(ref _Input))
        {
            refresh_start_end();
            int start = m_start;
            int end = m_end;
            for (int cnt = start; cnt < end; cnt++)
			{

				for (int index = start; index < end; index++)
				{
					bool matched_x_right = false;
					bool matched_x_left = false;
					bool matched_z_top = false;
					bool matched_z_bottom = false;

                    // Here cnt is the column (x) and index the row (z). The sign tests bound x to
                    // [0.1·cnt, 0.1·(cnt+1)) and z to (-0.1·(index+1), -0.1·index], the same cell
                    // PosToIndex finds.
                    float x_plus = System.Math.Abs(_Input.x) - System.Math.Abs( 0.0f + ( 0.1f * cnt ));
					if (  System.Math.Abs(x_plus) < 0.1f && _Input.x >= 0.0f + ( 0.1f * cnt ))
					{
						matched_x_right = true;
					}
                    else
                    {
						matched_x_right = false;
					}

                    float x_minus = System.Math.Abs(_Input.x) - System.Math.Abs(0.0f + (0.1f * (cnt + 1)));
                    if (System.Math.Abs(x_minus) < 0.1f && _Input.x < 0.0f + ( 0.1f * (cnt + 1) ))
					{
						matched_x_left = true;
					}
					else
					{
						matched_x_left = false;
					}

                    float z_plus = System.Math.Abs(_Input.z) - System.Math.Abs(0.0f - (0.1f * index));
                    if (System.Math.Abs(z_plus) < 0.1f && _Input.z <= 0.0f -( 0.1f * index )){
						matched_z_bottom = true;
					}
                    else
                    {
						matched_z_bottom = false;
					}

                    float z_minus = System.Math.Abs(_Input.z) - System.Math.Abs(0.0f - (0.1f * (index + 1)));
                    if (System.Math.Abs(z_minus) < 0.1f && _Input.z > 0.0f - ( 0.1f * (index + 1) )){
						matched_z_top = true;
					}else
					{
						matched_z_top = false;
					}

					if (matched_x_right && matched_x_left && matched_z_bottom && matched_z_top){
						pt.x = cnt;
						pt.y = index;

						_Index = pt;
						return true;
					}
				}
			}
		}
        return false;
	}


    public static Point FloorIndex_To_FloorCenterIndex(int _x, int _y)
    {
        return new Point( FloorIndex_To_FloorCenterIndex(_x) , FloorIndex_To_FloorCenterIndex(_y));
    }

    public static int FloorIndex_To_FloorCenterIndex(int _index)
    {
        // The middle tile of a floor: e.g. with FloorTileXCnt 2, floor 3 maps to tile 3·2 + 1 = 7.
        return (_index * CDefine.FloorTileXCnt) + ( CDefine.FloorTileXCnt / 2 );
    }

    // ---------------------------------------------------------------

    static bool GetPos_ByDirList(BuildingData _pData, out Point _outPt, eDir _Dir)
    {
        // Moves the building by one footprint in _Dir, using width along x and height along y when
        // it faces Up or Down, and the swapped pair otherwise. The new index is written into
        // _pData before the check, so the caller must restore it if the check fails.
        _outPt = new Point(-1, -1);

        Point before_index = new Point();
        before_index.x = _pData.GetIndex().x;
        before_index.y = _pData.GetIndex().y;

        BuildingSize _Size = _pData.GetSize();

        _outPt.x = before_index.x;
        _outPt.y = before_index.y;

        bool norm = (_pData.GetDirection() == eDir.Down || _pData.GetDirection() == eDir.Up) ? true : false;

        switch (_Dir)
        {
            case eDir.Left:
                {
                    if (norm)
                    {
                        _outPt.x -= (_Size.width);
                    }
                    else
                    {
                        _outPt.x -= (_Size.height);
                    }
                }
                break;

            case eDir.Right:
                {
                    if (norm)
                    {
                        _outPt.x += (_Size.width);
                    }
                    else
                    {
                        _outPt.x += (_Size.height);
                    }
                }
                break;

            case eDir.Down:
                {
                    if (norm)
                    {
                        _outPt.y += (_Size.height);
                    }
                    else
                    {
                        _outPt.y += (_Size.width);
                    }
                }
                break;

            case eDir.Up:
                {

                    if (norm)
                    {
                        _outPt.y -= (_Size.height);
                    }
                    else
                    {
                        _outPt.y -= (_Size.width);
                    }

                }
                break;
        }

        _pData.SetIndex( ref _outPt);

        if (m_IsLog)
        {
            Util.LogP("GetPos_ByDirList Start ----------- Right index " ,_outPt);
        }
        return FillCheck_After_Special(_pData);

    }
    static void Refresh_InspectDirList( eDir _FirstDir )
    {
        // The first direction, then the rest of Right, Down, Left, Up in that order without
        // repeating it, so the list holds four entries for any of those four.
        m_DirList.Clear();
        m_DirList.Add(_FirstDir);
        if( _FirstDir != eDir.Right ) m_DirList.Add(eDir.Right);
        if( _FirstDir != eDir.Down )  m_DirList.Add(eDir.Down);
        if( _FirstDir != eDir.Left )  m_DirList.Add(eDir.Left);
        if( _FirstDir != eDir.Up )    m_DirList.Add(eDir.Up);
    }
    public static void GetEmptyIndexByPrevBuildingPos( BuildingData _pData , Point _prevPt2 , Point _prevPt1 , out Point _outPt)
    {
        eDir FirstDir = eDir.Right;

        // Continues the step from _prevPt2 to _prevPt1: a shared column gives Down when y grew and
        // Up otherwise, a shared row gives Right when x grew and Left otherwise; a diagonal step
        // keeps Right and identical points give Up.
        if( _prevPt1.x == _prevPt2.x )
        {
            if( _prevPt1.y > _prevPt2.y ) { FirstDir = eDir.Down; }
            else{ FirstDir = eDir.Up; }
        }
        else if( _prevPt1.y == _prevPt2.y )
        {
            if( _prevPt1.x > _prevPt2.x ) { FirstDir = eDir.Right; }
            else{ FirstDir = eDir.Left; }
        }
        GetEmptyIndex( _pData , out _outPt , FirstDir );
    }

    //첫번째 뺏을 경우 
    /// <summary>
    /// The point of the ground (y 0) seen at the middle of the screen by the main camera, and the
    /// tile there. Off the globe it gives the centre tile and its middle instead.
    /// </summary>
    public static void GetCenterIndex_byScreen(out Point _Index, out Vector3 _Pos)
    {
        Ray ray = Global.GetMainCamera().ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        _Pos = ray.origin;
        if (ray.direction.y != 0.0f)
        {
            // Intersects the view ray with the ground plane y = 0; a horizontal ray keeps the
            // camera origin.
            _Pos = ray.origin - ray.direction * (ray.origin.y / ray.direction.y);
        }

        if (false == PosToIndex(ref _Pos, out _Index))
        {
            int center = CDefine.CenterTileIndex();
            _Index = new Point(center, center);
            IndexToPos(ref _Index, out _Pos, eTPosType.center);
        }
    }

    public static void GetEmptyIndex( BuildingData _pData , out Point _outPt , eDir _FirstDir = eDir.Right)
    {
        Point before_index = new Point();
        before_index.x = _pData.GetIndex().x;
        before_index.y = _pData.GetIndex().y;

        // When the building already fits, its own index is returned unchanged.
        if (FillCheck(_pData))
        {
            _outPt = new Point( -1, -1 );
            if (m_IsLog)
            {
                Util.Log("Current ---------- OK");
            }
            _outPt = _pData.GetIndex();
            return;
        }

        Refresh_InspectDirList(_FirstDir);
        // The increment pair leaves cnt at 0 and each failed direction is removed, so every pass
        // tries the head of the list: the four directions are each tried once, in order.
        for (int cnt = 0; cnt < m_DirList.Count; cnt-- , cnt ++ )
        {
            if( GetPos_ByDirList(_pData , out _outPt, m_DirList[cnt] ) ) return;
            // Each attempt starts again from the original index, so offsets never add up across
            // directions.
            _pData.SetIndex( ref before_index);
            m_DirList.RemoveAt(cnt);
        }
        m_DirList.Clear();
        // All four directions failed: the original index is returned, and _pData already holds it
        // again.
        _outPt = before_index;
        if (m_IsLog)
        {
            Util.LogP("Empty All Fail. Set First Pos --------" , _outPt);
        }
    }

    // 지형에서 진열 가능 여부
    public static bool IsEmptyOnThisFloor(BuildingData _pData)
    {
        if (_pData.GetLayerType() != eLayerType.Floor)
        {
            if (Util.IsLoging)
            {
                Util.Log("@@@@It's Only for Floor!! ");
            }
            return false;
        }

        // Only the grid bounds and the all-Floor test apply here; there is no circle test.
        TileFillSize _size = _pData.GetTileFillSize();

        if (false == FillCheck_byMinusArea(ref _size))
        {
            return false;
        }
        if (false == FillCheck_byOverArea(ref _size))
        {
            return false;
        }

        for (int yi = _size.s.y; yi < _size.e.y; yi++)
        {
            for (int xi = _size.s.x; xi < _size.e.x; xi++)
            {
                eLayerType cur = m_TileState[yi, xi];
                if (m_IsLog)
                {
                    Util.Log("IsEmptyOnTheFloor : yx" + yi + ", " + xi + ",curLayer " + cur);
                }
                if (cur != eLayerType.Floor)
                {
                    return false;
                }
            }
        }

        return true;
    }
    // 한타일에 목표가 되는 위치가 진열 가능 유무 
    public static bool IsEmptyOnTheTile(Point _pt)
    {
        // Grid bounds and the circle are checked first, so the array read below stays in range.
        if (false == AblePlacement(ref _pt))
        {
            return false;
        }

        eLayerType cur = m_TileState[_pt.y, _pt.x];

        if (cur == eLayerType.Floor)
        {
            return true;
        }

        return false;
    }

    // 한타일에 목표가 되는 위치가 이동 가능 유무
    public static bool IsMovingPlace_InTheGlobe(Point _pt)
    {
        if (false == AblePlacement(ref _pt))
        {
            return false;
        }

        eLayerType cur = m_TileState[_pt.y, _pt.x];

        // Only tiles holding Exterior count as places to move to.
        if (cur != eLayerType.Exterior)
        {
            return false;
        }

        return true;
    }

 
    // 바닥 하나에 타일 4개인데 , 4개 중에서 터치하려는 타일이 가까운 어떤 바닥 인지!
    // FloorCount
    public static Point TileIndex_To_FloorIndex_NearBy( int _x, int _y)
    {
        Point _outPt = new Point(0, 0);
        int tile_x_cnt = CDefine.FloorTileXCnt;
		// Works like dividing each index by FloorTileXCnt, limited to MaxFloorCount floors per
		// axis; e.g. with FloorTileXCnt 2, tile (5,3) gives floor (2,1). An index outside those
		// floors, negative ones included, yields (0,0).
		for (int step_y = 0; step_y < CDefine.MaxFloorCount; step_y++)
		{
			if (_y >= step_y * tile_x_cnt && _y < (step_y * tile_x_cnt) + tile_x_cnt)  
			{
                for (int step_x = 0; step_x < CDefine.MaxFloorCount; step_x++)
				{
                    if (_x >= step_x * tile_x_cnt && _x < (step_x * tile_x_cnt) + tile_x_cnt)  
					{
						_outPt.x = step_x;
						_outPt.y = step_y;
						return _outPt;
					}
				}
			}
		}
		return _outPt;
    }
    // 가구를 놓을 수있는 국세는 범위 이내에 있으면 가능!
	public static bool AblePlacement( ref Vector3 _v )
	{
		bool b		= false;
        // A square from the world origin, MaxTileCount·0.1 wide along +x and along -z, closed at x
        // 0 and at z 0; positions inside it must then also lie in the circle.
        float distance = CDefine.MaxTileCount() * 0.1f;
		float start = 0.0f;
		float stop	= 0.0f;

		float left	= start;
        float right = left + distance;
        float top = stop;
        float buttom = top - distance;

        if( _v.x >= left && _v.x < right && _v.z <= top && _v.z > buttom)
		{
			b = true;
		}

		if (b)
		{
			b = IsIn_TheGlobe(_v);
		}

		return b ;
	}

	public static bool AblePlacement( ref Point _pt )
	{
        int max_index = CDefine.MaxTileCount();

		bool b = false;
        // Index bounds exclude MaxTileCount itself; indices that pass are then tested by tile
        // centre against the circle.
        if (_pt.x >= 0 && _pt.x < max_index && _pt.y >= 0 && _pt.y < max_index)
        {
            b = true;
        }

		if (b)
		{
			b = IsIn_TheGlobe(_pt);
		}
		return b;
	}

}
