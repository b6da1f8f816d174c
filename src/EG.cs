/*
 * Runs event guests. A static manager checks every five seconds while inspection is on. For each
 * enabled type it rolls for new events, takes a guest from GuestMgr.Get_NowPlaying, draws a reward
 * kind and amount, and wraps the guest in an EG object. Each EG runs a small state machine:
 * happen, then producingEnd, then bye, then one of the finished states. Each frame it places a
 * balloon icon and a text label over its guest, and it hands the guest back on release. The
 * manager's Update ticks every EG, then releases and removes the ones that have finished.
 */
using UnityEngine;
using System.Collections.Generic;

public class EG
{
    /// <summary>
    /// Event kind. It is also the index into EGMgr.m_Events when counts are raised after a local
    /// harvest.
    /// </summary>
    public eEGType m_Type;
    /// <summary>
    /// Key taken from EGMgr.m_UKeySequence. It is sent in the harvest packet, matched by EGMgr.Get,
    /// and scales the text label's z offset.
    /// </summary>
    public int m_UKey;
    Animation m_Ani;

    /// <summary>
    /// SetState acts only on happen, producingEnd, bye and abNormal_exit, and every other value
    /// hides icon and text. EGMgr.Update removes the event once it is in finish_ok,
    /// finish_disappear or abNormal_exit.
    /// </summary>
    public enum eState
    {
        normal = 0,         // 기본
        happen,             // 발생한 직후
        producingEnd,       // 풍선 아이콘 (열릴 판넬종류 결정)
        bye,                // 사라지며 말풍선처리
        finish_ok,          // 소멸 - 보상 준거
        finish_disappear,   // 소멸 - 보상 안준거
        abNormal_exit,      // 예외출구 - Npc 죽어버린거같은경우
    }
    public eState m_State;

    /// <summary>
    /// Show_Icon's number is matched against these values. producingEnd and the blinking pass the
    /// reward's number plus one, which leaves 0 for the exclamation mark shown in happen.
    /// </summary>
    public enum eIcon
    {
        Exclamation,  // !
        Coin,
        Candy,
        Heart,
    }
    /// <summary>
    /// Icon objects are created on the first Show_Icon(true) and destroyed in Release. Hiding only
    /// moves them to a non-rendered layer.
    /// </summary>
    UnityEngine.GameObject m_GO_Icon = null;
    UnityEngine.Transform m_Trans_Icon = null;
    UISprite m_US_Icon = null;

    UISpriteAnimation m_US_Icon_Ani = null;


    public Guest m_Guest;
    /// <summary>
    /// Depths fixed when each UI object is created. They are written into the guest's shared UI
    /// position just before an object is placed there.
    /// </summary>
    float m_Backup_IconZ;
    float m_Backup_TextZ;

    UnityEngine.GameObject m_GO_Text = null;
    UILabel m_ST_Text = null;
    /// <summary>
    /// These keep the last requested visibility, so Show(true) can restore only the parts that were
    /// visible before a global hide.
    /// </summary>
    bool m_IsShow_Icon = false;
    bool m_IsShow_Text = false;
    /// <summary>
    /// Follows the icon's visibility only while the social tutorial is running.
    /// </summary>
    bool m_IsShow_ST = false;

    UnityEngine.GameObject m_GO_ST = null;  // Social TUtorial 방향표시

    /// <summary>
    /// Row picked at random for the guest's sort in Initialize. It supplies the bye text and the
    /// guide step strings.
    /// </summary>
    protected D_guest_guide_attribute._Data m_GuideAttr;
    /// <summary>
    /// Show_Guide raises this before each popup, so the first popup reads index 0.
    /// </summary>
    protected byte m_Curr_String_Step;  // 손님의 인사부터

    /// <summary>
    /// Time spent in the current state. SetState resets it, and both the live-time limit and the
    /// bye duration are measured against it.
    /// </summary>
    float m_WaitingTime = 0.0f;
    /// <summary>
    /// Seconds the bye text stays up before finish_ok.
    /// </summary>
    float m_ByeBalloon_Max = 2.0f;
    /// <summary>
    /// Seconds the reward icon waits in producingEnd. Zero means no limit.
    /// </summary>
    float m_LiveTime = 0.0f;

    /// <summary>
    /// Decided by EGMgr.Inspect_Add. It is used for the icon, the harvest packet and the local
    /// reward effects.
    /// </summary>
    eEG_Reward m_RewardType;
    int m_EarnValue;

