/*
 * Decides, when the level changes, whether to show a yes/no popup that leads to a download page.
 * Initialize builds three thresholds in ascending order (15, 20 and m_Last_Level) and must run
 * before Open or Set, which both walk m_List. Open compares the current level with the level the
 * server recorded in Global.m_MyInfo.byStarPopUp_Flag and with the thresholds not yet shown. For
 * the first threshold reached, it sends the level to the server and opens the popup. OpenPage
 * handles the answer, and Set restores a threshold's shown flag from server data.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarPopup
{
    /// <summary>
    /// Level at or above which this popup is due; m_WasPop marks it as shown, set by Open or by
    /// Set.
    /// </summary>
    public long m_LimitLevel;
    public bool m_WasPop;
    public StarPopup( int _Level)
    {
        m_LimitLevel = _Level;
    }
}

public static class StarPopupMgr
{
    public static List<StarPopup>  m_List;
    private static bool m_IsLog = true;

    /// <summary>
    /// Highest threshold: Open ignores levels above it, and a Yes answer sends it to the server.
    /// </summary>
    private static int m_Last_Level = 25;
    public static void Initialize()
    {
        m_List = new List<StarPopup>(); 
        m_List.Add(new StarPopup(15));
        m_List.Add(new StarPopup(20));
        m_List.Add(new StarPopup(m_Last_Level));


        if (m_IsLog)  Util.Log("StarPopupMgr Initialize : " + m_List.Count); 
    }

    public static void Open(int _CurrentLevel)
    {
        if (m_IsLog) Util.Log("StarPopupMgr Open :" + _CurrentLevel + " / m_List.Count :" + m_List.Count);

        if (m_List.Count == 0) return;

        if (m_IsLog) Util.Log("Check ---- StarPopUp ----CurrentLevel :" + _CurrentLevel + ", server :.byStarPopUp_Flag : " + Global.m_MyInfo.byStarPopUp_Flag);




        // Levels not above the server value show nothing, e.g. a flag of 20 and a current level of
        // 18 return here.
        if (_CurrentLevel <= Global.m_MyInfo.byStarPopUp_Flag)
        {
            if (m_IsLog) Util.Log("StarPopUp  return PrevLevel");
            return;
        }

        // The last entry is the largest threshold because Initialize adds them in ascending order;
        // level 26 against 25 returns here.
        if (_CurrentLevel > m_List[m_List.Count-1].m_LimitLevel)
        {
            if (m_IsLog) Util.Log("StarPopUp return MaxLevel@@@ ");
            return; // 제일 마지막 레벨보다 높음
        }

        // At most one popup per call: the lowest unshown threshold at or below the level wins. At
        // level 22 with nothing shown, 15 matches, is marked and the loop breaks, leaving 20 for a
        // later call.
        foreach (StarPopup p in m_List)
        {
            if(m_IsLog)Util.Log("p.m_WasPop : " + p.m_WasPop);
            if (p.m_WasPop) continue;
          
            if(m_IsLog) Util.Log("p.m_LimitLevel : " + p.m_LimitLevel);
            if (_CurrentLevel >= p.m_LimitLevel)
            {
                /// Go Server 에게
                // 해당 레벨 이하는 보지 않음.
                // 다운로드 페이지 하나만 남은 후에는 해제하고 마지막 레벨을 전송
                {
                    PK_CM_UPDATE_STAR_POPUP pk = new PK_CM_UPDATE_STAR_POPUP();
                    // The byte cast cannot lose data here, since the check above keeps the level
                    // at or below m_Last_Level.
                    pk.byStarPopUpFlag = (byte)_CurrentLevel;
                    pk.Send();
                }

                p.m_WasPop = true;
                if (m_IsLog) Util.Log("StarPopUp [ POPUP ] \n CurrentLevel :" + _CurrentLevel + ", server :.byStarPopUp_Flag : " + Global.m_MyInfo.byStarPopUp_Flag + ",p.WasPopup : " + p.m_WasPop + ", p.limitLevel :" + p.m_LimitLevel);

                // The message id differs on Android; MsgBox passes the player's answer to
                // OpenPage.
                int _StringIndex = 70000464;
                if (Application.platform == RuntimePlatform.Android)
                {
                    _StringIndex = 70000155;
                }

                MsgBox.Popup(_StringIndex, ePopupStyle.YesNo, OpenPage);
                break;
            }
        }
    }

    private static void OpenPage(bool _IsOk)
    {
        if (m_IsLog) Util.Log("OpenPage :" + _IsOk);

        if (_IsOk == false) return;

        ///2013-05-22 팝업 금지 : 25로 설정
        PK_CM_UPDATE_STAR_POPUP pk = new PK_CM_UPDATE_STAR_POPUP();
        // Once byStarPopUp_Flag holds m_Last_Level, Open returns early for every level up to the
        // last threshold.
        pk.byStarPopUpFlag = (byte)m_Last_Level;
        pk.Send();




        // In the editor the page is only logged, not opened.
        if (Application.isEditor) Util.Log(" ---  StarPopup -- OpenPage ---- ");
        else Application.OpenURL(CDefine.Get_URL_DownLoad());
    }


    /// 서버에 저장했던 레벨만 세팅함.
    public static void Set( long _LimitLevel, bool _WasPop)
    {
        // Matches by threshold value and updates only the first match; a value not in the list
        // changes nothing.
        foreach (StarPopup p in m_List)
        {
            if (p.m_LimitLevel == _LimitLevel)
            {
                p.m_WasPop = _WasPop;
                break;
            }
        }
    }
}
