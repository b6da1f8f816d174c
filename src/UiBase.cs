/*
 * Base behaviour for UI panels. Initialize records the panel's identity and looks up the GameMain
 * component by object name. Show and Hide change visibility by moving the object onto a rendering
 * or non-rendering layer rather than deactivating it. The visit routine turns a page-relative
 * friend slot into a user key, sets the house type, swaps control, shows loading and zooms the
 * camera, and the zoom callback then enters the Visit_to_Friend state. Each constructed instance
 * overwrites the static inst, so it refers to the last one created.
 */
using UnityEngine;

public class UiBase : MonoBehaviour 
{

	protected enum ePlayDir
	{
		Forward,
		Reverse,
	};

    public bool IsShowing;
    public static UiBase inst;
    protected GameMain m_GameMain;
    protected GameObject m_pGO;
    public eUI m_Identity = eUI.Max;

    public UiBase()               //Constructor
    {
        inst = this;
    }

    public virtual void Initialize(eUI _UiType)
    {
        m_Identity = _UiType;
        m_pGO = gameObject;

        // The lookup runs only while m_GameMain is unset; if no object named GameMain exists it
        // stays null.
        if (m_GameMain == null)
        {
          GameObject go = GameObject.Find("GameMain");
          if ( go != null)
            m_GameMain = go.GetComponent<GameMain>();
        }
    }   

    public virtual void Release()
    {
    }

    public virtual void Refresh()
    {

    }

    public virtual void Process(float _deltaTime)
    {
    }

    public virtual void Show()
    {
        Just_Show(true);
    }

    public virtual void Hide()
    {
        Just_Show(false);
    }

    public virtual void Just_Show(bool _IsShow)
    {
        IsShowing = _IsShow;

        if (_IsShow)
        {
            // Only the root object's layer is checked; the layer call is skipped when it already
            // equals 8.
            if (gameObject.layer != 8)
                ObjLoader.SetLayer_UI(gameObject);

        }
        else
        {
            // The same check against layer 9 avoids re-applying the hidden layer.
            if (gameObject.layer != 9)
                ObjLoader.SetLayer_Not_Render(gameObject);
        }
    }

    public void VisitToFriend_bySequence(int _idx)
    {
        ///목표 : 중간에 유저가 비는 자리 없이 앞으로 당겨지며, 사용자의 마지막 배치를 벌어져서, 방문순서대로 방문처리하는 명령어를 제조하는 것이 목표

        if (Global.Get_DistanceType() == eDistanceType.Long)
            return;

        int iTotalFriendCount = Global.Get_FriendCount();

        if (iTotalFriendCount == 0)
            return;

        // Friend pages hold five entries, so page 2, slot 3 gives index 2*5+3 = 13.
        int iArrayIndex = Global.m_FriendList_Page_Current * 5 + _idx;

        // Bounds are checked against the extended list's Count, not the total from
        // Get_FriendCount, which is only used in the log.
        if(iArrayIndex >= Global.m_FriendList_Ex.Count)
        {
            Util.LogError("Error VisitToFriend_byIndex : " + _idx + ", CurrentIndex :" + iArrayIndex + ", FriendTotalCount : " + iTotalFriendCount);
            return;
        }

        CFriendList pFriend = Global.m_FriendList_Ex[iArrayIndex];

        VisitToFriend_byUKey(pFriend.m_UKey);
    }

    public void VisitToFriend_byUKey(int _MoveUserKey)
    {
        UiMain.Clear_PopUp_Alarm();
        BonusBoxMgr.Release();
        EGMgr.Release();
        HGMgr.Release();

        Util.Log("@------@------@------@ VisitToFriend  UKey = " + _MoveUserKey);

        if (!Global.__IsOnlineMode)
        {
            MsgBox.Popup("Visit to friend UKey : " + _MoveUserKey);
            return;
        }

        Util.Log("_MoveUserKey:"+_MoveUserKey);
        Util.Log("Global.m_MyUserIndex.m_UKey:"+Global.m_MyUserIndex.m_UKey);

        // Keys 1 and 2 are tested before the player's own key, so they always map to the tutorial
        // and model houses.
        if (_MoveUserKey == 1)
        {
            Util.Log("a");
            Global.m_HouseType = eHouseType.Social_Tutorial_Model;
        }
        else if (_MoveUserKey == 2)
        {
            Util.Log("b");
            Global.m_HouseType = eHouseType.Model;
        }
        else if (Global.m_MyUserIndex.m_UKey == _MoveUserKey)
        {
            Util.Log("c");
            Global.m_HouseType = eHouseType.My;
        }
        else
        {
            Util.Log("d");
            Global.m_HouseType = eHouseType.Other;
            // Only a visit to another player sends this packet carrying the friend's key.
            PK_CM_MOVE_FRIEND_GLOVE pk = new PK_CM_MOVE_FRIEND_GLOVE();		//Friend_ScoreRank용
            pk.iFriend_UserKey = _MoveUserKey;
            pk.Send();
        }
        // The visited key and house type are stored before ChangeControl, which receives the type.
        Global.Set_VisitedUserKey(_MoveUserKey);

        Global.Refresh_MepaCount_ByFriend(_MoveUserKey);

        UiMain.Hide_FriendList();
        UiMain.Show_Loading(true, false);

        m_GameMain.ChangeControl(Global.m_HouseType);

        m_GameMain.Cancel_Load_Coop_State();		//로딩초기 상태에서 코옵 결정 후 바로 방문하는경우/* 이경우상태가 변경되면서 중단됨. coop 체크는 낙하체크랑 동일하게 죽어도 넘어가게*/

        //건물 착지후 Stone배치 : 현재 상태 고려해 줄필요 X.       
        if (!Global.Get_IsMyHouse())
        {
            BuildingMgr.Reserve_for_Push();
        }

        //자동줌으로 화면 변화 없이, 기본상태를 유지해서 방문.
        Global.Get_RpCam().Zoom_byRate(1f, OnZoomOut_Finish);
    }

    /// <summary>
    /// Runs as the completion callback of the zoom, so the state change waits until the camera has
    /// finished.
    /// </summary>
    void OnZoomOut_Finish()
    {
        UiMain.HideAll();
        UiMain.Show_Loading(true, false, true);

        GameStateMgr.SetState(eGameState.Visit_to_Friend);
    }

    protected void Play_Ani(
        Animation _pAni, 
        ePlayDir _Playdir)
    {
        // Maps the local direction enum onto the tween library's direction; anything but Reverse
        // plays forward.
        AnimationOrTween.Direction PlayDir = AnimationOrTween.Direction.Forward;

        if (_Playdir == ePlayDir.Reverse)
            PlayDir = AnimationOrTween.Direction.Reverse;

        ActiveAnimation.Play(_pAni, string.Empty, PlayDir,
        AnimationOrTween.EnableCondition.DoNothing,
        AnimationOrTween.DisableCondition.DoNotDisable);  

    }//key하나 가지고는 두방향 모두 처리 어려움. 여행갔다오는 느낌으로..


    public void Initialize_text(GameObject pParent, string strChild, int _stringNum)
    {
        Util.Initialize_text(pParent, strChild, _stringNum);
    }
}
