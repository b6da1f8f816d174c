/*
 * Drives a social profile tab that shows either the local user's own profile or another user's
 * profile, together with a paged list of six friend slots that switches between a support list and
 * a fan list. Initialize resolves every scene object by name once. Open then resets the tab to the
 * support list and sends a friend-count request. RefleshFriendCount stores the counts, requests
 * the introduction and loads page 1, and OnRecvPK_MC_LOAD_FRIEND_LEVEL_LIST fills the slots. Every
 * choice between the own layout and the other-user layout compares m_Key with
 * Global.m_MyUserIndex.m_UKey. Objects are shown and hidden by moving them between the UI_PopUp
 * and Not_Render layers, not by activating or deactivating them.
 */
using System;
using UnityEngine;

public class Tap_UserInfo : Tap_
{
    /// <summary>
    /// One of the six friend-list slots. mKey holds the user key last loaded into the slot, and
    /// ui_socialInfo_scroll_bt_friend opens that user's profile when the slot is tapped.
    /// </summary>
    private class FriendNode
    {
        public GameObject mObj;

        public WebImageLoader mPic;

        public UISprite pSP_State;

        public GameObject mHeart;

        public UILabel mName;

        public UILabel mLevel;

        public int mKey;
    }

    /// <summary>
    /// Selects which list is paged. OnChangePage sends byReq_FriendState 1 for Suport_FriendType
    /// and 0 for Fan_FriendType, and navigation entries record the same choice as tab 0 or 1.
    /// </summary>
    public enum FriendType
    {
        Suport_FriendType,
        Fan_FriendType
    }

    private const int FriendsCountPerPage = 6;

    private UICheckbox m_SupportButton;

    private UICheckbox m_FanButton;

    private UIButton m_AddButton;

    private GameObject m_SupportButtonGameObj;

    private GameObject m_FanButtonGameObj;

    private GameObject m_FanButtonNewGameObj;

    private GameObject m_SupportButtonNewGameObj;

    private UILabel mPage;

    private UILabel mMyRoseCount;

    private Tap_UserInfo.FriendNode[] mFriends;

    private GameObject mPhotoAdd;

    private GameObject mPhotoOk;

    private GameObject mPhotoCancel;

    private GameObject mEditMain;

    private GameObject socialInfo_txt_gameInfo_Edit;

    private GameObject mEditOk;

    private GameObject mEditCancel;

    private GameObject BordObject;

    private GameObject FriendBordObject;

    private UIInput socialInfoMainEdit;

    private GameObject p_nicknameObj;

    private GameObject p_MySocialPointObj;

    private Color socialBoard_radio_normal;

    private Color socialBoard_radio_active;

    private Color mMaleColor;

    private Color mFemaleColor;

    private Color mSecretColor;

    /// <summary>
    /// Support and fan totals for the viewed user, set by RefleshFriendCount and reset to 0 by
    /// InitSupport_Fan_Button. They drive both the button captions and the page count in
    /// OnChangePage.
    /// </summary>
    private int m_CurrentSupprotCount;

    private int m_CurrentFanCount;

    private int m_TotalCount;

    /// <summary>
    /// One-based page index into the current list. It is reset to 1 whenever the list type changes
    /// or new counts arrive, and it is kept within 1..mMaxFriendPage by ShowNextFriends and
    /// ShowPrevFriends.
    /// </summary>
    private byte mCurFriendPage;

    private byte mMaxFriendPage;

    /// <summary>
    /// User key of the profile on screen, set by Open(int) and overwritten by the long overload of
    /// Receve_LOAD_INTORDUCE_INFO. Equality with the local user's key selects the own-profile
    /// layout everywhere in this class.
    /// </summary>
    public int m_Key;

    /// <summary>
    /// Guards the one-time colour lookup in Open. Close clears it, so the colours are read again
    /// the next time the tab opens.
    /// </summary>
    private bool IsInit;

    public Tap_UserInfo.FriendType m_Type;

    /// <summary>
    /// True while the introduction edit controls are shown. It stops ui_socialInfo_bt_talk from
    /// clearing the text a second time until OK or Cancel is pressed.
    /// </summary>
    private bool IsShowEdit;

    private GameObject m_pGO_socialInfo;

    private GameObject m_pGO_socialInfo_F;

    private GameObject ui_socialInfo_img_photo;

    private GameObject ui_socialInfo_img_black;

    private WebImageLoader ui_socialInfo_img_userPhoto;

    private WebImageLoader ui_socialInfoF_img_userPhoto;

    private GameObject ui_socialInfo_txt_age;

    private GameObject ui_socialInfoF_txt_age;

    private GameObject ui_socialInfo_txt_lv;

    private GameObject ui_socialInfoF_txt_lv;

    private GameObject ui_socialInfo_txt_name;

    private GameObject ui_socialInfoF_txt_name;

    private UILabel ui_socialInfo_txt_gameInfoToday;

    private UILabel ui_socialInfo_txt_gameInfoTotal;

    private UILabel ui_socialInfo_txt_gameInfoYester;

    private UILabel ui_socialInfo_txt_gameInfoInter;

    private UILabel ui_socialInfo_txt_gameInfoCoop;

    private GameObject ui_socialInfoF_txt_gameInfo;

    private GameObject ui_socialInfo_img_gender;

    private GameObject ui_socialInfoF_img_gender;

    private GameObject Note_New_Mark;

    private GameObject Gift_New_Mark;

    private GameObject m_pGO_socialFList;

    private GameObject ui_socialInfoF_bt_addObj;

    private GameObject ui_socialInfoF_bt_deleteObj;

    private GameObject ui_socialInfoF_bt_giftObj;

    private GameObject ui_socialInfoF_bt_letterObj;

    /// <summary>
    /// m_BackUpString is the last introduction known to be saved, and it is restored on Cancel or
    /// on a failed save. m_NewUpString is the text most recently sent, and it becomes the backup
    /// only when RecevMyIntroduce reports success.
    /// </summary>
    private string m_BackUpString;

    private string m_NewUpString;

    /// <summary>
    /// Unread-letter and unread-gift flags, mirrored onto their alarm marks by RefleshNewFlag.
    /// </summary>
    private bool IsNewNote;

    private bool IsNewGift;

    private string m_NickName;

    /// <summary>
    /// Time.time of the last accepted friend-slot tap, used to ignore taps that arrive within 0.5
    /// seconds.
    /// </summary>
    private float mLastTime;

