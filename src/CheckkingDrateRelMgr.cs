/*
 * Static state holder with a state enum, a shop item list, a delta time and two running time
 * totals, where only Init changes anything. The first Init call clears m_ShopItemList and sets
 * IsInit, and every call resets m_State to None and deltatime to zero.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CheckkingDrateRelMgr
{
    public enum CheckkingDrateRelMgrState
    {
        None_CheckkingDrateRelMgrState = 0,
        Wait_Connect_CheckkingDrateRelMgrState,
        Connect_CheckkingDrateRelMgrState,
        Wait_BuyItem_CheckkingDrateRelMgrState,
        MAX_COUNT
    };
    public static CheckkingDrateRelMgrState m_State;
    
    public static long deltatime;

    public static List<int> m_ShopItemList = new List<int>();
    public static long m_TotalCurrentTime = 0;
    public static long m_TempTotalCurrentTime = 0;
    static bool IsInit = false;

    public static void Init()
    {
        if (false == IsInit)
        {
            // The list is cleared only on the first call, so items added later survive any further
            // Init call.
            m_ShopItemList.Clear();

            m_State = CheckkingDrateRelMgrState.None_CheckkingDrateRelMgrState;

            deltatime = 0;

            IsInit = true;
        }
        else
        {
            m_State = CheckkingDrateRelMgrState.None_CheckkingDrateRelMgrState;

            deltatime = 0;

            return;
        }
    }
   
    public static void Set( int ShopItem )
    {
    }

    public static void Del()
    {
    }

    public static void Update()
    {
    }
}
