/*
 * Records a back-navigation trail for the social tabs in a list used as a stack. Add appends an
 * entry of type, key and tab index, Get reads the last entry, and Release removes it. Init must
 * run before any other call, since it creates the list, and each call to Init replaces the list
 * with an empty one, dropping the trail.
 */
using System.Collections.Generic;
using UnityEngine;

public class TapNavigate
{
    /// <summary>
    /// Kind stored with each entry; the add-friend tabs use AddFriend_NavigateType with key 0 and
    /// their tab type as mTab.
    /// </summary>
    public enum NavigateType
    {
        MyInfo_NavigateType = 0,
        Friend_NavigateType,
        FriendDetail_NavigateType,
        AddFriend_NavigateType,
        None_NavigateType,
        Visit_NavigateType,
    }

    public NavigateType m_Type;
    public int m_Key;

    /// <summary>
    /// Tab index inside the screen, for example an AddFriendBase.Type value cast to int.
    /// </summary>
    public int mTab;
}

public static class TapNavigateMgr
{ 
	public static List< TapNavigate > m_TapNavigate_List;

	public static void Init()
	{
        m_TapNavigate_List = new List<TapNavigate>();
	}

    public static void Clear()
    {
        m_TapNavigate_List.Clear();
        Util.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@m_TapNavigate_List Clear");
    }

	public static void Add(TapNavigate.NavigateType InsertType, int _Key, int nTab)
	{
        TapNavigate InsertPushPop = new TapNavigate();
        InsertPushPop.m_Type = InsertType;
        InsertPushPop.m_Key  = _Key;
        InsertPushPop.mTab   = nTab;
        int TotalCount = m_TapNavigate_List.Count;

        // An entry whose key and type match the last entry is not pushed, even when its tab index
        // differs. For example, AddFriend entries with key 0 from two tabs keep only the first
        // one's tab.
        if(TotalCount != 0)
        {
            if (m_TapNavigate_List[TotalCount - 1].m_Key == _Key
             && m_TapNavigate_List[TotalCount - 1].m_Type == InsertType)
            {
                Util.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@m_TapNavigate_List Return");
                return;
            }else{
                m_TapNavigate_List.Add(InsertPushPop);
                Util.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@m_TapNavigate_List.Add_B InsertType :" + InsertType + " / key " +  _Key);
            }
        }else{
            m_TapNavigate_List.Add(InsertPushPop);
            Util.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@m_TapNavigate_List.Add_A InsertType :" + InsertType + " / key " +  _Key);
        }
	}
	
	public static TapNavigate Get()
	{
        // Returns null for an empty list.
        if (m_TapNavigate_List.Count == 0)
        {
            return null;
        }

        return m_TapNavigate_List[m_TapNavigate_List.Count - 1];
	}

	public static void Release()
	{
        Util.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@m_TapNavigate_List Release");
        int TotalCount = m_TapNavigate_List.Count;
        Util.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@Before TotalCount : " + TotalCount);

        // Releasing an empty list does nothing.
        if(TotalCount != 0)
        {
            m_TapNavigate_List.RemoveAt(TotalCount - 1);
        }

        Util.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@AfterTotalCount : " + m_TapNavigate_List.Count);
	}
}
