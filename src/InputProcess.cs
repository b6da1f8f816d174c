/*
 * Turns left-button or touch press, hold and release into actions on the map, for two states:
 * editing, where a building preview is dragged and placed, and playing, where buildings are
 * selected, guests are moved and a long press opens a building's under-button UI. Each handler
 * first raycasts from the UI camera so that UI hits block world input. It then raycasts from the
 * main camera for the world object and point, and maps that point to a tile with
 * TileMgr.PosToIndex. A press records m_vPrevClickedPos, which IsDragScreen later uses on release
 * to tell a drag from a tap. The long-press fields are armed on press, advanced on hold and
 * consumed on release, so the handlers expect down, hold, up order. Separately,
 * Update_GotoViewMode counts idle time and switches the UI to a blind or view mode, and
 * ResetTime_ForViewMode undoes that.
 */
using System;
using UnityEngine;
using GarmeDex.Define;

public class InputProcess
{
	/// <summary>
	/// Used for every UI raycast; IsClickedUI and IsClickedUI_Rotate return false when it is null.
	/// </summary>
	protected Camera	m_pUiCam;
	/// <summary>
	/// Used only by IsClicked_AlreadySelectedBuilding.
	/// </summary>
	protected Camera	m_pCollisionCam;
	
	/// <summary>
	/// Screen position of the last press; IsDragScreen measures the current pointer against it.
	/// </summary>
	protected Vector3	m_vPrevClickedPos = Vector3.zero;
	
	/// <summary>
	/// Scratch values for IsDragScreen, overwritten on each call.
	/// </summary>
	private float fx, fy, fDist;
	
	/// <summary>
	/// Idle seconds counted by Update_GotoViewMode; set back to zero on every playing hold frame
	/// and by ResetTime_ForViewMode.
	/// </summary>
	private float m_DeltaTimeForViewMode = 0;
	/// <summary>
	/// Building armed for a long press by forEdit_MouseDown_L; cleared when the hold becomes a drag
	/// or a multi-touch.
	/// </summary>
	private BuildingData 		m_forEdit_BD;
	private float m_fClickingTime = 0;
	private float m_fClickingTime_Max = 0.5f; //0.5초이상	
	/// <summary>
	/// Set once a long press has opened the under-button UI; the next release clears it and returns
	/// early, so the press does not also count as a tap.
	/// </summary>
	private bool m_IsOpenEditMode_forEditBD = false;
	
	/// <summary>
	/// Set when a press starts on a no-scroll UI object; Playing_MouseUp_L clears it and turns
	/// camera scrolling back on.
	/// </summary>
	private bool m_IsClick_NoScrollUI = false;
	protected bool m_IsLog = true;
		
    /// <summary>
    /// A GameObject named "GameInfo" with a GameInfo component must exist when this is constructed,
    /// because its log flag is read here.
    /// </summary>
    public InputProcess()
	{
		m_pUiCam		    = Global.GetUICamera();
		m_pCollisionCam	    = Global.GetCollisionCamera();

        var _gameInfo = GameObject.Find("GameInfo").GetComponent<GameInfo>();
        m_IsLog = _gameInfo._Log_InputProcess;
	}
	
