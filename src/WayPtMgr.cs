/*
 * Keeps a list of tile points, each one less in x and y than a building's index, added by Add and
 * removed by Remove; GetRandomPt picks one of them. When Remove empties the list it calls
 * GuestMgr.Show_All_By_Zoom.
 */
using UnityEngine;
using System.Collections.Generic;

public static class WayPtMgr
{
    static List<Point> m_List = new List<Point>();

    public static void Initialize()
    {
    }


    public static void Release()
    {
        for (int cnt = 0; cnt < m_List.Count; cnt++)
        {
            m_List[cnt] = null;
        }
        m_List.Clear();
    }

    static void __Log(string _desc)
    {
        string log = _desc + ", Count =" + m_List.Count + "\n";
		for (int cnt = 0; cnt < m_List.Count; cnt++)
		{
			log += cnt + "] x,y=" + m_List[cnt].x + "," + m_List[cnt].y + "\n";
		}
    }


    public static void Add(BuildingData _pData)
    {
        Point pt = new Point(0,0);
        pt.x = _pData.GetIndex().x - 1;
        pt.y = _pData.GetIndex().y - 1;
        // Duplicates are kept, one entry per Add call.
        m_List.Add(pt);

        __Log("ADDD");
    }

    public static void Remove(BuildingData _pData)
    {
        if (m_List.Count == 0)
        {
            return;
        }

        Point pt = new Point(0, 0);
        pt.x = _pData.GetIndex().x - 1;
        pt.y = _pData.GetIndex().y - 1;

        for (int cnt = 0; cnt < m_List.Count; cnt++)
        {
            // Every matching entry is removed; cnt steps back so the element shifted into this
            // slot is checked too.
            if ( m_List[cnt].x == pt.x && m_List[cnt].y == pt.y )
            {
                Util.LogP("Remove" , pt);
                m_List.RemoveAt(cnt);
                cnt --;
            }
        }
        if ( IsEmpty() )
        {
            GuestMgr.Show_All_By_Zoom();
        } 
        __Log("Removeeeeee ");



    }

    public static bool IsEmpty()
    {
        if (m_List.Count == 0)
        {
            return true;
        }
        return false ;
    }

    public static int GetCount()
    {
        return m_List.Count;
    }
    public static Point GetRandomPt()
    {
        // Integer Random.Range excludes the upper bound, giving indices 0 to Count-1; the list
        // must not be empty.
        int _rand = Random.Range(0, m_List.Count);
        return m_List[_rand];
    }
}
