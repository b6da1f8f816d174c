using UnityEngine;

/// <summary>
/// Each screen has a fixed position counted from 0, so new screens go just before Max.
/// </summary>
public enum eUI
{
    UnderBt,
    Coop_Buy,
    RecipeBook_New,
    Rose_Give,
    Rose_GiveFree,
    Rank,
    RoseReward,
    GuestBook,
    Shop,
    Shop_Renewal,
    Shop_Preview,
    Gotcha,
    GotchaPlay,
    Choice_Recipe, // not visible
    Edit_Mode,	// Under Button type modi.  /Mgr/EditMode
    View_Mode,	// View Mode(Basic , Manager)		/Mgr/ViewMode
    UnderBtMgr,	// Under Button of manager
    Notice,
    Sliding_Alarm,
    Popup_Invite,
    Popup_Reward,		// event's reward
    Popup_BigChance,
    Loading,
    Loading_Buy,
    LevelUp,
    Blind, // not visible
    SocialPopup,
    SocialWindow,
    EventGuest_GuideUI,
    QuestUI,
    AlwayLimit_Quest_UI,
    Info_Recipe,
    Info_Normal,
    Info_Manager,
    FriendList,
    MainBt0,	///< Scale(편집)  Inven(창고)   Recipe(레시피)
    UserInfo0,	///< 자기 자신 정보
    MainBt1,	///< Gift  photo sell
    UserInfo1,	///< 친구정보
    Recommend_UI,
    Inven_UI,
	Kakao_Login_UI,
    Kakao_Story,
    AccountUI,
	Tutorial_UI, // 튜토리얼 UI
    Tutorial_Model_UI, // 튜토리얼 모델 UI
    MoneyGuide_UI, //가이드 UI
    DailyEvent_UI,  // 매일 보상 이벤트
    Material_UI, // 再料理
    ChefStore_UI, // 店の探求/拡張
    MaterialTrade_UI, // アイテム素材
    EventPopup_UI, // login event popup
    
    /// <summary>
    /// Max must stay last because it equals the number of screens and is used to count them.
    /// </summary>
    Max	// Must be Last.  //Do it count the UI of pushed at any rate.
};
