/*
 * Drives one placed building's state machine. It turns a server harvest timestamp into a countdown
 * and advances that countdown every frame. It moves the building between building, producing,
 * packet-loading, waiting and idle states. SetState assigns m_State first, then runs the own-house
 * or friend-house handler, then picks an animation from the previous state. Each state drives a
 * progress gauge, created on first use, and typed balloon icons projected from the main camera
 * into UI space. Click and button handlers open menus, edit mode, sell, inventory and fast-finish
 * flows, several of which send packets online and change BuildingMgr directly offline.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingType
{
    /// <summary>
    /// While true, Update stops advancing m_Tick, so m_remainTime freezes while the gauge,
    /// balloons, state update and animations still run each frame.
    /// </summary>
    public bool m_IsPause;
    /// <summary>
    /// Read only when Show_BalloonUI is asked to show something; it decides whether the guide UI is
    /// shown alongside the balloon or hidden.
    /// </summary>
    public bool GuideShowFlag;
    public bool m_Action_By_Candy;
    /// <summary>
    /// Set by Button_Inven; once true, both Add_Inven and Button_Inven return at once, even when no
    /// packet went out because the floor was not empty.
    /// </summary>
    public bool m_Reserved_Input_Inven;

    /// <summary>
    /// Building counts down to BuildingEnd, which the own-house update turns into Normal on the
    /// next frame; Loading_For_Send_Packet fills a gauge for m_WaitingTime_Max before the online
    /// flow moves to Waiting_For_Receive_Packet, which drains it again.
    /// </summary>
    public enum eState
    {
        Building = 0,
        BuildingEnd,
        Producing,
        ProducingEnd,
        Loading_For_Send_Packet,
        Waiting_For_Receive_Packet,
        Normal,
        Decay
    }
    public eState m_State;
    /// <summary>
    /// Target state stored by Reserve_State while the building sits in Loading_For_Send_Packet;
    /// Show_GaugeUI reads it to choose the gauge caption, with Producing picking a different string
    /// id than any other target.
    /// </summary>
    protected eState m_State_After_Loading;

    public byte m_Chef_ID;
    public int m_Cook_ID;
    public byte m_Cook_Index;
    public byte m_Cook_Grade;
    public RecipeData m_Reserved_RecipeData;	// 예약된 레시피 받아 놓는 곳 서버패킿이 늦겨 다음레시피 띄우고 받으면 예약레시피 없데이트.
    public byte m_Reserved_Recipe_Index;

    /// <summary>
    /// First child of the building's "size" child, found in the constructor; it stays null when
    /// that child is absent, which makes HasAni false and turns every animation call into a no-op.
    /// </summary>
    protected GameObject m_GO_Ani = null;
    /// <summary>
    /// Accumulated frame time for the loading and waiting timers; reset to zero on entering either
    /// state and whenever either timer completes.
    /// </summary>
    protected float m_WaitingTime = 0;
    protected float m_WaitingTime_Max = 3.0f;

    /// <summary>
    /// Snapshot of Global.GetElpasedTick taken in Refresh_Time, then advanced by the frame delta on
    /// every unpaused Update; subtracted from m_Harvest_End_Time to get the remaining time.
    /// </summary>
    public float m_Tick = 0;
    /// <summary>
    /// Not an absolute time: Refresh_Time stores the received harvest time minus the server time at
    /// that moment, a duration on the same scale as m_Tick.
    /// </summary>
    public long m_Harvest_End_Time = 0;
    /// <summary>
    /// Raw harvest time from the server, kept unchanged so Refresh_Time can recompute the countdown
    /// and fast-finish packets can send it back.
    /// </summary>
    public long m_Received_Harvest_Time = 0;

    protected int m_ItemCode = 0;
    protected bool m_IsLog = true;
    public GuideUI m_GuideUI = null;
    /// <summary>
    /// One slot per eBUI_Type, indexed by the enum value; a slot stays null until Show_BalloonUI
    /// first shows that type, and every loop over the array skips nulls.
    /// </summary>
    protected BalloonUI[] m_Balloon_UI = null;

    //  Gauge
    UISlider m_GaugeUI;
    UISprite m_GaugeActive;
    UILabel m_GaugeLabel;
    Transform m_GaugeUI_Trans;
    /// <summary>
    /// Z depth of the gauge prefab captured when it is created; Update_GaugeUI restores it after
    /// the camera projection replaces z.
    /// </summary>
    float m_GaugeUI_z;
    Vector3 m_GaugeUi_Pos = new Vector3();
    ////////////////

    public D_limited_i_attribute._Data m_pLimited = null;
    public float m_GaugeValue = 0;
    /// <summary>
    /// Harvest end minus tick, recomputed in Update before the state update runs; read by the
    /// building gauge and by the fast-finish cost.
    /// </summary>
    public float m_remainTime = 0;
    public BuildingData m_BuildingData = null;
    public string m_Name = string.Empty;
    public string m_CookName = string.Empty;
    protected Camera m_UiCam;
    protected Camera m_MainCam;
    protected Transform m_OriginTrans;
    /// <summary>
    /// Screen position passed to balloon and guide Show calls and returned by Get_BalloonPos;
    /// nothing in this class assigns it, because the base Update_UIPos is empty.
    /// </summary>
    protected Vector3 m_CurrentPos_Ui = new Vector3();

    /// <summary>
    /// Captures the building transform, cameras, item code and name, then finds the animated
    /// object. With _NotBasicItem the name is fixed to "BonusBox" and no limit data is loaded;
    /// otherwise the name comes from the item string table and the limits from the DB type. The
    /// state starts as Normal and the countdown fields start at zero until Set_Info or
    /// Set_Info_Self supplies a harvest time.
    /// </summary>
    public BuildingType(BuildingData _Parent, bool _NotBasicItem)
    {
        m_Action_By_Candy = false;
        m_IsLog = Global.m_GameInfo._Log_BuildingType;
        
        m_OriginTrans = _Parent.m_Trans;
        m_State = m_State_After_Loading = BuildingType.eState.Normal;
        m_Tick = 0;
        m_Harvest_End_Time = 0;
        m_Received_Harvest_Time = 0;

        m_UiCam = Global.GetUICamera();
        m_MainCam = Global.GetMainCamera();

        m_BuildingData = _Parent;

        //
        
        m_ItemCode = m_BuildingData.GetItemCode();
        if (_NotBasicItem)
        {
            m_Name = "BonusBox";
            m_pLimited = null;
        }
        else
        {
            m_Name = csvLoader.m_string_item.GetData(m_ItemCode).Name;

            //
            eDbType DbType = m_BuildingData.GetDbType();
            m_pLimited = csvLoader.m_limited_i_attribute.GetData((int)DbType);
        }

        //
        m_GaugeUI = null;
        m_Balloon_UI = new BalloonUI[(int)eBUI_Type.Max_Count];

        m_GuideUI = new GuideUI();

        //
        GameObject pGo_Building = _Parent.m_GO_Building;
        int ChildCount = pGo_Building.transform.childCount;


        // Scans direct children only and stops at the first one named "size"; its first child
        // becomes the animated object, and if that node has no children the scan still stops,
        // leaving m_GO_Ani null.
        if (ChildCount > 0)
        {
            for (byte i = 0; i < ChildCount; i++)
            {
                Transform pTrans = pGo_Building.transform.GetChild((int)i);
                if (pTrans != null && pTrans.name == "size")
                {
                    if (pTrans.transform.childCount > 0)
                    {
                        Transform pTrans2 = pTrans.GetChild(0);
                        if (pTrans2 != null && pTrans2.gameObject != null)
                        {
                            m_GO_Ani = pTrans2.gameObject;
                        }
                    }
                    break;
                }
            }
        }

        m_WaitingTime_Max = 3.0f;
    }

    protected int m_Current_Level()
    {
        return Global.m_MyInfo.GetLevel();
    }

    //  Ballon UI
    public void Set_BalloonUI_Z(float _f)
    {
        // Pushes the same depth to every balloon created so far and to the guide UI; m_GuideUI
        // must be non-null here, as this call does not check it.
        for (int i = 0; i < (int)eBUI_Type.Max_Count; i++)
        {
            if (m_Balloon_UI[i] == null)
                continue;

            m_Balloon_UI[i].Set_Z(_f);
        }

        m_GuideUI.Set_Z(_f);
    }

    // 내집
    public bool IsPopUp_BalloonUI(eBUI_Type _Type)
    {
        // Routes by house type: the own house and a friend's house defer to the virtual hooks,
        // while Model and Social_Tutorial_Model houses leave the answer false.
        bool IsPopUp = false;
        switch(Global.m_HouseType)
        {
            case eHouseType.My:
                IsPopUp = IsPopUp_BalloonUI_Mine(_Type);
                break;
            case eHouseType.Other:
                IsPopUp = IsPopUp_BalloonUI_Friend(_Type);
                break;
            case eHouseType.Model:
                break;
            case eHouseType.Social_Tutorial_Model:
                break;
        }
        return IsPopUp;
    }

    /// <summary>
    /// The base versions report no balloon for any type; an override supplies the real answer per
    /// house.
    /// </summary>
    protected virtual bool IsPopUp_BalloonUI_Friend(eBUI_Type _Type)
    {
        return false;
    }

    protected virtual bool IsPopUp_BalloonUI_Mine(eBUI_Type _Type)
    {
        return false;
    }
  
    //  GaugeUI
    public virtual bool IsPopUp_GaugeUI()
    {
        // Producing follows Is_Show_GaugeUI, and Building and Loading_For_Send_Packet follow
        // Is_Show_BalloonUI; either yields true only in the player's own house. Every other state
        // is false, and a false user balloon setting below overrides everything.
        bool IsPopUp = false;
        if (m_State == BuildingType.eState.Producing)
        {
            if (Global.Is_Show_GaugeUI == 0)
            {
                IsPopUp = false;
            }
            else
                IsPopUp = Global.Get_IsMyHouse();
        }
        else if (m_State == BuildingType.eState.Loading_For_Send_Packet ||
                 m_State == BuildingType.eState.Building)
        {
            if (Global.Is_Show_BalloonUI == 0)
            {
                IsPopUp = false;
            }
            else
                IsPopUp = Global.Get_IsMyHouse();
        }
        else
        {
            IsPopUp = false;
        }

        // BalloonUI 를 유저가 강제 설정 했다면
        if(!Global.Get_BalloonUI_Dp_by_User())
        {
            IsPopUp = false;
        }

        return IsPopUp;
    }

    //  GaugeUI
    protected void Update_GaugeUI()
    {
        // Does nothing until Show_GaugeUI has created the gauge.
        if (m_GaugeUI == null)
            return;

        m_GaugeUi_Pos = m_OriginTrans.position;
        // Building and loading gauges are anchored 0.1 world units above the building origin and
        // all others 0.1 below, so the two kinds sit at different heights.
        if (m_State == eState.Loading_For_Send_Packet ||
            m_State == eState.Building)
            m_GaugeUi_Pos.y += 0.1f;
        else
            m_GaugeUi_Pos.y -= 0.1f;

        // Projects the world point through the main camera to viewport coordinates, then back out
        // through the UI camera, so the gauge follows the building on screen; z is reset
        // afterwards because the projection replaces it.
        m_GaugeUi_Pos = Global.GetUICamera().ViewportToWorldPoint(Global.GetMainCamera().WorldToViewportPoint(m_GaugeUi_Pos));
        m_GaugeUi_Pos.z = m_GaugeUI_z;
        m_GaugeUI_Trans.position = m_GaugeUi_Pos;
    }

    /// <summary>
    /// Last written gauge value in 1/50 steps; it starts at -1 so the first Set_GaugeUI_Value call
    /// always writes.
    /// </summary>
    int prevValue = -1;
    protected void Set_GaugeUI_Value(float _Value)
    {
        if (m_GaugeUI == null)
            return;

        // Only the upper end is clamped; values below zero go on to the quantising step unchanged.
        if (_Value > 1.0f)
            _Value = 1.0f;

        // 값 값이 같이면 리턴 ( 매 프레임 ) 
        int CurrentValue = (int)(_Value * 50);
        if (CurrentValue == prevValue)
            return;
        
        m_GaugeUI.sliderValue = _Value;
        m_GaugeValue = _Value;
        prevValue = CurrentValue;
    }


    //  Ballon UI
    private void Update_BalloonUI(eBUI_Type _Type)
    {
        // Repositions one balloon from the building's world position; types never shown have no
        // instance and are skipped.
        int index = (int)_Type;
        if (m_Balloon_UI[index] == null)
            return;

        m_Balloon_UI[index].Update(m_OriginTrans.position);
    }


    /// <summary>
    /// The base version does nothing; Update and Show_GaugeUI call it first so an override can
    /// refresh screen positions before the gauge and balloons are placed.
    /// </summary>
    public virtual void Update_UIPos()
    {

    }
    
    /// <summary>
    /// Hides every existing balloon but leaves the guide UI alone; the instances are kept for
    /// reuse, whereas Release destroys them.
    /// </summary>
    public void Hide_Balloon_UI_All()
    {
        for (int i = 0; i < (int)eBUI_Type.Max_Count; i++)
        {
            if(m_Balloon_UI[i] == null)
                continue;

            m_Balloon_UI[i].Show(false, m_CurrentPos_Ui);
        }
    }

    public bool IsShowing_BalloonUI(eBUI_Type _Type)
    {
        // A type that was never shown has no instance, so it reports false.
        if (m_Balloon_UI[(int)_Type] == null)
            return false;

        return m_Balloon_UI[(int)_Type].m_IsShowing;
    }

    // eBUI_Type
    public void Show_BalloonUI(eBUI_Type _Type, bool _IsShow = true)
    {
        // The guide is handled first: a hide request always hides it, and a show request shows it
        // only when GuideShowFlag is set.
        int index = (int)_Type;      

        // 가이드 쇼우
        if (_IsShow == false)
        {
            if(m_GuideUI != null)
            {
                m_GuideUI.Show(false, m_CurrentPos_Ui);
            }
        }
        else
        {

            // 가이드 쇼우
            if(m_GuideUI != null)
            {
                if(GuideShowFlag)
                {
                    m_GuideUI.Show(true, m_CurrentPos_Ui);
                }
                else
                    m_GuideUI.Show(false, m_CurrentPos_Ui);
            }
        }

        // 풍선 쇼우
        if (_IsShow == false)
        {
            // A hide request touches only the requested type and never creates an instance.
            if (m_Balloon_UI[index] != null)
                m_Balloon_UI[index].Show(false, m_CurrentPos_Ui);
            return;
        }

        //////////////////////////////////////////////////////////////////////////////////
        // 아래 는 _IsShow == true 에 대한 처리 이다 //
        ///////////////////////////////////////////////////////////////////////////////
        
        // 레시피북에서 풍선을 보여 달라고 한다.
        if(UiMain.IsOpen_Choice_Recipe() && _Type != eBUI_Type.Empty_Table)
        {
            // While the recipe-choice screen is open, only the empty-table balloon may appear; any
            // other request is dropped before an instance is created.
            return;
        }

        //
        if (m_Balloon_UI[index] == null)
        {
            // The balloon is created on the first show request even if a later gate blocks
            // display, and BuildingMgr is flagged to re-sort balloons because a new one now
            // exists.
            m_Balloon_UI[index] = new BalloonUI();
            m_Balloon_UI[index].Create(_Type, m_BuildingData);
            BuildingMgr.m_IsNeedSortingBalloonUI = true;
        }

        BalloonUI pBalloon = m_Balloon_UI[index];


        ////////////////////////////////////////
        
        //
        if(!Global.Get_BalloonUI_Dp_by_User())
        {
            // The gates below run in order: user balloon setting, global balloon switch, edit
            // mode, then layer 8 on the balloon object; any of them stops display after the
            // instance exists.
            return;
        }

        //
        if(Global.Is_Show_BalloonUI == 0)
        {
            return;
        }

        // 꾸미기모드다 안띄운다.
        if(GameStateMgr.State == eGameState.Editing)
        {
            return;
        }

        //
        if (pBalloon.m_GO.layer == 8)
        {
            return;
        }

        // The image is set from the owning friend's user key just before the balloon is shown.
        pBalloon.Set_Image(m_BuildingData.m_FriendInfo.UserKey);
        pBalloon.Show(true, m_CurrentPos_Ui);
    }

    public void Show_GaugeUI(bool _IsShow)
    {
        // The prefab is created only on the first show request and starts on the non-render layer;
        // a hide request before creation returns at once.
        if (m_GaugeUI == null)
        {
            if (_IsShow)
            {
                Transform pParent = Global.Get_BalloonUI_Parent(false);
                GameObject pGo = ObjLoader.Create("UI_data/0_prefab/2_icon/", "ui_icon_prog", pParent);

                //
                m_GaugeUI = pGo.GetComponent<UISlider>();
                m_GaugeActive = Util.FindChild(pGo, "ui_icon_img_avtive").GetComponent<UISprite>();
                m_GaugeLabel = Util.FindChild(pGo, "ui_icon_txt_text").GetComponent<UILabel>();
                m_GaugeUI_Trans = m_GaugeUI.transform;
                m_GaugeUI_z = m_GaugeUI_Trans.position.z;
                ObjLoader.SetLayer_Not_Render(m_GaugeUI.gameObject);
                
            }
            else
                return;
        }

        //
        if (_IsShow == true)
        {

            //
            if(!Global.Get_BalloonUI_Dp_by_User())
            {
                return;
            }

            //
            if (m_State == BuildingType.eState.Loading_For_Send_Packet || m_State == BuildingType.eState.Building)
            {
                if(Global.Is_Show_BalloonUI == 0)
                {
                    return;
                }
            }
            else
            {
                if(Global.Is_Show_GaugeUI == 0)
                {
                    return;
                }
            }

            // 꾸미기모드다 안띄운다.
            if(GameStateMgr.State == eGameState.Editing)
            {
                return;
            }

            //
            if (m_GaugeUI.gameObject.layer == 8)
            {
                return;
            }

            //
            Update_UIPos();
            // Placed before it becomes visible, so the first rendered frame already sits over the
            // building.
            Update_GaugeUI();

            //  0 으로 초기화
            Set_GaugeUI_Value(0.0f);


            //
            int NameID = 0;
            // Picks sprite and caption by state. Building uses the active1 sprite. Loading chooses
            // its caption from the DB type (Mepa, CfStore or other) and from whether the reserved
            // next state is Producing. Any other state only tells Mepa from the rest. Each id is a
            // key into the common string table.
            if (m_State == BuildingType.eState.Building)
            {
                m_GaugeActive.Set("common_prog_active1");
                NameID = 70000246;
            }
            else if (m_State == BuildingType.eState.Loading_For_Send_Packet)
            {
                m_GaugeActive.Set("common_prog_active0");

                if (m_BuildingData.GetDbType() == eDbType.Mepa)
                {
                    //  Waiting_For_Receive_Packet 을 위한 예약상태
                    if (m_State_After_Loading == eState.Producing)
                        NameID = 70000491;
                    else
                        NameID = 70000317;
                }
                else if (m_BuildingData.GetDbType() == eDbType.CfStore)
                {
                    if (m_State_After_Loading == eState.Producing)
                        NameID = 70000316;
                    else
                        NameID = 70000248;
                }
                else
                {
                    //  Waiting_For_Receive_Packet 을 위한 예약상태
                    if (m_State_After_Loading == eState.Producing)
                        NameID = 70000492;
                    else
                        NameID = 70000247;
                }
            }
            else
            {
                m_GaugeActive.Set("common_prog_active0");

                //  문구 수정
                if (m_BuildingData.GetDbType() == eDbType.Mepa)
                    NameID = 70000316;
                else
                    NameID = 70000248;
            }

            //
            m_GaugeLabel.text = csvLoader.m_string_common.GetName(NameID);
            // Moving the gauge to the UI layer is what makes it visible; hiding only moves it back
            // to the non-render layer and keeps the object.
            ObjLoader.SetLayer_UI(m_GaugeUI.gameObject);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_GaugeUI.gameObject);
        }

    }
    //  GaugeUI

    public virtual void UpdateState_Normal(float _DeltaTime)
    {
        
    }

    public virtual void UpdateState_Producing(float _DeltaTime)
    {
    }

    public virtual void UpdateState_ProducingEnd(float _DeltaTime)
    {

    }
    /// <summary>
    /// Fills the gauge as 1 minus remaining over total build time: Building_Time 60 and
    /// m_remainTime 15 give 0.75. Once the remaining time reaches zero it moves to BuildingEnd,
    /// which Update_Mine turns into Normal on the next frame.
    /// </summary>
    public void UpdateState_Building()
    {
        float Elpased = m_remainTime;
        float Building_Time = m_BuildingData.m_pItemData.Building_Time;
        float UpdateValue = 1.0f - (Elpased / Building_Time);

        Set_GaugeUI_Value(UpdateValue);

        if (m_remainTime <= 0.0f)
        {
            SetState(BuildingType.eState.BuildingEnd);
        }
    }

    /// <summary>
    /// Called each time the loading timer completes, before the online flow moves to the waiting
    /// state.
    /// </summary>
    public virtual void Action_After_Loading()
    {

    }

    public virtual void Action_After_Waiting()
    {

    }

    /// <summary>
    /// Drains the gauge from 1 to 0 over m_WaitingTime_Max, 3 by default, so after 1.5 the value is
    /// 0.5. On expiry the timer resets and Action_After_Waiting runs; any state change is left to
    /// that hook.
    /// </summary>
    private void UpdateState_Waiting_For_Receive_Packet(float _DeltaTime)
    {
        m_WaitingTime += _DeltaTime;
        float UpdateValue = 1.0f - (m_WaitingTime / m_WaitingTime_Max);

        Set_GaugeUI_Value(UpdateValue);

        if (m_WaitingTime >= m_WaitingTime_Max)
        {
            m_WaitingTime = 0.0f;
            Action_After_Waiting();
        }
    }

    /// <summary>
    /// Mirror of the waiting timer: the gauge fills from 0 to 1, and at m_WaitingTime_Max the timer
    /// resets and Action_After_Loading runs.
    /// </summary>
    private void UpdateState_Loading_For_Send_Packet(float _DeltaTime)
    {
        __Log("UpdateState_Loading_For_Send_Packet \n time/max =" + m_WaitingTime + "/" + m_WaitingTime_Max);

        m_WaitingTime += _DeltaTime;
        float UpdateValue = m_WaitingTime / m_WaitingTime_Max;

        Set_GaugeUI_Value(UpdateValue);

        if (m_WaitingTime >= m_WaitingTime_Max)
        {
            m_WaitingTime = 0.0f;
            // The hook runs before the state change below, so online and outside tutorial step 2_4
            // any state it sets is replaced by Waiting_For_Receive_Packet; offline, or in that
            // step, the building stays in loading and the timer starts over.
            Action_After_Loading();

            //
            if (Global.__IsOnlineMode && !TutorialMgr.IsSameStep(eTutorialStep.eStep_2_4))
                SetState(BuildingType.eState.Waiting_For_Receive_Packet);
        }
    }

    /// <summary>
    /// Maps the new state to an animation using the previous one. Coming out of construction,
    /// Normal and Producing first play Building_End and queue the next clip. Producing leaves a
    /// running click or select clip alone. Loading, waiting and decay leave the animation
    /// unchanged.
    /// </summary>
    protected virtual void SetAniState_ByCurrentState(eState _PrevState)
    {
        switch(m_State)
        {
            case eState.Normal:
                if (_PrevState == eState.Building)
                {
                    Reserve_Ani(eAniState.Building_End, eAniState.Producing_End);
                }
                else
                    SetAniState(eAniState.Producing_End);
                break;
            case eState.Building:
                SetAniState(BuildingType.eAniState.Building);
                break;
            case eState.BuildingEnd:
                Reserve_Ani(BuildingType.eAniState.Building_End, BuildingType.eAniState.Producing_End);
                break;
            case eState.Producing:
                if (_PrevState == eState.Building || _PrevState == eState.BuildingEnd)
                {
                    Reserve_Ani(BuildingType.eAniState.Building_End, BuildingType.eAniState.Producing);
                }
                else
                {
                    if(m_PrevAni != BuildingType.eAniState.Producing_Click &&
                       m_PrevAni != BuildingType.eAniState.Producing_Select)
                    {
                        SetAniState(BuildingType.eAniState.Producing);
                    }
                }
                break;
            case eState.ProducingEnd:
                {
                    SetAniState(BuildingType.eAniState.Producing_End);
                }
                break;
        }
    }

    /// <summary>
    /// Stores the state to reach after the packet round trip, then enters loading; the target must
    /// be stored first because SetState shows the gauge, whose caption reads it.
    /// </summary>
    public void Reserve_State(eState _State)
    {
        m_State_After_Loading = _State;
        SetState(eState.Loading_For_Send_Packet);
    }

    public void SetState(eState _e)
    {
        __Log(", SetState  PrevState :" + m_State.ToString() +  ", Set -> " + _e.ToString());

        // The previous state is kept for the animation choice at the end, and m_State is assigned
        // before the house-specific handler because SetState_Mine switches on m_State.
        eState PrevState = m_State;
        m_State = _e;

        //
        if(Global.Get_IsMyHouse())
            SetState_Mine(_e);
        else
            SetState_Friends(_e);

        //
        SetAniState_ByCurrentState(PrevState);
    }

    protected virtual void SetState_Mine_ProducingEnd()
    {

    }

    protected virtual void SetState_Mine_Producing()
    {

    }

    /// <summary>
    /// Entering Normal in the own house hides the gauge and every balloon.
    /// </summary>
    protected virtual void SetState_Mine_Normal()
    {
        Show_GaugeUI(false);
        Hide_Balloon_UI_All();
    }

    /// <summary>
    /// Restarts the loading timer from zero so the gauge fills over the full m_WaitingTime_Max.
    /// </summary>
    protected virtual void SetState_Mine_Loading_For_Send_Packet()
    {
        m_WaitingTime = 0;

        Show_GaugeUI(true);
        Hide_Balloon_UI_All();
    }

    public virtual void GuideProcess()
    {
        return;
    }

    protected virtual void SetState_Friends(eState _e)
    {
    }

    //	내집
    private void SetState_Mine(eState _e)
    {
        // The guide hook runs on every own-house state change, before the state-specific UI
        // updates.
        GuideProcess();

        
        switch (m_State)
        {
            case eState.Building:
                {
                    // Hiding and then showing again re-runs the whole Show_GaugeUI path, which
                    // refreshes sprite, caption and position for the new state.
                    Show_GaugeUI(false);
                    Show_GaugeUI(true);
                }
                break;
            case eState.BuildingEnd:
                {
                    Show_GaugeUI(false);
                }
                break;
            case eState.Producing:
                {
                    Show_GaugeUI(false);
                    Show_GaugeUI(true);

                    //
                    eCoopState CoopState = m_BuildingData.GetCoopState();
                    if (CoopState == eCoopState.Request ||
                        CoopState == eCoopState.Accept)
                    {
                        Show_BalloonUI(eBUI_Type.Who_Req_Coop, true);
                    }
                    else
                    {
                        Hide_Balloon_UI_All();
                    }

                    SetState_Mine_Producing();
                }
                break;
            case eState.ProducingEnd:
                SetState_Mine_ProducingEnd();
                Global.PlayEffectSound(eSoundEffType.ProducingEnd);
                break;
            case eState.Normal:
                SetState_Mine_Normal();
                break;
            case eState.Decay:
                break;
            case eState.Loading_For_Send_Packet:
                SetState_Mine_Loading_For_Send_Packet();
                break;

            case eState.Waiting_For_Receive_Packet:
                // Waiting restarts its own timer as loading does, so the draining gauge starts
                // from full.
                m_WaitingTime = 0;
                
                Show_GaugeUI(true);
                Hide_Balloon_UI_All();
                break;
        }
    }

    public eState GetState()
    {
        return m_State;
    }

    public void GuideShow(bool Flag)
    {
        m_GuideUI.GuideShow(Flag);
    }

    public virtual void Cook_RemainTime()
    {
    }

    /// <summary>
    /// Per-frame order: UI positions, gauge and balloons are placed first. m_remainTime is then
    /// recomputed from the tick as it stood before this frame. The state update runs, and only then
    /// is the tick advanced. The animation queue, guide position and cook remaining time come last.
    /// </summary>
    public void Update(float _deltaTime)
    {
        Update_UIPos();

        //  Gauge
        Update_GaugeUI();

        //  Ballon UI
        for (int i = 0; i < (int)eBUI_Type.Max_Count; i++)
        {
            Update_BalloonUI((eBUI_Type)i);
        }

        // End 100 and tick 40 give 60 remaining; a frame delta of 0.5 then advances the tick, so
        // the next frame reads 59.5.
        m_remainTime = (m_Harvest_End_Time - m_Tick);

        ////////////////////

        //
        if (Global.Get_IsMyHouse())
        {
            Update_Mine(_deltaTime);
        }
        else
        {
            Update_Friend(_deltaTime);
        }
        
        //
        if (m_IsPause == false)
            m_Tick += _deltaTime;
        
        //
        Update_Ani();
        m_GuideUI.Update(m_OriginTrans.position);

        //
        Cook_RemainTime();

    }

    /// <summary>
    /// Refines only a CoopAble answer from the global check; when both conditions hold, the
    /// impossible-coop result wins because it is tested last.
    /// </summary>
    public eCoopAbleState GetCoopAbleState_Detail()
    {
        eCoopAbleState Able = Global.GetCoopAbleState();

        // 현재 상태가 CoopAble 을 리턴 한다면
        if(Able == eCoopAbleState.CoopAble)
        {
            // 이미 협동을 선택 했다.
            if (m_BuildingData.GetCoopState() != eCoopState.None)
                Able = eCoopAbleState.No_AlreadyCooped;

            // 협동이 불가능한 유치원
            if (m_BuildingData.Get_Impossible_Coop() == true)
                Able = eCoopAbleState.No_Impossible_Coop;
        }

        return Able;
    }

    /// <summary>
    /// In a friend's house only the building and producing timers run; there is no
    /// BuildingEnd-to-Normal step and no packet states.
    /// </summary>
    private void Update_Friend(float _DeltaTime)
    {
        switch (m_State)
        {
            case eState.Building:
                UpdateState_Building();
                break;
            case eState.Producing:
                UpdateState_Producing(_DeltaTime);
                break;
            case eState.ProducingEnd:
                break;
        }
    }

    /// <summary>
    /// Own-house dispatch; BuildingEnd lasts a single frame and becomes Normal the first time it is
    /// seen here.
    /// </summary>
    private void Update_Mine(float _DeltaTime)
    {
        switch (m_State)
        {
            case eState.Building:
                UpdateState_Building();
                break;
            case eState.BuildingEnd:
                SetState(BuildingType.eState.Normal);
                break;
            case eState.Producing:
                UpdateState_Producing(_DeltaTime);
                break;
            case eState.ProducingEnd:
                UpdateState_ProducingEnd(_DeltaTime);
                break;
            case eState.Normal:
                UpdateState_Normal(_DeltaTime);
                break;
            case eState.Loading_For_Send_Packet:
                UpdateState_Loading_For_Send_Packet(_DeltaTime);
                break;
            case eState.Waiting_For_Receive_Packet:
                UpdateState_Waiting_For_Receive_Packet(_DeltaTime);
                break;
            case eState.Decay:
                break;
        }
    }

    //  Player
    public void Set_Info_Self(long _HarvestTime, eBS_ByServer _BuildingState)
    {
        if(Util.IsLoging)
        {
            Util.Log("SetInfoSelf State :" + m_State);
        }
        // The countdown is refreshed first so SetState_ByRemainTime sees the new remaining time;
        // unlike Set_Info, this path keeps the cook id and reserved recipe.
        Reset_HarvestTime(_HarvestTime);

        SetState_ByRemainTime(_BuildingState);
    }
    //  Player

    //  Initial
    public void Set_Info(int _CookID, long _HarvestTime, eBS_ByServer _BuildingState)
    {
        //
        m_Cook_ID = _CookID;
        // Any reserved recipe is dropped because the server has just stated the current cook.
        m_Reserved_RecipeData = null;

        //
        Reset_HarvestTime(_HarvestTime);

        //
        SetState_ByRemainTime(_BuildingState);
    }

    public void Set_Cook_Grade(byte _Grade)
    {
        m_Cook_Grade = _Grade;
    }

    /// <summary>
    /// Only the server's building state matters: a construction whose time has run out goes
    /// straight to BuildingEnd, a running one to Building, and every other server state to Normal.
    /// The long cast drops the fractional part of the remaining time.
    /// </summary>
    protected virtual void SetState_ByRemainTime(eBS_ByServer _BuildingState)
    {
        m_remainTime = (long)(m_Harvest_End_Time - m_Tick);
        if (_BuildingState == eBS_ByServer._1_Building)
        {
            if (m_remainTime <= 0.0f)
                SetState(eState.BuildingEnd);
            else
                SetState(eState.Building);
        }
        else
            SetState(eState.Normal);
    }

    /// <summary>
    /// Call this whenever a new harvest time arrives, since m_Harvest_End_Time and m_Tick are
    /// re-based only in Refresh_Time.
    /// </summary>
    protected void Reset_HarvestTime(long _HarvestTime)
    {
        m_Received_Harvest_Time = _HarvestTime;
        Refresh_Time();
    }

    /// <summary>
    /// Re-bases the countdown: a received time of 1000 at server time 900 gives an end of 100, and
    /// with the global elapsed tick at 10 the remaining time becomes 90.
    /// </summary>
    public virtual void Refresh_Time()
    {
        long ServerTime = Global.GetServerTime();
        m_Harvest_End_Time = m_Received_Harvest_Time - ServerTime;

        m_Tick = Global.GetElpasedTick();

        m_remainTime = (long)(m_Harvest_End_Time - m_Tick);
    }

	public virtual void Create_Effect_Mepa()
	{
	}

    public virtual void Start_Producing(long _HarvestTime)
    {
    }

    /// <summary>
    /// The state change runs before the cook id and reserved recipe are cleared, so state handlers
    /// still see the harvested cook.
    /// </summary>
    public virtual void Receive_Harvest(long _HarvestTime)
    {
        Reset_HarvestTime(_HarvestTime);

        this.SetState(eState.Normal);
        
        m_Cook_ID = 0;
        m_Reserved_RecipeData = null;
    }

    /// <summary>
    /// Limit data is logged for the current level when present, and the click sound plays whatever
    /// the house or game state.
    /// </summary>
    public void Click(bool _CanEdit)
    {
        if(Util.IsLoging)
            Util.Log("&&&&&&&&&&&&&&&&& Click");

        if (m_pLimited != null)
        {
            m_pLimited.__Log(m_Current_Level());
        }

        if (Global.Get_IsMyHouse())
            Click_Mine(_CanEdit);
        else
            Click_Friends();

        Global.PlayEffectSound(eSoundEffType.Building_Click);
        

    }

    /// <summary>
    /// The friend list is hidden even when the level check then refuses to open edit mode. Scaling
    /// is enabled only when Edit_Scale_Lv is non-zero and reached; Edit_Scale_Lv 5 at level 4
    /// disables it. Rotation follows the item's IsRotate flag, and the previous preview is
    /// cancelled before this building is selected.
    /// </summary>
    private void Click_When_Editing(bool _CanEdit)
    {
        __Log("Click_WhenEditing() "+ _CanEdit + "\n m_Current_Level=" + m_Current_Level() + "\n m_pLimited.Edit_Lv=" + m_pLimited.Edit_Lv);

        //
        UiMain.Show(eUI.FriendList, false);

        //  하한제
        if (m_Current_Level() < m_pLimited.Edit_Lv)
            return;

        //
        UiMain.Show(eUI.Edit_Mode, true);
        UiMain.Refresh(eUI.Edit_Mode);
        C_ui_edit pScript_Edit = (C_ui_edit)UiMain.Get(eUI.Edit_Mode);

        if (_CanEdit == false)
        {
            pScript_Edit.Hide_Button_ok_n_rotate();
        }

        if (m_pLimited.Edit_Scale_Lv == 0 || m_Current_Level() < m_pLimited.Edit_Scale_Lv)
            pScript_Edit.Enable_Scale(false);
        else
            pScript_Edit.Enable_Scale(true);

        pScript_Edit.Enable_Rotate(m_BuildingData.m_pItemData.IsRotate);

        //
        pScript_Edit.Refresh_Animation();

        //
        BuildingMgr.Cancel_Preview();
        BuildingMgr.Select_Preview(m_BuildingData, _CanEdit);
    }

    private void Click_Mine(bool _CanEdit)
    {
        __Log("Click MINE ---  : " + _CanEdit);
        // Only the editing and playing game states react; in play, the bottom menus and recipe
        // book are closed before the play-time handler opens its own buttons.
        if (GameStateMgr.State == eGameState.Editing)
        {
            Click_When_Editing(_CanEdit);
        }
        else if (GameStateMgr.State == eGameState.Playing)
        {
            //
            UiMain.Show(eUI.UnderBtMgr, false);
            UiMain.Show(eUI.RecipeBook_New, false);
            UiMain.Show(eUI.UnderBt, false);

            //
            Click_When_Playing();
        }
    }

    /// <summary>
    /// Visitors get only an info button, and the building plays its click clip, then settles on the
    /// select clip through the animation queue.
    /// </summary>
    protected virtual void Click_Friends()
    {
        UiMain.Hide_FriendList();
        UiMain.Show_UnderBt();
        C_ui_underBt pScript = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
        pScript.AddButton(eUnderBt.info, Button_Info);

        //
        pScript.Refresh_Animation();

        //
        Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
    }

    /// <summary>
    /// Opens the under-button menu without the direct-edit path and queues the same
    /// click-then-select animation.
    /// </summary>
    protected virtual void Click_When_Playing()
    {
        __Log("Click_When_Playing()");
        UiMain.Hide_FriendList();
        Show_UnderBtUI(false);

        Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
    }

    /// <summary>
    /// Effects come from the cook's attribute row: one for experience and one for powder, each only
    /// when its value is positive. Without a cook, no effect or coin sound plays. The harvest
    /// request is sent in every case, then the default UI returns.
    /// </summary>
    protected virtual void Click_When_ProducingEnd()
    {
        // 효과를 준다.
        int UKey = m_BuildingData.GetUKey();
        eDbType DbType = m_BuildingData.GetDbType();
        Vector3 pos = m_BuildingData.GetPos();

        if (m_Cook_ID != 0)
        {
            D_cook_attribute._Data pdAttribute = csvLoader.m_cook_attribute.GetData(m_Cook_ID);

            if (pdAttribute.Harvest_Get_Exp > 0)
            {
                GetEffectMgr.Create_1(pos, UKey, DbType, eGetEffectType.Exp);
            }

            if (pdAttribute.Harvest_Get_Powder > 0)
            {
                GetEffectMgr.Create_1(pos, UKey, DbType, eGetEffectType.MP);
            }

            Global.PlayEffectSound(eSoundEffType.Get_Money_1);
        }

        Hide_Balloon_UI_All();
        BuildingMgr.Send_Harvest(m_BuildingData);
        UiMain.Show_DefaultUI(true);

        //
        Update_UIPos();
    }

    /// <summary>
    /// Below Touch_Lv nothing opens. Buttons are added in a fixed order (edit, scale, sell, info,
    /// inventory), each behind its own check, and the animation refresh runs after all of them.
    /// </summary>
    public virtual void Show_UnderBtUI(bool _Direct_Edit)
    {
        if (m_Current_Level() < m_pLimited.Touch_Lv)
            return;

        //
        UiMain.Show(eUI.UnderBt, true);
        UiMain.Refresh(eUI.UnderBt);
        C_ui_underBt pScript = (C_ui_underBt)UiMain.Get(eUI.UnderBt);

        //
        Add_Button_Edit_After_Check(pScript);
        Add_Button_Sell_After_Check(pScript);

        pScript.AddButton(eUnderBt.info, Button_Info);

        Add_Inven(pScript);

        //
        pScript.Refresh_Animation();
    }

    /// <summary>
    /// A floor needs at least two floors placed and nothing standing on it, so with a single floor
    /// Count is 1 and the button is left out; other layers always get it unless a store request is
    /// already pending.
    /// </summary>
    public void Add_Inven(C_ui_underBt _p)
    {
        if (m_Reserved_Input_Inven)
            return;

        //
        if (m_BuildingData.GetLayerType() == eLayerType.Floor)
        {
            int Count = BuildingMgr.GetCountOf(eDbType.Floor);
            if (Count <= 1)
                return;

            bool IsEmpty = TileMgr.IsEmptyOnThisFloor(m_BuildingData);
            if (IsEmpty == false)
                return;

            _p.AddButton(eUnderBt.inven, Button_Inven);
        }
        else
        {
            _p.AddButton(eUnderBt.inven, Button_Inven);
        }
    }

    /// <summary>
    /// Fills the info popup from the item string row for this building's item code, with its name
    /// as title and its description as body.
    /// </summary>
    public virtual void Button_Info()
    {
        UiMain.Show_DefaultUI(true);

        UiMain.Show(eUI.Info_Normal, true);
        UiMain.Refresh(eUI.Info_Normal);
        C_ui_infoNormal pScript = (C_ui_infoNormal)UiMain.Get(eUI.Info_Normal);

        pScript.Refresh_Icon_By_BuildingCode(m_ItemCode);

        //
        D_string_item._Data pdItem = csvLoader.m_string_item.GetData(m_ItemCode);
        string Name = pdItem.Name;
        pScript.SetText_Title(Name);

        //
        string Desc = pdItem.Desc;
        pScript.SetText_Middle(Desc);
    }

    public virtual void Button_CoopInfo()
    {
    }

    public void Button_Recipe()
    {
        UiMain.Show_RecipeBook(this);
    }

    //	Button
    public virtual void Button_EditMode()
    {
        //
        GameStateMgr.SetState(eGameState.Editing);
        // Entering edit mode from the menu always selects the preview as editable; the main
        // buttons are hidden except rotate, then the edit panel opens with the same scale and
        // rotate rules as Click_When_Editing.
        BuildingMgr.Cancel_Preview();
        BuildingMgr.Select_Preview(m_BuildingData, true);


        // 미니 Bt 만 올린다.
        UiMain.Show(eUI.FriendList, false);

        UiMain.Show(eUI.MainBt0, false);
        C_ui_mainBt0 pScript = (C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
        pScript.Show_Buttons(false);
        pScript.Show_Button_Rotate(true);
        pScript.Ani_Down_Side();

        //
        UiMain.Show(eUI.Edit_Mode, true);
        UiMain.Refresh(eUI.Edit_Mode);
        C_ui_edit pScript_Edit = (C_ui_edit)UiMain.Get(eUI.Edit_Mode);

        if (m_pLimited.Edit_Scale_Lv == 0 || m_Current_Level() < m_pLimited.Edit_Scale_Lv)
            pScript_Edit.Enable_Scale(false);
        else
            pScript_Edit.Enable_Scale(true);

        pScript_Edit.Enable_Rotate(m_BuildingData.m_pItemData.IsRotate);

        //
        pScript_Edit.Refresh_Animation();
    }

    /// <summary>
    /// Sends the store-to-inventory packet with unique key, DB type, the empty-inventory flag, item
    /// id and scale step; a floor is sent only when empty. The pending flag is set either way,
    /// which stops further store attempts from this building.
    /// </summary>
    public virtual void Button_Inven()
    {
        __Log("+++++++++++++++++++++++++++++++public virtual void Button_Inven()+++++++++++++++++++++++++++++++");

        if (m_Reserved_Input_Inven)
            return;

        byte Type = 1;  //  1 emptyInven -> 0
        if(m_BuildingData.m_pItemData.DB_Type == 3 || // Floor
            m_BuildingData.m_pItemData.DB_Type == 4) // table 
            Type = 0;


        if (m_BuildingData.GetLayerType() == eLayerType.Floor)
        {
            bool IsEmpty = TileMgr.IsEmptyOnThisFloor(m_BuildingData);
            if (IsEmpty)
                PacketSendMgr.Send_PK_CM_INVEN_INTERIOR_INPUT(m_BuildingData.GetUKey(),
                    m_BuildingData.m_pItemData.DB_Type, Type,
                    m_BuildingData.m_pItemData.ID, m_BuildingData.GetScaleStep());
        }
        else
        {

            PacketSendMgr.Send_PK_CM_INVEN_INTERIOR_INPUT(m_BuildingData.GetUKey(),
                                                       m_BuildingData.m_pItemData.DB_Type, Type,
                                                       m_BuildingData.m_pItemData.ID, m_BuildingData.GetScaleStep());
        }

        m_Reserved_Input_Inven = true;
    }

    public virtual void Button_Sell()
    {
        // The confirmation text is a common-string format filled with the item's sale coin value;
        // the sale itself happens only in the Yes callback.
        string Msg = string.Format(csvLoader.m_string_common.GetName(70000085), m_BuildingData.m_pItemData.Sale_Coin_Value);
        MsgBox.Popup(Msg, ePopupStyle.YesNo, _CallBack_Sell);
    }

    public virtual void Button_Upgrade()
    {
    }
    //	Button

    //  CallBack
    private void Add_Scale_Button_After_Check(C_ui_underBt _p)
    {
        // A zero Edit_Scale_Lv turns the scale button off at any level; otherwise the player must
        // have reached that level.
        if (m_pLimited.Edit_Scale_Lv == 0)
            return;

        if (m_Current_Level() < m_pLimited.Edit_Scale_Lv)
            return;

        _p.AddButton(eUnderBt.scale, Button_EditMode);
    }

    protected void Add_Button_Sell_After_Check(C_ui_underBt _p)
    {
        //  하한제
        if (m_Current_Level() < m_pLimited.Sale_Lv)
            return;

        //  빌딩 타입이 '바닥' 이라면
        if (m_BuildingData.GetDbType() == eDbType.Floor)
        {
            // Floor checks here use the DB type, while Add_Inven and Button_Inven use the layer
            // type; the last remaining floor, or one with something on it, gets no sell button.
            int Count = BuildingMgr.GetCountOf(eDbType.Floor);
            if (Count <= 1)
                return;

            //
            bool IsEmpty = TileMgr.IsEmptyOnThisFloor(m_BuildingData);
            if (IsEmpty == false)
                return;
            
            _p.AddButton(eUnderBt.sell, Button_Sell);
        }
        else
        {
            _p.AddButton(eUnderBt.sell, Button_Sell);
        }
    }

    protected void Add_Button_Edit_After_Check(C_ui_underBt _p)
    {
        //  하한제
        if (m_Current_Level() >= m_pLimited.Edit_Lv)
            _p.AddButton(eUnderBt.edit, Button_EditMode);

        // The scale button is checked even when the edit button was not added.
        Add_Scale_Button_After_Check(_p);
    }

    protected void Add_Button_Upgrade_After_Check(C_ui_underBt _p)
    {
    }

    /// <summary>
    /// On Yes, a coin effect spawns at the building and the sell request goes through BuildingMgr;
    /// the default UI returns on Yes even when there is no building data.
    /// </summary>
    protected void _CallBack_Sell(bool _IsOk)
    {
        if (_IsOk == false)
            return;

        if (m_BuildingData != null)
        {
            GetEffectMgr.Create_1(m_BuildingData.GetPos(), m_BuildingData.GetUKey(), m_BuildingData.GetDbType(), eGetEffectType.Coin);
            BuildingMgr.Send_Sell(m_BuildingData);
        }

        UiMain.Show_DefaultUI(true);
    }

    protected void _CallBack_Upgrade(bool _IsOk)
    {
        if (_IsOk == false)
            return;

        D_item_i_attribute._Data pData = m_BuildingData.m_pItemData;

        int UKey = m_BuildingData.GetUKey();
        // Offline, the upgrade is applied at once and the collision and selection overlays are
        // hidden; online, only the request packet is sent, carrying the item's DB type and the
        // building's base info.
        if(!Global.__IsOnlineMode)
        {
            BuildingMgr.Upgrade(UKey, pData.Upgrade_Item_ID);
            CollisionTileMgr.Show(false);
            SelectMgr.Show(false);
        }
        else
        {
            PK_CM_INTERIOR_UPGRADE p = new PK_CM_INTERIOR_UPGRADE();
            p.m_byInteriorType = pData.DB_Type;				
            p.m_i64Object_Key = m_BuildingData.GetUKey();    
            p.m_cBaseInfo.SetBy(ref m_BuildingData);
            p.Send();
            p = null;
        }

    }

    // Table 전용 빨리강화
    public void Button_Table_Upgrade()
    {
        UiMain.Show_DefaultUI(true);

        if (!Global.__IsOnlineMode)
        {
            BuildingMgr.Upgrade(m_BuildingData.GetUKey(), m_BuildingData.m_pItemData.Upgrade_Item_ID);
        }
        else
        {
            PK_CM_INTERIOR_UPGRADE p = new PK_CM_INTERIOR_UPGRADE();
            // The interior type is fixed at 4, the DB type that Button_Inven's comment marks as a
            // table, rather than read from the item data.
            p.m_byInteriorType = 4;
            p.m_i64Object_Key = m_BuildingData.GetUKey();
            p.m_cBaseInfo.SetBy(ref m_BuildingData);
            p.Send();
            p = null;
        }
    }

    // 건물 
    public void Button_AdColony_Building()
    {
        UiMain.Show_DefaultUI(true);
    }

    public void Button_Buy_Fast_Building()
    {
        UiMain.Show_DefaultUI(true);
        // Nothing happens once the remaining time has run out, since the cost is then zero; the
        // popup appears only during construction of a building with no cook.
        int Candy = Get_Fast_Building_Cost();
        if(Candy <= 0)
            return;

        if (m_State == eState.Building && m_Cook_ID == 0)
        {
            string Name = csvLoader.m_string_common.GetName(70000061);
            string Msg = string.Format(Name, Candy);
            MsgBox.Popup(Msg, ePopupStyle.YesNo, _Callback_Buy_Fast_Building);
        }
    }

    /// <summary>
    /// Offline, the building is set straight to the server's normal state. Online, the candy
    /// balance is checked again at confirm time and the packet sends back the received harvest
    /// time; a shortfall shows how much more is needed.
    /// </summary>
    public void _Callback_Buy_Fast_Building(bool _IsOk)
    {
        if(_IsOk)
        {
            if (!Global.__IsOnlineMode)
            {
                BuildingMgr.SetState(m_BuildingData.GetUKey(), eDbType.Coop, 0, eBS_ByServer._0_Normal);
            }
            else
            {
                int Candy = Get_Fast_Building_Cost();
                if (Global.m_MyInfo.GetCandy() >= Candy)
                {
                    PK_CM_INTERIOR_FAST_BUILDING packet = new PK_CM_INTERIOR_FAST_BUILDING();
                    packet.m_cBaseInfo.SetBy(ref m_BuildingData);

                    //
                    packet.m_i64CoopObject_Key = m_BuildingData.GetUKey();
                    packet.i64HarvestTime = m_Received_Harvest_Time;
                    packet.Send();
                    packet = null;  
                }
                else
                {
                    MsgBox.Popup_NotEnough_Candy(Candy - Global.m_MyInfo.GetCandy());
                }
            }
        }
    }

    /// <summary>
    /// Used as the ad callback: the cook id chooses between the building and cook fast-harvest
    /// packets, both carrying the received harvest time and the event type marked in the comments
    /// below.
    /// </summary>
    void fOnCallBack()
    {
        if (this.m_Cook_ID == 0)
        {
            PK_CM_INTERIOR_FAST_HARVEST packet = new PK_CM_INTERIOR_FAST_HARVEST();
            packet.m_i64CoopObject_Key = m_BuildingData.GetUKey();
            packet.i64HarvestTime = m_Received_Harvest_Time;
            packet.m_cBaseInfo.SetBy(ref m_BuildingData);

            packet.byEventType = 100;		//광고로봐서 무료처리하는거면 100
            packet.Send();
            packet = null;
        }
        else
        {
            PK_CM_COOK_FAST_HARVEST packet = new PK_CM_COOK_FAST_HARVEST();
            packet.m_i64MePaObject_Key = this.m_BuildingData.GetUKey();
            packet.i64HarvestTime = this.m_Received_Harvest_Time;
            packet.m_iCookID = this.m_Cook_ID;
            packet.byEventType = 100;		//광고로봐서 무료처리하는거면 100
            packet.m_cBaseInfo.SetBy(ref m_BuildingData);
            packet.Send();
            packet = null;
        }
    }

    // 제품
    public void Button_AdColony_Producing()
    {
        UiMain.Show_DefaultUI(true);

        // 광고 영상 보는 부분 
        ADCAdManager.SetCallback(fOnCallBack);
    }

    //------------------------------------------------------------------
    /// 젤리나 젤리 제품을 즉시 수확할 때
    //------------------------------------------------------------------
    public void Button_Buy_Fast_Producing()
    {
        __Log("+++++++++++++++++++++++++++++++Button_Buy_Fast_Producing  State : " + m_State + " +++++++++++++++++++++++++++++++");

        // A zero cost returns before the default UI is restored; on every other path it is
        // restored. In Producing, enough candy asks for confirmation and a shortfall reports the
        // missing amount, so a cost of 3 with 1 candy reports 2.
        int Candy = Get_Fast_Producing_Cost();
        if (Candy <= 0)
            return;

        if (m_State == eState.Producing)
        {

            if (Global.m_MyInfo.GetCandy() >= Candy)
            {
                string Name = csvLoader.m_string_common.GetName(70000060);
                string Msg = string.Format(Name, Candy);
                MsgBox.Popup(Msg, ePopupStyle.YesNo, _CallBack_Fast_Producing);
            }
            else
            {
                int Need_More = Candy - Global.m_MyInfo.GetCandy();
                MsgBox.Popup_NotEnough_Candy(Need_More);
            }
        }

        UiMain.Show_DefaultUI(true);
    }

    /// <summary>
    /// Offline, the server producing state is applied directly, with the cook id choosing Coop or
    /// Mepa, and the candy balance is set to 3000. Online mirrors fOnCallBack without the event
    /// type and checks the balance again at confirm time.
    /// </summary>
    public void _CallBack_Fast_Producing(bool _IsOk)
    {
        if (_IsOk)
        {
            //
            if (!Global.__IsOnlineMode)
            {
                int UKey = m_BuildingData.GetUKey();

                if (m_Cook_ID == 0)
                {
                    BuildingMgr.SetState(UKey, eDbType.Coop, 0, eBS_ByServer._2_Producing);
                    Global.m_MyInfo.SetCandy(3000);
                }
                else
                {
                    UiMain.Show(eUI.RecipeBook_New, false);
                    BuildingMgr.SetState(UKey, eDbType.Mepa, 0, eBS_ByServer._2_Producing);
                    Global.m_MyInfo.SetCandy(3000);
                }
            }
            else
            {
                int Candy = Get_Fast_Producing_Cost();

                if (this.m_Cook_ID == 0)
                {
                    if (Global.m_MyInfo.GetCandy() >= Candy)
                    {
                        PK_CM_INTERIOR_FAST_HARVEST packet = new PK_CM_INTERIOR_FAST_HARVEST();
                        packet.m_i64CoopObject_Key = m_BuildingData.GetUKey();
                        packet.i64HarvestTime = m_Received_Harvest_Time;
                        packet.m_cBaseInfo.SetBy(ref m_BuildingData);
                        packet.Send();
                        packet = null;
                    }
                    else
                    {
                        MsgBox.Popup_NotEnough_Candy(Candy - Global.m_MyInfo.GetCandy());
                    }
                }
                else
                {
                    if (Global.m_MyInfo.GetCandy() >= Candy)
                    {
                        PK_CM_COOK_FAST_HARVEST packet = new PK_CM_COOK_FAST_HARVEST();
                        packet.m_i64MePaObject_Key = this.m_BuildingData.GetUKey();
                        packet.i64HarvestTime = this.m_Received_Harvest_Time;
                        packet.m_iCookID = this.m_Cook_ID;
                        packet.m_cBaseInfo.SetBy(ref m_BuildingData);
                        packet.Send();
                        packet = null;
                    }
                    else
                    {
                        MsgBox.Popup_NotEnough_Candy(Candy - Global.m_MyInfo.GetCandy());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Remaining-time units bought by one candy in Get_Fast_Producing_Cost.
    /// </summary>
    int m_BasicSec = 1200;

    public int Get_Fast_Producing_Cost()
    {
        // 즉시 완성
        int Elpased = (int)m_remainTime;
        int Candy;
        if (Elpased <= 0)
        {
            Candy = 0;
        }
        else
        {
            // Integer division plus one charges a full candy for any partial block: 2500 remaining
            // gives 2500/1200 + 1 = 3, 1200 gives 2, and 1 gives 1; the int cast drops any
            // fraction first.
            Candy = Elpased / m_BasicSec + 1;
        }

        return Candy;
    }

    public int Get_Fast_Building_Cost()
    {
        // Construction uses the same remaining-time formula as producing.
        return Get_Fast_Producing_Cost();
    }

    /// <summary>
    /// Clears pending animations, hides and then releases every balloon and the guide, and destroys
    /// the gauge object; m_GuideUI is set to null, so Set_BalloonUI_Z, GuideShow and Update must
    /// not run afterwards.
    /// </summary>
    public virtual void Release()
    {
        m_ListAni.Clear();
        Hide_Balloon_UI_All();
        for (int i = 0; i < (int)(eBUI_Type.Max_Count); i++)
        {
            if (m_Balloon_UI[i] != null)
            {
                m_Balloon_UI[i].Release();
                m_Balloon_UI[i] = null;
            }
        }

        if (m_GuideUI != null)
        {
            m_GuideUI.Release();
            m_GuideUI = null;
        }

        if (m_GaugeUI != null)
            ObjLoader.Destroy(m_GaugeUI.gameObject);
    }

    public int GetID()
    {
        return m_BuildingData.GetItemCode();
    }

    //	Animation
    public enum eAniState
    {
        //  Building
        Building = 0,
        Building_End,
        Building_Click,
        Building_Select,

        //	Producing
        Producing,
        Producing_End,
        Producing_Click,
        Producing_Select,
        //	Producing
        
        Max
    };
    /// <summary>
    /// Last clip requested through PlayAni; it starts at Max so the first request always plays, and
    /// a repeat request for the same state is ignored.
    /// </summary>
    eAniState m_PrevAni = eAniState.Max;

    /// <summary>
    /// Reads m_GO_Ani without a check, so callers test HasAni() first, as Return_Ani_ByCurrentState
    /// does.
    /// </summary>
    bool HasAni(string _str)
    {
        AnimationClip anionClip = m_GO_Ani.animation.GetClip(_str);
        if (anionClip != null)
        {
            return true;
        }

        return false;
    }

    bool HasAni()
    {
        if (m_GO_Ani == null)
            return false;

        if (m_GO_Ani.animation == null)
            return false;

        return true;
    }

    /// <summary>
    /// Plays only when the clip exists on the animation component; a missing clip is ignored,
    /// though PlayAni still records that state as the last one.
    /// </summary>
    void PlayAni_Real(string _str)
    {
        AnimationClip anionClip = m_GO_Ani.animation.GetClip(_str);
        if (anionClip != null)
        {
            m_GO_Ani.animation.Play(_str);
        }
    }

    public void SetAniState(eAniState _e)
    {
        if (this.HasAni() == false)
            return;

        PlayAni(_e);
    }

    /// <summary>
    /// PlayAni empties the queue, so afterwards it holds only this pair; if _Current equals the
    /// last clip, the clip is not restarted but the pair is still queued.
    /// </summary>
    public void Reserve_Ani(eAniState _Current, eAniState _Next)
    {
        PlayAni(_Current);

        stAniState Ani;
        Ani._Current = _Current;
        Ani._Next = _Next;
        m_ListAni.Add(Ani);
    }

    public struct stAniState
    {
        public eAniState _Current;
        public eAniState _Next;
    }

    /// <summary>
    /// Pending clip chain; Update_Ani looks only at the first entry, and every PlayAni call empties
    /// it.
    /// </summary>
    List<stAniState> m_ListAni = new List<stAniState>();

    public void PlayAni(eAniState _e)
    {
        // The queue is cleared before any early return, so even a repeated or unplayable request
        // cancels a pending follow-up clip.
        m_ListAni.Clear();

        if (HasAni() == false)
            return;

        //
        if (m_PrevAni == _e)
            return;

        //
        __Log(", PlayAni --> cur :" + _e);

        switch (_e)
        {
            case eAniState.Producing:
                PlayAni_Real("BA_Producing");
                break;
            case eAniState.Producing_End:
                PlayAni_Real("BA_ProducingEnd");
                // The finish effect for Producing_End spawns only in play mode and only when the
                // producing clip was the last one, so reaching Producing_End from idle shows no
                // effect.
                if (GameStateMgr.State == eGameState.Playing)
                {
                    if (m_PrevAni == eAniState.Producing)
                    {
                        ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_finish", m_BuildingData.m_GO_Building.transform.position);
                    }
                }
                break;
            case eAniState.Producing_Click:
                PlayAni_Real("BA_Click_Producing");
                break;
            case eAniState.Producing_Select:
                PlayAni_Real("BA_Select_Producing");
                break;

            //  Building
            case eAniState.Building:
                PlayAni_Real("BA_Building");
                break;
            case eAniState.Building_End:
                // Building_End spawns the finish effect whenever the game is in play mode.
                PlayAni_Real("BA_BuildingEnd");
                if (GameStateMgr.State == eGameState.Playing)
                {
                    ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_finish", m_BuildingData.m_GO_Building.transform.position);
                }
                break;
            case eAniState.Building_Click:
                PlayAni_Real("BA_Click_Building");
                break;
            case eAniState.Building_Select:
                PlayAni_Real("BA_Select_Building");
                break;
        }

        m_PrevAni = _e;
    }

    /// <summary>
    /// Restores the resting clip for the state: Normal buildings that have a BA_BuildingEnd clip
    /// return to Producing_End, those without fall back to Producing, and so does every state other
    /// than Building.
    /// </summary>
    public void Return_Ani_ByCurrentState()
    {
        switch (m_State)
        {
            case eState.Building:
                SetAniState(eAniState.Building);
                break;
            case eState.Normal:
                if (HasAni() && HasAni("BA_BuildingEnd") == true)
                {
                    SetAniState(eAniState.Producing_End);
                }
                else
                {
                    SetAniState(eAniState.Producing);
                }
                break;
            default:
                SetAniState(eAniState.Producing);
                break;
        }
    }

    private bool IsPlayingAni(string _Ani_Name)
    {
        return m_GO_Ani.animation.IsPlaying(_Ani_Name);
    }

    /// <summary>
    /// Polls whether the first queued clip is still playing; once it stops, the follow-up clip
    /// starts, and that PlayAni call empties the queue, so each reservation fires once.
    /// </summary>
    protected virtual void Update_Ani()
    {
        if (HasAni() == false)
            return;

        if (m_ListAni.Count == 0)
            return;

        stAniState _Ani = m_ListAni[0];
        
        //  예약 검사
        bool IsPlaying = true;
        switch (_Ani._Current)
        {
            //  Building
            case BuildingType.eAniState.Building:
                {
                    IsPlaying = IsPlayingAni("BA_Building");
                }
                break;
            case BuildingType.eAniState.Building_End:
                {
                    IsPlaying = IsPlayingAni("BA_BuildingEnd");
                }
                break;
            case BuildingType.eAniState.Building_Click:
                {
                    IsPlaying = IsPlayingAni("BA_Click_Building");
                }
                break;
            case BuildingType.eAniState.Building_Select:
                {
                    IsPlaying = IsPlayingAni("BA_Select_Building");
                }
                break;

            //
            case BuildingType.eAniState.Producing:
                {
                    IsPlaying = IsPlayingAni("BA_Producing");
                }
                break;
            case BuildingType.eAniState.Producing_End:
                {
                    IsPlaying = IsPlayingAni("BA_ProducingEnd");
                }
                break;
            case BuildingType.eAniState.Producing_Click:
                {
                    IsPlaying = IsPlayingAni("BA_Click_Producing");
                }
                break;
            case BuildingType.eAniState.Producing_Select:
                {
                    IsPlaying = IsPlayingAni("BA_Select_Producing");
                }
                break;

            // Every eAniState except Max has a case, so reaching this logs an error and leaves
            // IsPlaying true, which keeps the entry queued.
            default:
                Util.LogError("Update_Ani What the!! _Ani._Current+ " + _Ani._Current);
                break;

        }

        if(IsPlaying == false)
        {
            SetAniState(_Ani._Next);
        }
    }

    //  Util
    public Vector3 Get_BalloonPos()
    {
        return m_CurrentPos_Ui;
    }

    //  Util
    //  Log
    public virtual void __Log(string _log)
    {
        // Output depends on the logging flag read from game info at construction and is prefixed
        // with the building name and item code.
        if (m_IsLog)
        {
            Util.Log(m_Name + "] ItemCode : " + m_ItemCode + " ] " + _log);
        }
    }

    public void __LogError(string _log)
    {
        if (m_IsLog)
        {
            Util.LogError(m_Name + "] " + _log);
        }
    }
    //  Log

    public virtual void Set_UI_Layer(int _UI_Layer)
    {
        // Applies the given layer to the building's game object through ObjLoader.
        ObjLoader.SetLayer(m_BuildingData.m_GO_Building, _UI_Layer);
    }
}
