/*
 * Holds the tile rectangle a building covers, s inclusive and e exclusive, ending at the index
 * passed in.
 */
using UnityEngine;

public class TileFillSize
{
    public Point s;
    public Point e;

    public TileFillSize( Point _index, BuildingSize _size, eDir _dir)
    {
        s = new Point(_index.x, _index.y);
        e = new Point(0, 0);

        Refresh(_index, _size, _dir);
    }
    /// <summary>
    /// Width and height swap for Left and Right. E.g. index (10,10), width 2, height 3, facing
    /// Left: s (7,8), e (10,10), covering x 7 to 9 and y 8 to 9; any other eDir leaves s equal to
    /// e.
    /// </summary>
    public void Refresh(Point _index, BuildingSize _size, eDir _dir)
    {
        s.x = _index.x;
        s.y = _index.y;

        int BuildingWidth = 0;
        int BuildingHeight = 0;
        switch (_dir)
        {
            case eDir.Down:
            case eDir.Up:
                BuildingWidth = _size.width;
                BuildingHeight = _size.height;
                break;

            case eDir.Left:
            case eDir.Right:
                BuildingWidth = _size.height;
                BuildingHeight = _size.width;
                break;
        }

        s.x = s.x - BuildingWidth;
        s.y = s.y - BuildingHeight;

        e.x = s.x + BuildingWidth;
        e.y = s.y + BuildingHeight;
    }


}
