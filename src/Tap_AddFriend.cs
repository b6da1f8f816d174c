/*
 * Builds the add-friend window, which is a set of four AddFriendBase tabs stored in an array
 * indexed by AddFriendBase.Type. ShowTab switches between them, and top buttons route to ShowTab.
 * The ui_socialFind_bt_topBt2 button reuses the Search tab in KAKAO friend mode. Initialize must
 * run first: it creates and initializes every tab and sets the static labels. Open then shows the
 * Invite tab and the account-specific invite button.
 */
using UnityEngine;


//! 친구찾기@
public class Tap_AddFriend : Tap_
{
	public override void Initialize()
	{
		base.Initialize();

		m_pGO = GameObject.Find("ui_socialFind");

		/// Tap 초기화.
		mCurTab = AddFriendBase.Type.Invite;
		// Every slot must be filled, because ShowTab calls Show on each entry.
		mTabs = new AddFriendBase[4];
		mTabs[(int)AddFriendBase.Type.Invite]	= new AddInviteTab();
		mTabs[(int)AddFriendBase.Type.Random]	= new AddRandomTab();
		mTabs[(int)AddFriendBase.Type.ComeBack]	= new Add_ComeBack_FriendTab();
		mTabs[(int)AddFriendBase.Type.Search]	= new AddSearchTab();


		mTabs[(int)AddFriendBase.Type.Invite].Init(mSocial, this, AddFriendBase.Type.Invite, 6);
		mTabs[(int)AddFriendBase.Type.Random].Init(mSocial, this, AddFriendBase.Type.Random, 6);
		mTabs[(int)AddFriendBase.Type.ComeBack].Init(mSocial, this, AddFriendBase.Type.ComeBack, 6);
		mTabs[(int)AddFriendBase.Type.Search].Init(mSocial, this, AddFriendBase.Type.Search, 8);

		// Both colors are read by key name from the DGColor component on the social window.
		DGColor pDGColor = mSocial.GetComponent<DGColor>();
		mNormalColor = pDGColor.GetColor("mNormalColor");
		mActiveColor = pDGColor.GetColor("mActiveColor");
		

		Initialize_text(m_pGO, "ui_socialFind_txt_topBt0",	70000691);	// 추천
		Initialize_text(m_pGO, "ui_socialFind_txt_topBt1",	70000120);	// 랜덤
        Initialize_text(m_pGO, "ui_socialFind_txt_topBt2", 70000692);   // 돌아온.
		Initialize_text(m_pGO, "ui_socialFind_txt_topBt3",	70000639);	// 찾기
        Initialize_text(m_pGO, "ui_socialInfo_txt_sub0_0", 70000641);	// 검색 타이틀

        // The topBt4 label is set only for Facebook or Google accounts. Any other account leaves
        // it unchanged.
        if (Global.m_Last_Connected_Account == eLCA.facebook)
        {
            Initialize_text(m_pGO, "ui_socialFind_txt_topBt4", 70000800);	// 페북으로 초대
        }
        else if(Global.m_Last_Connected_Account == eLCA.google)
        {
            Initialize_text(m_pGO, "ui_socialFind_txt_topBt4", 70000801);
        }

        m_GO_Add_byAccount = Util.FindChild(m_pGO, "ui_socialFind_bt_topBt4");
        
        Initialize_text(m_pGO, "ui_socialFind_txt_reward0"	, 70000634);	// 선물적용 중인 친구1
		Initialize_text(m_pGO, "ui_socialFind_txt_reward1"	, 70000635);	// 선물적용 중인 친구2
		Initialize_text(m_pGO, "ui_socialFind_txt_reward2"	, 70000636);	// 일일 선물 횟수 회복 시간.
        Initialize_text(m_pGO, "ui_socialFind_txt_reward3"	, 70000637);	// 매일
        Initialize_text(m_pGO, "ui_socialFind_txt_reward4"  , 70000638);	// 횟수 회복
		Initialize_text(m_pGO, "ui_socialFind_txt_rewardNumTitle"	, 70000640);	// 회

		Initialize_text(m_pGO, "ui_socialFind_txt_search"	, 70000639);	// 찾기
        Initialize_text(m_pGO, "ui_socialFind_txt_data1", 70000712);    // 라이브에 있는 이미지가 다른 실제 이미지.
        Initialize_text(m_pGO, "ui_socialFind_txt_data2", 70000769);	// "To invite friends, press the \"request Game\" on the top right."

    }

    public override void Open(int Key)
    {
        // The key is ignored, so opening with a key behaves the same as a plain Open.
        Open();
	}

    public override void Open()
    {
		ObjLoader.SetLayer_UI_PopUp(m_pGO);
        ShowTab(AddFriendBase.Type.Invite);
        mSocial.NotShowPrevIcon();


        // The account invite button is shown only for Facebook logins. It is hidden for every
        // other account, Google included.
        if (Global.m_Last_Connected_Account == eLCA.facebook)
        {
            ObjLoader.Show_UI(m_GO_Add_byAccount, true);
        }
        else
        {
            ObjLoader.Show_UI(m_GO_Add_byAccount, false);
        }
	}

