/*
 * Drives a cooking building: guests sit at chairs, a chef prefab and three staged dish models show
 * cooking progress, and the player or a visiting friend chooses menus, asks for or grants help,
 * and harvests powder points. The state comes in through SetState_ByRemainTime, which loads the
 * dish and chef and picks Normal, Producing or ProducingEnd from the remaining time.
 * UpdateState_Producing then advances the dish model from Start to Middle to Finish. Clicks go
 * through Click_When_Playing for the owner and Click_Friends for visitors, and both build the
 * under-button bar from the state and the cooperation state. Harvesting checks the powder cap,
 * asks for confirmation if the cap would be exceeded, and finishes through
 * Reserve_State(ProducingEnd).
 */
using UnityEngine;


public class BuildingType_Mepa : BuildingType
{

    /// <summary>
    /// Values double as indexes into m_CookObj, so Start, Middle and Finish select slots 0, 1 and
    /// 2.
    /// </summary>
    enum eCookState { Start = 0, Middle, Finish };

    /// <summary>
    /// Powder effect spawned by Create_Effect_Mepa under the building; it is destroyed when the
    /// building returns to Normal and in Release.
    /// </summary>
    private GameObject m_pMepaEffect;
    /// <summary>
    /// Max-grade effect shown when the owner's recipe for the current dish is at its highest grade.
    /// </summary>
    private GameObject m_pMaster_Cook;
    private eCookState m_CookState;
    /// <summary>
    /// Three dish models, one per eCookState, created by Create_Cook. At most one is rendered at a
    /// time.
    /// </summary>
    private GameObject[] m_CookObj;
    /// <summary>
    /// Chair count taken from the item's Special_Count. The loops over m_Chairs use this count, not
    /// the array length.
    /// </summary>
    private byte m_CurrentMaxChair;
    private Chair[] m_Chairs;
    private Cooking_Chef m_Chef;
    /// <summary>
    /// Attribute row of the dish being cooked, loaded in Create_Cook. The timing, harvest and info
    /// code reads it, so it must be loaded before any of them run with a nonzero cook id.
    /// </summary>
    private D_cook_attribute._Data m_pCookAttr;
    /// <summary>
    /// Half of the dish's own harvest time. UpdateState_Producing and Refresh_Cook_UI_Layer add the
    /// building's harvest time to it to get the Middle threshold.
    /// </summary>
    private float m_CookTime_Half;
    /// <summary>
    /// Chef id whose prefab is loaded now. It starts at -1 and lets SetState_ByRemainTime reuse the
    /// chef prefab when the same chef cooks again.
    /// </summary>
    private int m_PrevChefID = -1;

    /// <summary>
    /// Passes false to the base constructor, then builds the chair list from the animated model's
    /// children and runs the first guide check.
    /// </summary>
    public BuildingType_Mepa(BuildingData _parent) : base(_parent, false)
    {
        byte NumOfChair = 0;
        m_CookObj = new GameObject[3];

        Transform tf = m_BuildingData.m_GO_Building.transform;
        // The chair array is sized from item data, not from how many chair children the model
        // really has.
        m_CurrentMaxChair = (byte)m_BuildingData.m_pItemData.Special_Count;

        m_Chairs = new Chair[m_CurrentMaxChair];
        for (int i = 0; i < m_CurrentMaxChair; i++)
        {
            m_Chairs[i] = new Chair();
        }

        // For each index 0 to 3, scans the children in order and takes the first whose name
        // contains "chair" plus the index. Matches fill m_Chairs from slot 0 upward, so a model
        // with chair0 and chair2 fills slots 0 and 1. Slots with no match keep a Chair whose m_GO
        // is null, which GetOut_Guests_All and the invite loop skip.
        for (int i = 0; i < 4; ++i)
            for (int j = 0; j < m_GO_Ani.transform.GetChildCount(); ++j)
            {
                tf = m_GO_Ani.transform.GetChild(j);
                if (tf != null && tf.name.Contains("chair" + i))
                {
                    m_Chairs[NumOfChair].m_GO = tf.gameObject;
                    ++NumOfChair;
                    break;
                }
            }

        m_Chef = new Cooking_Chef();

        // Run at the end of construction so the guide bubble matches the quest state as soon as
        // the building exists.
        GuideProcess();
    }

