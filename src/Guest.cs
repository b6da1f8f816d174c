/*
 * Represents one guest on the tile map. It creates its character model, plays animations through a
 * small state enum and walks between random empty tiles through its GuestMove component. Each
 * frame Update advances walking, picks a new tile when movement reports 1, and recomputes the
 * screen position used for balloon UI. EG borrows a guest through m_IsWorking and
 * m_NeedUpdateUIPos, plays hello and later hands it back through SetState_Walking.
 */
using UnityEngine;

public class Guest
{
    public enum eState
    {
        Walk,
        PickUp,
        Eat,
        Hello,
		TutorialStop,
		Stop = Walk,	// GuestMgr's name for a free, walking guest
		Wait = Walk,	// Guest_Chef's name for the same state
    }

    public int m_ID;
    public int m_Sort;
    /// <summary>
    /// Used as the prefab name. Create sets it to this base value plus the sort.
    /// </summary>
    public int m_UID = 20000012;  // DB에 있는Value아님.

    public Point m_Index;

    public bool m_IsPopUpBalloon;
    public GameObject m_GO;
    public GameObject m_GO_Effect;
    public GuestMove m_Movement;
    public GameObject m_GO_CeylonCash;
    public bool m_IsManager;
    public bool m_MyManagerNpc;
    public bool m_NotShow;
    public bool m_IsChef;
    public bool m_NeedUpdateUIPos;  // Event 손님 판넬 - 손님 위치 업데이트 on/off
    public bool m_IsWorking;        // 현재 EG (이벤트손님) - 손님이 한놈이 여러 이벤트를 맡지않도록 하려면 필요한 플래그

    protected Animation m_pAni = null;

    public eState m_State = eState.Walk;

    private Vector3 m_vOriginPos = new Vector3();
    /// <summary>
    /// Balloon position in UI space. EG overwrites its z with its own depth before placing objects
    /// there.
    /// </summary>
    public Vector3 m_vUIPos = new Vector3();
    public Vector3 m_vUIPos_Photo = new Vector3();

    public Guest()
    {
        m_Index = new Point(0, 0);
    }

    public virtual void SetMyManagerNpc(bool _MyManagerNpc)
    {
        m_MyManagerNpc = _MyManagerNpc;
    }

    public virtual bool GetMyManagerNpc()
    {
        return m_MyManagerNpc;
    }

    public virtual void BuyCash()
    {
    }

    public virtual void Upgrade(int ID)
    {
    }

    public virtual void Create(int _id, bool IsUpgrade)
    {
        m_ID = _id;
        // Integer Random.Range excludes 4, so the sort is 0..3 and the prefab is one of four ids.
        m_Sort = UnityEngine.Random.Range(0, 4);  // Max = 4
        m_UID = 20000012 + m_Sort;

        m_GO = ObjLoader.Create("3D_data/Prefab/_Cha/", m_UID.ToString(), GuestMgr.m_ParentTransform);
        // Animation is read from the model's first child.
        m_pAni = m_GO.transform.GetChild(0).animation;
        m_Movement = m_GO.GetComponent<GuestMove>();
        m_Movement.Initialize(this);
        SetIsManager(false);
    }

    public virtual void Release()
    {
        if (m_GO != null)
            ObjLoader.Destroy(m_GO);

        if (m_GO_Effect != null)
            ObjLoader.Destroy(m_GO_Effect);
    }

    public void SetIsManager(bool IsManger)
    {
        m_IsManager = IsManger;
    }

    public bool GetIsManager()
    {
        return m_IsManager;
    }

    public virtual void CheckGuideUpdate()
    {
    }

    public void Move(bool _Is)
    {
        if (_Is)
            m_Movement.StartMove();
        else
            m_Movement.StopMove();
    }

    public eState GetState()
    {
        return m_State;
    }

    /// <summary>
    /// Movement is stopped first. Only Walk calls InitWalk on the movement. Without an animation
    /// component the state is still stored, and TutorialStop plays nothing.
    /// </summary>
    public void SetState(eState _state)
    {
        Move(false);

        if (m_pAni != null)
        {
            switch (_state)
            {
                case eState.Eat:
                    m_pAni.Play("eat");
                    break;
                case eState.Walk:
                    {
                        m_pAni.Play("walk");
                        m_Movement.InitWalk();
                    }
                    break;
                case eState.PickUp:
                    m_pAni.Play("walk");
                    break;
                case eState.Hello:
                    m_pAni.Play("hello");
                    break;
            }
        }

        m_State = _state;
    }

