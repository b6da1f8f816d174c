/*
 * Input handling for a friend's map. A press records its position and wakes the UI from view mode
 * right away, and a hold does nothing, so there is no long press or guest dragging. A release
 * follows the base playing release with fewer steps: there is no scroll lock, long-press check,
 * rotate button, main-button animation, BonusBox exemption or special-guest click. A tap on a
 * building at or above its Touch_Lv selects it, and a second tap on the same building closes the
 * under-button and friend list.
 */
using UnityEngine;
using GarmeDex.Define;

public class InputProcess_Friend : InputProcess
{
    public InputProcess_Friend()
	{
	}
	
    public override void Playing_MouseDown_L()
    {
        if (m_IsLog && Util.IsLoging) Util.Log("Friend ---------- Playing_MouseDown_L");

        m_vPrevClickedPos = Input.mousePosition;
        // Unlike the base handler, every press ends view mode immediately.
        ResetTime_ForViewMode();
        if (IsClickedUI())
        {
            if (m_IsLog && Util.IsLoging) Util.Log("IsClickedUI() ");
            return;
        }
    }

    public override void Playing_Mouse_L(float _deltaTime)
	{
		
	}
    public override void Playing_MouseUp_L()
    {
        if (m_IsLog && Util.IsLoging) Util.Log("Friend ---- Playing_MouseUp_L Global.Is_Show_BalloonUI =" + Global.Is_Show_BalloonUI);

        C_ui_blind blind_ui = (C_ui_blind)UiMain.Get(eUI.Blind);
        if (blind_ui != null /* UI가 살아 있음 */
             && blind_ui.IsShowing == true)// 숨겨져 있지 않는다면?
        {
            ResetTime_ForViewMode();
            return;
        }

        if (Global.Is_Show_BalloonUI == 0)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("Playing_MouseUp_L  Global.Is_Show_BalloonUI == 0  return ");
            return;
        }


        if (IsDragScreen() == true)
        {
            return;
        }

        BuildingData pLatestClickedBuilding = BuildingMgr.m_LatestClicked;
        BuildingMgr.Release_LatestClickedBuilding();

        if (this.IsClickedUI())
        {
            return;
        }

        Vector3 _ClickedPos;
        GameObject pClickedObj;
        GetClickedInfo(out pClickedObj, out _ClickedPos);

        if (pClickedObj == null)
        {
            UiMain.Show(eUI.UnderBt, false);
            UiMain.Hide_FriendList();
            return;
        }


        Point _Point;
        bool IsIn = TileMgr.PosToIndex(ref _ClickedPos, out _Point);
        if (IsIn == false)
        {
            UiMain.Show(eUI.UnderBt, false);
            UiMain.Hide_FriendList();
            return;				// is this area clicked ?
        }


        bool _CanEdit = false;
        BuildingData pMyBuildingData = BuildingMgr.IsSelectableObj(pClickedObj, out _CanEdit);
        if (pMyBuildingData != null)
        {
            int MyLv = Global.m_MyInfo.GetLevel();
            // Every building's Touch_Lv is read here, including BonusBox, which the base handler
            // exempts.
            int LimitLv = pMyBuildingData.GetLimitXml().Touch_Lv;
            if (MyLv >= LimitLv)
            {
                if (pLatestClickedBuilding == pMyBuildingData)
                {
                    UiMain.Show(eUI.UnderBt, false);
                    UiMain.Hide_FriendList();
                }
                else
                {
                    pMyBuildingData.Click(_CanEdit);
                }
            }
            else
            {
                UiMain.Show(eUI.UnderBt, false);
                UiMain.Hide_FriendList();
            }
        }
        else
        {
            if (Util.IsLoging) Util.Log("Click Button Up L  No Building");
            UiMain.Show(eUI.UnderBt, false);
            UiMain.Hide_FriendList();
        }

    }

}