    /// <summary>
    /// Caches every object the tab uses. GameObject.Find only finds active objects, and most
    /// results here are dereferenced at once, so each named object must exist and be active when
    /// this runs or the call throws.
    /// </summary>
    public override void Initialize()
    {
        Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&Initialize()");
        base.Initialize();
        this.m_SupportButton = GameObject.Find("ui_socialFList_bt_support").GetComponent<UICheckbox>();
        this.m_FanButton = GameObject.Find("ui_socialFList_bt_fan").GetComponent<UICheckbox>();
        this.m_FanButtonNewGameObj = GameObject.Find("ui_socialFList_img_fanAlram");
        this.m_SupportButtonNewGameObj = GameObject.Find("ui_socialFList_img_supportAlram");
        this.m_SupportButtonGameObj = GameObject.Find("ui_socialFList_txt_support");
        this.m_FanButtonGameObj = GameObject.Find("ui_socialFList_txt_fan");
        this.mPage = GameObject.Find("ui_socialFList_txt_page").GetComponent<UILabel>();
        this.p_nicknameObj = GameObject.Find("ui_socialInfo_txt_name");
        this.p_MySocialPointObj = GameObject.Find("ui_socialFList_img_socialPoint");
        this.m_pGO_socialInfo = GameObject.Find("ui_socialInfo");
        this.m_pGO_socialInfo_F = GameObject.Find("ui_socialInfoF");
        this.ui_socialInfo_img_photo = GameObject.Find("ui_socialInfo_img_photo");
        this.ui_socialInfo_img_black = GameObject.Find("ui_socialInfo_img_black");
        this.ui_socialInfo_img_userPhoto = GameObject.Find("ui_socialInfo_img_userPhoto").GetComponent<WebImageLoader>();
        this.ui_socialInfoF_img_userPhoto = GameObject.Find("ui_socialInfoF_img_userPhoto").GetComponent<WebImageLoader>();
        this.ui_socialInfo_txt_age = GameObject.Find("ui_socialInfo_txt_age");
        this.ui_socialInfoF_txt_age = GameObject.Find("ui_socialInfoF_txt_age");
        this.ui_socialInfo_txt_lv = GameObject.Find("ui_socialInfo_txt_lv");
        this.ui_socialInfoF_txt_lv = GameObject.Find("ui_socialInfoF_txt_lv");
        this.ui_socialInfo_txt_name = GameObject.Find("ui_socialInfo_txt_name");
        this.ui_socialInfoF_txt_name = GameObject.Find("ui_socialInfoF_txt_name");
        this.ui_socialInfo_txt_gameInfoToday = GameObject.Find("ui_socialInfo_txt_gameInfoToday").GetComponent<UILabel>();
        this.ui_socialInfo_txt_gameInfoTotal = GameObject.Find("ui_socialInfo_txt_gameInfoTotal").GetComponent<UILabel>();
        this.ui_socialInfo_txt_gameInfoYester = GameObject.Find("ui_socialInfo_txt_gameInfoYester").GetComponent<UILabel>();
        this.ui_socialInfo_txt_gameInfoInter = GameObject.Find("ui_socialInfo_txt_gameInfoInter").GetComponent<UILabel>();
        this.ui_socialInfo_txt_gameInfoCoop = GameObject.Find("ui_socialInfo_txt_gameInfoCoop").GetComponent<UILabel>();
        this.ui_socialInfoF_txt_gameInfo = GameObject.Find("ui_socialInfoF_txt_gameInfo");
        this.ui_socialInfo_img_gender = GameObject.Find("ui_socialInfo_img_gender");
        this.ui_socialInfoF_img_gender = GameObject.Find("ui_socialInfoF_img_gender");
        this.mEditMain = GameObject.Find("ui_socialInfo_bt_talk");
        // This is the same object as ui_socialInfo_img_black, so toggling either field shows or
        // hides one shared overlay.
        this.socialInfo_txt_gameInfo_Edit = GameObject.Find("ui_socialInfo_img_black");
        this.mEditOk = GameObject.Find("ui_socialInfo_bt_ok");
        this.mEditCancel = GameObject.Find("ui_socialInfo_bt_cancle");
        this.BordObject = GameObject.Find("ui_socialInfo_bt_talkSprit");
        this.FriendBordObject = GameObject.Find("ui_socialInfoF_txt_talk");
        // Same object as mEditMain. Selecting the input enters edit mode through
        // OnSelectionMainEdit, the same path as pressing the talk button.
        this.socialInfoMainEdit = GameObject.Find("ui_socialInfo_bt_talk").GetComponent<UIInput>();
        this.socialInfoMainEdit.onSelection = new UIInput.OnSelection(this.OnSelectionMainEdit);
        this.Note_New_Mark = GameObject.Find("ui_socialInfo_img_letterAlram");
        this.Gift_New_Mark = GameObject.Find("ui_socialInfo_img_giftAlram");
        this.m_pGO_socialFList = GameObject.Find("ui_socialFList");
        this.ui_socialInfoF_bt_addObj = GameObject.Find("ui_socialInfoF_bt_add");
        this.ui_socialInfoF_bt_deleteObj = GameObject.Find("ui_socialInfoF_bt_delete");
        this.ui_socialInfoF_bt_giftObj = GameObject.Find("ui_socialInfoF_bt_gift");
        this.ui_socialInfoF_bt_letterObj = GameObject.Find("ui_socialInfoF_bt_letter");
        // The photo buttons are searched only under the friend-list root, not across the whole
        // scene.
        this.mPhotoAdd = Util.FindChild(this.m_pGO_socialFList, "ui_socialInfo_bt_photoAdd");
        this.mPhotoOk = Util.FindChild(this.m_pGO_socialFList, "ui_socialInfo_bt_photo");
        this.mPhotoCancel = Util.FindChild(this.m_pGO_socialFList, "ui_socialInfo_bt_photoCancel");
        // Slot i binds to children whose names end in i, for i from 0 to 5. Those suffixes must
        // match the indices OnRecvPK_MC_LOAD_FRIEND_LEVEL_LIST and ui_socialInfo_scroll_bt_friend
        // use.
        this.mFriends = new Tap_UserInfo.FriendNode[6];
        for (int i = 0; i < 6; i++)
        {
            this.mFriends[i] = new Tap_UserInfo.FriendNode();
            GameObject gameObject = Util.FindChild(this.m_pGO_socialFList, "ui_socialFList_bt_fList" + i);
            this.mFriends[i].mObj = gameObject;
            this.mFriends[i].mName = Util.FindChild(gameObject, "ui_socialInfo_txt_name" + i).GetComponent<UILabel>();
            this.mFriends[i].mLevel = Util.FindChild(gameObject, "ui_socialInfo_txt_lv" + i).GetComponent<UILabel>();
            this.mFriends[i].mPic = Util.FindChild(gameObject, "ui_socialInfo_img_photo" + i).GetComponent<WebImageLoader>();
            this.mFriends[i].pSP_State = Util.FindChild(gameObject, "ui_socialFList_img_buddy" + i).GetComponent<UISprite>();
            this.mFriends[i].mHeart = Util.FindChild(gameObject, "ui_socialFList_img_heart" + i);
        }
        this.mMyRoseCount = GameObject.Find("ui_socialInfo_txt_gameInfoRose").GetComponent<UILabel>();
        // Static captions are set by string id through the base class. The own panel, the
        // other-user panel and the list each get their own set.
        base.Initialize_text(this.m_pGO_socialInfo, "ui_socialInfo_txt_gift", 70000286);
        base.Initialize_text(this.m_pGO_socialInfo, "ui_socialInfo_txt_letter", 70000688);
        base.Initialize_text(this.m_pGO_socialInfo, "ui_socialInfo_txt_photo", 70000689);
        base.Initialize_text(this.m_pGO_socialInfo, "ui_socialInfo_txt_photoCancel", 70000236);
        base.Initialize_text(this.m_pGO_socialInfo, "ui_socialInfo_txt_cancle", 70000236);
        base.Initialize_text(this.m_pGO_socialInfo, "ui_socialInfo_txt_ok", 70000604);
        base.Initialize_text(this.m_pGO_socialInfo_F, "ui_socialInfoF_txt_add", 70000605);
        base.Initialize_text(this.m_pGO_socialInfo_F, "ui_socialInfoF_txt_delete", 70000606);
        base.Initialize_text(this.m_pGO_socialInfo_F, "ui_socialInfoF_txt_gift", 70000597);
        base.Initialize_text(this.m_pGO_socialInfo_F, "ui_socialInfoF_txt_goGlobe", 70000133);
        base.Initialize_text(this.m_pGO_socialInfo_F, "ui_socialInfoF_txt_letter", 70000688);
        base.Initialize_text(this.m_pGO_socialFList, "ui_socialFList_txt_info", 70000713);
        base.Initialize_text(this.m_pGO_socialFList, "ui_socialFList_txt_data", 70000714);
    }