    // 게스트 이벤트 선택 enum에 따라서 virtual로 다른행위를하도록
    public virtual void Initialize(int _Ukey, eEGType _Type, Guest _pGuest, eEG_Reward _RewardType, int _EarnValue, int _LiveTime)
    {
        m_UKey = _Ukey;
        m_Type = _Type;
        m_State = eState.normal;
        m_Guest = _pGuest;
        // Refresh_UIPos skips guests without this flag. Release and abNormal_exit clear it again.
        m_Guest.m_NeedUpdateUIPos = true;
        m_Guest.m_IsWorking = true; // 손님손님 따로 노는거 방지
        m_IsShow_Icon = false;
        m_IsShow_Text = false;
        m_IsShow_ST = false;

        // Must run before any state is set, because Show_Text and EG_Guide read this row.
        m_GuideAttr = csvLoader.m_guest_guide_attribute.GetData_Random_bySort(_pGuest.m_Sort);
        m_Curr_String_Step = 0;         // 손님의 인사부터
        m_WaitingTime = 0.0f;
        // Live time arrives in minutes and is kept in seconds, so 3 becomes 180.
        m_LiveTime = _LiveTime * 60;
        m_RewardType = _RewardType;
        m_EarnValue = _EarnValue;
    }

    /// <summary>
    /// Destroys the UI objects and returns the guest to walking. After abNormal_exit m_Guest is
    /// already null, so the guest is not touched here.
    /// </summary>
    public void Release()
    {
        if (null != m_GO_ST)
        {
            ObjLoader.Destroy(m_GO_ST);
        }

        ObjLoader.Destroy(m_GO_Icon);
        m_Trans_Icon = null;
        m_US_Icon = null;
        m_US_Icon_Ani = null;

        ObjLoader.Destroy(m_GO_Text);
        m_ST_Text = null;

        if (m_Guest != null)
        {
            // SetState_Walking calls GetOut. That detaches the guest, moves it to a random empty
            // tile and restarts walking.
            m_Guest.SetState_Walking();

            // 손님손님 따로 노는거 방지
            m_Guest.m_IsWorking = false;
            m_Guest.m_NeedUpdateUIPos = false;
        }
        m_Guest = null;
    }


    public virtual void SetState(eState _State)
    {
        // Every state change restarts the timer, so the timers in Update count from entering the
        // state.
        m_WaitingTime = 0.0f;
        m_State = _State;

        switch (_State)
        {
            case eState.happen:
                Show_Icon(true, 0);
                break;
            case eState.producingEnd:
                // Reward number plus one, so 0, the exclamation mark, is skipped. The guest also
                // plays hello.
                Show_Icon(true, (int)m_RewardType + 1);
                m_Guest.SetState_Hello();
                break;
            case eState.bye:
                Show_Icon(false, 0);
                Show_Text(true);
                m_Guest.SetState_Hello();
                break;
            // Reached through EGMgr.Remove. The guest is released here without being sent back to
            // walking, and Release then skips it because the reference is null.
            case eState.abNormal_exit:
                // 손님손님 따로 노는거 방지
                m_Guest.m_IsWorking = false;
                m_Guest.m_NeedUpdateUIPos = false;
                m_Guest = null;
                break;
            // normal, finish_ok and finish_disappear only hide the balloons. The objects are
            // destroyed later by Release.
            default:
                Show_Icon(false, 0);
                Show_Text(false);
                break;
        }
    }

    // 말풍선 hide/show 결과 보여주는ui
    public void Show_Text(bool _Show)
    {
        // The request is stored first, so Show(true) can restore it. Hiding before the label
        // exists does nothing more.
        m_IsShow_Text = _Show;

        if (m_GO_Text == null)
        {
            if (_Show)
            {
                Transform pUI_Parent = Global.Get_BalloonUI_Parent(false);

                m_GO_Text = ObjLoader.Create("UI_data/0_prefab/2_icon/", "ui_icon_text", pUI_Parent);
                m_ST_Text = Util.FindChild(m_GO_Text, "ui_icon_txt_text").GetComponent<UILabel>();

                // Depth is the parent z minus 0.009 per key. Key 3 gives parent z - 0.027.
                m_Backup_TextZ = pUI_Parent.position.z + (-0.009f * m_UKey);
            }
            else
                return;
        }

        if (_Show)
        {
            // Refresh_UIPos updates m_vUIPos only when the guest's flag and the global balloon
            // setting allow it. Otherwise the last stored position is used.
            m_Guest.Refresh_UIPos();
            m_Guest.m_vUIPos.z = m_Backup_TextZ;

            m_GO_Text.transform.position = m_Guest.m_vUIPos;
            ObjLoader.SetLayer_UI(m_GO_Text);
            // The label shows the guide row's ending string.
            m_ST_Text.text = csvLoader.m_string_common.GetName(m_GuideAttr.Step_Ending_String_ID);
        }
        else
            ObjLoader.SetLayer_Not_Render(m_GO_Text);
    }