    public virtual bool IsInviteAble()
    {
        if (m_State == eState.Eat)
            return false;

        if (m_IsManager == true)
            return false;

        return true;
    }

    /// <summary>
    /// Parents the model to the table at its origin and switches to Eat, which IsInviteAble then
    /// rejects.
    /// </summary>
    public void Invite(GameObject _pGO_Table)
    {
        m_GO.transform.parent = _pGO_Table.transform;
        m_GO.transform.localPosition = Vector3.zero;
        m_GO.transform.localRotation = Quaternion.identity;

        SetState(eState.Eat);
    }

    /// <summary>
    /// Leaves any table, takes a random empty tile, walks again and replays the appear effect.
    /// </summary>
    public void GetOut()
    {
        m_GO.transform.parent = null;

        // Tile의 랜덤으로 위치잡아주기.
        Point _NewPt = new Point(0, 0);
        Point _Tile;
        GuestMgr.GetRandomEmptyTileIndex(m_IsManager, out _Tile);
        _NewPt.x = _Tile.x;
        _NewPt.y = _Tile.y;

        SetIndex(_NewPt);

        SetState(eState.Walk);
        Refresh_Effect();
    }

    public void SetState_Hello()
    {
        SetState(eState.Hello);
    }

    public void SetState_Walking()
    {
        GetOut();
    }

    public void Refresh_Effect()
    {
        if (m_GO_Effect != null)
            ObjLoader.Destroy(m_GO_Effect);

        m_GO_Effect = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_appear", m_GO.transform);
    }

    public void SetIndex(Point _pt)
    {
        m_Index = _pt;

        Vector3 _Pos;
        TileMgr.IndexToCenterPos_Quality(ref _pt, out _Pos);

        m_GO.transform.localPosition = _Pos;
    }

    public void SetPos(Vector3 _v)
    {
        m_GO.transform.localPosition = _v;
    }


    /// <summary>
    /// Skipped unless an event has asked for this guest's position and the balloon UI display
    /// setting is not 0.
    /// </summary>
    public virtual void Refresh_UIPos()
    {
        if (m_NeedUpdateUIPos == false)
            return;

        if (Global.Is_Show_BalloonUI == 0)
            return;

        Refresh_UIPos_Force();

    }

    public virtual void Refresh_UIPos_Force()
    {
        // A point 0.4 above the model goes from main-camera viewport space into the UI camera, so
        // the balloon follows the guest on screen. The photo copy gets its own z.
        m_vOriginPos = m_GO.transform.position;
        m_vOriginPos.y += 0.4f;

        m_vUIPos = Global.GetUICamera().ViewportToWorldPoint(Global.GetMainCamera().WorldToViewportPoint(m_vOriginPos));
        m_vUIPos_Photo = m_vUIPos;

        m_vUIPos.z = Global.Get_BalloonUI_Parent_Z(false);
        m_vUIPos_Photo.z = Global.Get_BalloonUI_Parent_Z(true);
    }

    public virtual void Update()
    {
        if (m_GO == null)
            return;
        if (m_NotShow == true)
            return;

        if (m_State == eState.Walk)
        {
            if (WayPtMgr.IsEmpty())
            {
                // 백이나 타일이 완전히 구성되지 않았을때는 일단 안보이게 해준다.
                Show(false);
            }
            // A result of 1 from the movement sends the guest to a new random tile, as in GetOut
            // but without detaching it.
            if (m_Movement.Update() == 1)
            {
                Point _NewPt = new Point(0, 0);
                Point _Tile;

                GuestMgr.GetRandomEmptyTileIndex(m_IsManager, out _Tile);
                _NewPt.x = _Tile.x;
                _NewPt.y = _Tile.y;

                SetIndex(_NewPt);

                SetState(eState.Walk);
                Refresh_Effect();
            }
        }
        Refresh_UIPos();
    }

    /// <summary>
    /// Shown guests go to layer 12 and hidden ones to layer 2. Guests with m_NotShow are left
    /// untouched.
    /// </summary>
    public virtual void Show(bool _IsShow)
    {
        if (m_NotShow == true)
            return;

        m_Movement.Show(_IsShow);

        if (_IsShow)
            ObjLoader.SetLayer(m_GO, 12);
        else
            ObjLoader.SetLayer(m_GO, 2);
    }

    public virtual void Click()
    {
    }

    public virtual void Click_Trade()
    {
    }

    public virtual void ReCreate(int _level, bool IsUpgrade)
    {
    }
}