    public override void Close()
    {
        base.Close();
        ObjLoader.SetLayer_Not_Render(m_pGO);
        // Hides loading on close, since a search that is still waiting for its finish packet would
        // otherwise leave it on.
        UiMain.Show_Loading(false);
    }

    AddFriendBase[]			mTabs;
    AddFriendBase.Type		mCurTab;
	byte					mSearchPage = 1;
	UILabel					mRandomCountText;
	byte					mRandomInfoPage = 0;
	

	UIInput                 mSearchInput;
	//! ---------------------
	//! List 정보.
	//! --------------------
	public void ShowTab(AddFriendBase.Type eType)
	{
        mCurTab = eType;
		// Every tab is hidden first, and only the chosen one is shown and refreshed. Hiding also
		// clears a tab, for example the Search tab's list.
		for (int i = 0; i < mTabs.Length; i++)
		{
			mTabs[i].Show(false);
		}

		mTabs[(int)eType].Show(true);
		mTabs[(int)eType].Refresh(false);
	}

    //! -------------------------
    //! 좌상단 버튼 이벤트.
    //! -------------------------
	public override void TopLeftButtonEvent()
	{ 
		TapNavigate pTapNavigate = TapNavigateMgr.Get();
		C_ui_social pSocial = UiMain.Get (eUI.SocialWindow) as C_ui_social;

		// A pending navigation entry is always released. Friend and AddFriend entries then reopen
		// their tab with the stored key. With no entry, the previous-page icon is shown only while
		// the navigation list is not empty.
		if (pTapNavigate != null)
		{
			switch (pTapNavigate.m_Type)
			{
				case TapNavigate.NavigateType.None_NavigateType: 
					TapNavigateMgr.Release();
					break;
				case TapNavigate.NavigateType.Friend_NavigateType: 
					TapNavigateMgr.Release();
					pSocial.OpenTap(eTaps.UserInfo, pTapNavigate.m_Key);
					break;
				case TapNavigate.NavigateType.Visit_NavigateType:           
					TapNavigateMgr.Release();
					break;
				case TapNavigate.NavigateType.AddFriend_NavigateType: 
					TapNavigateMgr.Release();
					pSocial.OpenTap(eTaps.AddFriend, pTapNavigate.m_Key);
					break;


			}		
		}
		else
		{
			if(TapNavigateMgr.m_TapNavigate_List.Count == 0)
			{
				mSocial.NotShowPrevIcon();	    
			}
			else
			{
				mSocial.ShowPrevIcon();	
			}
		}
	}

    //! -------------------------
    //! 버튼 이벤트.
    //! -------------------------
	public void ui_socialFind_bt_topBt0()
	{
        if (Util.IsLoging)
            Util.Log("ui_socialFind_bt_topBt0()");

		ShowTab(AddFriendBase.Type.Invite);
	}

	public void ui_socialFind_bt_topBt1()
	{
        if (Util.IsLoging)
            Util.Log("ui_socialFind_bt_topBt1()");

		ShowTab(AddFriendBase.Type.Random);
	}

	public void ui_socialFind_bt_topBt2()
	{
        if (Util.IsLoging)
            Util.Log("ui_socialFind_bt_topBt2()");

        // ShowTab has to come first, because the Search tab's Show resets it to search mode. The
        // KAKAO switch must run after it.
        ShowTab(AddFriendBase.Type.Search);
        
        AddSearchTab pTab = (AddSearchTab)mTabs[(int)AddFriendBase.Type.Search];

        if (pTab != null)
        {
            pTab.Show_Load_KAKAO_Friends_Desc();
        }
    }

	public void ui_socialFind_bt_topBt3()
	{
        if (Util.IsLoging)
            Util.Log("ui_socialFind_bt_topBt3()");

        ShowTab(AddFriendBase.Type.Search);
    }
    public void ui_socialFind_bt_topBt4()
    {
        Util.Log("ui_socialFind_bt_topBt4()");

        string m_KakaoMessage = csvLoader.m_string_common.GetName(70000797); 

        // Sends the common invite message through the platform of the last login. Any other
        // account sends nothing.
        if (Global.m_Last_Connected_Account == eLCA.facebook)
        {
            FBholder.GetInstance().InviteFriends(m_KakaoMessage);
        }
        else if (Global.m_Last_Connected_Account == eLCA.google)
        {
            PhonePlugin.GP_RequestGame(m_KakaoMessage);
        }

    }

    //! ---------------------------------------------------------------
    //! Util.
    //! ---------------------------------------------------------------
    public AddFriendBase GetCurTab()
	{
		// The getters below cast fixed slots, and they depend on Initialize having placed the
		// matching type at each index.
		return mTabs[(int)mCurTab];
	}
	
	public AddInviteTab GetInviteTab()
	{
		return (AddInviteTab)mTabs[(int)AddFriendBase.Type.Invite];
	}
	
	public AddSearchTab GetSearchTab()
	{
		return (AddSearchTab)mTabs[(int)AddFriendBase.Type.Search];
	}
	
	public AddRandomTab GetRandomTab()
	{
		return (AddRandomTab)mTabs[(int)AddFriendBase.Type.Random];
	}


    GameObject m_pGO;

    //! 색
    UnityEngine.Color mNormalColor;
    UnityEngine.Color mActiveColor;

    //! KAKAO  변수.
    GameObject m_GO_Add_byAccount;
}
