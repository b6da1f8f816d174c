/*
 * Keeps a stack of earlier tabs for going back in the social screen. Update pushes the user-info
 * tab with its user key when the screen leaves it for gift sending, messages or UnderButton_Max,
 * and empties the stack when the current tab is anything else. Get peeks at the newest entry, and
 * Remove pops it. __Log prints the stack while m_IsLog is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrevTap
{
    public eTaps m_Tap;
    public int m_UKey;
    public int m_ProductCode;
}

public static class PrevTapMgr
{
    static bool m_IsLog = true;

    public static void Add(eTaps _Taps, int _UKey, int _ProductCode)
    {
        PrevTap tPrevTap = new PrevTap();
        tPrevTap.m_Tap = _Taps;
        tPrevTap.m_UKey = _UKey;
        tPrevTap.m_ProductCode = _ProductCode;

        m_Stack.Push(tPrevTap);

        __Log("Add");
    }

    /// <summary>
    /// Returns null on an empty stack, where Stack.Peek would throw.
    /// </summary>
    public static PrevTap Get()
    {
        if (m_Stack.Count <= 0)
        {
            return null;
        }

        return m_Stack.Peek();
    }

    public static void Remove()
    {
        if (m_Stack.Count <= 0)
        {
            return;
        }

        // Peek()의 경우 Create_ActiveBtn_ByPopup에서 m_Stack를 Clear해도 Peek()된 값 삭제 안되서 Pop 씀
        PrevTap tPrevTap = m_Stack.Pop();
        tPrevTap = null;

        __Log("Remove");
    }

    public static void RemoveAll()
    {
        // The count is captured before the loop because Remove shrinks the stack; Clear afterwards
        // leaves it empty in any case.
        int ExeCount = m_Stack.Count;
        for (int i = 0; i < ExeCount; i++)
        {
            Remove();
        }

        m_Stack.Clear();

        __Log("RemoveAll");
    }

    public static void Update(eTaps _Cur, eTaps _Next, int _UKey)
    {
        if (m_IsLog == true)
        {
            Util.Log("PrevMgr Update _Cur :" + _Cur + ", _Next :" + _Next + ", UKey :" + _UKey);
        }

        // For example, going from UserInfo to Message pushes (UserInfo, key, 0); going from
        // UserInfo to another tab pushes nothing and keeps the stack.
        if (_Cur == eTaps.UserInfo)
        {
            if (_Next == eTaps.UnderButton_Max || _Next == eTaps.Gift_Send || _Next == eTaps.Message)
            {
                Add(_Cur, _UKey, 0);
            }
        }
        else
        {
            RemoveAll();
        }
    }

    // private /////////////////////
    static Stack<PrevTap> m_Stack = new Stack<PrevTap>();

    static public void __Log(string _str)
    {
        if (m_IsLog== false)
        {
            return;
        }

        int index = 0;
        string log = "@@@@@ [" + _str + " ]@@@@@@@@@@";
        // Enumeration runs newest first, so index 0 is the top of the stack.
        foreach (PrevTap tap in m_Stack)
        {
            log += "\n" + index++ + "] stack :" + tap.m_Tap + " , Ukey :" + tap.m_UKey + ", Code : " + tap.m_ProductCode;
        }
        Util.Log(log);
    }
}