    /// <summary>
    /// Creates the icon, its click component and, during the social tutorial, an arrow on first
    /// show. Later calls only switch layers and change the sprite.
    /// </summary>
    public void Show_Icon(bool _Show, int _IconNum)
    {
        m_IsShow_Icon = _Show;
        if (SocialTutorialMgr.m_IsIng)
            m_IsShow_ST = _Show;

        if (m_GO_Icon == null)
        {
            if (_Show)
            {
                Transform pUI_Parent = Global.Get_BalloonUI_Parent(false);

                m_GO_Icon = ObjLoader.Create("UI_data/0_prefab/2_icon/", "ui_icon_visitor", pUI_Parent);
                m_Trans_Icon = m_GO_Icon.transform;
                m_GO_Icon.AddComponent("Click_EG");
                Click_EG pGO_Click = m_GO_Icon.GetComponent<Click_EG>();
                // The click component gets a reference back to this event.
                pGO_Click.m_EG = this;

                // Depth here uses the number of listed events, not the key. Add calls SetState
                // before adding the event, so the first event sits at the parent z, and with two
                // already listed the next sits at parent z - 0.018.
                m_Backup_IconZ = pUI_Parent.position.z + (-0.009f * EGMgr.GetCount_All());
                m_US_Icon = Util.FindChild(m_GO_Icon, "ui_icon_img_visitor").GetComponent<UISprite>();
                m_US_Icon_Ani = m_US_Icon.GetComponent<UISpriteAnimation>();

                if (SocialTutorialMgr.m_IsIng)
                    m_GO_ST = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_tutorial_img_Arrow", pUI_Parent);
            }
            else
                return;
        }

        if (_Show)
        {
            if(this.m_Guest != null )
                m_Guest.Refresh_UIPos();
            ObjLoader.SetLayer_UI(m_GO_Icon);
            Update_Icon();
            // Animation is off by default. Only the exclamation mark animates, in a loop.
            m_US_Icon_Ani.loop = false;
            m_US_Icon_Ani.mActive = false;

            // Numbers outside 0..3 keep the previous sprite name.
            switch (_IconNum)
            {
                case (int)eIcon.Exclamation:
                    m_US_Icon.spriteName = "balloon_icon_dot0";
                    m_US_Icon_Ani.loop = true;
                    m_US_Icon_Ani.mActive = true;
                    break;
                case (int)eIcon.Coin:
                    m_US_Icon.spriteName = "balloon_icon_coinEnd";
                    break;
                case (int)eIcon.Candy:
                    m_US_Icon.spriteName = "balloon_icon_cashEnd";
                    break;
                case (int)eIcon.Heart:
                    m_US_Icon.spriteName = "balloon_icon_heartVisitor";
                    break;
            }
            // Resizes the sprite to its native size after the swap.
            m_US_Icon.MakePixelPerfect();
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_GO_Icon);
            // The tutorial arrow is hidden together with the icon.
            if (null != m_GO_ST)
                ObjLoader.SetLayer_Not_Render(m_GO_ST);
        }
    }
    /// <summary>
    /// Sets finish_disappear once the live time passes. In the last three seconds the icon blinks,
    /// toggling whenever Util.GetMomment reports its 100 ms moment. With 60 s of live time,
    /// blinking starts at 57 s and the event ends at 60 s.
    /// </summary>
    public virtual void Update_ProducingEnd_LiveTime(float _delta)
    {
        // Zero live time means the icon waits until clicked.
        if (m_LiveTime == 0.0f)
            return;

        m_WaitingTime += _delta;
        if (m_WaitingTime >= m_LiveTime)
            SetState(eState.finish_disappear);
        else if (m_WaitingTime >= m_LiveTime - 3.0f)
        {
            if (Util.GetMomment(Util.eMoment.T_100ms))
            {
                int _IconNo = (int)m_RewardType + 1;
                // Toggling to hidden goes through Show_Icon(false), which also hides the tutorial
                // arrow.
                Show_Icon(!m_IsShow_Icon, _IconNo);
            }
        }
    }

    /// <summary>
    /// Writes the icon depth into the guest's UI position, then moves the icon and the arrow there.
    /// The x and y come from the guest's own Refresh_UIPos in Guest.Update.
    /// </summary>
    void Update_Icon()
    {
        if (m_Guest != null)
        {
            m_Guest.m_vUIPos.z = m_Backup_IconZ;

            m_Trans_Icon.position = m_Guest.m_vUIPos;
            if (null != m_GO_ST)
                m_GO_ST.transform.position = m_Guest.m_vUIPos;
        }
    }


    // 2. 발생, 애니, 떠다니는 아이콘
    // 3. 기다리기...
    // 4. 선택, All 골드
    // 5. 사라짐.
    public virtual void Update(float _delta)
    {
        // Only happen, producingEnd and bye need per-frame work. Other states wait for
        // EGMgr.Update to remove them.
        switch (m_State)
        {
            case eState.happen:
                Update_Icon();

                break;
            case eState.producingEnd:
                // 3. 기다리기...
                Update_ProducingEnd_LiveTime(_delta);
                Update_Icon();
                break;
            case eState.bye:
                {
                    // Text의 위치갱신 - 손님이 돌아다니므로 매번갱신.
                    m_WaitingTime += _delta;
                    // After m_ByeBalloon_Max seconds, 2 by default, the event moves to finish_ok.
                    if (m_WaitingTime >= m_ByeBalloon_Max)
                        SetState(eState.finish_ok);

                    // The text is still placed in the frame the event finishes.
                    if (m_Guest != null)
                    {
                        m_Guest.m_vUIPos.z = m_Backup_TextZ;
                        m_GO_Text.transform.position = m_Guest.m_vUIPos;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Enters bye, then asks GetEffectMgr for a collect effect at the guest and a flying reward in
    /// the panel UI. It is called directly offline and in the social tutorial.
    /// </summary>
    public void Receive_Harvest(int _UKey, eEG_Reward _RewardType, int _EarnValue)
    {
        // m_Guest must still be set here, because the effects read the guest model's position.
        SetState(eState.bye);
        // Coin is the default for any reward type not listed.
        eGetEffectType _EffType = eGetEffectType.Coin;
        switch (_RewardType)
        {
            case eEG_Reward.Coin:
                _EffType = eGetEffectType.Coin;
                break;
            case eEG_Reward.Candy:
                _EffType = eGetEffectType.Candy;
                break;
            case eEG_Reward.Heart:
                _EffType = eGetEffectType.Heart;
                break;
        }
        if (_RewardType == eEG_Reward.Coin)
            GetEffectMgr.Create_1(m_Guest.m_GO.transform.position, _UKey, eDbType.EventGuest, _EffType, true);
        else
            GetEffectMgr.Create_1(m_Guest.m_GO.transform.position, _UKey, eDbType.EventGuest, _EffType);  // DB Send
        GetEffectMgr.Create_FlyingEffect_2(_UKey, eDbType.EventGuest, _EarnValue, _EffType);            // Panel UI 상에서 날아가는 원하는 위치로 보낸다.
    }

    /// <summary>
    /// Online, this sends a packet with the key, type and only the field matching the reward kind,
    /// then shows a loading overlay; the reward is not applied here. Offline, it applies the reward
    /// and raises the daily count, plus the candy count for candy, which Inspect_Add uses for its
    /// limits.
    /// </summary>
    public virtual void Send_Harvest()
    {
        if (Global.__IsOnlineMode)
        {
            PK_CM_HARVEST_GUEST_EVENT pkCheck = new PK_CM_HARVEST_GUEST_EVENT();

            pkCheck.iGuestUKey = m_UKey;
            pkCheck.byEventType = (byte)m_Type;

            switch (m_RewardType)
            {
                case eEG_Reward.Coin:
                    pkCheck.iGetCoin = m_EarnValue;
                    break;
                case eEG_Reward.Candy:
                    pkCheck.iGetCandy = m_EarnValue;
                    break;
                case eEG_Reward.Heart:
                    pkCheck.iGetHeart = m_EarnValue;
                    break;
            }

            pkCheck.Send();

            pkCheck = null;

            UiMain.Show_Loading_NoMark(true);
        }
        else
        {
            Receive_Harvest(m_UKey, m_RewardType, m_EarnValue);
            EGMgr.m_Events[(int)m_Type].m_byDailyCount++;
            if (m_RewardType == eEG_Reward.Candy)
                EGMgr.m_Events[(int)m_Type].m_byCandyCount++;
        }
    }

    /// <summary>
    /// EG_Guide overrides this to also start its popup chain.
    /// </summary>
    public virtual void Click_Happen()
    {
        SetState(eState.producingEnd);
    }

    /// <summary>
    /// Ignored during the main tutorial. In happen a click reveals the reward icon, and in
    /// producingEnd it harvests. Other states ignore clicks, so clicks after bye do nothing.
    /// </summary>
    public virtual void Click()
    {
        if (Global.m_MyInfo.IsTutorial())
            return;

        switch (m_State)
        {
            case eState.happen:
                /** 가이드 손님만 해당 */
                Click_Happen();
                break;
            case eState.producingEnd:
                // During the social tutorial the reward is applied locally with no packet. The
                // third such harvest fires the tutorial callback once and clears it.
                if (SocialTutorialMgr.m_IsIng)
                {
                    Receive_Harvest(m_UKey, m_RewardType, m_EarnValue);
                    if (SocialTutorialMgr.m_IsIng)
                    {
                        EGMgr.m_SocialTutorial_Count++;
                        if (EGMgr.m_SocialTutorial_Count >= 3)
                        {
                            EGMgr.m_SocialTutorial_CallBack();
                            EGMgr.m_SocialTutorial_CallBack = null;
                        }
                    }
                }
                else
                {
                    Send_Harvest();
                }
                break;
        }
    }

    /// <summary>
    /// Showing restores only the parts whose last request was visible. Hiding leaves those flags
    /// unchanged.
    /// </summary>
    public void Show(bool _Is)
    {
        if (_Is)
        {
            if (m_IsShow_Icon)
                ObjLoader.SetLayer_UI(m_GO_Icon);
            if (m_IsShow_Text)
                ObjLoader.SetLayer_UI(m_GO_Text);
            if (m_IsShow_ST)
                ObjLoader.SetLayer_UI(m_GO_ST);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_GO_Icon);
            ObjLoader.SetLayer_Not_Render(m_GO_Text);
            ObjLoader.SetLayer_Not_Render(m_GO_ST);
        }
    }
}


/// <summary>
/// Static owner of the live events, with per-type counters, cool-down timers and attribute rows for
/// four event types.
/// </summary>
public static class EGMgr
{
    static bool m_IsLog = false;
    public static bool m_IsInspectStart = false;
    /// <summary>
    /// Per-type counters indexed by the eEGType value. Daily and candy counts gate new events in
    /// Inspect_Add.
    /// </summary>
    public static CGuestEvent_Info[] m_Events;
    /// <summary>
    /// Seconds built up toward each type's cool time, five per check.
    /// </summary>
    public static float[] m_StartingCoolTime;

    public static List<EG> m_List;
    /// <summary>
    /// Next key for events created in Inspect_Add, which uses and raises it.
    /// </summary>
    public static int m_UKeySequence = 0;

    static D_guest_event_attribute._Data[] m_Attr;

    /// <summary>
    /// Inspect_Add does its work only once 5 seconds have built up here.
    /// </summary>
    static float m_CheckTime = 0.0f;
    static float m_CheckTime_Max = 5.0f;

    /// <summary>
    /// Fired once after three harvests during the social tutorial, then cleared.
    /// </summary>
    public static _CallBack m_SocialTutorial_CallBack = null;
    public static byte m_SocialTutorial_Count = 0;

    /// <summary>
    /// Must run before Update or Add, since it allocates m_List and the four-entry arrays.
    /// </summary>
    public static void Initialize()
    {
        m_SocialTutorial_CallBack = null;
        m_SocialTutorial_Count = 0;

        m_IsLog = Global.m_GameInfo._Log_EGMgr;

        m_Events = new CGuestEvent_Info[4];
        m_StartingCoolTime = new float[4];
        m_Attr = new D_guest_event_attribute._Data[4];
        for (int i = 0; i < 4; i++)
        {
            m_Events[i] = new CGuestEvent_Info();
            m_StartingCoolTime[i] = 0.0f;
            m_Attr[i] = csvLoader.m_guest_event_attribute.GetData(i);
        }

        m_List = new List<EG>();
        m_UKeySequence = 0;
        m_CheckTime = 0.0f;

        m_IsInspectStart = false;
    }

    /// <summary>
    /// Prints the counters of all four types when both the manager's log flag and Util.IsLoging are
    /// on.
    /// </summary>
    public static void __Log(string _str)
    {
        if (m_IsLog == false)
            return;
        for (int i = 0; i < 4; i++)
        {
            if (Util.IsLoging)
                Util.Log(i + " ] m_byType = " + m_Events[i].m_byType + "\n m_byDailyCount = " + m_Events[i].m_byDailyCount
                    + "\n m_byCandyCount = " + m_Events[i].m_byCandyCount
                    + "\n m_byHeartCount= " + m_Events[i].m_byHeartCount
                    + "\n m_i64LastEventTime = " + m_Events[i].m_i64LastEventTime);
        }
    }

    /// <summary>
    /// Releases each event, returning its guest to walking, then drops the list and counters.
    /// Initialize must run again before further use.
    /// </summary>
    public static void Release()
    {
        m_IsInspectStart = false;

        if (m_Events != null)
        {
            for (int i = 0; i < 4; i++)
            {
                m_Events[i] = null;
            }
            m_Events = null;
        }

        if (m_List != null)
        {
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].Release();
                m_List[i] = null;
            }
            m_List.Clear();
        }
        m_List = null;
    }

    /// <summary>
    /// Marks only the first event tied to this guest. The next EGMgr.Update removes it.
    /// </summary>
    public static void Remove(Guest _pGuest)
    {
        if (m_List == null)
            return;
        if (m_List.Count == 0)
            return;

        foreach (EG pEG in m_List)
        {
            if (pEG.m_Guest == _pGuest)
            {
                pEG.SetState(EG.eState.abNormal_exit);
                break;
            }
        }
    }

    /// <summary>
    /// Linear search by key. Returns null when there is no list, the list is empty or nothing
    /// matches.
    /// </summary>
    public static EG Get(int _Ukey)
    {
        if (m_List == null)
            return null;
        if (m_List.Count == 0)
            return null;

        EG _Ret = null;
        foreach (EG pEG in m_List)
        {
            if (pEG.m_UKey == _Ukey)
            {
                _Ret = pEG;
                break;
            }
        }
        return _Ret;
    }

    public static int GetCount_All()
    {
        if (m_List == null)
            return 0;

        return m_List.Count;
    }

    /// <summary>
    /// Counts listed events of one type. Inspect_Add treats this as the number already on the map.
    /// </summary>
    public static int GetCount(eEGType _Type)
    {
        int _Ret = 0;

        foreach (EG pEG in m_List)
        {
            if (pEG.m_Type == _Type)
            {
                _Ret++;
            }
        }
        return _Ret;
    }

    /// <summary>
    /// A direct event starts in producingEnd with its reward icon, and a guide event starts in
    /// happen with the exclamation mark. Other types return before Initialize, so the guest is not
    /// marked.
    /// </summary>
    public static void Add(int _UKey, eEGType _Type, Guest _pGuest,
        eEG_Reward _RewardType, int _EarnValue, int _LiveTime)
    {
        EG _New;

        switch (_Type)
        {
            case eEGType.Direct:
                _New = new EG_Direct();
                _New.Initialize(_UKey, _Type, _pGuest, _RewardType, _EarnValue, _LiveTime);
                _New.SetState(EG.eState.producingEnd);
                break;
            case eEGType.Guide:
                _New = new EG_Guide();
                _New.Initialize(_UKey, _Type, _pGuest, _RewardType, _EarnValue, _LiveTime);
                _New.SetState(EG.eState.happen);
                break;
            default:
                return;
        }

        m_List.Add(_New);

        // Off 상태라면, 일단 보이지않도록..
        if (Global.Get_BalloonUI_Dp_by_User() == false)
            _New.Show(false);
    }

    /// <summary>
    /// Every five seconds, for types 0 and 1, this advances the cool-down, rolls the probability,
    /// checks the on-map and daily limits, and adds up to the allowed number of events.
    /// </summary>
    static void Inspect_Add(float _delta)
    {
        if (m_IsInspectStart == false)
            return;

        m_CheckTime += _delta;
        if (m_CheckTime < m_CheckTime_Max)  // 5초 마다
            return;

        ///////////////////////////////
        // 생성해보기
        ///////////////////////////////
        m_CheckTime = 0.0f;
        if (m_IsLog == true && Util.IsLoging)
            Util.Log(" ------- EVENT GUEST  Inspect_Add Start!!-------");

        for (int i = 0; i < 4; i++)
        {
            // Types 2 and 3 are never created here.
            if (i >= 2)
                continue;

            CGuestEvent_Info pInfo = m_Events[i];
            D_guest_event_attribute._Data pAttr = m_Attr[i];
            // The table gives cool time in minutes. 2 becomes 120 s, which the 24th five-second
            // check reaches.
            int coolTime = pAttr.Event_Cool_Time * 60;

            // A negative timer is reset to zero, and this pass ends without checking the remaining
            // types.
            if (m_StartingCoolTime[i] < 0)
            {
                m_StartingCoolTime[i] = 0;
                return;
            }
            m_StartingCoolTime[i] += m_CheckTime_Max;   // 5초씩 추가해준다.
            if (m_StartingCoolTime[i] < coolTime)
            {
                if (m_IsLog == true && Util.IsLoging)
                    Util.Log(((eEGType)i) + "] CoolTime continue ----\n m_StartingCoolTime[i] =" + m_StartingCoolTime[i] + "\n pAttr.Event_Cool_Time *60=" + coolTime);
                continue;
            }
            else
                m_StartingCoolTime[i] = 0.0f;

            // Integer Random.Range gives 0..99, and any roll up to Event_Probability passes. A
            // probability of 30 passes on 0..30.
            int _Rate = UnityEngine.Random.Range(0, 100);
            if (_Rate > pAttr.Event_Probability)
            {
                if (m_IsLog == true && Util.IsLoging)
                    Util.Log(((eEGType)i) + "] Event_Rate continue ----\n Event_Rate > pAttr.Event_Probability(" + _Rate + " > " + pAttr.Event_Probability + ")");
                continue;
            }

            int _DailyLimit = pInfo.m_byDailyCount;
            int _CreatedCount = EGMgr.GetCount((eEGType)i);
            int _Limit = pAttr.Event_Daily_Limits;
            int _OnTheMapLimit = pAttr.Event_Limits;
            // Events still allowed today. A daily limit of 10 with 6 harvested and 2 on the map
            // gives 2, which is then capped by the on-map limit.
            int _TobeCount = _Limit - (_DailyLimit + _CreatedCount);
            int _AddCount = _TobeCount < _OnTheMapLimit
                ? _TobeCount : _OnTheMapLimit;

            if (m_IsLog == true && Util.IsLoging)
                Util.Log(((eEGType)i) + "] AddCount ----\n" + _Rate + " = Event_Rate OKOK \n" +
                    _DailyLimit + " = pInfo.m_byDailyCount _A\n" +
                    _CreatedCount + " = GetCount _B\n" +
                    _Limit + " = pAttr.Event_Daily_Limits _C\n" +
                    _OnTheMapLimit + " = pAttr.Event_Limits _D\n" +
                    _TobeCount + " = _C - (_A + _B) ->_E\n" +
                    _AddCount + " = _AddCount \n");

            // i == type

            if (_CreatedCount >= _OnTheMapLimit)
            {
                // continue - 현재 이벤트 최대비율 체크
                if (m_IsLog == true && Util.IsLoging)
                    Util.Log(((eEGType)i) + "] Event_Limits continue ----\n " + "EGMgr.GetCount _B=" + _CreatedCount + "\n pAttr.Event_Limits _D=" + _OnTheMapLimit);
                continue;
            }
            if (_DailyLimit + _CreatedCount >= _Limit)
            {
                // continue - 일일 최대비율 체크
                if (m_IsLog == true && Util.IsLoging)
                    Util.Log(((eEGType)i) + "] Event_Daily_Limits continue ----\n pAttr.Event_Daily_Limits _C=" + _Limit);
                continue;
            }
            if (_CreatedCount >= _OnTheMapLimit)
            {
                // continue 현재 맵위 최대비율 체크
                if (m_IsLog == true && Util.IsLoging)
                    Util.Log(((eEGType)i) + "] Exist On Map continue ---- : \n EGMgr.GetCount _B=" + _CreatedCount + "\n pAttr.Event_Limits _D=" + _OnTheMapLimit);
                continue;
            }

            // Each pass takes a guest from GuestMgr.Get_NowPlaying. When none is returned, that
            // slot is skipped.
            for (int j = 0; j < _AddCount; j++)
            {
                Guest _pGuest_NowPlaying = GuestMgr.Get_NowPlaying();
                if (_pGuest_NowPlaying == null)
                {
                    // continue 현재 순수히 테이블 앉아있는 Guest가..한명도 없는경우 생기지않도록 변경.
                    if (m_IsLog == true && Util.IsLoging)
                        Util.Log(((eEGType)i) + "]  if (pGuest_NowPlaying == null) continue ");
                    continue;
                }

                eEG_Reward _Reward = eEG_Reward.Coin;
                int _RewardVlaue = 0;

                int _Total_RewardRate = 0;  // 전체
                int _Get_Coin_Probability = pAttr.Get_Coin_Probability;
                int _Get_Candy_Probability = pAttr.Get_Candy_Probability;
                int _Get_Heart_Probability = pAttr.Get_Heart_Probability;
                // Once a type has reached its candy or heart limit, that share moves to coin.
                if(pInfo.m_byCandyCount >= pAttr.Candy_Event_Limits )
                {
                    _Get_Coin_Probability += _Get_Candy_Probability;
                    _Get_Candy_Probability = 0;
                }
                if (pInfo.m_byHeartCount >= pAttr.Get_Heart_Limits)
                {
                    _Get_Coin_Probability += _Get_Heart_Probability;
                    _Get_Heart_Probability = 0;
                }
                
                // The roll is checked against cumulative bands. With coin 70, candy 20 and heart
                // 10, coin wins on 0..70, candy on 71..90 and heart on 91..99.
                _Total_RewardRate = UnityEngine.Random.Range(0, 100);
                if (_Total_RewardRate <= _Get_Coin_Probability)
                {
                    _Reward = eEG_Reward.Coin;
                    // The +1 is needed because integer Random.Range excludes its maximum, so the
                    // coin amount covers min..max inclusive.
                    _RewardVlaue = UnityEngine.Random.Range(pAttr.Event_Get_Min_Coin, pAttr.Event_Get_Max_Coin + 1);
                }
                else if (_Total_RewardRate <= _Get_Coin_Probability + _Get_Candy_Probability)
                {
                    _Reward = eEG_Reward.Candy;
                    _RewardVlaue = pAttr.Event_Get_Candy;  // Static Value
                }
                else
                {
                    _Reward = eEG_Reward.Heart;
                    _RewardVlaue = pAttr.Get_Heart_Value;
                }

                if (m_IsLog == true && Util.IsLoging)
                {
                    Util.Log(((eEGType)i) + "] ADD  OK----\n UKey =" + m_UKeySequence + "\n "
                        + _Total_RewardRate + " Reward_Rate\n " 
                        + _Get_Coin_Probability + " Coin = 0~Coin\n " 
                        + _Get_Candy_Probability + " Candy = Coin~Candy:\n "
                        + _Get_Heart_Probability + " Heart = Coin + Candy~100:\n "
                        + "pInfo.m_byCandyCount:" + pInfo.m_byCandyCount
                        + "\n _Reward :" + _Reward + "\n _RewardValue:" + _RewardVlaue);
                }

                // Live time is passed in minutes, and EG.Initialize converts it to seconds.
                EGMgr.Add(m_UKeySequence++, (eEGType)i, _pGuest_NowPlaying,
                _Reward,                    // 보상 Type
                _RewardVlaue,                 // 보상 밸류
                pAttr.Event_liveTime);      // 생존시간
            }
        }
    }

    /// <summary>
    /// Everything pauses while the recipe choice UI is open. Events added by the spawn check get
    /// their first tick in the same call. Finished events are then released and removed, with i
    /// stepped back after each RemoveAt so no entry is skipped.
    /// </summary>
    public static void Update(float _delta)
    {
        if (m_List == null)
            return;

        if (UiMain.IsOpen_Choice_Recipe() == true)
            return;

        Inspect_Add(_delta);    // 이벤트 검사

        if (m_List.Count == 0)
            return;

        // The foreach must not add or remove entries. State changes here only mark events, and
        // removal happens in the next loop.
        foreach (EG pEG in m_List)
        {
            pEG.Update(_delta);
        }

        for (int i = 0; i < m_List.Count; i++)
        {
            if (   m_List[i].m_State == EG.eState.finish_ok
                || m_List[i].m_State == EG.eState.finish_disappear
                || m_List[i].m_State == EG.eState.abNormal_exit)
            {
                m_List[i].Release();
                m_List.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Only sends the load request packet; nothing here waits for a reply.
    /// </summary>
    public static void Send_Load()
    {
        PK_CM_LOAD_GUEST_EVENT pkCheck = new PK_CM_LOAD_GUEST_EVENT();

        pkCheck.Send();

        pkCheck = null;
    }

    public static void ShowAll(bool _Is)
    {
        if (m_List == null)
            return;
        if (m_List.Count == 0)
            return;

        foreach (EG pEG in m_List)
        {
            pEG.Show(_Is);
        }
    }
}

/// <summary>
/// Uses the base behaviour unchanged. Add starts it in producingEnd, so the reward icon shows at
/// once.
/// </summary>
public class EG_Direct : EG
{
    public EG_Direct()
    {
    }
}

/// <summary>
/// Adds a chain of guide popups between the click on the exclamation mark and the reward.
/// </summary>
public class EG_Guide : EG
{
    public EG_Guide()
    {
    }

    /// <summary>
    /// Given to the last popup as its callback. Entering producingEnd again redraws the reward icon
    /// and restarts its live time.
    /// </summary>
    public void OnFinish()
    {
        SetState(eState.producingEnd);
    }

    /// <summary>
    /// Each popup gets this method as its callback, so the chain continues. It stops after five
    /// steps, or when the next step's string ID is 0, and that popup gets OnFinish instead. With
    /// IDs a, b, 0, step 1 shows a and step 2 shows b with OnFinish.
    /// </summary>
    public void Show_Guide()
    {
        if (Util.IsLoging)
            Util.Log("EG_Guide ]" + m_Guest.m_Sort + ",Show_Guide: " + m_Curr_String_Step);
        m_Curr_String_Step++;

        // At step 5 no next index is read.
        bool _IsFinish = (m_Curr_String_Step >= 5 ? true : false);
        bool _IsBlank = false;
        if (_IsFinish == false)
            _IsBlank = m_GuideAttr.Step_Start_String_ID[m_Curr_String_Step] == 0 ? true : false;

        UiMain.Show(eUI.EventGuest_GuideUI, true);
        UiMain.Refresh(eUI.EventGuest_GuideUI);

        C_ui_guideEvent pGuide = (C_ui_guideEvent)UiMain.Get(eUI.EventGuest_GuideUI);
        int _StringID = m_GuideAttr.Step_Start_String_ID[m_Curr_String_Step - 1];
        if (_IsFinish || _IsBlank)
            pGuide.Popup(m_Guest.m_UID,
                _StringID,  // 1,2,3,4,5
                true,
                OnFinish);
        else
            pGuide.Popup(m_Guest.m_UID,
                _StringID,
                false,
                Show_Guide);
    }

    public override void Click_Happen()
    {
        // The base call enters producingEnd first, then the popup chain starts.
        base.Click_Happen();

        Show_Guide();
    }
}
