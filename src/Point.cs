/*
 * Mutable integer 2D coordinate used as a value: constructors set x and y, + returns a new Point
 * holding the component sums, and equality compares coordinates in Equals and in both operators.
 */
using UnityEngine;

public class Point
{
    public int y;
    public int x;

    public Point()
    {
        x = y = 0;
    }

    /// <summary>
    /// The first argument becomes x and the second y, so new Point(3, 5) has x = 3 and y = 5.
    /// </summary>
    public Point(int _Width, int _Height)
    {
        x = _Width;
        y = _Height;
    }

    public Point(Point _Index)
    {
        x = _Index.x;
        y = _Index.y;
    }

    /// <summary>
    /// The description is prepended to the coordinates, e.g. "A" with (1,2) logs "Axy -&gt; (1,2)".
    /// </summary>
    public void __Log(string _desc)
    {
        string temp = string.Format(_desc + "xy -> ({0},{1})", x, y);
        Util.Log(temp);
    }

    /// <summary>
    /// Points compare equal by coordinates; every Point hashes to 1, so hashed collections put
    /// all points in one bucket.
    /// </summary>
    public override bool Equals(object o)
    {
        Point p = o as Point;
        return !ReferenceEquals(p, null) && p.x == x && p.y == y;
    }

    public override int GetHashCode()
    {
        return 1;
    }

    public static Point operator +(Point _Value1, Point _Value2)
    {
        Point _pPt1 = new Point(0,0);
        
        
        _pPt1.x = _pPt1.y = 0;
        // Sums use plain int addition, e.g. 200 + 100 gives 300.
        _pPt1.x = _Value1.x + _Value2.x;
        _pPt1.y = _Value1.y + _Value2.y;

        return _pPt1;
    }

    /// <summary>
    /// Compares coordinates, not references, so two separately created (2,3) points are equal; !=
    /// returns the exact negation.
    /// </summary>
    public static bool operator == (Point _Value1, Point _Value2)
    {
        bool _Is = false;
        if (_Value1.x == _Value2.x && _Value1.y == _Value2.y)
        {
            _Is = true;
        }
        return _Is;
    }

    public static bool operator !=(Point _Value1, Point _Value2)
    {
        bool _Is = false;
        if (_Value1.x != _Value2.x || _Value1.y != _Value2.y)
        {
            _Is = true;
        }
        return _Is;
    }
}