    /// <summary>
    /// Stores the flag and shows or hides the guide UI at the building's current UI position. The
    /// second overload also passes a guide type, which the code uses for the stage-14 prompt.
    /// </summary>
    public void ShowGuide(bool IsShow)
    {
        GuideShowFlag = IsShow;
        m_GuideUI.Show(IsShow, m_CurrentPos_Ui);
    }
    public void ShowGuide(bool IsShow, int GuideType)
    {
        GuideShowFlag = IsShow;
        m_GuideUI.Show(IsShow, m_CurrentPos_Ui, GuideType);
    }
    /// <summary>
    /// Picks whether to show the quest guide bubble by checking quest stages in a fixed priority:
    /// stage 2 while Normal, stage 3 while ProducingEnd for the matching dish, stage 14 while
    /// Normal with guide type 14, then stage 20 while Producing. Within each stage the five quest
    /// lines are tried in the same order. The first matching check wins and returns, and if none
    /// match the bubble is hidden. On someone else's property the bubble is always hidden.
    /// </summary>
    public override void GuideProcess()
    {
        int GuideType = 0;

        if (Global.Get_IsMyHouse() == false)
        {
            ShowGuide(false);
            return;
        }
        GuideType = QuestMgr.Checking_SageGuideType(2);
        // A nonzero result in the wrong state does not stop the search; control falls through to
        // the next quest line.
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_ThymeGuideType(2);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_ChamoGuideType(2);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_DarjeGuideType(2);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_MateGuideType(2);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_SageGuideType(3);
        // For stage 3 the quest's returned value must also equal the dish being cooked, so the
        // bubble appears only on the building that holds the quest's dish.
        if (GuideType != 0 && m_State == BuildingType.eState.ProducingEnd && GuideType == m_Cook_ID)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_ThymeGuideType(3);
        if (GuideType != 0 && m_State == BuildingType.eState.ProducingEnd && GuideType == m_Cook_ID)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_ChamoGuideType(3);
        if (GuideType != 0 && m_State == BuildingType.eState.ProducingEnd && GuideType == m_Cook_ID)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_DarjeGuideType(3);
        if (GuideType != 0 && m_State == BuildingType.eState.ProducingEnd && GuideType == m_Cook_ID)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_MateGuideType(3);
        if (GuideType != 0 && m_State == BuildingType.eState.ProducingEnd && GuideType == m_Cook_ID)
        {
            ShowGuide(true);
            return;
        }
        GuideType = QuestMgr.Checking_SageGuideType(14);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true, 14);
            return;
        }
        GuideType = QuestMgr.Checking_ThymeGuideType(14);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true, 14);
            return;
        }
        GuideType = QuestMgr.Checking_ChamoGuideType(14);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true, 14);
            return;
        }
        GuideType = QuestMgr.Checking_DarjeGuideType(14);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true, 14);
            return;
        }
        GuideType = QuestMgr.Checking_MateGuideType(14);
        if (GuideType != 0 && m_State == eState.Normal)
        {
            ShowGuide(true, 14);
            return;
        }
        // Stage 20 returns as soon as any quest line reports it while Producing, even when the
        // dish does not match. In that case ShowGuide is not called and the bubble keeps whatever
        // visibility it had.
        GuideType = QuestMgr.Checking_SageGuideType(20);
        if (GuideType != 0 && m_State == BuildingType.eState.Producing)
        {
            if (GuideType == m_Cook_ID)
            {
                ShowGuide(true);
            }
            return;
        }
        GuideType = QuestMgr.Checking_ThymeGuideType(20);
        if (GuideType != 0 && m_State == BuildingType.eState.Producing)
        {
            if (GuideType == m_Cook_ID)
            {
                ShowGuide(true);
            }
            return;
        }
        GuideType = QuestMgr.Checking_ChamoGuideType(20);
        if (GuideType != 0 && m_State == BuildingType.eState.Producing)
        {
            if (GuideType == m_Cook_ID)
            {
                ShowGuide(true);
            }
            return;
        }
        GuideType = QuestMgr.Checking_DarjeGuideType(20);
        if (GuideType != 0 && m_State == BuildingType.eState.Producing)
        {
            if (GuideType == m_Cook_ID)
            {
                ShowGuide(true);
            }
            return;
        }
        GuideType = QuestMgr.Checking_MateGuideType(20);
        if (GuideType != 0 && m_State == BuildingType.eState.Producing)
        {
            if (GuideType == m_Cook_ID)
            {
                ShowGuide(true);
            }
            return;
        }

        ShowGuide(false);
    }
    /// <summary>
    /// Rendering the chef on layer 12 is allowed only while Producing or ProducingEnd. A show
    /// request in any other state changes nothing, while a hide request always moves the chef to
    /// the non-render layer.
    /// </summary>
    public void Show_Chef(bool _IsShow)
    {
        if (m_Chef.m_GO == null) return;

        if (_IsShow)
        {
            if (m_State == eState.Producing || m_State == eState.ProducingEnd)
            {
                ObjLoader.SetLayer(m_Chef.m_GO, 12);
            }
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(m_Chef.m_GO);
        }
    }

    /// <summary>
    /// Builds the accept packet from this building's unique key and the requesting friend's user
    /// key, and sends it at once.
    /// </summary>
    public void Send_CM_ACCEPT_MEPA(bool _IsOk)
    {
        PK_CM_ACCEPT_MEPA kPacket = new PK_CM_ACCEPT_MEPA();

        kPacket.iMePaObjectKey = m_BuildingData.GetUKey();
        kPacket.i64Friend_UserKey = m_BuildingData.m_FriendInfo.UserKey;
        kPacket.Send();
    }
    /// <summary>
    /// Checks the player can pay the upgrade price in coins (buy type 0) or candy (any other type).
    /// If not, it shows the shortfall popup and stops. Otherwise it opens a yes/no info popup whose
    /// yes answer runs _CallBack_Upgrade.
    /// </summary>
    public override void Button_Upgrade()
    {
        __Log("Button_Upgrade");

        UiMain.Show_DefaultUI(true);

        D_item_i_attribute._Data item_i_attr = csvLoader.m_item_i_attribute.GetData(m_BuildingData.GetItemCode());
        D_string_item._Data item_s_strData = csvLoader.m_string_item.GetData(m_BuildingData.GetItemCode());

        if (item_i_attr.Upgrade_Buy_Type == 0) // 코인구입
        {
            if (Global.m_MyInfo.GetCoin() < item_i_attr.Upgrade_Buy_Value)
            {
                // Shortfall example: price 500, 320 coins held, so the popup reports 180.
                int diffCoin = item_i_attr.Upgrade_Buy_Value - (short)Global.m_MyInfo.GetCoin();
                MsgBox.Popup_NotEnough_Coin(diffCoin);
                return;
            }
        }
        else
        {
            if (Global.m_MyInfo.GetCandy() < item_i_attr.Upgrade_Buy_Value)
            {
                int diffCandy = item_i_attr.Upgrade_Buy_Value - (short)Global.m_MyInfo.GetCandy();
                MsgBox.Popup_NotEnough_Candy(diffCandy);
                return;
            }

        }

        UiMain.Show(eUI.Info_Normal, true);
        UiMain.Refresh(eUI.Info_Normal);
        C_ui_infoNormal infoNormalUI = (C_ui_infoNormal)UiMain.Get(eUI.Info_Normal);

        string s = csvLoader.m_string_common.GetName(70000167);

        infoNormalUI.SetText_Title(s);
        infoNormalUI.Refresh_Icon_By_BuildingCode(m_BuildingData.GetItemCode());
        string buy = "";
        // The popup text template contains a {0} slot, filled with the upgrade price on the next
        // lines.
        if (item_i_attr.Upgrade_Buy_Type == 0) // 코인구입
        {
            buy = csvLoader.m_string_common.GetName(70000168);    // {0} 코인을 소모하여 ...
        }
        else
        {
            buy = csvLoader.m_string_common.GetName(70000169);    // {0} 개의 캔디를 소모하여 ...
        }
        infoNormalUI.SetText_Middle(string.Format(buy, item_i_attr.Upgrade_Buy_Value));
        infoNormalUI.Set_YesNo_PopupStyle(true, _CallBack_Upgrade);
    }

    /// <summary>
    /// On a pending request, accepts the friend's help. It shows who helped (or fetches the
    /// friend's name first when it is not yet known), sends the accept packet, swaps the balloons
    /// for the powder effect and marks the building Accept. On an accepted building it opens the
    /// helper's user page instead.
    /// </summary>
    public override void Button_CoopInfo()
    {
        eCoopState eState = m_BuildingData.GetCoopState();
        switch (eState)
        {
            case eCoopState.Request:
                // An empty nickname means the friend's base info has not arrived. The fetch is
                // tagged so its reply is handled as a request for help on this building.
                if (m_BuildingData.m_FriendInfo.NickName == string.Empty)
                {
                    Global.Send_Friend_BaseInfo(m_BuildingData.m_FriendInfo.UserKey, m_BuildingData.GetUKey(), eFBI_Flag.Social_Req_Mepa);
                }
                else
                {
                    string s = string.Format(csvLoader.m_string_common.GetName(70000065), m_BuildingData.m_FriendInfo.NickName);
                    UiMain.Show_PopUp_Sliding(s);
                }
                // The accept packet is sent whether or not the name was known.
                Send_CM_ACCEPT_MEPA(true);

                BuildingData buildingData = m_BuildingData;

                buildingData.Hide_BalloonUI_All();
                buildingData.Create_MepaEffect();

                buildingData.Set_FriendInfo(m_BuildingData.m_FriendInfo.UserKey);
                buildingData.Set_CoopState(eCoopState.Accept);

                // A dish that has already finished also needs the "finished with a friend's help"
                // balloon, because the normal finish balloon was chosen before the accept.
                if (buildingData.GetState() == BuildingType.eState.ProducingEnd)
                {
                    buildingData.Show_BalloonUI(eBUI_Type.ProducingFinish_Mepa_byFriend);
                }
                break;
            case eCoopState.Accept:
                UiMain.OpenSocial(eTaps.UserInfo, m_BuildingData.m_FriendInfo.UserKey);
                break;
        }

    }

    /// <summary>
    /// For a visiting friend, only the help-request balloon can appear. It needs a dish in progress
    /// or finished, no cooperation yet, and the visitor's own Global.IsMepaAble check to pass.
    /// Every other balloon type returns false.
    /// </summary>
    protected override bool IsPopUp_BalloonUI_Friend(eBUI_Type _Type)
    {
        bool _IsPopUP = false;

        if (m_State == eState.Producing)
        {
            eCoopState _CoopState = m_BuildingData.GetCoopState();
            switch (_Type)
            {
                case eBUI_Type.Req_Mepa:
                    if (m_Cook_ID != 0
                        && _CoopState == eCoopState.Normal
                        && Global.IsMepaAble())
                    {
                        _IsPopUP = true;
                    }
                    break;
            }
        }
        else if (m_State == eState.ProducingEnd)
        {
            eCoopState _CoopState = m_BuildingData.GetCoopState();
            switch (_Type)
            {
                case eBUI_Type.Req_Mepa:
                    if (m_Cook_ID != 0
                        && _CoopState == eCoopState.Normal
                        && Global.IsMepaAble())
                    {
                        _IsPopUP = true;
                    }
                    break;
            }
        }

        return _IsPopUP;
    }

    /// <summary>
    /// For the owner: the empty-table balloon appears only when Normal with no dish. The "who
    /// asked" balloon appears while a request is pending, in Producing or ProducingEnd. Once
    /// finished, the plain finish balloon shows when nobody helped and the friend finish balloon
    /// shows when a helper was accepted.
    /// </summary>
    protected override bool IsPopUp_BalloonUI_Mine(eBUI_Type _Type)
    {
        bool IsPopUP = false;
        eCoopState _CoopState = m_BuildingData.GetCoopState();

        if (m_State == eState.Normal)
        {
            switch (_Type)
            {
                case eBUI_Type.Empty_Table:
                    if (m_Cook_ID == 0)
                    {
                        IsPopUP = true;
                    }
                    break;
            }
        }
        else if (m_State == eState.Producing)
        {
            switch (_Type)
            {
                case eBUI_Type.Who_Req_Mepa:
                    if (m_BuildingData.GetCoopState() == eCoopState.Request)
                    {
                        IsPopUP = true;
                    }
                    break;
            }
        }
        else if (m_State == eState.ProducingEnd)
        {
            switch (_Type)
            {
                case eBUI_Type.Who_Req_Mepa:
                    if (m_BuildingData.GetCoopState() == eCoopState.Request)
                    {
                        IsPopUP = true;
                    }
                    break;
                case eBUI_Type.ProducingFinish_Mepa:
                    if (_CoopState == eCoopState.Normal)
                    {
                        IsPopUP = true;
                    }
                    break;
                case eBUI_Type.ProducingFinish_Mepa_byFriend:
                    if (_CoopState == eCoopState.Accept)
                    {
                        IsPopUP = true;
                    }
                    break;
            }
        }

        return IsPopUP;
    }
    /// <summary>
    /// Reports why a visitor can or cannot help, in priority order: no dish beats already
    /// cooperating, which beats the visitor's own limit. For example, a building with no dish
    /// returns No_Menu even if it also has a helper.
    /// </summary>
    public eCoopAbleState GetMepaAbleState_Detail()
    {
        if (m_Cook_ID == 0) return eCoopAbleState.No_Menu;

        if (m_BuildingData.GetCoopState() != eCoopState.Normal) return eCoopAbleState.No_AlreadyCooped;

        bool IsAble_UserState = Global.IsMepaAble();
        if (!IsAble_UserState) return eCoopAbleState.No_AlreadyUsingMepaCountAll;

        return eCoopAbleState.Ok;
    }

    /// <summary>
    /// Visitor click handler. It opens the under-button bar, then replaces or fills it according to
    /// the state and GetMepaAbleState_Detail. While Producing it may open the help popup, show info
    /// plus helper buttons, or drop a stale help balloon with a message.
    /// </summary>
    protected override void Click_Friends()
    {
        eCoopState _CoopState = m_BuildingData.GetCoopState();
        eCoopAbleState _CoopAbleState = GetMepaAbleState_Detail();
        __Log("Mepa Click_Friends State : " + m_State + ",CoopState :" + _CoopState + ", _CoopAbleState :" + _CoopAbleState);

        UiMain.Show(eUI.UnderBt, true);
        UiMain.Refresh(eUI.UnderBt);
        UiMain.Hide_FriendList();

        C_ui_underBt underBtUI = (C_ui_underBt)UiMain.Get(eUI.UnderBt);

        switch (m_State)
        {
            case eState.Producing:
                // With no dish there is nothing to help with, so the bar opened above is closed
                // again.
                if (_CoopAbleState == eCoopAbleState.No_Menu)
                {
                    UiMain.Show(eUI.UnderBt, false);
                }
                else if (_CoopAbleState == eCoopAbleState.Ok)
                {
                    // The help popup is reached through the building's Req_Mepa balloon, so that
                    // balloon's UI object must exist.
                    UI_L_Req_Mepa req_mepa = (UI_L_Req_Mepa)m_Balloon_UI[(int)eBUI_Type.Req_Mepa].GetUI();
                    req_mepa.Show_Popup();
                }
                else if (_CoopAbleState == eCoopAbleState.No_AlreadyCooped)
                {
                    underBtUI.AddButton(eUnderBt.info, Button_Info);

                    underBtUI.SetBuildingType(this);
                    underBtUI.AddButton(eUnderBt.photo, Button_CoopInfo);

                    underBtUI.Refresh_Animation();
                }
                else
                {
                    // 메파 실패시
                    // 받른 메세지 표시
                    // 인원 수가 찼거나, 이미 협동중인 메파 모두 제외.
                    // 단순 버튼 제거.
                    if (IsShowing_BalloonUI(eBUI_Type.Req_Mepa))
                    {
                        MsgBox.Popup(70000028);
                        Show_BalloonUI(eBUI_Type.Req_Mepa, false);
                    }
                }
                Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
                break;

            case eState.ProducingEnd:

                // A finished dish always offers info, and offers the helper page only when a
                // helper was accepted.
                underBtUI.AddButton(eUnderBt.info, Button_Info);

                if (_CoopState == eCoopState.Accept)
                {
                    underBtUI.SetBuildingType(this);
                    underBtUI.AddButton(eUnderBt.photo, Button_CoopInfo);
                }

                underBtUI.Refresh_Animation();
                Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
                break;

            default:
                underBtUI.AddButton(eUnderBt.info, Button_Info);
                underBtUI.Refresh_Animation();
                break;
        }
    }

    // 요리수확시 파우더포인트 가능수량 체크
    // 튜토리얼이 Stop 되지 않도록 하기위해 체크하는 방식으로 구현함.
    private bool Check_Over_Max_PowderPoint(int myPP, int myMaxPP, int GetPP, out int _GetAbleValue)
    {
        bool retValue = false;
        _GetAbleValue = 0; // 얻을수 있는 파우더 개수

        int overPP = myPP + GetPP;
        if (overPP > myMaxPP)
        {
            _GetAbleValue = myMaxPP - myPP;
            if (_GetAbleValue < 0) _GetAbleValue = 0;
            retValue = true;
        }

        if (Util.IsLoging) Util.Log(retValue + " <-- ] try Harvest Cooking!!! Check_PowderPoint ( my/ max /Get / GetAble " + myPP + "/" + myMaxPP + "/" + GetPP + "/" + _GetAbleValue);

        return retValue;
    }

    /// <summary>
    /// Builds the owner's under-button bar for the current state. In Producing, _Direct_Edit picks
    /// the edit-style bar (with upgrade and no recipe button). Otherwise the cooperation state
    /// decides: a pending request goes straight to Button_CoopInfo and accepts it.
    /// </summary>
    public override void Show_UnderBtUI(bool _Direct_Edit)
    {
        eCoopState _CoopState = m_BuildingData.GetCoopState();
        eCoopAbleState _CoopAbleState = GetMepaAbleState_Detail();

        if (Util.IsLoging)
            Util.Log("Show_UnderBtUI  State : " + m_State
                + "\n _CoopState :" + _CoopState
                + "\n _CoopAbleState :" + _CoopAbleState);

        // Below the sale level nothing is shown and the bar is not refreshed.
        if (m_Current_Level() < m_pLimited.Sale_Lv)
        {
            return;
        }

        UiMain.Hide_FriendList();
        C_ui_underBt underBtUI = (C_ui_underBt)UiMain.Get(eUI.UnderBt);

        switch (m_State)
        {
            case eState.BuildingEnd:
            case eState.Normal:
                UiMain.Show_UnderBt();
                UiMain.Show_RecipeBook(this);
                Add_Button_Edit_After_Check(underBtUI);
                Add_Button_Sell_After_Check(underBtUI);
                underBtUI.AddButton(eUnderBt.info, Button_Info);
                Add_Inven(underBtUI);
                Add_Button_Upgrade_After_Check(underBtUI);
                break;

            case eState.Producing:
                if (_Direct_Edit)
                {
                    UiMain.Show_UnderBt();
                    Add_Button_Edit_After_Check(underBtUI);
                    underBtUI.AddButton(eUnderBt.info, Button_Info);

                    underBtUI.SetBuildingType(this);
                    underBtUI.AddButton(eUnderBt.candy, Button_Buy_Fast_Producing);

                    underBtUI.AddAdColony(Button_AdColony_Producing);

                    if (_CoopState == eCoopState.Accept)
                    {
                        underBtUI.AddButton(eUnderBt.photo, Button_CoopInfo);
                    }
                    Add_Button_Upgrade_After_Check(underBtUI);
                }
                else
                {
                    if (_CoopState == eCoopState.Accept)
                    {
                        UiMain.Show_UnderBt();
                        Add_Button_Edit_After_Check(underBtUI);
                        underBtUI.AddButton(eUnderBt.info, Button_Info);
                        underBtUI.SetBuildingType(this);
                        underBtUI.AddButton(eUnderBt.candy, Button_Buy_Fast_Producing);
                        underBtUI.AddAdColony(Button_AdColony_Producing);
                        underBtUI.AddButton(eUnderBt.photo, Button_CoopInfo);
                        underBtUI.AddButton(eUnderBt.recipe, Button_Recipe);
                    }
                    else if (_CoopState == eCoopState.Request)
                    {
                        // A pending request is accepted directly instead of showing buttons, so
                        // the bar stays empty apart from the refresh below.
                        Button_CoopInfo();
                    }
                    else
                    {
                        UiMain.Show_UnderBt();
                        Add_Button_Edit_After_Check(underBtUI);
                        underBtUI.AddButton(eUnderBt.info, Button_Info);
                        underBtUI.SetBuildingType(this);
                        underBtUI.AddButton(eUnderBt.candy, Button_Buy_Fast_Producing);
                        underBtUI.AddAdColony(Button_AdColony_Producing);
                        underBtUI.AddButton(eUnderBt.recipe, Button_Recipe);
                    }
                }

                break;

            case eState.ProducingEnd:
                // A finished dish gets a bar only from edit mode. A plain click on a finished dish
                // harvests it in Click_When_Playing instead.
                if (_Direct_Edit)
                {
                    UiMain.Show_UnderBt();
                    Add_Button_Edit_After_Check(underBtUI);
                    underBtUI.AddButton(eUnderBt.info, Button_Info);

                    if (_CoopState == eCoopState.Accept)
                    {
                        underBtUI.AddButton(eUnderBt.photo, Button_CoopInfo);
                    }
                    Add_Button_Upgrade_After_Check(underBtUI);
                }
                break;
            case eState.Loading_For_Send_Packet:
                break;
        }

        underBtUI.Refresh_Animation();
    }


    /// <summary>
    /// Owner click handler. In Normal with the recipe picker open, it takes the chosen recipe and
    /// starts cooking. While Producing it shows the bar. In ProducingEnd it accepts a pending
    /// request or harvests, asking first when the powder cap would be exceeded.
    /// </summary>
    protected override void Click_When_Playing()
    {
        // UI창이 열려 있어, 빌딩 터치 방지
        bool _IsOpen_Choice_Recipe = UiMain.IsOpen_Choice_Recipe();
        // With the recipe picker open, a building that already has a dish ignores the click, so a
        // second recipe cannot be placed on it.
        if (_IsOpen_Choice_Recipe && m_Cook_ID > 0)
        {
            if (Util.IsLoging) Util.Log("Click_When_Playing @@ , m_CookID > 0  return");
            return;
        }

        eCoopState _CoopState = m_BuildingData.GetCoopState();
        eCoopAbleState _CoopAbleState = GetMepaAbleState_Detail();
        if (Util.IsLoging)
            Util.Log("Click_When_Playing State : " + m_State
                + "\n _CoopState :" + _CoopState
                + "\n _CoopAbleState :" + _CoopAbleState
                + "\n _Choice_Cook_Num" + _IsOpen_Choice_Recipe);



        switch (m_State)
        {
            case eState.Normal:
                // Picking a new dish first clears any seated guests and leftover dish models.
                GetOut_Guests_All();
                Remove_Cook();
                if (_IsOpen_Choice_Recipe)
                {
                    C_ui_food Choice = (C_ui_food)UiMain.Get(eUI.Choice_Recipe);
                    Choice.Check_Tutorial();
                    // If the recipe purchase check fails, the handler stops before reserving a
                    // state or playing the click animation.
                    if (RecipeMgr.Inspect_Buy_Recipe(Choice.m_Reserved_RecipeData) == false)
                    {
                        return;
                    }
                    m_Reserved_RecipeData = Choice.m_Reserved_RecipeData;
                    m_Reserved_Recipe_Index = Choice.m_Reserved_Recipe_Index;

                    // During this tutorial step the purchase is sent at once. Otherwise Producing
                    // is reserved, and the purchase is sent later from Action_After_Loading with
                    // the reserved recipe stored here.
                    if (TutorialMgr.IsSameStep(eTutorialStep.eStep_2_4))
                    {
                        BuildingMgr.Send_Buy_Recipe(
                            m_Reserved_RecipeData.m_Attr.Chef_ID,
                            m_Reserved_RecipeData.m_ID,
                            m_Reserved_Recipe_Index,
                            m_Reserved_RecipeData.m_Grade,
                            m_BuildingData
                            );
                    }
                    else
                    {
                        Reserve_State(eState.Producing);
                    }
                    Choice.Check_EmptyTable();
                }
                else
                {
                    Show_UnderBtUI(false);
                }

                Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);

                break;

            case eState.Producing:
                if (_IsOpen_Choice_Recipe) return;


                Show_UnderBtUI(false);
                Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
                break;

            case eState.ProducingEnd:
                if (_IsOpen_Choice_Recipe) return;

                if (m_BuildingData.GetCoopState() == eCoopState.Request)
                {
                    Button_CoopInfo();
                    return;
                }


                // Powder already saved counts toward the cap, so held plus saved powder is checked
                // against the maximum.
                int myPowderPoint = Global.m_MyInfo.GetPowderPoint() + Global.m_MyInfo.Get_SavingMepa();
                int myMaxPowderPoint = Global.m_MyInfo.GetPowderPoint_Max();

                int GetPowderPoint = m_pCookAttr.Harvest_Get_Powder;
                // An accepted helper switches the reward to the dish's magic powder amount.
                if (m_BuildingData.GetCoopState() == eCoopState.Accept)
                {
                    GetPowderPoint = m_pCookAttr.Harvest__Magic_Get_Powder;
                }

                int GetAbleValue;
                bool IsOver = Check_Over_Max_PowderPoint(myPowderPoint, myMaxPowderPoint, GetPowderPoint, out GetAbleValue);

                if (IsOver)
                {
                    string s = string.Format(csvLoader.m_string_common.GetName(70000141), GetPowderPoint, GetAbleValue);
                    // The yes/no popup routes to _CallBack_HarvestCooking, which credits only what
                    // fits. Answering no leaves the dish unharvested.
                    MsgBox.Popup(s, ePopupStyle.YesNo, _CallBack_HarvestCooking);

                    return;
                }

                _CallBack_HarvestCooking(true);
                break;
            case eState.Loading_For_Send_Packet:
                break;
        }
    }

    /// <summary>
    /// Runs once a reserved state is ready. Producing sends the purchase for the recipe reserved in
    /// Click_When_Playing. ProducingEnd performs the harvest click and then returns the building to
    /// Normal.
    /// </summary>
    public override void Action_After_Loading()
    {
        switch (m_State_After_Loading)
        {
            case eState.Producing:
                // These fields were filled from the recipe picker before Producing was reserved,
                // so they must still hold that choice here.
                byte _Chef_ID = m_Reserved_RecipeData.m_Attr.Chef_ID;
                int _Cook_ID = m_Reserved_RecipeData.m_ID;
                byte _Cook_Index = m_Reserved_Recipe_Index;
                byte _Cook_Grade = m_Reserved_RecipeData.m_Grade;

                if (m_IsLog)
                    __Log("Action_After_Loading _Chef_ID=" + _Chef_ID
                        + "\n _Cook_ID=" + _Cook_ID
                        + "\n _Cook_Index=" + _Cook_Index
                        + "\n _Cook_Grade=" + _Cook_Grade);

                BuildingMgr.Send_Buy_Recipe(
                    _Chef_ID,
                    _Cook_ID,
                    _Cook_Index,
                    _Cook_Grade,
                    m_BuildingData
                    );

                break;

            case eState.ProducingEnd:

                Click_When_ProducingEnd();

                SetState(eState.Normal);
                break;
        }
    }

    /// <summary>
    /// A Producing reservation that ends in waiting instead of loading drops the building back to
    /// Normal.
    /// </summary>
    public override void Action_After_Waiting()
    {
        switch (m_State_After_Loading)
        {
            case eState.Producing:
                SetState(eState.Normal);
                break;
        }

    }

    /// <summary>
    /// Without a dish it shows the building's own name and description. With a dish it fills the
    /// dish description template with, in order, the harvest time string, coins, experience and
    /// powder.
    /// </summary>
    public override void Button_Info()
    {
        __Log("Button_Info");

        UiMain.Show(eUI.Info_Normal, true);
        UiMain.Refresh(eUI.Info_Normal);
        C_ui_infoNormal infoNormalUI = (C_ui_infoNormal)UiMain.Get(eUI.Info_Normal);

        if (m_Cook_ID == 0)
        {
            infoNormalUI.Refresh_Icon_By_BuildingCode(m_ItemCode);
            D_string_item._Data item_s_strData = csvLoader.m_string_item.GetData(m_ItemCode);
            string title = item_s_strData.Name;
            infoNormalUI.SetText_Title(title);
            infoNormalUI.SetText_Middle(item_s_strData.Desc);
        }
        else
        {
            infoNormalUI.Refresh_Icon_By_CookID(m_Cook_ID);

            string s = m_pCookAttr.Title;
            infoNormalUI.SetText_Title(s);

            string Time = Global.Get_RemainTimeString_ByPercent(m_pCookAttr.Harvest_Time, true);
            D_string_item._Data item_strData = csvLoader.m_string_item.GetData(m_Cook_ID);

            string Info = string.Format(item_strData.Desc, Time, m_pCookAttr.Harvest_Get_Coin,
                m_pCookAttr.Harvest_Get_Exp, m_pCookAttr.Harvest_Get_Powder);
            infoNormalUI.SetText_Middle(Info);
        }
    }

    /// <summary>
    /// Before selling, each chair's guest is deleted, and a chair with no guest removes a random
    /// guest from the guest manager instead. Null chair entries are skipped.
    /// </summary>
    public override void Button_Sell()
    {
        if (m_Chairs != null)
        {
            for (int i = 0; i < m_CurrentMaxChair; ++i)
            {
                if (m_Chairs[i] == null)
                {
                    continue;
                }
                if (m_Chairs[i].m_Guest != null)
                {
                    GuestMgr.Delete(m_Chairs[i].m_Guest);
                    m_Chairs[i].m_Guest = null;
                }
                else
                {
                    GuestMgr.DeleteRandom();
                }
            }
        }

        base.Button_Sell();
    }

    public override void Button_EditMode()
    {
        base.Button_EditMode();
        UiMain.Show(eUI.RecipeBook_New, false);
    }

    /// <summary>
    /// Updates the gauge as 1 minus the share of total time remaining, where the total is the
    /// building's harvest time plus the dish's. It moves the dish model to Middle once half the
    /// dish time has passed, and to Finish and ProducingEnd when time runs out. Example: building
    /// 60 and dish 100 give a total of 160 and a half of 50, so Middle starts when remaining time
    /// drops below 110, that is after 50 units.
    /// </summary>
    public override void UpdateState_Producing(float _DeltaTime)
    {
        long totalHarvestTime = m_BuildingData.m_pItemData.Harvest_Time + m_pCookAttr.Harvest_Time;
        float ratio = 1 - (float)(m_remainTime / totalHarvestTime);

        Set_GaugeUI_Value(ratio);

        switch (m_CookState)
        {
            case eCookState.Start:
                if (m_remainTime < m_CookTime_Half + m_BuildingData.m_pItemData.Harvest_Time)
                {
                    Set_CookState(eCookState.Middle, 12);
                }
                break;
            case eCookState.Middle:
                if (m_remainTime <= 0)
                {
                    Set_CookState(eCookState.Finish, 12);
                }
                break;
        }

        // This check runs even when the cook state was already Finish, so reaching zero always
        // moves the building to ProducingEnd.
        if (m_remainTime <= 0)
        {
            SetState(eState.ProducingEnd);
        }
    }

    /// <summary>
    /// A finished dish needs no per-frame work; harvest is driven by clicks.
    /// </summary>
    public override void UpdateState_ProducingEnd(float _DeltaTime)
    {

    }

    /// <summary>
    /// Hides all three dish models, then renders only the one matching the new state on the given
    /// layer. All three m_CookObj entries must exist when this is called.
    /// </summary>
    void Set_CookState(eCookState _e, int _Layer)
    {
        m_CookState = _e;

        for (int i = 0; i < 3; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_CookObj[i]);
        }

        switch (m_CookState)
        {
            case eCookState.Start:
                ObjLoader.SetLayer(m_CookObj[(int)eCookState.Start], _Layer);
                break;
            case eCookState.Middle:
                ObjLoader.SetLayer(m_CookObj[(int)eCookState.Middle], _Layer);
                break;
            case eCookState.Finish:
                ObjLoader.SetLayer(m_CookObj[(int)eCookState.Finish], _Layer);
                break;
        }
    }


    /// <summary>
    /// Derives the remaining time from the harvest end time and the current tick, then chooses the
    /// building state. Zero or less means ProducingEnd. A remainder within the total cook time plus
    /// 3 means Producing, and guests are sent away. Anything longer means Normal, with guests still
    /// dining. Example: a total of 160 with 200 remaining stays Normal, while 150 remaining becomes
    /// Producing.
    /// </summary>
    void SetState_ByTime_n_Cook()
    {
        m_remainTime = (long)(m_Harvest_End_Time - m_Tick);// 수확끝난시간 - 현재시각

        long totalHarvestTime = m_BuildingData.m_pItemData.Harvest_Time + m_pCookAttr.Harvest_Time;

        __Log("SetState_ByTime_n_Cook -----\nMenuID :" + m_Cook_ID
            + "\nm_Harvest_End_Time:" + m_Harvest_End_Time
            + "\n_cTime:" + m_Tick
            + "\nServerTime:" + Global.GetServerTime()
            + "\ntotalHarvestTime:" + totalHarvestTime
            + "\nm_BuildingData.m_pItemData.Harvest_Time:" + m_BuildingData.m_pItemData.Harvest_Time
            + "\nm_pCookData.Harvest_Time:" + m_pCookAttr.Harvest_Time
            + "\nremainTime:" + m_remainTime
            + "\nm_CookTime_Half:" + m_CookTime_Half
            );

        if (m_remainTime <= 0)
        {
            SetState(eState.ProducingEnd);
        }
        else if (m_remainTime <= totalHarvestTime + 3)
        {
            for (int i = 0; i < m_CurrentMaxChair; i++)
            {
                if (m_Chairs[i].m_Guest != null)
                {
                    m_Chairs[i].m_Guest.GetOut();
                    m_Chairs[i].m_Guest = null;
                }
            }
            SetState(eState.Producing);
        }
        else
        {
            SetState(eState.Normal);
        }

        // Applied after the state change so the dish model matches the new remaining time on layer
        // 12.
        Refresh_Cook_UI_Layer(12);
    }

    /// <summary>
    /// Shows the dish model that matches the remaining time on the given layer and sends guests
    /// away once cooking has started. It uses the same thresholds as SetState_ByTime_n_Cook. When
    /// more than the cook time plus 3 remains, no model visibility is changed.
    /// </summary>
    public void Refresh_Cook_UI_Layer(int _Layer)
    {
        if (m_Cook_ID == 0) return;


        long totalHarvestTime = m_BuildingData.m_pItemData.Harvest_Time + m_pCookAttr.Harvest_Time;

        if (m_remainTime <= 0)
        {
            Set_CookState(eCookState.Finish, _Layer);
        }
        else if (m_remainTime <= totalHarvestTime + 3)
        {
            for (int i = 0; i < m_CurrentMaxChair; i++)
            {
                if (m_Chairs[i].m_Guest != null)
                {
                    m_Chairs[i].m_Guest.GetOut();
                    m_Chairs[i].m_Guest = null;
                }
            }

            if (m_remainTime < m_CookTime_Half + m_BuildingData.m_pItemData.Harvest_Time)
            {
                Set_CookState(eCookState.Middle, _Layer);
            }
            else
            {
                Set_CookState(eCookState.Start, _Layer);
            }
        }

    }

    /// <summary>
    /// Rebuilds the building from server state. With no dish it defers to the base class. Otherwise
    /// it loads the dish models and the owner's recipe grade, reuses or reloads the chef prefab,
    /// and sets the state from the remaining time.
    /// </summary>
    protected override void SetState_ByRemainTime(eBS_ByServer _BuildingState)
    {
        __Log("SetState_ByRemainTime Mepa Code :" + m_BuildingData.GetItemCode() + ", menuID : " + m_Cook_ID);

        // Old dish models are always destroyed first, so a changed dish never leaves stale models
        // behind.
        Remove_Cook();

        if (m_Cook_ID == 0)
        {
            base.SetState_ByRemainTime(_BuildingState);
        }
        else
        {
            Create_Cook(m_Cook_ID);
            m_Chef_ID = m_pCookAttr.Chef_ID;

            D_chef_attribute._Data chefData = csvLoader.m_chef_attribute.GetData(m_Chef_ID);
            // Chef id and dish index come from the attribute tables, so they are correct even on a
            // friend's property.
            m_Cook_Index = chefData.Get_Index_By_Cook_ID(m_Cook_ID);

            if (Global.Get_IsMyHouse())
            {
                ChefData _ChefData = RecipeMgr.Get_Chef_by_ID(m_Chef_ID);
                RecipeData _RecipeData;

                // Cook type 0 reads the chef's regular recipe at the dish index; any other type
                // reads the chef's secret recipe.
                if (m_pCookAttr.Cook_Type == 0) //메뉴
                {
                    _RecipeData = _ChefData.Get_Recipe(m_Cook_Index);
                }
                else //비밀 주문
                {
                    _RecipeData = _ChefData.Get_Recipe_Secret();
                }

                if (_RecipeData.m_Is_Max_Grade)
                {
                    Create_Effect_Master();
                }

                m_Cook_Grade = _RecipeData.m_Grade;
            }
            else
            {
                // On someone else's property the owner's recipe grade is not read, so the grade is
                // 0 and no max-grade effect is made.
                m_Cook_Grade = 0;
            }

            // The same chef keeps its loaded prefab and is only shown again with its effect. A
            // different chef releases the old one and loads "NPC_chef_<id>" under the first chair.
            // This requires m_Chairs[0] to have a chair object.
            if (m_Chef_ID == m_PrevChefID)
            {
                ObjLoader.SetLayer(m_Chef.m_GO, 12);
                m_Chef.CreateEffect();
            }
            else
            {
                if (m_Chef != null) m_Chef.Release();
                m_PrevChefID = m_Chef_ID;
                string s = string.Format("{0}{1}", "NPC_chef_", m_Chef_ID);
                m_Chef.m_GO = ObjLoader.Create("3D_data/Prefab/_Cha/", s, m_Chairs[0].m_GO.transform);
                m_Chef.m_GO.transform.localEulerAngles = Vector3.zero;
                m_Chef.CreateEffect();
            }

            SetState_ByTime_n_Cook();
        }
    }

    /// <summary>
    /// Empty on purpose: animation for this building is driven by the dish models and Reserve_Ani
    /// calls, not by state changes.
    /// </summary>
    protected override void SetAniState_ByCurrentState(eState m_PrevState)
    {

    }

    /// <summary>
    /// Loads the dish attributes, computes the half cook time and creates the three stage models
    /// hidden. The models are named "&lt;cook id&gt;_&lt;stage&gt;" from m_Cook_ID, which the shown
    /// caller passes in as _CookID too.
    /// </summary>
    void Create_Cook(int _CookID)
    {
        m_pCookAttr = csvLoader.m_cook_attribute.GetData(_CookID);

        m_CookName = m_pCookAttr.Title;
        m_CookTime_Half = m_pCookAttr.Harvest_Time / 2;

        string _StrKey = string.Empty;

        for (int i = 0; i < 3; i++)
        {
            _StrKey = string.Format("{0}_{1}", m_Cook_ID, i);

            // The dish models are parented to the animated model so they move with the table.
            m_CookObj[i] = ObjLoader.Create("3D_data/Prefab/_Menu/", _StrKey, m_GO_Ani.transform);
            m_CookObj[i].transform.localScale = Vector3.one;

            ObjLoader.SetLayer_Not_Render(m_CookObj[i]);
        }
    }

    /// <summary>
    /// After the base class applies the harvest, the dish models are removed so an empty table is
    /// left.
    /// </summary>
    public override void Receive_Harvest(long _HarvestTime)
    {
        base.Receive_Harvest(_HarvestTime);
        Remove_Cook();
    }

    /// <summary>
    /// Tears down effects, dish models, chair references and the chef after the base release. After
    /// this the chair array is null, so chair-based methods must not run again.
    /// </summary>
    public override void Release()
    {
        base.Release();

        if (m_pMaster_Cook != null) ObjLoader.Destroy(m_pMaster_Cook);
        if (m_pMepaEffect != null) ObjLoader.Destroy(m_pMepaEffect);

        Remove_Cook();

        for (int i = 0; i < m_CurrentMaxChair; i++)
        {
            m_Chairs[i].m_GO = null;
            m_Chairs[i].m_Guest = null;

            m_Chairs[i] = null;
        }

        m_Chairs = null;

        if (m_Chef != null)
        {
            m_Chef.Release();
            m_Chef = null;
        }
    }

    /// <summary>
    /// Destroys the three dish models but leaves the array entries in place. Create_Cook overwrites
    /// them on the next dish.
    /// </summary>
    public void Remove_Cook()
    {
        for (int i = 0; i < 3; i++)
        {
            ObjLoader.Destroy(m_CookObj[i]);
        }

    }

    /// <summary>
    /// Each seated guest on a chair with an object leaves, and an appear effect plays at that
    /// chair.
    /// </summary>
    public void GetOut_Guests_All()
    {
        for (int i = 0; i < m_CurrentMaxChair; i++)
        {
            if (m_Chairs[i].m_GO != null && m_Chairs[i].m_Guest != null)
            {
                m_Chairs[i].m_Guest.GetOut();
                m_Chairs[i].m_Guest = null;
                ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_appear", m_Chairs[i].m_GO.transform);
            }
        }
    }

    /// <summary>
    /// Visitor view of a state change. While Producing it offers the help balloon if no one has
    /// helped. When finished or in other states it hides the balloons. In Normal it clears the
    /// cooperation and friend info and removes both effects.
    /// </summary>
    protected override void SetState_Friends(eState _e)
    {
        switch (m_State)
        {
            case eState.Producing:
                if (m_Cook_ID != 0 && m_BuildingData.GetCoopState() == eCoopState.Normal)
                {
                    Show_BalloonUI(eBUI_Type.Req_Mepa);
                }
                break;
            case eState.ProducingEnd:
                Hide_Balloon_UI_All();
                break;

            case eState.Normal:
                m_BuildingData.Set_CoopState(eCoopState.Normal);
                m_BuildingData.Initialize_FriendInfo();

                ObjLoader.Destroy(m_pMepaEffect);
                ObjLoader.Destroy(m_pMaster_Cook);
                break;
            default:
                Hide_Balloon_UI_All();
                break;
        }
    }

    /// <summary>
    /// Owner's return to Normal: seated guests leave, the dish models go, cooperation and friend
    /// info reset, both effects are destroyed, and the empty-table balloon invites a new dish.
    /// </summary>
    protected override void SetState_Mine_Normal()
    {
        base.SetState_Mine_Normal();
        GetOut_Guests_All();
        Remove_Cook();

        m_BuildingData.Set_CoopState(eCoopState.Normal);
        m_BuildingData.Initialize_FriendInfo();

        ObjLoader.Destroy(m_pMepaEffect);
        ObjLoader.Destroy(m_pMaster_Cook);

        Show_BalloonUI(eBUI_Type.Empty_Table);
    }

    /// <summary>
    /// A pending request shows the "who asked" balloon together with the plain finish balloon,
    /// because only Accept selects the friend finish balloon.
    /// </summary>
    protected override void SetState_Mine_ProducingEnd()
    {
        Show_GaugeUI(false);
        Hide_Balloon_UI_All();

        if (m_BuildingData.GetCoopState() == eCoopState.Request)
        {
            Show_BalloonUI(eBUI_Type.Who_Req_Mepa);
        }

        if (m_BuildingData.GetCoopState() == eCoopState.Accept)
        {
            Show_BalloonUI(eBUI_Type.ProducingFinish_Mepa_byFriend);
        }
        else
        {
            Show_BalloonUI(eBUI_Type.ProducingFinish_Mepa);
        }
    }

    /// <summary>
    /// When a harvest is being sent, the chef is hidden and a new guest is invited into every chair
    /// that has an object, each with an appear effect.
    /// </summary>
    protected override void SetState_Mine_Loading_For_Send_Packet()
    {
        base.SetState_Mine_Loading_For_Send_Packet();
        if (m_State_After_Loading == eState.ProducingEnd)
        {
            ObjLoader.SetLayer_Not_Render(m_Chef.m_GO);

            for (int i = 0; i < m_CurrentMaxChair; i++)
            {
                if (m_Chairs[i].m_GO != null)
                {
                    m_Chairs[i].m_Guest = GuestMgr.Invite(m_Chairs[i].m_GO);
                    ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_appear", m_Chairs[i].m_GO.transform);
                }
            }
        }
    }

    /// <summary>
    /// Replaces any existing powder effect so only one ever sits on the building.
    /// </summary>
    public override void Create_Effect_Mepa()
    {
        if (m_pMepaEffect != null)
        {
            ObjLoader.Destroy(m_pMepaEffect);
        }

        m_pMepaEffect = ObjLoader.Create(
            "3D_data/Prefab/_Effect/",
            "eff_magic_powder",
            m_BuildingData.m_GO_Building.transform);
    }

    /// <summary>
    /// Replaces any existing max-grade effect so repeated state rebuilds do not stack copies.
    /// </summary>
    public void Create_Effect_Master()
    {
        // 기존 제거
        if (m_pMaster_Cook != null)
        {
            ObjLoader.Destroy(m_pMaster_Cook);
        }

        m_pMaster_Cook = ObjLoader.Create(
            "3D_data/Prefab/_Menu/",
            "eff_MaxGrade",
            m_BuildingData.m_GO_Building.transform);
    }

    /// <summary>
    /// Harvest confirmation. On yes, it recomputes the reward the same way as Click_When_Playing,
    /// adds it to the saved powder capped at what fits, and reserves ProducingEnd. Example: 80 held
    /// plus 10 saved, 100 max and 25 reward gives 115, so 10 is saved.
    /// </summary>
    void _CallBack_HarvestCooking(bool _IsOk)
    {
        if (!_IsOk) return;

        int myPowderPoint = Global.m_MyInfo.GetPowderPoint() + Global.m_MyInfo.Get_SavingMepa();
        int myMaxPowderPoint = Global.m_MyInfo.GetPowderPoint_Max();

        int GetPowderPoint = m_pCookAttr.Harvest_Get_Powder;
        if (m_BuildingData.GetCoopState() == eCoopState.Accept)
        {
            GetPowderPoint = m_pCookAttr.Harvest__Magic_Get_Powder;
        }

        // 파우더 오버된 만큼 보류창에 저장.
        int GetAbleValue;
        bool IsOver = Check_Over_Max_PowderPoint(myPowderPoint, myMaxPowderPoint, GetPowderPoint, out GetAbleValue);

        if (IsOver)
        {
            Global.m_MyInfo.Add_SavingMepa(GetAbleValue);
        }
        else
        {
            Global.m_MyInfo.Add_SavingMepa(GetPowderPoint);
        }

        // Reserving ProducingEnd leads to Action_After_Loading, which runs the harvest click and
        // then sets Normal.
        Reserve_State(eState.ProducingEnd);
    }

    #region LOG

    /// <summary>
    /// Prefixes each line with the building name, dish name and dish id; nothing is written unless
    /// m_IsLog is set.
    /// </summary>
    public override void __Log(string _log)
    {
        if (!m_IsLog) return;
        Util.Log(m_Name + " ] Cook [ " + m_CookName + "] ID " + m_Cook_ID + "] " + _log);
    }

    #endregion

    /// <summary>
    /// After the base moves its UI, the dish model and chef are moved to the same layer. The chef
    /// is visible only while the dish is cooking or finished.
    /// </summary>
    public override void Set_UI_Layer(int _UI_Layer)
    {
        base.Set_UI_Layer(_UI_Layer);
        Refresh_Cook_UI_Layer(_UI_Layer);
        if (m_State == eState.Producing || m_State == eState.ProducingEnd)
        {
            Show_Chef(true);
        }
        else
        {
            Show_Chef(false);
        }
    }
}
