/*
 * Keeps a static registry of every guest and NPC. m_List holds all of them, and the named
 * Guest_Special fields also point at the quest and special characters, so those can be found
 * directly and left out of normal-guest logic. The Add methods create a guest, give it a tile, set
 * its state and append it. Tiles for managers come from a cache that ProcessEmptyTile fills; other
 * guests get waypoints. Show_All stores m_IsShow, which gates Update, and pushes visibility to
 * guests, EGMgr and HGMgr. Dragging is a three-call cycle: CheckPickUp, then UpdatePickUp each
 * frame, then ReleasePickUp.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GuestMgr
{
    /// <summary>
    /// Holds every guest in insertion order, and every loop below walks it. AddMyNpc appends
    /// without looking for an existing entry with the same ID; AddHaveQuest is the path that checks
    /// with FindChar first.
    /// </summary>
    private static List<Guest>  m_List                              = new List<Guest>();    
    /// <summary>
    /// Holds the visibility last requested through Show_All. Update does nothing while it is false,
    /// and CheckShow reapplies it to every guest.
    /// </summary>
    public static bool          m_IsShow;
    public static Transform     m_ParentTransform                   = null;

    /// <summary>
    /// Set by Pick_Guest and cleared by Release_Guest. Move_Caught_Guest dereferences it without a
    /// check, so it must be non-null whenever that is called.
    /// </summary>
    private static Guest        m_PickedGuest                       = null;
    
    /// <summary>
    /// Each of these also sits in m_List. IsSpecialGuest compares against them, which is how
    /// Get_NowPlaying, Show_All and GetCountOfNormal skip these characters.
    /// </summary>
    public static Guest_Special m_SageGuest                         = null;
    public static Guest_Special m_ThymeGuest                        = null;
    public static Guest_Special m_ChamoGuest                        = null;
    public static Guest_Special m_DarjeGuest                        = null;
    public static Guest_Special m_MateGuest                         = null;
    public static Guest_Special m_CylonGuest                        = null;

    //무조건있는대화캐릭
    public static Guest_Special m_AlwaysQuestGuest                  = null;

    /// <summary>
    /// Holds a snapshot of empty tiles taken by ProcessEmptyTile. Nothing in this class updates it
    /// when a guest is placed, so two managers can draw the same tile.
    /// </summary>
    static List<Point>          m_ManagerEmptyTileIndexList         = new List<Point>();

    public static void Initialize()
    {
        // GameObject.Find returns null when no object has this name, and reading .transform then
        // throws.
        m_ParentTransform = GameObject.Find("_Guest_").transform;
    }

    /// <summary>
    /// Returns the guest whose m_GO is this object, or null if there is none, rather than a bool.
    /// </summary>
    public static Guest IsExist(GameObject _pObj)
    {
        return m_List.Find(p => p.m_GO == _pObj);
    }

    /// <summary>
    /// Gives the same result as m_List[_index] for indices 0 to Count-1. Any other index returns
    /// null: with Count 3 and index 3 the guard passes (3 &gt; 3 is false), but the loop only
    /// reaches i = 2. A negative index also ends in null.
    /// </summary>
    public static Guest Get(int _index)
    {
        if(_index > m_List.Count)
            return null;

        Guest guest = null;
        for (int i = 0; i < m_List.Count; ++i)
        {
            if(i == _index)
            {
                guest = m_List[i];
                break;
            }
        }

        return guest;
    }


    //할필요없는 손님을 제외하고 대기 중인 손님 가져오기
    public static Guest Get_NowPlaying()
    {
        // Result is the first guest in list order that passes every filter below, or null if none
        // does.
        Guest guest = null;

        foreach (Guest Row in m_List)
        {
            Guest m_Guest = IsSpecialGuest(Row.m_GO);
            if (m_Guest != null)    continue;
            if (Row.m_IsManager)    continue;
            if (Row.m_IsWorking)    continue;
            if (Row.GetState() != Guest.eState.Stop)    continue;

            guest = Row;
            break;
        }

        return guest;
    }

    public static void CheckingComplete(bool IsComplete = true)
    {
        // Only the Cylon character is affected; before it has been added this does nothing.
        if (m_CylonGuest != null)
            m_CylonGuest.SetComplete(IsComplete);
    }

    public static void Upgrade(int ID)
    {
        // Acts on every manager with ID 10000000, the ID AddMyNpc stores in m_CylonGuest. Unlike
        // BuyCash, it does not stop at the first match.
        foreach (Guest Row in m_List)
        {
            if (Row.GetIsManager() == false)    continue;
            if(Row.m_ID != 10000000) continue;
            Row.Upgrade(ID);
        }
    }

    public static void GuideCheck()
    {
        foreach (Guest Row in m_List)
        {
            if(Row.GetIsManager() == false) continue;
            if (Row.m_ID != 10000000) continue;
            Row.CheckGuideUpdate();
        }
    }

    /// <summary>
    /// Matching is by GameObject reference, and null fields are skipped. Returns the matching
    /// special guest or null, and callers treat any non-null result as "special".
    /// </summary>
    public static Guest IsSpecialGuest(GameObject _pObj)
    {
        if (m_SageGuest != null && m_SageGuest.m_GO == _pObj)
        {
            return m_SageGuest;
        }
        if (m_ThymeGuest != null && m_ThymeGuest.m_GO == _pObj)
        {
            return m_ThymeGuest;
        }
        if (m_ChamoGuest != null && m_ChamoGuest.m_GO == _pObj)
        {
            return m_ChamoGuest;
        }
        if (m_DarjeGuest != null && m_DarjeGuest.m_GO == _pObj)
        {
            return m_DarjeGuest;
        }

        if (m_AlwaysQuestGuest != null && m_AlwaysQuestGuest.m_GO == _pObj)
        {
            return m_AlwaysQuestGuest;
        }



        if (m_MateGuest != null && m_MateGuest.m_GO == _pObj)
        {
            return m_MateGuest;
        }

        if (m_CylonGuest != null && m_CylonGuest.m_GO == _pObj)
        {
            return m_CylonGuest;
        }

        return null;
    }

    public static bool IsPickable(Guest _pGuest)
    {
        // Returns false for every guest.
        return false;
    }

    public static bool IsPick_Guest()
    {
        return m_PickedGuest != null;
    }

    public static void Pick_Guest(Guest _pGuest)
    {
        m_PickedGuest = _pGuest;
    }

    public static void Release_Guest()
    {
        m_PickedGuest = null;
    }

    /// <summary>
    /// Reapplies m_IsShow to all guests, special ones included.
    /// </summary>
    public static void CheckShow()
    {
        foreach (Guest Row in m_List)
        {
            Row.Show(m_IsShow);
        }
    }

    /// <summary>
    /// Hide_All is the only public path to Show_All(false). Show_All itself is private and is
    /// otherwise reached through Show_All_By_Zoom.
    /// </summary>
    public static void Hide_All() { Show_All(false); }
    static void Show_All(bool _IsShow)
    {
        // Stores the value as requested, even when the steps below end up hiding normal guests.
        m_IsShow = _IsShow;

        foreach (Guest Row in m_List)
        {
            Row.Show(_IsShow);
        }

        // The second pass shows only non-special guests, and hides them instead when WayPtMgr has
        // no points. Example: a request to show with no waypoints leaves m_IsShow true and special
        // NPCs shown, while normal guests, EGMgr and HGMgr are hidden.
        if (_IsShow)
        {
            bool IsEmpty = WayPtMgr.IsEmpty();
            if (IsEmpty) _IsShow = false;
                
            foreach (Guest Row in m_List)
            {
                Guest m_Guest = IsSpecialGuest(Row.m_GO);
                if (m_Guest != null) continue;

                Row.Show(_IsShow);
            }
        }

        // The user's balloon setting can hide EGMgr and HGMgr even when guests are shown.
        if (Global.Get_BalloonUI_Dp_by_User() == false)
            _IsShow = false;

        EGMgr.ShowAll(_IsShow);   // 이모티콘
        HGMgr.ShowAll(_IsShow);   // 하트
    }

    public static void Show_All_By_Zoom()
    {
        bool IsShow = false;
        // Guests show only outside Editing, while no recipe choice is open, and while
        // Global.Is_Show_Guest is nonzero.
        if (GameStateMgr.State == eGameState.Editing || UiMain.IsOpen_Choice_Recipe())
            IsShow = false;
        else if (Global.Is_Show_Guest == 0)
            IsShow = false;
        else
            IsShow = true;

        Show_All(IsShow);
    }




	//------------------------------------------------------------------
	static bool IsGestMgrPickup = false;
	/// <summary>
	/// Starts a drag. Returns false if a drag is already active, the recipe book is showing, the
	/// ray hits nothing, the hit collider is not exactly some guest's m_Movement object, or that
	/// guest is not in Stop or is a manager.
	/// </summary>
	public static bool CheckPickUp()
    {
		// Stays true from a successful CheckPickUp until ReleasePickUp, so only one guest can be
		// dragged at a time.
		if (IsGestMgrPickup)
		{
			return false;
		}

        if (UiMain.Get_IsShowing(eUI.RecipeBook_New))
            return false;

		Ray ray = Global.GetMainCamera().ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			foreach (Guest Row in m_List)
			{
				if (Row.m_Movement.gameObject == hit.collider.gameObject)
				{
					if (Row.GetState() != Guest.eState.Stop)		continue;
					if (Row.GetIsManager() == true)		continue;

                    IsGestMgrPickup = true;

					Row.SetState(Guest.eState.PickUp);
					// Camera scrolling stays off for the whole drag and is turned back on only in
					// ReleasePickUp.
					Global.Set_EnableCamScroll(false);
					return true;
				}
			}
		}
        return false;
    }
    //------------------------------------------------------------------




	//------------------------------------------------------------------
    public static bool ReleasePickUp()
    {
		// Returns false only when no drag is active. Otherwise it returns true and clears the
		// flag, even when no guest is found in PickUp.
		if (IsGestMgrPickup == true)
		{
			IsGestMgrPickup = false;
			
			foreach (Guest Row in m_List)
			{
                if (Row.GetState() == Guest.eState.PickUp)
                {
					Row.Show(false);
					
					Ray ray = Global.GetMainCamera().ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    // Stays the zero vector when the ray misses, and
                    // TileMgr.CenterPosToIndex_Quality decides what that maps to.
                    Vector3 Worldpos = new Vector3();
					if (Physics.Raycast(ray, out hit))
					{
						Worldpos = hit.point;
					}

					Point pickup_Hit_Up_PointTileIndex = new Point();
					// The guest goes to the tile under the cursor if that tile is valid and empty;
					// otherwise it gets a random tile for its role. GetRandomEmptyTileIndex's
					// result is not checked, so a failed draw places the guest at (0,0).
					if (TileMgr.CenterPosToIndex_Quality(ref Worldpos, out pickup_Hit_Up_PointTileIndex))
					{
                        if(TileMgr.IsEmptyOnTheTile(pickup_Hit_Up_PointTileIndex))
                        {
							Row.SetIndex(pickup_Hit_Up_PointTileIndex);
                        }
                        else
                        {
                            Point getPos;
                            GetRandomEmptyTileIndex(Row.m_IsManager, out getPos);
                            Row.SetIndex(getPos);
                        }
					}
                    else
                    {
                        Point getPos;
                        GetRandomEmptyTileIndex(Row.m_IsManager, out getPos);
                        Row.SetIndex(getPos);
                    }

					Row.SetState(Guest.eState.Walk);               
					// Shows the guest whatever the value of m_IsShow.
					Row.Show(true);

					Global.Set_EnableCamScroll(true);
					return true;
                }
            }
			return true;
        }
		return false;
	}
    //------------------------------------------------------------------





	//------------------------------------------------------------------
	public static bool UpdatePickUp()
    {
		// Only the first guest in PickUp is moved. The return value mirrors the drag flag, so
		// callers can tell whether a drag is still active.
		if (IsGestMgrPickup == true)
		{
			foreach (Guest Row in m_List)
			{
			    if (Row.GetState() == Guest.eState.PickUp)
				{
					// Passing minus the camera's z as the depth gives the point on the z = 0 plane
					// when the camera sits at negative z and faces +z; for example, camera z -10
					// gives depth 10. The world point is written into localPosition.
					Row.m_Movement.gameObject.transform.localPosition = Global.GetMainCamera().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Global.GetMainCamera().transform.transform.position.z));
					return IsGestMgrPickup;
                }
            }
		}
        return IsGestMgrPickup;
    }
    //------------------------------------------------------------------

    //퀘스트가 바뀔때 NPC의 상태를 바꿔준다.
    public static void ChangeQuest(int _id, QuestData.HaveQuestState _HaveQuestState)
    {
        // Maps a quest character ID to its special NPC, makes it showable, turns the quest state
        // into an icon and forwards the state to QuestMgr under a fixed slot index. Unknown IDs,
        // including 10000000, return at default without CheckShow. A known ID whose field is null
        // skips its block but still reaches CheckShow.
        switch (_id)
        {
        //사지
        case 20000009:
            {
                if(m_SageGuest != null)
                {
                    m_SageGuest.m_NotShow = false;
                    m_SageGuest.Show(true);

                    // StandBy becomes Quest_Have and Progress becomes Quest_Ing; End and None both
                    // clear the icon. Any other value leaves the icon unchanged.
                    switch (_HaveQuestState)
                    {
                    case QuestData.HaveQuestState.HaveQuest_StandBy_State:
                        m_SageGuest.SetQuestState(Guest_Icon.QuestState.Quest_Have);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_Progress_State:
                        m_SageGuest.SetQuestState(Guest_Icon.QuestState.Quest_Ing);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_End_State:
                        m_SageGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_None:
                        m_SageGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;
                    }

                    // Each character forwards under its own index: 0 for Chamo, 1 for Darje, 2 for
                    // Sage, 3 for Thyme, 4 for Mate.
                    QuestMgr.ChangeQuestState(2/*사지*/, _HaveQuestState);
                }
            }
            break;

        //타임
        case 20000005:
            {
                if(m_ThymeGuest != null)
                {
                    m_ThymeGuest.m_NotShow = false;
                    m_ThymeGuest.Show(true);

                    switch (_HaveQuestState)
                    {
                    case QuestData.HaveQuestState.HaveQuest_StandBy_State:
                        m_ThymeGuest.SetQuestState(Guest_Icon.QuestState.Quest_Have);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_Progress_State:
                        m_ThymeGuest.SetQuestState(Guest_Icon.QuestState.Quest_Ing);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_End_State:
                        m_ThymeGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_None:
                        m_ThymeGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;
                    }

                    QuestMgr.ChangeQuestState(3/*타임*/, _HaveQuestState);
                }
            }
            break;

        //차모
        case 20000006:
            {
                if (m_ChamoGuest != null)
                {
                    m_ChamoGuest.m_NotShow = false;
                    m_ChamoGuest.Show(true);

                    switch (_HaveQuestState)
                    {
                    case QuestData.HaveQuestState.HaveQuest_StandBy_State:
                        m_ChamoGuest.SetQuestState(Guest_Icon.QuestState.Quest_Have);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_Progress_State:
                        m_ChamoGuest.SetQuestState(Guest_Icon.QuestState.Quest_Ing);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_End_State:
                        m_ChamoGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_None:
                        m_ChamoGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;
                    }

                    QuestMgr.ChangeQuestState(0/*차모*/, _HaveQuestState);
                }
            }
            break;


         //도우도르
         case 20000010:
            {
                // Unlike the other characters, this one updates only its icon and never calls
                // QuestMgr.ChangeQuestState.
                if (m_AlwaysQuestGuest != null)
                {
                    m_AlwaysQuestGuest.m_NotShow = false;
                    m_AlwaysQuestGuest.Show(true);

                    switch (_HaveQuestState)
                    {
                    case QuestData.HaveQuestState.HaveQuest_StandBy_State:
                        m_AlwaysQuestGuest.SetQuestState(Guest_Icon.QuestState.Quest_Have);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_Progress_State:
                        m_AlwaysQuestGuest.SetQuestState(Guest_Icon.QuestState.Quest_Ing);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_End_State:
                        m_AlwaysQuestGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_None:
                        m_AlwaysQuestGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;
                    }
                }
            }
            break;

            //다르제
            case 20000008:
            {
                if (m_DarjeGuest != null)
                {
                    m_DarjeGuest.m_NotShow = false;
                    m_DarjeGuest.Show(true);

                    switch (_HaveQuestState)
                    {
                    case QuestData.HaveQuestState.HaveQuest_StandBy_State:
                        m_DarjeGuest.SetQuestState(Guest_Icon.QuestState.Quest_Have);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_Progress_State:
                        m_DarjeGuest.SetQuestState(Guest_Icon.QuestState.Quest_Ing);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_End_State:
                        m_DarjeGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_None:
                        m_DarjeGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;
                    }

                    QuestMgr.ChangeQuestState(1/*다르제*/, _HaveQuestState);
                }
            }
            break;

        //메이트
        case 20000004:
            {
                if (m_MateGuest != null)
                {
                    m_MateGuest.m_NotShow = false;
                    m_MateGuest.Show(true);

                    switch (_HaveQuestState)
                    {
                    case QuestData.HaveQuestState.HaveQuest_StandBy_State:
                        m_MateGuest.SetQuestState(Guest_Icon.QuestState.Quest_Have);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_Progress_State:
                        m_MateGuest.SetQuestState(Guest_Icon.QuestState.Quest_Ing);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_End_State:
                        m_MateGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;

                    case QuestData.HaveQuestState.HaveQuest_None:
                        m_MateGuest.SetQuestState(Guest_Icon.QuestState.Quest_None);
                        break;
                    }

                    QuestMgr.ChangeQuestState(4/*메이트*/, _HaveQuestState);
                }
            }
            break;

        default:
            return;
        }

        // Runs after the Show(true) above, so every guest's visibility, this NPC's included, ends
        // up following m_IsShow.
        CheckShow();
    }

    //NPC가 없으면 찾아서 있으면 퀘스트를 가진 NPC로 넘어가게함.
    public static void AddHaveQuest(int _id, QuestData.HaveQuestState _HaveQuestState)
    {
        // Looks the character up by m_ID. If it is missing, it is placed on a random manager tile,
        // which needs ProcessEmptyTile to have filled the cache; an empty cache puts it at (0,0).
        Guest m_Guest = null;
        m_Guest = FindChar(_id);
        if (m_Guest == null)
        {
            Point getPos;
            GetRandomEmptyTileIndex(true, out getPos);
            AddMyNpc(_id, getPos);
        }

        ChangeQuest(_id, _HaveQuestState);
    }

    public static void BuyCash()
    {
        // Only the first guest with ID 10000000 is affected, and its manager flag is not checked.
        foreach (Guest Row in m_List)
        {
            if (Row.m_ID == 10000000)
            {
                Row.BuyCash();
                break;
            }
        }
    }

    public static void TutorialAddMyNpc(Point _pt)
    {
        // Differs from the Sage case in AddMyNpc: it starts in TutorialStop instead of Walk, is
        // shown, and has m_NotShow set to true. ChangeQuest later resets m_NotShow to false.
        m_SageGuest = new Guest_Special();
        m_SageGuest.Create(20000009, true);
        m_SageGuest.SetMyManagerNpc(true);
        m_SageGuest.SetIndex(_pt);
        m_SageGuest.SetState(Guest.eState.TutorialStop);
        m_SageGuest.Show(true);
        m_SageGuest.m_NotShow = true;
        m_List.Add(m_SageGuest);
    }

    //서버에서 보내온 NPC추가 
    public static void AddMyNpc(int _id, Point _pt)
    {
        // Each known ID gets a fresh manager Guest_Special placed at _pt and walking, and the
        // matching named field now points to it. A guest the field held before stays in m_List.
        // Most start hidden with m_NotShow false. The Cylon case leaves m_NotShow untouched, and
        // the 20000010 case leaves it untouched and is shown at once. Unknown IDs add nothing.
        switch (_id)
        {
            //사지
        case 20000009:
            {
                m_SageGuest = new Guest_Special();
                m_SageGuest.Create(_id, true);
                m_SageGuest.SetMyManagerNpc(true);
                m_SageGuest.SetIndex(_pt);
                m_SageGuest.SetState(Guest.eState.Walk);
                m_SageGuest.Show(false);
                m_SageGuest.m_NotShow = false;
                m_List.Add(m_SageGuest);
            }
            break;
        //타임
        case 20000005:
            {
                m_ThymeGuest = new Guest_Special();
                m_ThymeGuest.Create(_id, true);
                m_ThymeGuest.SetMyManagerNpc(true);
                m_ThymeGuest.SetIndex(_pt);
                m_ThymeGuest.SetState(Guest.eState.Walk);
                m_ThymeGuest.Show(false);
                m_ThymeGuest.m_NotShow = false;
                m_List.Add(m_ThymeGuest);
            }
            break;

            //차모
        case 20000006:
            {
                m_ChamoGuest = new Guest_Special();
                m_ChamoGuest.Create(_id, true);
                m_ChamoGuest.SetMyManagerNpc(true);
                m_ChamoGuest.SetIndex(_pt);
                m_ChamoGuest.SetState(Guest.eState.Walk);
                m_ChamoGuest.Show(false);
                m_ChamoGuest.m_NotShow = false;
                m_List.Add(m_ChamoGuest);
            }
            break;


            //다르제
        case 20000008:
            {
                m_DarjeGuest = new Guest_Special();
                m_DarjeGuest.Create(_id, true);
                m_DarjeGuest.SetMyManagerNpc(true);
                m_DarjeGuest.SetIndex(_pt);
                m_DarjeGuest.SetState(Guest.eState.Walk);
                m_DarjeGuest.Show(false);
                m_DarjeGuest.m_NotShow = false;
                m_List.Add(m_DarjeGuest);
            }
            break;

        //메이트
        case 20000004:
            {
                m_MateGuest = new Guest_Special();
                m_MateGuest.Create(_id, true);
                m_MateGuest.SetMyManagerNpc(true);
                m_MateGuest.SetIndex(_pt);
                m_MateGuest.SetState(Guest.eState.Walk);
                m_MateGuest.Show(false);
                m_MateGuest.m_NotShow = false;
                m_List.Add(m_MateGuest);
            }
            break;

        //Cylon
        case 10000000:
            {
                m_CylonGuest = new Guest_Special();
                m_CylonGuest.Create(_id, true);
                m_CylonGuest.SetMyManagerNpc(true);
                m_CylonGuest.SetIndex(_pt);
                m_CylonGuest.SetState(Guest.eState.Walk);
                m_CylonGuest.Show(false);
                m_List.Add(m_CylonGuest);
            }
            break;

        //도우도르
        case 20000010:
            {
                m_AlwaysQuestGuest = new Guest_Special();
                m_AlwaysQuestGuest.Create(_id, true);
                m_AlwaysQuestGuest.SetMyManagerNpc(true);
                m_AlwaysQuestGuest.SetIndex(_pt);
                m_AlwaysQuestGuest.SetState(Guest.eState.Walk);
                m_AlwaysQuestGuest.Show(true);
                m_List.Add(m_AlwaysQuestGuest);
            }
            break;
        }
    }

    //서버에서 보내온 NPC추가 친구
    public static void AddFriendNpc(int _id, Point _pt)
    {
        // Covers the same IDs as AddMyNpc, but every guest is created as a non-manager and hidden
        // by the shared tail below. The default branch returns before that tail, so m_Guest is
        // never null there.
        Guest m_Guest = null;
        switch (_id)
        {
            //사지
        case 20000009:
            {
                m_Guest = new Guest_Special();
                m_SageGuest = (Guest_Special)m_Guest;
            }
            break;
        //타임
        case 20000005:
            {
                m_Guest = new Guest_Special();
                m_ThymeGuest = (Guest_Special)m_Guest;
            }
            break;

            //차모
        case 20000006:
            {
                m_Guest = new Guest_Special();
                m_ChamoGuest = (Guest_Special)m_Guest;
            }
            break;

            //다르제
        case 20000008:
            {
                m_Guest = new Guest_Special();
                m_DarjeGuest = (Guest_Special)m_Guest;
            }
            break;


            //도우도르
        case 20000010:
            {
                m_Guest = new Guest_Special();
                m_AlwaysQuestGuest = (Guest_Special)m_Guest;
            }
            break;

        //메이트
        case 20000004:
            {
                m_Guest = new Guest_Special();
                m_MateGuest = (Guest_Special)m_Guest;
            }
            break;

            //Cylon
        case 10000000:
            {
                m_Guest = new Guest_Special();
                m_CylonGuest = (Guest_Special)m_Guest;
            }
            break;

        default: return;
        }

        m_Guest.Create(_id, true);
        m_Guest.SetMyManagerNpc(false);
        m_Guest.SetIndex(_pt);
        m_Guest.SetState(Guest.eState.Walk);
        m_Guest.Show(false);
        m_List.Add(m_Guest);
    }

    /// <summary>
    /// Ordinary guests are created with ID 0, which is the ID GetCurrentGuestCount counts.
    /// </summary>
    public static void AddGuest(Point _pt)
    {
        Guest pGuest = null;
        pGuest = new Guest();
        pGuest.Create(0, false);
        pGuest.SetMyManagerNpc(false);
        pGuest.SetIndex( _pt);
        pGuest.SetState(Guest.eState.Walk);
        pGuest.Show(false);
        m_List.Add(pGuest);
    }

    /// <summary>
    /// Chefs always get a waypoint tile, from the non-manager branch. Neither SetMyManagerNpc nor
    /// Show is called here, so both keep whatever Create leaves.
    /// </summary>
    public static void Add_Chef(byte _id)
    {
        Guest pGuest = null;
        pGuest = new Guest_Chef();
        pGuest.Create(_id, false);
        Point getPos;
        GetRandomEmptyTileIndex(false, out getPos);
        pGuest.SetIndex(getPos);
        pGuest.SetState(Guest.eState.Walk);
        m_List.Add(pGuest);
    }

    /// <summary>
    /// Takes the first guest in list order that is stopped and not a manager, not a random one.
    /// </summary>
    public static void DeleteRandom()
    {
        foreach (Guest Row in m_List)
        {
            if (Row.GetState() != Guest.eState.Stop)
                continue;

            if (Row.GetIsManager() == true)
                continue;

            Delete(Row);
            // The break is required: Delete removes from m_List, and moving to the next item of
            // the foreach afterwards would throw InvalidOperationException.
            break;

        }
    }
    /// <summary>
    /// Null is ignored. Release runs before the guest is removed from the list.
    /// </summary>
    public static void Delete(Guest _Guest)
    {
        if (_Guest != null)
        {
            _Guest.Release();
            m_List.Remove(_Guest);
        }
    }

	/// <summary>
	/// Scans a square window of nLimited by nLimited tiles starting at push on both axes. Example:
	/// centre 10 and limit 5 give push 8, so tiles 8 to 12 on each axis are checked, 25 in all.
	/// With limit 4, push is still 8 and the range is 8 to 11, one tile off centre toward higher
	/// indices.
	/// </summary>
	public static void ProcessEmptyTile()
	{
		m_ManagerEmptyTileIndexList.Clear();
		int nCenter =  CDefine.CenterTileIndex();	         // 중양 타일 번호
        int nLimited = Global.Get_Limit_Tile_Count();		 // 적용 타일 개수
        int push     = nCenter - (nLimited / 2);

        for(int j = push, jMax = push + nLimited; j < jMax; ++j)
		{
            for(int i = push, iMax = push + nLimited; i < iMax; ++i)
			{
				Point iTileIndex = new Point();
				iTileIndex.x = j;
				iTileIndex.y = i;
				if (TileMgr.IsEmptyOnTheTile(iTileIndex))
					m_ManagerEmptyTileIndexList.Add(iTileIndex);
			}
		}
	}

    /// <summary>
    /// Managers draw uniformly from the cached list, since Random.Range with ints excludes the
    /// upper bound; other guests get a waypoint. Returns false and leaves (0,0) when the source is
    /// empty. A chosen tile is not removed, so repeated calls can return the same tile.
    /// </summary>
    public static bool GetRandomEmptyTileIndex(bool IsManager, out Point _Outpt)
    {
        _Outpt = new Point(0, 0);

        if (IsManager)
        {
            if (m_ManagerEmptyTileIndexList.Count <= 0)
                return false;
            int nCount = m_ManagerEmptyTileIndexList.Count;
            int rn = Random.Range(0, nCount);

            _Outpt.x = m_ManagerEmptyTileIndexList[rn].x;
            _Outpt.y = m_ManagerEmptyTileIndexList[rn].y;
        }
        else
        {
            if (WayPtMgr.IsEmpty())
                return false;

            _Outpt = WayPtMgr.GetRandomPt();
        }

        return true;
    }

    public static void Move_All(bool _Is)
    {
        foreach (Guest Row in m_List)
        {
            Row.Move(_Is);
        }
    }

    public static void GetOutOnTheField()
    {
        // Moves every guest to (-1,-1,-1) and forces its UI position to follow.
        Vector3 m_VecPos = Vector3.one * -1;

        foreach (Guest Row in m_List)
        {
            Row.SetPos(m_VecPos);
            Row.Refresh_UIPos_Force();
        }
    }

    public static void Refresh_AllPos()
    {
        // Every guest gets a fresh random tile for its role and starts walking, and tiles may
        // repeat.
        foreach (Guest Row in m_List)
        {
            Point getPos;
            GetRandomEmptyTileIndex(Row.m_IsManager, out getPos);
            Row.SetIndex(getPos);
            Row.SetState(Guest.eState.Walk);
        }
    }

    public static void Add_ByAllTable()
    {
    }

    //_Count만큼 손님 만들기
    public static void Add_ByCount(int _Count)
    {
        // Does nothing unless TutorialMgr allows guest creation, and does nothing when _Count is
        // zero or less.
        if (!TutorialMgr.IsMakeGuest())
            return;

        // Rebuilds the manager tile cache; the guests made here use waypoints, not that cache.
        ProcessEmptyTile();
        for (int i = 0; i < _Count; ++i)
        {
            Point getPos;
            GetRandomEmptyTileIndex(false, out getPos);
            AddGuest(getPos);
        }
    }

    /// <summary>
    /// Does nothing until m_IsShow is true. Since this uses foreach, Guest.Update must not add to
    /// or remove from m_List.
    /// </summary>
    public static void Update()
    {
        if (m_List.Count == 0)            
            return;
		
		if(m_IsShow == false)
			return;

        foreach (Guest Row in m_List)
        {
            Row.Update();
        }
    }

    /// <summary>
    /// Returns the first match. All ordinary guests share ID 0, so looking up 0 returns the
    /// earliest of them.
    /// </summary>
    public static Guest FindChar(int _id)
    {
        foreach (Guest Row in m_List)
        {
            if (Row.m_ID == _id) 
                return Row;
        }

        return null;
    }

    /// <summary>
    /// Invites the first guest that reports itself invitable and removes it from HGMgr and EGMgr.
    /// Returns null if no guest qualifies.
    /// </summary>
    public static Guest Invite(GameObject _pChaireObj)
    {
        foreach (Guest Row in m_List)
        {
            if (Row.IsInviteAble())
            {
                Row.Invite(_pChaireObj);
                HGMgr.Remove(Row);
                EGMgr.Remove(Row);
                return Row;
            }
        }

        return null;
    }

    public static void Move_Caught_Guest(Vector3 _v)
    {
        // Flattens the height to 0 before writing it into the picked guest's localPosition.
        _v.y = 0;
        Vector3 v = new Vector3();

        v = _v;

        m_PickedGuest.m_GO.transform.localPosition = v;
    }

    /// <summary>
    /// Releases and removes every guest, but the named special fields keep their references.
    /// </summary>
    public static void RemoveAll()
    {
        foreach (Guest Row in m_List)
            Row.Release();

        m_List.Clear();
    }

    /// <summary>
    /// Only the first manager in list order is recreated.
    /// </summary>
    public static void ReCreateManager(int level, bool IsUpgrade)
    {
        foreach (Guest Row in m_List)
        {
            if (Row.GetIsManager() == false)
                continue;

            Row.ReCreate(level, IsUpgrade);

            break;
        }
    }

    public static Vector3 GetManagerPos(int code)
    {
        foreach (Guest Row in m_List)
        {
            if (Row.GetIsManager() == false)
                continue;

            // Matches IDs 10000000 to 10000009; 10000010 falls outside. Returns the zero vector
            // when no manager matches.
            if (Row.m_ID >= 10000000 && Row.m_ID < 10000000 +10)
                return Row.m_GO.transform.position;
        }

        return new Vector3(0, 0, 0);
    }

    public static int GetCurrentGuestCount()
    {
        // Counts only ID 0 guests, the ones made by AddGuest.
        int nGuestCnt = 0;
        foreach (Guest Row in m_List)
        {
            if(Row.m_ID == 0)
                nGuestCnt += 1;
        }

        
        if (Util.IsLoging)    Util.Log( "Call GetCurrentGuestCount : " + nGuestCnt );        
        
        return nGuestCnt;
    }

    public static int GetCount()
    {
        // Counts every entry, including special NPCs and chefs.
        return m_List.Count;
    }

    /// <summary>
    /// Counts everything that is not a named special NPC, managers and chefs included. The byte
    /// counter wraps in the default unchecked context, so 256 entries give 0.
    /// </summary>
    public static byte GetCountOfNormal()
    {
        byte cnt = 0;

        foreach( Guest row in m_List)
        {
            Guest Npc = IsSpecialGuest( row.m_GO);
            if( Npc != null)
                continue;

            ++cnt;
        }

        return cnt;
    }

    public static void Show_All_Chef_Icon(bool _Is)
    {
        // Icons are forced hidden when the balloon display setting is 0 or the user has turned
        // balloons off.
        if (Global.Is_Show_BalloonUI == 0 || Global.Get_BalloonUI_Dp_by_User() == false)
            _Is = false;

        foreach (Guest Row in m_List)
        {
            if (Row.m_IsChef == false)
                continue;

            // The cast relies on m_IsChef being true only for Guest_Chef instances; any other
            // guest with the flag set would throw InvalidCastException.
            Guest_Chef m_GuestChef = (Guest_Chef)Row;
            m_GuestChef.Show_Icon_Gotcha(_Is);
        }
    }
}
