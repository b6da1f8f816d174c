/*
 * Runs a chef NPC as a Guest that never accepts invites and wanders the grid through GuestMove.
 * Create loads the chef prefab and binds GuestMove. It also builds a balloon icon whose
 * UI_L_Gotcha component points back at this chef. Each Update advances movement while waiting,
 * relocates the chef to a random empty tile when GuestMove reports it is stuck, and keeps the icon
 * above the model. Clicking opens the Gotcha UI, and Release destroys the icon along with the base
 * resources.
 */
using UnityEngine;

public class Guest_Chef : Guest
{
    private GameObject m_GO_Balloon_Icon = null;
    private Transform m_Trans = null;
    private float m_fBackupZ;
    private bool m_Is_Show_Icon = false;
    private bool m_Is_Show_TradIcon = false;
    private UISprite m_Spr = null;

    //===================================================
    public override void Create(int _id, bool IsUpgrade)
    {
        m_ID = _id;
        m_UID = _id;

        m_IsChef = true;
        m_IsWorking = true;

        // The prefab is chosen by id, so id 3 loads "NPC_chef_3" from the character folder.
        string path = "NPC_chef_" + _id;                            //NPC 쉐프 프리팹을 가져온다. 
        m_GO = ObjLoader.Create("3D_data/Prefab/_Cha/",path, GuestMgr.m_ParentTransform);
        m_GO.transform.localScale = Vector3.one * 1.2f;
        m_pAni = m_GO.transform.GetChild(0).animation;
        m_Movement = m_GO.GetComponent<GuestMove>();
        // Must run before the first Update; otherwise m_Movement.Update returns 0 and the chef
        // never moves.
        m_Movement.Initialize(this);

        Transform _parent = Global.Get_BalloonUI_Parent(false);
        m_GO_Balloon_Icon = ObjLoader.Create("UI_data/0_prefab/2_icon/social/", "ui_icon_gotcha", _parent);
        m_Trans = m_GO_Balloon_Icon.transform;
        m_Spr = Util.FindChild(m_GO_Balloon_Icon, "ui_balloon_icon_sweet").GetComponent<UISprite>();

        // Fixed z just in front of the balloon parent, reapplied on every Refresh_UIPos so the
        // icon keeps its depth while x and y follow the chef.
        m_fBackupZ = _parent.position.z - 0.009f;
        m_GO_Balloon_Icon.AddComponent("UI_L_Gotcha");
        UI_L_Gotcha _Area = m_GO_Balloon_Icon.GetComponent<UI_L_Gotcha>();
        _Area.m_GuestChef = this;
        // The icon starts hidden.
        Show_Icon_Gotcha(false);
    }

    public override bool IsInviteAble()
    {
        return false;
    }

    public override void Update()
    {
        if (null == m_GO)
            return;

        if (m_NotShow)
        {
            return;
        }
        else
        {
            if(eState.Wait == m_State)
            {
                if (WayPtMgr.IsEmpty())
                {
                    Show(false);
                }

                // A result of 1 means no straight neighbour is open. The chef is moved to a random
                // empty tile (0,0 if none is found) and switched to Walk.
                if (m_Movement.Update() == 1)
                {
                    Point _Index = new Point(0, 0);
                    Point tIndex;
                    GuestMgr.GetRandomEmptyTileIndex(m_IsManager, out tIndex);// 찾지 못했다면 randomindex가 0,0이 된다.
                    _Index.x = tIndex.x; _Index.y = tIndex.y;
                    SetIndex(_Index);
                    SetState(eState.Walk);
                    Refresh_Effect();
                }
            }
        }

        Refresh_UIPos();
    }

    //===================================================
    public void Show_Icon_Gotcha(bool _Is)
    {        
        m_Is_Show_Icon = _Is;

        ObjLoader.Show_UI(m_GO_Balloon_Icon, _Is);

        m_Spr.spriteName = "balloon_icon_gotcha";
    }

    //===================================================
    public override void Refresh_UIPos()
    {
        if (false == Global.Get_BalloonUI_Dp_by_User())
            return;

        if (0 == Global.Is_Show_BalloonUI)
            return;

        Refresh_UIPos_Force();

        // Raises the icon 0.2 units above the computed UI position and pins its depth.
        m_vUIPos.y += 0.2f;
        m_vUIPos.z = m_fBackupZ;

        m_Trans.position = m_vUIPos;
    }
    public override void Click()
    {
        if (Util.IsLoging)
        {
            Util.Log("== Click Guest Chef ==");
        }

        UiMain.Open_Gotcha();
    }
    public override void Release()
    {
        base.Release();
        ObjLoader.Destroy(m_GO_Balloon_Icon);
    }
}