	bool Get_NoCameraScrollUI()
	{
		Ray ray = m_pUiCam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// The mask 2^8 = 256 limits the ray to layer 8; only the nearest hit's name is checked, so
		// true means the press landed first on one of the two named scroll objects.
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, Convert.ToInt32(Math.Pow(2, 8))))
		{
			GameObject pObj = hit.collider.gameObject;
			if(pObj.name == "ui_mainBt0_scroll_list")
			{
				return true;
			}
			else if(pObj.name == "ui_mainBt0_scroll_bt_qeust")
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Called with the frame delta. It counts idle time and, once the time reaches
	/// CDefine.DeltaTimeForViewMode_Max, hides normal UI behind the blind.
	/// </summary>
	public virtual void Update_GotoViewMode(float _deltaTime)
	{
		// These early returns leave the counter unchanged, so no idle time builds up while
		// editing, while already in view mode, while protected UI is shown, or while a message box
		// is open.
		if(GameStateMgr.State == eGameState.Editing || GameStateMgr.State == eGameState.ViewMode)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("State  return ");
			return;	
		}
		
		if(UiMain.Is_ViewMode_ProtectedUI())
		{
            if (m_IsLog) Util.Log("Is_ProtectedUI  return ");

            return;
		}
		
		if(MsgBox.GetCount() > 0)
		{
            if (m_IsLog && Util.IsLoging) Util.Log("MsgBox.GetCount() > 0  return ");
            return;
		}
		
        m_DeltaTimeForViewMode += _deltaTime;
		if(m_DeltaTimeForViewMode >= CDefine.DeltaTimeForViewMode_Max)
		{			
			m_DeltaTimeForViewMode = 0;

            // When Is_UI_Erase is 1, only the blind is shown and the game state stays as it is;
            // only the other branch switches to ViewMode.
            if (Global.Is_UI_Erase == 1)
            {
                UiMain.Show(eUI.Blind, true);
                // Assigning cullingMask replaces the whole mask, so the UI layer stops rendering
                // and only UI_Popup remains.
                Global.GetUICamera().cullingMask = (1 << (int)eGameLayerMask.UI_Popup);
				if(Util.IsLoging) Util.Log ("GOTO __ BLIEND MODE __ " );
             }
            else
            {
				Global.GetUICamera().cullingMask = (1 << (int)eGameLayerMask.UI_Popup) |(1 << (int)eGameLayerMask.UI_ViewMode) ;
				
                UiMain.Show(eUI.Blind, true);
                UiMain.Show(eUI.View_Mode, true);
                UiMain.Refresh (eUI.View_Mode);
				
			    // The guard keeps SetState from being called again when the state is already
			    // ViewMode.
			    if(GameStateMgr.State != eGameState.ViewMode)
			    {
				    if(Util.IsLoging) Util.Log("GOTO __ VIEW MODE __" );
                    GameStateMgr.SetState(eGameState.ViewMode);
			    }
            }
		}
	}

    /// <summary>
    /// Reverses the view-mode visuals by hiding the view UI and the blind and restoring the UI and
    /// UI_Popup layers on the UI camera. It does not change GameStateMgr's state.
    /// </summary>
    public void ResetTime_ForViewMode()
    {
        m_DeltaTimeForViewMode = 0;
        UiMain.Show(eUI.View_Mode, false);		
        UiMain.Show(eUI.Blind, false);
		UiMain.Show_All_By_Zoom();
        Global.GetUICamera().cullingMask = (1 << (int)eGameLayerMask.UI) | (1 << (int)eGameLayerMask.UI_Popup);
    }
	
    /// <summary>
    /// Decides whether this press will scroll the camera or drag the preview, through
    /// Global.Set_EnableCamScroll. Scrolling is turned off only when the press hits a layer-13
    /// object or the preview's own building; every other path turns it on. Editing_Mouse_L moves
    /// the preview only while scrolling is off.
    /// </summary>
    public virtual void Editing_MouseDown_L()
    {
        if (m_IsLog && Util.IsLoging) Util.Log("Editing_MouseDown_L");

        // Recorded before any early return, so the release's drag test always measures from this
        // press.
        m_vPrevClickedPos = Input.mousePosition;

        if (IsClickedUI())
        {
            if (m_IsLog && Util.IsLoging) Util.Log("IsClickedUI");
            Global.Set_EnableCamScroll(true);
            return;
        }

        //이미 선택된 건물 클릭시
        GameObject pGO_Building = IsClicked_AlreadySelectedBuilding();
        if (pGO_Building != null)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("IsClicked_AlreadySelectedBuilding true !!" + pGO_Building.name);
            Global.Set_EnableCamScroll(false);
            return;
        }

        Vector3 _ClickedPos;
        GameObject pClickedObj;
        GetClickedInfo(out pClickedObj, out _ClickedPos);
        if (m_IsLog && Util.IsLoging) Util.Log("_clickedName---> " + (pClickedObj != null ? pClickedObj.name : "null") + ", IsBuyingMode : " + BuildingMgr.m_IsEnterFromShop);

        if (pClickedObj == null)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("if (pClickedObj == null)");
            Global.Set_EnableCamScroll(true);
            return;
        }

        Point _Point;
        // A point outside the tile grid is treated like empty space, and the camera may scroll.
        bool IsIn = TileMgr.PosToIndex(ref _ClickedPos, out _Point);
        if (IsIn == false)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("if (IsIn == false)");
            Global.Set_EnableCamScroll(true);
            return;
        }

        if (BuildingMgr.IsSelected_Preview())
        {
            if (pClickedObj == BuildingMgr.m_Preview.m_GO_Building)
            {
                if (m_IsLog && Util.IsLoging) Util.Log("if (BuildingMgr.IsSelected_Preview())  true ");
                Global.Set_EnableCamScroll(false);
            }
            else
            {
                if (m_IsLog && Util.IsLoging) Util.Log("if (BuildingMgr.IsSelected_Preview())  false");
                Global.Set_EnableCamScroll(true);
            }
        }
        else
        {
            if (m_IsLog && Util.IsLoging) Util.Log("if (BuildingMgr.IsSelected_Preview())  else");
            Global.Set_EnableCamScroll(true);
        }
    }
    /// <summary>
    /// Runs each frame while the button is held. When scrolling is off and a preview is selected,
    /// it moves the preview to where the ray meets the ClickArea layer.
    /// </summary>
    public virtual void Editing_Mouse_L()
    {
        if (m_IsLog && Util.IsLoging) Util.Log("Editing_Mouse_L");

        if (Global.IsEnableCamScroll())
        {
            if (m_IsLog && Util.IsLoging) Util.Log("Global.IsEnableCamScroll()  return ");
            return;
        }

        if (IsClickedUI())
        {
            if (m_IsLog && Util.IsLoging) Util.Log("IsClickedUI()");
            // A UI hit stops the drag only during tutorial step eStep_5_3; otherwise the preview
            // keeps following the pointer over UI.
            if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_3))
                return;
        }

        if (BuildingMgr.IsSelected_Preview())
        {
            Vector3 _ClickedPos;
            GameObject pClickedObj;
            GetClickedInfo_ByClickAbleArea(out pClickedObj, out _ClickedPos);

            GameObject pGO_Building = IsClicked_AlreadySelectedBuilding();
            if (pGO_Building != null)
            {
                pClickedObj = pGO_Building;
            }

            BuildingMgr.Modify_Preview(ref _ClickedPos, true);
        }
	}
	
    /// <summary>
    /// Handles a release in editing. Steps run in this order: a pending long press is consumed,
    /// drags and UI hits are ignored, and the clicked object is resolved to BuildingData. The
    /// preview is then validated and placed, and the action taken depends on where the edit was
    /// entered from.
    /// </summary>
    public virtual void Editing_MouseUp_L()
    {
        if(Global.m_MyInfo.IsTutorial() == false)
            UiMain.HideMoneyGuide();
        if (m_IsLog && Util.IsLoging) Util.Log("Editing_MouseUp_L");

        if (m_IsOpenEditMode_forEditBD)
        {
            m_IsOpenEditMode_forEditBD = false;
            if (Util.IsLoging) Util.Log("if (m_IsOpenEditMode_forEditBD == true) ");
            return;
        }

        if (IsDragScreen())
        {
            if (m_IsLog && Util.IsLoging) Util.Log("IsDragScreen()");
            return;
        }
        if (IsClickedUI())
        {
            if (m_IsLog && Util.IsLoging) Util.Log("IsClickedUI()");
            return;
        }

        Vector3 _ClickedPos;
        GameObject pClickedObj;
        GetClickedInfo(out pClickedObj, out _ClickedPos);

        // A layer-13 hit replaces the main-camera hit, so the already selected building wins even
        // when another collider is in front of it.
        GameObject pGO_Building = IsClicked_AlreadySelectedBuilding();
        if (pGO_Building != null)
        {
            pClickedObj = pGO_Building;
        }

        if (pClickedObj == null)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("if (pClickedObj == null)");
            return;
        }

        bool _CanEdit = false;
        BuildingData pMyBuildingData = BuildingMgr.IsSelectableObj(pClickedObj, out _CanEdit);
        if (m_IsLog && Util.IsLoging) Util.Log("BuildingData pMyBuildingData = BuildingMgr.IsSelectableObj(pClickedObj, out _CanEdit);");


        // Set Position
        if (BuildingMgr.IsSelected_Preview())
        {
            //Shop 에서 구매시 예외처리 불필요.
            if (BuildingMgr.m_IsEnterFromShop)
                goto L_SET_POSITION;

			// Inventory 에서 설치시 예외처리 불필요
			if (BuildingMgr.m_EnterFromWhere == eEnterType.Inventory)
				goto L_SET_POSITION;


            // This check applies only to previews not entered from the shop or the inventory. A
            // failed check cancels the preview here.
            bool IsOk = BuildingMgr.Add_ByPreview_Check();

            if (IsOk)
            {
                //Card
                if (BuildingMgr.IsChangeScale())
                {
                    C_ui_edit pEdit = (C_ui_edit)UiMain.Get(eUI.Edit_Mode);
                    // The handler stops here and shows the scale question; the clicked building
                    // and its edit flag are given to the edit UI with SetNextClick.
                    pEdit.Popup_Ask_To_ChangeScale();
                    pEdit.SetNextClick(pMyBuildingData, _CanEdit);
                    return;
                }
                else
                {
                    if (Util.IsLoging) Util.Log("not change scale~~");
                }
            }
            else
            {
                BuildingMgr.Cancel_Preview();
            }

        }

    // Reached after the checks above, or directly for shop and inventory previews.
    L_SET_POSITION:
        Point _Point;
		// A release outside the tile grid ends the handler and leaves the scroll setting
		// unchanged.
		bool IsIn = TileMgr.PosToIndex(ref _ClickedPos, out _Point);
		if (IsIn == false)
			return;
		
        if (m_IsLog && Util.IsLoging) Util.Log("_clickedName---> " + pClickedObj.name + ", IsMyBuilding ? : [" + pMyBuildingData + "] Can Edit ->" + _CanEdit);

        if (BuildingMgr.IsSelected_Preview())
        {
            bool IsOk = BuildingMgr.Add_ByPreview_Check();

            // For shop previews, scrolling turns on only when placement passes and the release
            // landed on a selectable building; otherwise it stays off, so the preview can still be
            // dragged.
            if (BuildingMgr.m_IsEnterFromShop)
            {
                if (m_IsLog && Util.IsLoging) Util.Log("IsBuying --> IsOk : " + IsOk);
                if (IsOk)
                {
                    //pMyBuildingData가 "위치가찾아짐"
                    if (pMyBuildingData != null)
                        Global.Set_EnableCamScroll(true);
                    else
                        Global.Set_EnableCamScroll(false);
                }
                else
                {
                    //pMyBuildingData가 "위치가찾아짐"
                    Global.Set_EnableCamScroll(false);
                }
            }
			else if (BuildingMgr.m_EnterFromWhere == eEnterType.Inventory)
			{
				//현재 InventoryMgr 에서 따로 처리한다.
			}
            else
            {
                if (IsOk)
                {
                    if (m_IsLog && Util.IsLoging) Util.Log(" preview check true-->" + (pClickedObj == BuildingMgr.m_Preview.m_GO_Building));
                    if (pMyBuildingData != null)
                    {
                        // The preview change is sent before the clicked building handles its
                        // click.
                        BuildingMgr.Send_Modify();                        
                        pMyBuildingData.Click(_CanEdit);
                    }
                    Global.Set_EnableCamScroll(true);
                }
                else
                {
                    if (m_IsLog && Util.IsLoging) Util.Log(" preview check fail -->" + (pClickedObj == BuildingMgr.m_Preview.m_GO_Building));
                    if (pMyBuildingData != null)			// pClickedObj가 Preview 충돌되는 다른 건물(.)
                    {
                        // The colliding preview is cancelled first, then the other building is
                        // selected.
                        BuildingMgr.Cancel_Preview();
                        pMyBuildingData.Click(_CanEdit);
                    }
				
				    Global.Set_EnableCamScroll(true);		// Set Scroll Enable
                }
            }
        }
        else if (BuildingMgr.m_IsEnterFromShop == true)
        {
            //당장짓지않을 건물이면 view mode
            Global.Set_EnableCamScroll(false);
        }
		else if(BuildingMgr.m_EnterFromWhere == eEnterType.Inventory)
		{
			//현재 InventoryMgr 에서 따로 처리한다.
		}
        else
        {
            if (m_IsLog && Util.IsLoging) Util.Log("else else");
            //건물같은것을 선택할경우.
            if (pMyBuildingData != null)
			{
				pMyBuildingData.Click(_CanEdit);
			}
			Global.Set_EnableCamScroll(true);		// Set Scroll Enable
        }
	}
	
	/// <summary>
	/// Arms the long press when the pressed object is a selectable building, and sets the hold
	/// timer back to zero.
	/// </summary>
	private void forEdit_MouseDown_L(GameObject pClickedObj)
	{
        if(Global.m_MyInfo.IsTutorial() == false)
            UiMain.HideMoneyGuide();
		
		bool _CanEdit=false;
		BuildingData pMyBuildingData = BuildingMgr.IsSelectableObj(pClickedObj, out _CanEdit);
		if(pMyBuildingData != null)
		{
			m_forEdit_BD = pMyBuildingData;
			m_fClickingTime = 0;
			m_IsOpenEditMode_forEditBD = false;
		}
	}
	
	/// <summary>
	/// Runs each hold frame. It disarms on a drag of 30 pixels or more or on a second touch, and
	/// otherwise adds hold time while the pointer stays on the armed building. It returns false
	/// when nothing is armed, when it disarms or when the UI is already open, and true otherwise;
	/// Playing_Mouse_L ignores the result.
	/// </summary>
	private bool forEdit_Mouse_L(float _deltaTime)
	{
		if(m_forEdit_BD == null)
			return false;
		
           
		if (IsDragScreen())
		{
			m_forEdit_BD = null;
			return false;	
		}
		
		//multi touch 
		if(Input.touchCount > 1)
		{
			m_forEdit_BD = null;
			return false;			
		}
		
		// 편집 모드 열려있는 상태라면 SKIP
		if(true == m_IsOpenEditMode_forEditBD)
			return false;
		
		// 클릭한 대상 찾기
		Vector3 _ClickedPos;
		GameObject pClickedObj;
		GetClickedInfo(out pClickedObj, out _ClickedPos);
		
		// 동일한 대상을 클릭했는지 확인.
		if(m_forEdit_BD.m_GO_Building == pClickedObj)
		{
			// Moving off the building pauses the count without resetting it. At 60 fps, about 30
			// frames on the building reach the 0.5 s limit.
			m_fClickingTime+=_deltaTime;
			if(m_fClickingTime >= m_fClickingTime_Max)
			{
				m_fClickingTime = 0;
				
				bool _CanEdit=false;
				BuildingData pMyBuildingData = BuildingMgr.IsSelectableObj(pClickedObj, out _CanEdit);
				if(pMyBuildingData != null)
				{
					UiMain.Show(eUI.UnderBt, false);
					UiMain.Show(eUI.UnderBtMgr, false);
                    UiMain.Hide_FriendList();
					var uiBtn0 = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
					uiBtn0.Ani_Down_Center();
					uiBtn0.Ani_Down_Side();
                    pMyBuildingData.m_BuildingType.Show_UnderBtUI(true);
					// Consumed by the next Playing_MouseUp_L or Editing_MouseUp_L.
					m_IsOpenEditMode_forEditBD = true;
				}
			}
		}
		return true;
	}
	
	
    /// <summary>
    /// Handles a press in playing: it may lock camera scrolling, records the press position and
    /// arms the long press from the main-camera hit.
    /// </summary>
    public virtual void Playing_MouseDown_L()
    {
        if (m_IsLog && Util.IsLoging) Util.Log("Playing_MouseDown_L");

        if (Get_NoCameraScrollUI() == true)
        {
            // Checked before the UI test below, so the lock holds even though a UI hit returns
            // early.
            m_IsClick_NoScrollUI = true;
            Global.Set_EnableCamScroll(false);
        }
        m_vPrevClickedPos = Input.mousePosition;

        if (IsClickedUI())
        {
            if (m_IsLog && Util.IsLoging) Util.Log("IsClickedUI() ");
            return;
        }

        Vector3 _ClickedPos;
        GameObject pClickedObj;
        GetClickedInfo(out pClickedObj, out _ClickedPos);

        forEdit_MouseDown_L(pClickedObj);


        if (pClickedObj == null)
        {
            UiMain.Hide_FriendList();
            return;
        }

        Point _Point;
        bool IsIn = TileMgr.PosToIndex(ref _ClickedPos, out _Point);
        if (IsIn == false)				// is this area clicked ?
            return;
    }
	
    /// <summary>
    /// Any hold sets the idle timer back to zero before the other checks, so holding the pointer
    /// keeps view mode away. A UI hit or the tutorial blocks both the long press and guest
    /// dragging.
    /// </summary>
    public virtual void Playing_Mouse_L(float _deltaTime)
	{
		m_DeltaTimeForViewMode = 0;
		
		if (IsClickedUI())
			return ;
        if(Global.m_MyInfo.IsTutorial() == true)
            return;
		forEdit_Mouse_L(_deltaTime);
		
        if (GuestMgr.IsPick_Guest())
        {
            Vector3 _ClickedPos;
            GameObject pClickedObj;
            GetClickedInfo(out pClickedObj, out _ClickedPos);

            Point _Point;
            bool IsIn = TileMgr.PosToIndex(ref _ClickedPos, out _Point);
            if (IsIn == false)				// is this area clicked ?
                return;

            // A picked guest follows the pointer only while the ray lands inside the tile grid.
            GuestMgr.Move_Caught_Guest(_ClickedPos);
        }
    }
    /// <summary>
    /// Handles a release in playing through a fixed chain of early exits, then selects or closes
    /// the tapped building. A building's UI opens only when the player's level is at least its
    /// Touch_Lv. A second tap on the same building closes it, and a tap on empty space closes the
    /// under-button and friend UI.
    /// </summary>
    public virtual void Playing_MouseUp_L()
    {
        if (m_IsLog && Util.IsLoging) Util.Log("Playing_MouseUp_L");
        if (Global.m_MyInfo.IsTutorial() == false)
        {
            UiMain.HideMoneyGuide();
        }

        // Runs before every early return, so a scroll lock from the press is always released.
        if (m_IsClick_NoScrollUI)
        {
            m_IsClick_NoScrollUI = false;
            Global.Set_EnableCamScroll(true);
        }

        if (m_IsOpenEditMode_forEditBD)
        {
            m_IsOpenEditMode_forEditBD = false;
            if (Util.IsLoging) Util.Log("if (m_IsOpenEditMode_forEditBD == true) ");
			return;
        }

        // While the blind is showing, a tap only wakes the normal UI and does nothing else.
        C_ui_blind blind_ui = (C_ui_blind)UiMain.Get(eUI.Blind);
        if (blind_ui != null /* UI가 살아 있음 */
             && blind_ui.IsShowing == true )// 숨겨져 있지 않는다면?
        {
            ResetTime_ForViewMode();
            return;
        }

        // 자이언트 말풍선 열렸냐?
        if (Global.Is_Show_BalloonUI == 0)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("Playing_MouseUp_L  Global.Is_Show_BalloonUI == 0  return ");
            return;
        }


        if (IsDragScreen() == true)
        {
            UiMain.Hide_FriendList((byte)eCloseFriendList.DRAG);
            if (m_IsLog && Util.IsLoging) Util.Log("Playing_MouseUp_L  UiMain.Hide_FriendList(); return ");

            // After a drag, the big-chance popup is shown only when no such message is queued, it
            // is not already showing and the player is not in the tutorial.
            if (!MsgMgr.IsExist(eMsgType.BigChancePopup)
                && UiMain.Get_IsShowing(eUI.Popup_BigChance) == false && Global.m_MyInfo.IsTutorial() == false)
                UiMain.Show_PopUp_BigChance(false);

            return;
        }

        if (IsClickedUI_Rotate() == true)
            return;

        // Read before the release so the comparison below still sees the building selected before
        // this tap.
        BuildingData pLatestClickedBuilding = BuildingMgr.m_LatestClicked;
        BuildingMgr.Release_LatestClickedBuilding();

        var mainBt0_ui = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);

        if (this.IsClickedUI())
        {
            if (m_IsLog && Util.IsLoging) Util.Log("Playing_MouseUp_L  IsClickedUI return ");
            mainBt0_ui.Ani_Down_Center();
            mainBt0_ui.Ani_Up_Side();
            return;
        }

        Vector3 _ClickedPos;
        GameObject pClickedObj;
        GetClickedInfo(out pClickedObj, out _ClickedPos);

        GameObject pGO_Building = IsClicked_AlreadySelectedBuilding();
        if (pGO_Building != null)
        {
            pClickedObj = pGO_Building;
        }

        if (pClickedObj == null)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("Playing_MouseUp_L  pClickedObj == null return ");
            if (false == UiMain.IsOpen_Choice_Recipe())
            {
                UiMain.Hide_UnderBt();
                UiMain.Hide_FriendList((byte)eCloseFriendList.OBJECT_NULL);
                mainBt0_ui.Ani_Down_Center();
                mainBt0_ui.Ani_Up_Side();
            }
            return;
        }


        Point _Point;
        bool IsIn = TileMgr.PosToIndex(ref _ClickedPos, out _Point);
        if (IsIn == false)
        {
            if (m_IsLog && Util.IsLoging) Util.Log("Playing_MouseUp_L     if (IsIn == false)");

            if (false == UiMain.IsOpen_Choice_Recipe())
            {
                UiMain.Hide_UnderBt();
                UiMain.Hide_FriendList();
                mainBt0_ui.Ani_Down_Center();
                mainBt0_ui.Ani_Up_Side();
            }

            return;				// is this area clicked ?
        }

        bool _CanEdit = false;
        BuildingData pMyBuildingData = BuildingMgr.IsSelectableObj(pClickedObj, out _CanEdit);
        if (pMyBuildingData != null)
        {
            if (pMyBuildingData != null)
            {
                int MyLv = Global.m_MyInfo.GetLevel();

                // BonusBox never reads a limit, so its level limit stays 0 and any level passes;
                // for others, for example, level 3 against Touch_Lv 5 closes the UI instead.
                int LimitLv = 0;
                if (pMyBuildingData.GetDbType() != eDbType.BonusBox)
                    LimitLv = pMyBuildingData.GetLimitXml().Touch_Lv;
                if (MyLv >= LimitLv)
                {
                    if (pLatestClickedBuilding == pMyBuildingData)
                    {
                        if(Util.IsLoging) Util.Log("if (pLatestClickedBuilding == pData) " + pMyBuildingData);

                        if (false == UiMain.IsOpen_Choice_Recipe())
                        {
                            UiMain.Hide_UnderBt();
                            UiMain.Hide_FriendList((byte)eCloseFriendList.BUILDING_SAME);
                            mainBt0_ui.Ani_Down_Center();
                            mainBt0_ui.Ani_Up_Side();
                        }
                    }
                    else
                    {
                        mainBt0_ui.Ani_Down_Center();
                        mainBt0_ui.Ani_Down_Side();
                        pMyBuildingData.Click(_CanEdit);
                    }
                }
                else
                {
                    if (false == UiMain.IsOpen_Choice_Recipe())
                    {
                        UiMain.Hide_UnderBt();
                        UiMain.Hide_FriendList((byte)eCloseFriendList.BUILDING_SAME_NOT);
                        mainBt0_ui.Ani_Down_Center();
                        mainBt0_ui.Ani_Up_Side();
                    }
                }
            }
        }
        else
        {
            if (m_IsLog && Util.IsLoging) Util.Log("Clicked Building Null");
            if (false == UiMain.IsOpen_Choice_Recipe())
            {
                UiMain.Hide_UnderBt();
                UiMain.Hide_FriendList((byte)eCloseFriendList.BUILDING_NULL);
                mainBt0_ui.Ani_Down_Center();
                mainBt0_ui.Ani_Up_Side();
            }
            //메인버튼 정리
            SelectMgr.Show(false);
            //투명 메직 건물일 경우를 대비
            Guest _IsSpecialGuest = GuestMgr.IsSpecialGuest(pClickedObj);
            if (_IsSpecialGuest != null)
            {
                _IsSpecialGuest.Click();
            }


        }
    }
	
	
	
    /// <summary>
    /// Returns true only when the nearest UI-layer hit is the object named "ui_mainBt0_bt_rotate".
    /// </summary>
    public bool IsClickedUI_Rotate()
    {
        if (m_pUiCam == null)				// null ?
            return false;


        Ray ray = m_pUiCam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, Convert.ToInt32(Math.Pow(2, (int)eGameLayerMask.UI))))
        {		// this ui ?
            GameObject pObj = hit.collider.gameObject;
            if (pObj.name == "ui_mainBt0_bt_rotate")
            {
                return true;
            }
        }


        return false;
    }
	
	/// <summary>
	/// Casts two separate rays, first against the UI layer and then against UI_Popup; a hit on
	/// either one returns true.
	/// </summary>
	public bool IsClickedUI()
	{
		if(m_pUiCam == null)				// null ?
			return false;
		
		Ray ray = m_pUiCam.ScreenPointToRay(Input.mousePosition);
		

        if (Physics.Raycast(ray, Mathf.Infinity, 1 << (int)eGameLayerMask.UI) == true)
		{
			return true;
		}

        if (Physics.Raycast(ray, Mathf.Infinity, 1 << (int)eGameLayerMask.UI_Popup) == true)
		{
			return true;
		}

		return false;
	}
	
    public GameObject IsClicked_AlreadySelectedBuilding()
    {
        GameObject _rt = null;

        Ray ray = m_pCollisionCam.ScreenPointToRay(Input.mousePosition); //8192
        RaycastHit hit;
        // The mask 2^13 limits the ray to layer 13; the nearest hit object is returned, or null on
        // a miss.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, Convert.ToInt32(Math.Pow(2, 13))))
        {
            _rt = hit.collider.gameObject;
            if (m_IsLog && Util.IsLoging) Util.Log(" IsClicked_AlreadySelectedBuilding start ---------" + _rt.name + ",Layer: " + _rt.layer);
        }

        return _rt;
    }
	
	/// <summary>
	/// Casts from the main camera against all default-raycast layers. On a miss the outputs stay
	/// null and Vector3.zero, so callers test the object for null.
	/// </summary>
	public void GetClickedInfo(out GameObject _ClickedObj, out Vector3 _ClickedPos)
	{
		_ClickedPos = Vector3.zero;
		_ClickedObj = null;

        RaycastHit hit;
        Ray ray = Global.GetMainCamera().ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (m_IsLog) Util.LogV("X   GetClickedInfo name:" + hit.collider.gameObject.name, hit.point);
            _ClickedPos = hit.point;
            _ClickedObj = hit.collider.gameObject;
        }
	}
	
	/// <summary>
	/// Same as GetClickedInfo, but only colliders on the ClickArea layer can be hit.
	/// </summary>
	public void GetClickedInfo_ByClickAbleArea(out GameObject _ClickedObj, out Vector3 _ClickedPos)
	{
		_ClickedPos = Vector3.zero;
		_ClickedObj = null;
		
		RaycastHit hit;
        Ray ray = Global.GetMainCamera().ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, Convert.ToInt32(Math.Pow(2, (int)eGameLayerMask.ClickArea))))
        {
            _ClickedPos = hit.point;
            _ClickedObj = hit.collider.gameObject;
		}
    }
	
    /// <summary>
    /// Pixel distance from the last press; 30 or more counts as a drag. For example, a move of (18,
    /// 24) gives exactly 30 and is a drag, while (18, 23) gives about 29.2 and is a tap.
    /// </summary>
    protected bool IsDragScreen()
    {
        fx = Input.mousePosition.x - m_vPrevClickedPos.x;
        fx *= fx;
        fy = Input.mousePosition.y - m_vPrevClickedPos.y;
        fy *= fy;

        fDist = Mathf.Sqrt(fx + fy);

        if (30f <= fDist)
            return true;

        return false;
    }
}