    /// <summary>
    /// Records the profile to show and then runs the shared Open, which reads m_Key throughout.
    /// </summary>
    public override void Open(int Key)
    {
        this.m_Key = Key;
        this.Open();
    }

    /// <summary>
    /// Resets the tab to a blank support-list state and starts the load. It shows the loading
    /// indicator here; OnRecvPK_MC_LOAD_FRIEND_LEVEL_LIST hides it once a page arrives.
    /// </summary>
    public override void Open()
    {
        // Forces a full garbage collection each time the tab is opened.
        GC.Collect();
        this.m_Type = Tap_UserInfo.FriendType.Suport_FriendType;
        this.IsShowEdit = false;
        this.ClearFriends();
        ObjLoader.SetLayer_UI_PopUp(this.m_pGO_socialFList);
        ObjLoader.SetLayer_Not_Render(this.socialInfo_txt_gameInfo_Edit);
        this.mMyRoseCount = GameObject.Find("ui_socialInfo_txt_gameInfoRose").GetComponent<UILabel>();
        // Own profile: the fan checkbox and own panel are shown, and the other-user panel, overlay
        // and photo-confirm buttons are hidden. The rose count is formatted as caption, " : ",
        // count.
        if (this.m_Key == Global.m_MyUserIndex.m_UKey)
        {
            ObjLoader.SetLayer_UI_PopUp(this.m_FanButton.gameObject);
            ObjLoader.SetLayer_UI_PopUp(this.m_pGO_socialInfo);
            ObjLoader.SetLayer_Not_Render(this.m_pGO_socialInfo_F);
            ObjLoader.SetLayer_Not_Render(this.ui_socialInfo_img_black);
            this.SettingPhoto(false);
            this.mMyRoseCount.text = string.Format("{0} : {1}", csvLoader.m_string_common.GetName(70000535), Global.m_MyInfo.mMyRoseCount);
        }
        else
        {
            // Another user's profile: the fan checkbox is hidden, so the fan list can only be
            // reached through TopLeftButtonEvent's tab restore.
            ObjLoader.SetLayer_Not_Render(this.m_FanButton.gameObject);
            ObjLoader.SetLayer_UI_PopUp(this.m_pGO_socialInfo_F);
            ObjLoader.SetLayer_Not_Render(this.m_pGO_socialInfo);
        }
        ObjLoader.SetLayer_Not_Render(this.m_FanButtonNewGameObj);
        ObjLoader.SetLayer_Not_Render(this.m_SupportButtonNewGameObj);
        // The support tab is both marked as the initial checkbox state and checked directly
        // further down, so both fields must agree with m_Type being Suport_FriendType.
        this.m_FanButton.startsChecked = false;
        this.m_SupportButton.startsChecked = true;
        // The colours come from the DGColor component on the social window and are used later for
        // the radio buttons and the gender and age tint.
        if (!this.IsInit)
        {
            C_ui_social c_ui_social = (C_ui_social)UiMain.Get(eUI.SocialWindow);
            DGColor component = c_ui_social.GetComponent<DGColor>();
            this.socialBoard_radio_normal = component.GetColor("socialBoard_radio_normal");
            this.socialBoard_radio_active = component.GetColor("socialBoard_radio_active");
            this.mMaleColor = component.GetColor("man");
            this.mFemaleColor = component.GetColor("girl");
            this.mSecretColor = component.GetColor("secret");
            this.IsInit = true;
        }
        // Puts zero-count captions on the buttons before the count request goes out, so no stale
        // numbers from a previous profile remain.
        this.InitSupport_Fan_Button();
        UiMain.Show_Loading(true);
        new PK_CM_LOAD_FRIENDCOUNT_INFO
        {
            i64View_UserKey = (long)this.m_Key
        }.Send();
        // Clears the shared support-list cache so nothing from the previous profile is reused.
        Global.m_SupportFriendList_Ex.Clear();
        this.p_nicknameObj.GetComponent<UILabel>().text = string.Empty;
        if (this.m_Key == Global.m_MyUserIndex.m_UKey)
        {
            ObjLoader.SetLayer_UI_PopUp(this.p_MySocialPointObj);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(this.p_MySocialPointObj);
            GameObject.Find("ui_socialInfoF_txt_letter").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000293);
            GameObject.Find("ui_socialInfoF_txt_gift").GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000294);
        }
        // The add and delete buttons stay hidden until Receve_LOAD_INTORDUCE_INFO or
        // UpdateActionFriend reports the relation.
        ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_addObj);
        ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_deleteObj);
        this.m_SupportButton.isChecked = true;
        this.m_FanButton.isChecked = false;
        // The back icon is shown only while the navigation history holds entries.
        if (TapNavigateMgr.m_TapNavigate_List.Count == 0)
        {
            this.mSocial.NotShowPrevIcon();
        }
        else
        {
            this.mSocial.ShowPrevIcon();
        }
        ObjLoader.SetLayer_Not_Render(this.mPhotoOk);
        ObjLoader.SetLayer_Not_Render(this.mPhotoCancel);
        ObjLoader.SetLayer_Not_Render(this.mEditOk);
        ObjLoader.SetLayer_Not_Render(this.mEditCancel);
        // Gift button visibility depends on platform and market. It is hidden on iPhone, shown on
        // Android for MarketInfo.eType.Google, and hidden for eType.SKT. Any other platform or
        // market type leaves it as it was.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ObjLoader.Show_UI(this.ui_socialInfoF_bt_giftObj, false);
        }
        else if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
            {
                ObjLoader.Show_UI(this.ui_socialInfoF_bt_giftObj, true);
            }
            else if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)
            {
                ObjLoader.Show_UI(this.ui_socialInfoF_bt_giftObj, false);
            }
        }
    }

    /// <summary>
    /// With IsShow true, mPhotoAdd moves to z -20 and mEditMain to z -10, the reverse of what
    /// ui_socialInfo_bt_talk sets, so the two controls trade depth. The false branch only hides the
    /// photo objects and leaves the z values as they are.
    /// </summary>
    public void SettingPhoto(bool IsShow)
    {
        if (IsShow)
        {
            Vector3 localPosition = this.mPhotoAdd.transform.localPosition;
            localPosition.z = -20f;
            this.mPhotoAdd.transform.localPosition = localPosition;
            localPosition = this.mEditMain.transform.localPosition;
            localPosition.z = -10f;
            this.mEditMain.transform.localPosition = localPosition;
            ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfo_img_photo);
            ObjLoader.SetLayer_UI_PopUp(this.mPhotoOk);
            ObjLoader.SetLayer_UI_PopUp(this.mPhotoCancel);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(this.ui_socialInfo_img_photo);
            ObjLoader.SetLayer_Not_Render(this.mPhotoOk);
            ObjLoader.SetLayer_Not_Render(this.mPhotoCancel);
        }
    }

    /// <summary>
    /// Hides the list, and clears IsInit so the colours are fetched again on the next Open.
    /// </summary>
    public override void Close()
    {
        base.Close();
        this.IsInit = false;
        ObjLoader.SetLayer_Not_Render(this.m_pGO_socialFList);
    }

    /// <summary>
    /// Handles the back button by consuming the current navigation entry. A Friend entry reopens
    /// UserInfo for the stored key, and mTab 1 switches to the fan list. An AddFriend entry reopens
    /// the add-friend tab on the stored sub-tab. With no entry, it only refreshes the back icon.
    /// </summary>
    public override void TopLeftButtonEvent()
    {
        TapNavigate tapNavigate = TapNavigateMgr.Get();
        C_ui_social c_ui_social = (C_ui_social)UiMain.Get(eUI.SocialWindow);
        if (tapNavigate != null)
        {
            switch (tapNavigate.m_Type)
            {
                case TapNavigate.NavigateType.None_NavigateType:
                    TapNavigateMgr.Release();
                    break;
                case TapNavigate.NavigateType.Friend_NavigateType:
                    TapNavigateMgr.Release();
                    c_ui_social.OpenTap(eTaps.UserInfo, tapNavigate.m_Key);
                    // ui_socialFList_bt_fan returns at once if m_Type is already Fan_FriendType.
                    // Otherwise it relabels the buttons, clears the fan cache and loads fan page
                    // 1.
                    if (tapNavigate.mTab == 1)
                    {
                        this.m_FanButton.isChecked = true;
                        this.m_SupportButton.isChecked = false;
                        this.ui_socialFList_bt_fan();
                    }
                    break;
                case TapNavigate.NavigateType.Visit_NavigateType:
                    TapNavigateMgr.Release();
                    break;
                case TapNavigate.NavigateType.AddFriend_NavigateType:
                    TapNavigateMgr.Release();
                    c_ui_social.OpenTap(eTaps.AddFriend, 0);
                    ((Tap_AddFriend)c_ui_social.GetTap(eTaps.AddFriend)).ShowTab((AddFriendBase.Type)tapNavigate.mTab);
                    break;
            }
        }
        else if (TapNavigateMgr.m_TapNavigate_List.Count == 0)
        {
            this.mSocial.NotShowPrevIcon();
        }
        else
        {
            this.mSocial.ShowPrevIcon();
        }
    }

    /// <summary>
    /// A friend state of 2 shows the buddy background sprite on the slot, and any other state hides
    /// it.
    /// </summary>
    private void Setting_My_Support_Friend_Info(ref Tap_UserInfo.FriendNode pUI, ref CFriendList pFriendInfo)
    {
        if (pFriendInfo.m_byFriendState == 2)
        {
            pUI.pSP_State.Set("socialFList_img_buddyBg");
            ObjLoader.SetLayer_UI(pUI.pSP_State.gameObject);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(pUI.pSP_State.gameObject);
        }
    }

    /// <summary>
    /// Fills the first m_CurArrayCnt slots from the packet. OnChangePage has already hidden all
    /// six, so unused slots stay hidden. m_CurArrayCnt must not exceed six.
    /// </summary>
    public void OnRecvPK_MC_LOAD_FRIEND_LEVEL_LIST(PK_MC_LOAD_FRIEND_LEVEL_LIST pPacket)
    {
        for (int i = 0; i < (int)pPacket.m_CurArrayCnt; i++)
        {
            ObjLoader.SetLayer_UI_PopUp(this.mFriends[i].mObj);
            Tap_UserInfo.FriendNode friendNode = this.mFriends[i];
            CFriendList cFriendList = pPacket.m_FriendList[i];
            friendNode.mKey = cFriendList.m_UKey;
            // The slot picture is loaded by user key, and the same key is kept in mKey for tap
            // navigation.
            friendNode.mPic.SetImagePath((long)friendNode.mKey);
            friendNode.mName.text = Util.ReductionString(cFriendList.m_Name);
            friendNode.mLevel.text = csvLoader.m_string_common.GetName(70000004) + cFriendList.m_byLevel;
            if (Util.isEditor && cFriendList.m_UKey == 8)
            {
                cFriendList.m_i64Kakao_Key = 8L;
            }
            // The buddy marker appears only on the local user's own support list. It is hidden on
            // the fan list and on other users' lists.
            if (this.m_Key == Global.m_MyUserIndex.m_UKey)
            {
                if (this.m_Type == Tap_UserInfo.FriendType.Suport_FriendType)
                {
                    this.Setting_My_Support_Friend_Info(ref friendNode, ref cFriendList);
                }
                else
                {
                    ObjLoader.SetLayer_Not_Render(friendNode.pSP_State.gameObject);
                }
            }
            else
            {
                ObjLoader.SetLayer_Not_Render(friendNode.pSP_State.gameObject);
            }
            // The heart mark shows only on the local user's own lists and only for friends whose
            // heart count is below 3. For example, a count of 2 shows it and 3 hides it.
            if ((int)cFriendList.m_byHeartCount < 3 && this.m_Key == Global.m_MyUserIndex.m_UKey)
            {
                ObjLoader.SetLayer_UI_PopUp(friendNode.mHeart);
            }
            else
            {
                ObjLoader.SetLayer_Not_Render(friendNode.mHeart);
            }
        }
        UiMain.Show_Loading(false);
    }

    /// <summary>
    /// Puts zero-count captions on both buttons. For the own profile, the support format receives 0
    /// for {0} and 999 for {1}. For another user, the support caption is a fixed string with no
    /// placeholders. The fan caption is always formatted with 0 and 999.
    /// </summary>
    public void InitSupport_Fan_Button()
    {
        this.m_CurrentSupprotCount = 0;
        this.m_CurrentFanCount = 0;
        string text = string.Empty;
        string text2 = string.Empty;
        if (this.m_Key == Global.m_MyUserIndex.m_UKey)
        {
            text = csvLoader.m_string_common.GetName(70000109);
            text2 = string.Format(text, 0, 999);
        }
        else
        {
            text2 = csvLoader.m_string_common.GetName(70000228);
        }
        text = csvLoader.m_string_common.GetName(70000110);
        string text3 = string.Format(text, 0, 999);
        this.m_SupportButtonGameObj.GetComponent<UILabel>().text = text2;
        this.m_FanButtonGameObj.GetComponent<UILabel>().text = text3;
    }

    /// <summary>
    /// Same captions as InitSupport_Fan_Button, but filled with the stored counts once
    /// RefleshFriendCount has set them.
    /// </summary>
    public void RefleshSupport_Fan_Button()
    {
        string format = string.Empty;
        string text = string.Empty;
        if (this.m_Key == Global.m_MyUserIndex.m_UKey)
        {
            format = csvLoader.m_string_common.GetName(70000109);
            text = string.Format(format, this.m_CurrentSupprotCount, 999);
        }
        else
        {
            format = csvLoader.m_string_common.GetName(70000228);
            text = format;
        }
        format = csvLoader.m_string_common.GetName(70000110);
        string text2 = string.Format(format, this.m_CurrentFanCount, 999);
        this.m_SupportButtonGameObj.GetComponent<UILabel>().text = text;
        this.m_FanButtonGameObj.GetComponent<UILabel>().text = text2;
    }

    /// <summary>
    /// Switches to the fan list. It clears the global fan cache, restarts at page 1 and requests
    /// that page. On the own profile it also hides the social-point object, which the support tab
    /// shows.
    /// </summary>
    public void ui_socialFList_bt_fan()
    {
        if (this.m_Type == Tap_UserInfo.FriendType.Fan_FriendType)
        {
            return;
        }
        this.m_Type = Tap_UserInfo.FriendType.Fan_FriendType;
        string format = string.Empty;
        string text = string.Empty;
        if (this.m_Key == Global.m_MyUserIndex.m_UKey)
        {
            format = csvLoader.m_string_common.GetName(70000109);
            text = string.Format(format, this.m_CurrentSupprotCount, 999);
        }
        else
        {
            text = csvLoader.m_string_common.GetName(70000228);
        }
        format = csvLoader.m_string_common.GetName(70000110);
        string text2 = string.Format(format, this.m_CurrentFanCount, 999);
        this.m_SupportButtonGameObj.GetComponent<UILabel>().text = text;
        this.m_FanButtonGameObj.GetComponent<UILabel>().text = text2;
        Global.m_FanFriendList_Ex.Clear();
        this.mCurFriendPage = 1;
        this.OnChangePage();
        if (this.m_Key == Global.m_MyUserIndex.m_UKey)
        {
            ObjLoader.SetLayer_Not_Render(this.p_MySocialPointObj);
        }
    }

    /// <summary>
    /// Mirror of ui_socialFList_bt_fan for the support list. It returns early if support is already
    /// selected, and it shows the social-point object again.
    /// </summary>
    public void ui_socialFList_bt_support()
    {
        if (this.m_Type == Tap_UserInfo.FriendType.Suport_FriendType)
        {
            return;
        }
        this.m_Type = Tap_UserInfo.FriendType.Suport_FriendType;
        string format = string.Empty;
        string text = string.Empty;
        if (this.m_Key == Global.m_MyUserIndex.m_UKey)
        {
            format = csvLoader.m_string_common.GetName(70000109);
            text = string.Format(format, this.m_CurrentSupprotCount, 999);
        }
        else
        {
            text = csvLoader.m_string_common.GetName(70000228);
        }
        format = csvLoader.m_string_common.GetName(70000110);
        string text2 = string.Format(format, this.m_CurrentFanCount, 999);
        this.m_SupportButtonGameObj.GetComponent<UILabel>().text = text;
        this.m_FanButtonGameObj.GetComponent<UILabel>().text = text2;
        Global.m_SupportFriendList_Ex.Clear();
        this.mCurFriendPage = 1;
        this.OnChangePage();
        ObjLoader.SetLayer_UI_PopUp(this.p_MySocialPointObj);
    }

    /// <summary>
    /// Pushes a navigation entry for the local user on tab 0 before opening the add-friend tab, so
    /// TopLeftButtonEvent can bring this profile back.
    /// </summary>
    public void ui_socialFList_bt_addFriend()
    {
        TapNavigateMgr.Add(TapNavigate.NavigateType.Friend_NavigateType, Global.m_MyUserIndex.m_UKey, 0);
        C_ui_social c_ui_social = (C_ui_social)UiMain.Get(eUI.SocialWindow);
        c_ui_social.OpenTap(eTaps.AddFriend, 0);
    }

    /// <summary>
    /// Counts are stored only when they belong to the profile on screen. The counts are narrowed to
    /// int. The introduction request and the reload of page 1 happen either way.
    /// </summary>
    public void RefleshFriendCount(long _i64View_UserKey, long _i64TotalSocialPoint, short _sFanCount, short _sSupportCount)
    {
        if ((long)this.m_Key == _i64View_UserKey)
        {
            this.m_TotalCount = (int)_i64TotalSocialPoint;
            this.m_CurrentFanCount = (int)_sFanCount;
            this.m_CurrentSupprotCount = (int)_sSupportCount;
            this.RefleshSupport_Fan_Button();
        }
        new PK_CM_LOAD_INTRODUCE_INFO
        {
            m_iView_UserKey = this.m_Key
        }.Send();
        this.mCurFriendPage = 1;
        this.OnChangePage();
    }

    /// <summary>
    /// Fills the profile panel for the given user, on the own panel when Key is the local user and
    /// on the other-user panel otherwise. Key is narrowed to int and replaces m_Key, and ID is kept
    /// as m_NickName for friend actions, gifts and letters.
    /// </summary>
    public void Receve_LOAD_INTORDUCE_INFO(long Key, string ID, string szIntroduce, string szPictureURL, byte m_byRelation, byte _byLevel, byte _Age, byte _Sex, int _iYesterdayVisit, int _iTodayVisit, int _iTotalVisit)
    {
        this.m_Key = (int)Key;
        this.m_NickName = ID;
        if ((long)this.m_Key == Global.m_MyUserIndex.m_UKey)
        {
            this.ui_socialInfo_img_userPhoto.SetImagePath((long)((int)Key));
            Color white = Color.black;
            // _Sex 0, 1 and 2 choose the gender sprite and the matching colour. Any other value
            // leaves the sprite unchanged and the age text coloured black.
            switch (_Sex)
            {
                case 0:
                    this.ui_socialInfo_img_gender.GetComponent<UISprite>().spriteName = "social_img_gender2";
                    white = this.mSecretColor;
                    break;
                case 1:
                    this.ui_socialInfo_img_gender.GetComponent<UISprite>().spriteName = "social_img_gender1";
                    white = this.mMaleColor;
                    break;
                case 2:
                    this.ui_socialInfo_img_gender.GetComponent<UISprite>().spriteName = "social_img_gender0";
                    white = this.mFemaleColor;
                    break;
            }
            // Only the ages 0, 10, 20, 30, 40 and 50 set the age label. Any other value leaves the
            // label showing whatever it held before.
            switch (_Age)
            {
                case 0:
                    this.ui_socialInfo_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white) + csvLoader.m_string_common.GetName(70000153);
                    break;
                case 10:
                    this.ui_socialInfo_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white) + csvLoader.m_string_common.GetName(70000148);
                    break;
                case 20:
                    this.ui_socialInfo_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white) + csvLoader.m_string_common.GetName(70000149);
                    break;
                case 30:
                    this.ui_socialInfo_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white) + csvLoader.m_string_common.GetName(70000150);
                    break;
                case 40:
                    this.ui_socialInfo_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white) + csvLoader.m_string_common.GetName(70000151);
                    break;
                case 50:
                    this.ui_socialInfo_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white) + csvLoader.m_string_common.GetName(70000152);
                    break;
            }
            this.ui_socialInfo_txt_lv.GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000004) + _byLevel;
            this.ui_socialInfo_txt_name.GetComponent<UILabel>().text = ID;
            this.ui_socialInfo_txt_gameInfoToday.text = csvLoader.m_string_common.GetName(70000226) + " " + _iTodayVisit;
            this.ui_socialInfo_txt_gameInfoYester.text = csvLoader.m_string_common.GetName(70000225) + " " + _iYesterdayVisit;
            this.ui_socialInfo_txt_gameInfoTotal.text = csvLoader.m_string_common.GetName(70000227) + " " + _iTotalVisit;
            // The co-op line shows the state string from CoMgr. The next line shows the building
            // size against its maximum, as current "/" max.
            this.ui_socialInfo_txt_gameInfoCoop.text = csvLoader.m_string_common.GetName(70000103) + " " + CoMgr.get_State_for_DP();
            this.ui_socialInfo_txt_gameInfoInter.text = string.Concat(new object[]
            {
                csvLoader.m_string_common.GetName(70000104),
                " ",
                BuildingMgr.m_ABSize,
                "/",
                BuildingMgr.Get_ABSize_Max()
            });
        }
        else
        {
            this.ui_socialInfoF_img_userPhoto.SetImagePath((long)((int)Key));
            Color white2 = Color.black;
            switch (_Sex)
            {
                case 0:
                    this.ui_socialInfoF_img_gender.GetComponent<UISprite>().spriteName = "social_img_gender2";
                    white2 = this.mSecretColor;
                    break;
                case 1:
                    this.ui_socialInfoF_img_gender.GetComponent<UISprite>().spriteName = "social_img_gender1";
                    white2 = this.mMaleColor;
                    break;
                case 2:
                    this.ui_socialInfoF_img_gender.GetComponent<UISprite>().spriteName = "social_img_gender0";
                    white2 = this.mFemaleColor;
                    break;
            }
            switch (_Age)
            {
                case 0:
                    this.ui_socialInfoF_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white2) + csvLoader.m_string_common.GetName(70000153);
                    break;
                case 10:
                    this.ui_socialInfoF_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white2) + csvLoader.m_string_common.GetName(70000148);
                    break;
                case 20:
                    this.ui_socialInfoF_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white2) + csvLoader.m_string_common.GetName(70000149);
                    break;
                case 30:
                    this.ui_socialInfoF_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white2) + csvLoader.m_string_common.GetName(70000150);
                    break;
                case 40:
                    this.ui_socialInfoF_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white2) + csvLoader.m_string_common.GetName(70000151);
                    break;
                case 50:
                    this.ui_socialInfoF_txt_age.GetComponent<UILabel>().text = NGUITools.LabelColor(white2) + csvLoader.m_string_common.GetName(70000152);
                    break;
            }
            this.ui_socialInfoF_txt_lv.GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000004) + _byLevel;
            this.ui_socialInfoF_txt_name.GetComponent<UILabel>().text = ID;
            this.ui_socialInfoF_txt_gameInfo.GetComponent<UILabel>().text = csvLoader.m_string_common.GetName(70000226) + " " + _iTodayVisit;
            // Relation sets the friend buttons. 0, 3 and 255 show Add and disable letter and gift.
            // 1 shows Delete and enables gift only. 2 shows Delete and enables both. Any other
            // value leaves Add and Delete hidden, as Open left them.
            switch (m_byRelation)
            {
                case 0:
                    ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfoF_bt_addObj);
                    ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_deleteObj);
                    this.EnableLetter(false);
                    this.ui_socialInfoF_bt_giftObj.GetComponent<UIButton>().isEnabled = false;
                    break;
                case 1:
                    ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_addObj);
                    ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfoF_bt_deleteObj);
                    this.EnableLetter(false);
                    this.ui_socialInfoF_bt_giftObj.GetComponent<UIButton>().isEnabled = true;
                    break;
                case 2:
                    ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_addObj);
                    ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfoF_bt_deleteObj);
                    this.EnableLetter(true);
                    this.ui_socialInfoF_bt_giftObj.GetComponent<UIButton>().isEnabled = true;
                    break;
                case 3:
                    ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfoF_bt_addObj);
                    ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_deleteObj);
                    this.EnableLetter(false);
                    this.ui_socialInfoF_bt_giftObj.GetComponent<UIButton>().isEnabled = false;
                    break;
                case 255:
                    ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfoF_bt_addObj);
                    ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_deleteObj);
                    this.EnableLetter(false);
                    this.ui_socialInfoF_bt_giftObj.GetComponent<UIButton>().isEnabled = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Enables or disables the letter button and tints its child "icon" sprite with the button's
    /// default or disabled colour, so the icon matches the button state.
    /// </summary>
    private void EnableLetter(bool bEnable)
    {
        UIButton component = this.ui_socialInfoF_bt_letterObj.GetComponent<UIButton>();
        component.isEnabled = bEnable;
        UISprite component2 = Util.FindChild(this.ui_socialInfoF_bt_letterObj, "icon").GetComponent<UISprite>();
        if (bEnable)
        {
            component2.color = component.defaultColor;
        }
        else
        {
            component2.color = component.disabledColor;
        }
    }

    /// <summary>
    /// Taps within 0.5 seconds of the last accepted one are ignored. It pushes a navigation entry
    /// holding the current profile and list tab, 0 for support and 1 for fan, so back returns to
    /// the same list, and then opens the tapped slot's user. nIndex must be 0 to 5.
    /// </summary>
    public void ui_socialInfo_scroll_bt_friend(int nIndex)
    {
        if (Time.time - this.mLastTime < 0.5f)
        {
            return;
        }
        this.mLastTime = Time.time;
        Util.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@ui_socialInfo_scroll_bt_friend");
        TapNavigateMgr.Add(TapNavigate.NavigateType.Friend_NavigateType, this.m_Key, (this.m_Type == Tap_UserInfo.FriendType.Suport_FriendType) ? 0 : 1);
        int key = this.mFriends[nIndex].mKey;
        this.mSocial.OpenTap(eTaps.UserInfo, key);
    }

    /// <summary>
    /// In the editor no picker runs and the photo is refreshed at once. On a device the native
    /// picker uploads the photo and reports back through OnSelectPhoto. The quest check runs first
    /// on both paths.
    /// </summary>
    public void Change_Photo()
    {
        if (Application.isEditor)
        {
            QuestMgr.Checking_Change_Picture_QuestCondition();
            this.SetPhoto_n_Popup();
        }
        else
        {
            QuestMgr.Checking_Change_Picture_QuestCondition();
            PhonePlugin.SelectPhoto(Global.m_MyUserIndex.m_UKey.ToString(), Global.Get_PhotoUrl_Upload(), new PhonePlugin.OnSelectPhotoFunc(this.OnSelectPhoto));
        }
    }

    /// <summary>
    /// Hides the photo controls, reloads the own picture and shows the confirmation popup.
    /// </summary>
    public void SetPhoto_n_Popup()
    {
        this.SettingPhoto(false);
        this.Refresh_Photo();
        MsgBox.Popup(70000130);
    }

    /// <summary>
    /// Reloads the own picture through the forcing variant of SetImagePath, keyed by the local
    /// user.
    /// </summary>
    public void Refresh_Photo()
    {
        this.ui_socialInfo_img_userPhoto.SetImagePath_Froce((long)Global.m_MyUserIndex.m_UKey);
    }

    /// <summary>
    /// Only the exact string "Success" sends the set-picture packet with flag 1. The formatted
    /// upload URL is only logged and is never placed in the packet. Any other result shows popup
    /// 70000129.
    /// </summary>
    public void OnSelectPhoto(string _str)
    {
        if (_str == "Success")
        {
            PK_CM_SET_MYPICTURE pK_CM_SET_MYPICTURE = new PK_CM_SET_MYPICTURE();
            string text = string.Format(Global.Get_PhotoUrl_Upload(), Global.m_MyUserIndex.m_UKey);
            Util.Log("PK_CM_SET_MYPICTURE PictureUrl :" + text);
            pK_CM_SET_MYPICTURE.byPictureFlag = 1;
            pK_CM_SET_MYPICTURE.Send();
        }
        else
        {
            MsgBox.Popup(70000129);
        }
    }

    /// <summary>
    /// On the first call it enters edit mode. It swaps the z depths with SettingPhoto's values,
    /// shows the overlay and the OK and Cancel buttons, and blanks both the label and the input.
    /// Later calls do nothing until OK or Cancel clears IsShowEdit.
    /// </summary>
    public void ui_socialInfo_bt_talk()
    {
        Util.Log("**************************************************************************");
        if (!this.IsShowEdit)
        {
            this.IsShowEdit = true;
            Vector3 localPosition = this.mPhotoAdd.transform.localPosition;
            localPosition.z = -10f;
            this.mPhotoAdd.transform.localPosition = localPosition;
            localPosition = this.mEditMain.transform.localPosition;
            localPosition.z = -20f;
            this.mEditMain.transform.localPosition = localPosition;
            ObjLoader.SetLayer_UI_PopUp(this.socialInfo_txt_gameInfo_Edit);
            ObjLoader.SetLayer_UI_PopUp(this.mEditOk);
            ObjLoader.SetLayer_UI_PopUp(this.mEditCancel);
            this.BordObject.GetComponent<UILabel>().text = string.Empty;
            this.socialInfoMainEdit.text = string.Empty;
        }
    }

    private void OnSelectionMainEdit()
    {
        this.ui_socialInfo_bt_talk();
    }

    /// <summary>
    /// Restores the last confirmed introduction and leaves edit mode.
    /// </summary>
    public void ui_socialInfo_bt_cancle()
    {
        this.Setboard(this.m_BackUpString);
        this.IsShowEdit = false;
        ObjLoader.SetLayer_Not_Render(this.socialInfo_txt_gameInfo_Edit);
        ObjLoader.SetLayer_Not_Render(this.mEditOk);
        ObjLoader.SetLayer_Not_Render(this.mEditCancel);
    }

    private void Setboard(string Note)
    {
        this.BordObject.GetComponent<UILabel>().text = Note;
    }

    private void SetFriendSetboard(string Note)
    {
        this.FriendBordObject.GetComponent<UILabel>().text = Note;
    }

    /// <summary>
    /// Sends whatever the label shows now, then leaves edit mode. The label keeps that text until
    /// RecevMyIntroduce resolves it.
    /// </summary>
    public void ui_socialInfo_bt_ok()
    {
        this.SendMyIntroduce(this.BordObject.GetComponent<UILabel>().text);
        this.IsShowEdit = false;
        ObjLoader.SetLayer_Not_Render(this.socialInfo_txt_gameInfo_Edit);
        ObjLoader.SetLayer_Not_Render(this.mEditOk);
        ObjLoader.SetLayer_Not_Render(this.mEditCancel);
    }

    /// <summary>
    /// The own introduction becomes the new backup and is shown on the editable board. Another
    /// user's introduction goes only to the read-only board.
    /// </summary>
    public void Receve_LOAD_INTORDUCE_INFO(long Key, string szIntroduce)
    {
        if (Key == Global.m_MyUserIndex.m_UKey)
        {
            this.m_BackUpString = szIntroduce;
            Util.Log("**********m_BackUpString : " + this.m_BackUpString);
            this.Setboard(szIntroduce);
        }
        else
        {
            this.SetFriendSetboard(szIntroduce);
        }
    }

    /// <summary>
    /// Remembers the text as pending so RecevMyIntroduce can make it the backup if the save
    /// succeeds.
    /// </summary>
    public void SendMyIntroduce(string MyIntoduce)
    {
        PK_CM_SET_MYINTRODUCE pK_CM_SET_MYINTRODUCE = new PK_CM_SET_MYINTRODUCE();
        pK_CM_SET_MYINTRODUCE.szIntroduce = MyIntoduce;
        this.m_NewUpString = MyIntoduce;
        pK_CM_SET_MYINTRODUCE.Send();
    }

    /// <summary>
    /// On success the pending text becomes the backup. In both cases the board shows the backup, so
    /// a failed save puts the previous text back.
    /// </summary>
    public void RecevMyIntroduce(bool Flag)
    {
        if (Flag)
        {
            this.m_BackUpString = this.m_NewUpString;
        }
        this.Setboard(this.m_BackUpString);
    }

    public void UpdateNewNote(bool _IsNewNote)
    {
        this.IsNewNote = _IsNewNote;
        this.RefleshNewFlag();
    }

    public void UpdateNewGift(bool _IsNewGift)
    {
        this.IsNewGift = _IsNewGift;
        this.RefleshNewFlag();
    }

    /// <summary>
    /// Shows each alarm mark while its flag is true and hides it otherwise.
    /// </summary>
    private void RefleshNewFlag()
    {
        if (this.IsNewNote)
        {
            ObjLoader.SetLayer_UI_PopUp(this.Note_New_Mark);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(this.Note_New_Mark);
        }
        if (this.IsNewGift)
        {
            ObjLoader.SetLayer_UI_PopUp(this.Gift_New_Mark);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(this.Gift_New_Mark);
        }
    }

    /// <summary>
    /// Sends nothing once the shared friend list holds 150 or more entries and shows popup 70000473
    /// instead. Action flag 1 requests an add, matching case 1 in UpdateActionFriend.
    /// </summary>
    public void ui_socialInfoF_bt_add()
    {
        if (Global.m_FriendList_Ex.Count >= 150)
        {
            MsgBox.Popup(70000473);
            return;
        }
        new PK_CM_ACTION_FRIEND
        {
            iFriend_UserKey = this.m_Key,
            byActionFlag = 1,
            SzID = this.m_NickName
        }.Send();
    }

    /// <summary>
    /// Action flag 3 requests removal, matching case 3 in UpdateActionFriend.
    /// </summary>
    public void ui_socialInfoF_bt_delete()
    {
        new PK_CM_ACTION_FRIEND
        {
            iFriend_UserKey = this.m_Key,
            byActionFlag = 3,
            SzID = this.m_NickName
        }.Send();
    }

    /// <summary>
    /// Results for other users are ignored. Flags 1 and 2 switch the panel to Delete, flag 3
    /// switches it to Add, and any other flag changes nothing.
    /// </summary>
    public void UpdateActionFriend(byte _byActionFlag, long _i64Friend_UserKey)
    {
        if ((long)this.m_Key == _i64Friend_UserKey)
        {
            switch (_byActionFlag)
            {
                case 1:
                    ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_addObj);
                    ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfoF_bt_deleteObj);
                    break;
                case 2:
                    ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_addObj);
                    ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfoF_bt_deleteObj);
                    break;
                case 3:
                    ObjLoader.SetLayer_UI_PopUp(this.ui_socialInfoF_bt_addObj);
                    ObjLoader.SetLayer_Not_Render(this.ui_socialInfoF_bt_deleteObj);
                    break;
            }
        }
    }

    /// <summary>
    /// Opens the gift tab for this user first, then passes the nickname to it.
    /// </summary>
    public void ui_socialInfoF_bt_gift()
    {
        this.mSocial.OpenTap(eTaps.Gift_Send, this.m_Key);
        Tap_Gift_Send tap_Gift_Send = (Tap_Gift_Send)this.mSocial.GetTap(eTaps.Gift_Send);
        tap_Gift_Send.Set_NickName(this.m_NickName);
    }

    public void ui_socialInfoF_bt_letter()
    {
        WriteBox.Show(this.m_NickName, new WriteBoxMono.OnClose(this.OnCloseWriteBox), 52);
    }

    /// <summary>
    /// A message is sent only when the write box closed with bRet true. Otherwise the text is
    /// dropped.
    /// </summary>
    private void OnCloseWriteBox(bool bRet, string strMsg)
    {
        if (bRet)
        {
            new PK_CM_SEND_MESSAGE
            {
                iFriend_UserKey = this.m_Key,
                szMessage = strMsg
            }.Send();
        }
    }

    /// <summary>
    /// Starts a visit to the viewed user through the bottom button bar.
    /// </summary>
    public void ui_socialInfoF_bt_goGlobe()
    {
        C_ui_underBt c_ui_underBt = (C_ui_underBt)UiMain.Get(eUI.UnderBt);
        c_ui_underBt.VisitToFriend_byUKey((long)this.m_Key);
    }

    /// <summary>
    /// Hides all six slots so a shorter page shows no leftover rows.
    /// </summary>
    private void ClearFriends()
    {
        for (int i = 0; i < 6; i++)
        {
            ObjLoader.SetLayer_Not_Render(this.mFriends[i].mObj);
        }
    }

    /// <summary>
    /// Hides all slots, recomputes the page count and asks for page mCurFriendPage of the selected
    /// list. The page count is (count - 1) / 6 + 1 with integer division. Counts of 0 and 6 both
    /// give 1 page, 7 gives 2 and 13 gives 3. The byte cast wraps for counts above 1530, so 1531
    /// gives 0.
    /// </summary>
    private void OnChangePage()
    {
        UiMain.Show_Loading(true);
        this.ClearFriends();
        PK_CM_LOAD_FRIEND_LEVEL_LIST pK_CM_LOAD_FRIEND_LEVEL_LIST = new PK_CM_LOAD_FRIEND_LEVEL_LIST();
        pK_CM_LOAD_FRIEND_LEVEL_LIST.byReq_ClientType = 1;
        if (this.m_Type == Tap_UserInfo.FriendType.Suport_FriendType)
        {
            pK_CM_LOAD_FRIEND_LEVEL_LIST.byReq_FriendState = 1;
            this.mMaxFriendPage = (byte)((this.m_CurrentSupprotCount - 1) / 6 + 1);
        }
        else
        {
            pK_CM_LOAD_FRIEND_LEVEL_LIST.byReq_FriendState = 0;
            this.mMaxFriendPage = (byte)((this.m_CurrentFanCount - 1) / 6 + 1);
        }
        pK_CM_LOAD_FRIEND_LEVEL_LIST.iView_UserKey = this.m_Key;
        // The page label reads current/max, for example "2/3".
        this.mPage.text = this.mCurFriendPage + "/" + this.mMaxFriendPage;
        pK_CM_LOAD_FRIEND_LEVEL_LIST.Send(this.mCurFriendPage);
    }

    /// <summary>
    /// Does nothing on the last page. Otherwise it advances one page and reloads.
    /// </summary>
    public void ShowNextFriends()
    {
        if (this.mCurFriendPage >= this.mMaxFriendPage)
        {
            return;
        }
        this.mCurFriendPage += 1;
        this.OnChangePage();
    }

    /// <summary>
    /// Does nothing on page 1. Otherwise it steps back one page and reloads.
    /// </summary>
    public void ShowPrevFriends()
    {
        if (this.mCurFriendPage <= 1)
        {
            return;
        }
        this.mCurFriendPage -= 1;
        this.OnChangePage();
    }

    public void ui_socialFList_bt_left()
    {
        this.ShowPrevFriends();
    }

    public void ui_socialFList_bt_right()
    {
        this.ShowNextFriends();
    }
}
