/*
 * Drives a five-slot friend list panel that pages through the friend list held in Global.
 * Initialize binds each slot's button, icons, labels, photo loader and cover by numbered object
 * names, then resets every slot to an empty, disabled, covered state; offline it first fills the
 * list with test friends. Refresh and the left/right page buttons read
 * Global.m_FriendList_Page_Current, map slot i to friend index page*5+i, fill or blank each slot
 * and update the page label. The list slides up and down through one Animation, and m_IsUp decides
 * both which tutorial arrow is shown and whether the main button inventory is visible.
 */
using UnityEngine;

public class C_ui_friend : UiBase
{
    /// <summary>
    /// Widgets of one friend slot, bound once in Initialize from objects whose names end in the
    /// slot index 0 to 4.
    /// </summary>
    public class cMarkUI
    {
        public UIButton				pButton;
        public GameObject			pCoop;
        public GameObject			pMepa;
        public GameObject			pHeart;
        public UILabel				pName;
        public UILabel				pLevel;
        public UISprite				pSP_State;
        public UISprite				pSP_BG;
        public WebImageLoader		pPhoto;
    }

    public enum e_ui_friend_spr
    {
        icon_coop,
        icon_magic,
        icon_new,
        Max,
    }


    Animation		m_Ani_List_UpDown;
    /// <summary>
    /// True while the list is slid up; List_Up and List_Down only play the animation when this flag
    /// differs from the requested state, so it must stay in step with the animation.
    /// </summary>
    bool			m_IsUp = false;

    UILabel			m_LB_Page;

    UILabel			m_LB_CO;
    UILabel			m_LB_CO_Time;

    C_ui_mainBt0	m_pMainBt0;

    /// <summary>
    /// Always five slots; every loop here uses the literal 5, and the page-to-index mapping
    /// page*5+i depends on that length.
    /// </summary>
    cMarkUI[]		m_MarkUI	= new cMarkUI[5];
	
	public override void Initialize(eUI _ui)
	{
        base.Initialize(_ui);

        // GameObject.Find searches the whole scene rather than m_pGO, and only finds active
        // objects, so these must be active when Initialize runs.
        m_Ani_List_UpDown = GameObject.Find("ui_friend_List").GetComponent<Animation>();


        // 친구 리스트
        for (int i = 0; i < 5; ++i)
        {
            m_MarkUI[i]				= new cMarkUI();
            m_MarkUI[i].pButton		= GameObject.Find("ui_friend_bt_friendTest" + i).GetComponent<UIButton>() as UIButton;
            m_MarkUI[i].pMepa		= GameObject.Find("ui_friend_img_m" + i);
            m_MarkUI[i].pCoop		= GameObject.Find("ui_friend_img_c" + i);
            m_MarkUI[i].pHeart		= GameObject.Find("ui_friend_img_heart" + i);
            
            m_MarkUI[i].pName		= GameObject.Find("ui_friend_txt_name" + i).GetComponent<UILabel>() as UILabel;
            // Name and level start blank so a slot without a friend never shows stale text.
            m_MarkUI[i].pName.text	= string.Empty;
            
            m_MarkUI[i].pLevel		= GameObject.Find("ui_friend_txt_lv" + i).GetComponent<UILabel>() as UILabel;
            m_MarkUI[i].pLevel.text = string.Empty;
            m_MarkUI[i].pSP_State	= GameObject.Find("ui_friend_img_buddy" + i).GetComponent<UISprite>() as UISprite;
            
            
            m_MarkUI[i].pPhoto      = (GameObject.Find("ui_friend_img_photo" + i).GetComponent<WebImageLoader>() as WebImageLoader);
            // Key 0 is the same image path that Set_DefaultUI applies to an empty slot.
            m_MarkUI[i].pPhoto.SetImagePath(0);

            m_MarkUI[i].pSP_BG		= (GameObject.Find("ui_friend_img_cover" + i).GetComponent<UISprite>() as UISprite);
        }

        // Offline, the global list is replaced with generated friends before the page label and
        // slots are set up.
        if (false == Global.__IsOnlineMode)
        {
            this.__TestFriendAdd();
        }
        
        

        // 페이지 스코어
        m_LB_Page = GameObject.Find("ui_friend_txt_page").GetComponent<UILabel>() as UILabel;
        // Must follow the m_LB_Page lookup above, since Refresh_Page writes into that label.
        this.Refresh_Page();

        
        // 텍스트 초기화
        Initialize_text( m_pGO, "ui_friend_txt_friendTitle",70000579);
        Initialize_text( m_pGO, "ui_friend_txt_friendAddTitle",70000580);
        Initialize_text( m_pGO, "ui_friend_txt_friendAddTitle1",70000587);
        Initialize_text( m_pGO, "ui_friend_txt_nameModel" , 70000588 );

        m_LB_CO			= Util.FindChild(m_pGO, "ui_friend_txt_coop").GetComponent<UILabel>() as UILabel;
        m_LB_CO_Time	= Util.FindChild(m_pGO, "ui_friend_txt_time").GetComponent<UILabel>() as UILabel;


        // Slots start empty and disabled; friend data is drawn only later by Refresh or
        // Refresh_All_Friend.
        for (int i = 0; i < 5; ++i)
        {
            this.Set_DefaultUI(i);
        }
	}

    /// <summary>
    /// Disables every slot button first so that afterwards only slots that actually hold a friend
    /// are enabled again by Refresh_All_Friend.
    /// </summary>
    public override void Refresh()
    {
        // 일단 모든 친구 액션을 비활성화 하고,
        this.UnAble_All_Friend();

        // 친구가 바뀌어서 최대 페이지가 현재 페이지보다 작을 수 있다.
        if (Global.m_FriendList_Page_Current > Global.m_FriendList_Page_Max)
        {
            // Example: on page 2 when the maximum drops to 1 after friends were removed, the page
            // becomes 1, so indexes 5 to 9 are read instead of 10 to 14.
            Global.m_FriendList_Page_Current = Global.m_FriendList_Page_Max;
        }
        // 친구 화면 새로 갱신, 메파 지급 가능 여부 등
        this.Refresh_Page();
        this.Refresh_All_Friend();
        
        this.Refresh_Button_Inven();


        // 공동 경영 튜토리얼 처리
        if (Global.Get_IsMyHouse())
        {
        	// 튜토리얼 진행중이고, 아직 끝나지 않았으면...
        	if (true == SocialTutorialMgr.m_IsReceive_Quest)
        	{
        		// The arrow index follows the list position, 1 while up and 0 while down, matching
        		// List_Up and List_Down.
        		if (true == this.m_IsUp)
        		{
        			SocialTutorialMgr.Show_TutorialArrorw_InMyHouse(1);
        		}
        		else
        		{
        			SocialTutorialMgr.Show_TutorialArrorw_InMyHouse(0);
        		}
        	}
        }
    }

    void Refresh_Page()
    {
        // Pages are stored zero-based but shown one-based, e.g. current 0 and max 2 give "1 / 3".
        int cur = Global.m_FriendList_Page_Current + 1;
        int max = Global.m_FriendList_Page_Max + 1;
        m_LB_Page.text = string.Empty + cur + " / " + max;
    }
    void UnAble_All_Friend()
    {
        for (int i = 0; i < 5; ++i)
        {
            m_MarkUI[i].pButton.isEnabled = false;
        }
    }

    void Set_DefaultUI(int _index)
    {
        // Empty slots are hidden by switching layers rather than deactivating objects, so the
        // GameObject.Find references from Initialize stay valid.
        m_MarkUI[_index].pButton.isEnabled = false;

        ObjLoader.SetLayer_Not_Render(m_MarkUI[_index].pCoop);
        ObjLoader.SetLayer_Not_Render(m_MarkUI[_index].pMepa);
        ObjLoader.SetLayer_Not_Render(m_MarkUI[_index].pHeart);
        ObjLoader.SetLayer_Not_Render(m_MarkUI[_index].pName.gameObject);
        ObjLoader.SetLayer_Not_Render(m_MarkUI[_index].pLevel.gameObject);
        ObjLoader.SetLayer_Not_Render(m_MarkUI[_index].pSP_State.gameObject);

       
        m_MarkUI[_index].pPhoto.SetImagePath(0);

        this.Show_Cover(_index , true);
    }

    void Show_Cover(int _index, bool _Is)
    {
        if (true == _Is)
        {
            m_MarkUI[_index].pSP_BG.Set("ui_mainBt_bt_friendNo");
        }
        else
        {
            m_MarkUI[_index].pSP_BG.Set("ui_mainBt_bt_friendM");
        }
    }

    void Set_Picture(int _index, int key)
    {
        m_MarkUI[_index].pPhoto.SetImagePath(key);
    }

    void Set_Info(int _index, CFriendList _p)
    {
        string name;

        name = _p.m_Name;
        // Names longer than 8 characters keep their first 8 plus "..", e.g. "Nick_Long_Name"
        // becomes "Nick_Lon..".
        if ( 8 < name.Length ) 
        {
            name = name.Substring( 0 , 8 );
            name += "..";
        }

        { 
            cMarkUI	p = m_MarkUI[_index];
            p.pName.text	= name;
            // The level label is a common string-table entry followed by the numeric level.
            p.pLevel.text	= csvLoader.m_string_common.GetName(70000004) + _p.m_byLevel;

            
            // The new-friend badge takes priority: a friend with new flag 1 shows the new
            // background even when its friend state is 2; any other combination hides the badge
            // sprite.
            if (1 == _p.m_byNewFlag)
            {
                p.pSP_State.Set("socialFList_img_newBg");
                ObjLoader.SetLayer_UI(p.pSP_State.gameObject);
            }
            else if (2 == _p.m_byFriendState)
            {
                p.pSP_State.Set("socialFList_img_buddyBg");
                ObjLoader.SetLayer_UI(p.pSP_State.gameObject);
            }
            else
            {
                ObjLoader.SetLayer_Not_Render(p.pSP_State.gameObject);
            }

            ObjLoader.SetLayer_UI(p.pName.gameObject);
            ObjLoader.SetLayer_UI(p.pLevel.gameObject);
        }
    }

    void __Log_Refresh_All_Friend()
    {
        if (false == Util.IsLoging)
        {
            return;
        }
        // Built only when logging is on; mirrors the slot-to-index mapping of Refresh_All_Friend
        // and prints dashes for indexes past the end of the list.
        string _MSG = "--------" + "Refresh_All_Friend() " 
        + "Page : " + Global.m_FriendList_Page_Current + " / " + Global.m_FriendList_Page_Max + "\n";


        for (int i = 0; i < 5; ++i)
        {
            int _curIdx = Global.m_FriendList_Page_Current * 5 + i;
            CFriendList_Ex _ex = Global.GetFriend_byIndex(_curIdx);
            if ( null == _ex)
            {
                _MSG += 
                    i + "] " + "curIdx:" + _curIdx + ","
                    + "UKey: ----- , "
                    + "CoopState : ---------- " 
                    + "m_CoopAble : ----------- " 
                    + "m_MepaAble : -----------"
                    + "\n"
                    ;

                continue;
            }

            _MSG += 
                i + "] " + "curIdx:" + _curIdx + ","
                + "UKey: " + _ex.m_UKey + ", "
                + "CoopState :" + _ex.m_byCoopState + ", " 
                + "m_CoopAble :" + _ex.m_CoopAble + ", " 
                + "m_MepaAble :" + _ex.m_MepaAble
                + "\n"
                ;
        }
        Util.Log(_MSG);
    }
    
    void __TestFriendAdd()
    {
        // Clears the global list and adds four friends with keys 8 to 11, levels 1 to 4 and
        // support points 4 down to 1, then gives the first added entry new flag 1 and the second
        // friend state 1 before sorting and recounting.
        Global.m_FriendList_Ex.Clear();
        
        int[] _Test_NickMark = {5, 4, 3, 2};
        int _Step = _Test_NickMark.Length;
        for (int i = 0; i < _Step; ++i)
        {
            CFriendList_Ex _ex		= new CFriendList_Ex();
            _ex.m_UKey				= i + 8;
            _ex.m_byLevel			= (byte)(i + 1);
            _ex.m_i64Kakao_Key		= 5 + i;
            _ex.m_byNewFlag			= (byte)0;
            _ex.m_SupportPoint		= _Step - i;

            _ex.m_byFriendState		= (byte)2;
            _ex.m_byCoopState		= (byte)0;
            _ex.m_byMepaCount		= (byte)2;
            _ex.m_byHeartCount		= (byte)0;
            _ex.m_MepaAble			= true;
            _ex.m_Name				= "Nick_" + (i + 1);

            Global.m_FriendList_Ex.Add(_ex);
        }

        Global.m_FriendList_Ex[0].m_byNewFlag		= (byte)1;
        Global.m_FriendList_Ex[1].m_byFriendState	= (byte)1;

        Global.Sorting_FriendList();
        Global.Refresh_FriendCount();
    }

    public void SetDefaultUI_All()
    {
        for (int i = 0; i < 5; ++i)
        {
            this.Set_DefaultUI(i);
        }
    }

	public void Refresh_All_Friend()
	{
        for (int i = 0; i < 5; ++i)
        {
            // Example: page 2, slot 3 reads friend index 13.
            int _curIdx = Global.m_FriendList_Page_Current * 5 + i;
            CFriendList_Ex _ex = Global.GetFriend_byIndex(_curIdx);

            // 서버에서 정해진 친구 인덱스를 벗어난 경우는 기본 UI상태로 간다.
            if (null == _ex)
            {
                // A null result means the index is past the friends on this page, so the slot is
                // blanked, disabled and covered.
                this.Set_DefaultUI(i);
                continue;
            }
            

            // Covers are swapped before the button is enabled and the info is drawn, so a filled
            // slot never keeps the empty-slot cover.
            this.Show_Cover(i, false);

            // 친구 존재하는 경우, 버튼 활성화한다.
            m_MarkUI[i].pButton.isEnabled = true;

            // 정보 출력
            this.Set_Info(i, _ex);

            // 사진
            this.Set_Picture(i, _ex.m_UKey);

            // 하트
            if (_ex.m_byHeartCount < 3)
            {
                // The heart icon shows while the heart count is below 3 and hides from 3 upward.
                ObjLoader.SetLayer_UI(m_MarkUI[i].pHeart);
            }
            else
            {
                ObjLoader.SetLayer_Not_Render(m_MarkUI[i].pHeart);
            }

            // 메파
            if (_ex.m_byMepaCount >= Global.Get_MepaCount_Max_per_1User())
            {
                // Once the count reaches the per-user maximum the icon is hidden regardless of
                // m_MepaAble; below it, m_MepaAble alone decides.
                ObjLoader.SetLayer_Not_Render(m_MarkUI[i].pMepa);
            }
            else
            {
                if (true == _ex.m_MepaAble)
                {
                    ObjLoader.SetLayer_UI(m_MarkUI[i].pMepa);
                }
                else
                {
                    ObjLoader.SetLayer_Not_Render(m_MarkUI[i].pMepa);
                }
            }
            
            // 협동 경영
            if ((0 == _ex.m_byCoopState)
            || (4 == _ex.m_byCoopState)
            )
            {
                // 가능한건 UI 노출
                if (true == _ex.m_CoopAble)
                {
                    // The coop icon can only appear for coop states 0 and 4, and then only when
                    // m_CoopAble is true; every other state hides it.
                    ObjLoader.SetLayer_UI(m_MarkUI[i].pCoop);
                }
                else
                {
                    ObjLoader.SetLayer_Not_Render(m_MarkUI[i].pCoop);
                }
            }
            else
            {
                ObjLoader.SetLayer_Not_Render(m_MarkUI[i].pCoop);
            }


        }

        // 페이지 정보 새롭게 정보 제공
        this.Refresh_Page();

	}

    public void List_Down()
    {
        if (false == this.m_IsUp)
        {
            return;
        }
        
        // Reverse playback slides the list down; the flag is cleared right after so a second call
        // returns early.
        this.Play_Ani(m_Ani_List_UpDown, ePlayDir.Reverse);
        this.m_IsUp = false;
		if (true == Global.Get_IsMyHouse())
		{
			if (true == SocialTutorialMgr.m_IsReceive_Quest)
			{
				SocialTutorialMgr.Show_TutorialArrorw_InMyHouse(0);
			}
		}
        
        // 친구리스트 수축시 버튼인벤높이 하강
        this.Refresh_Button_Inven();
    }

    public void List_Up()
    {
        // 이미 Up 상태라면 무시
        if (true == this.m_IsUp)
        {
            return;
        }

        // Forward playback slides the list up, the reverse of List_Down.
        this.Play_Ani(m_Ani_List_UpDown, ePlayDir.Forward);
        this.m_IsUp = true;

        // 친구리스트 상승시 버튼인벤높이 상승
        this.Refresh_Button_Inven();
        
		if (true == Global.Get_IsMyHouse())
		{
			if (true == SocialTutorialMgr.m_IsReceive_Quest)
			{
				SocialTutorialMgr.Show_TutorialArrorw_InMyHouse(1);
			}
		}
    }

    public void Toggle_List_Up_Down()
    {
        // Without the animation component the list stays where it is and m_IsUp is not changed.
        if (null == this.m_Ani_List_UpDown)
        {
            return;
        }

        if (true == this.m_IsUp)
        {
            this.List_Down();
        }
        else
        {
            this.List_Up();
        }
    } 


    public void ui_friend_bt_friend()
    {
        // Ignored while the distance type is Long; otherwise both branches hide the UnderBt UI and
        // toggle the list the same way.
        if (Global.Get_DistanceType() == eDistanceType.Long)
        {
            return;
        }


        if (Application.isEditor)
        {
            UiMain.Show(eUI.UnderBt, false);

            this.Toggle_List_Up_Down();
        }
        else
        {
            UiMain.Show(eUI.UnderBt, false);
            this.Toggle_List_Up_Down();
        }
    }

    // 모델 하우스로 이동
    public void ui_friend_bt_model()
    {
        Util.Log("Go --  MODEL HOUSE--");
        // Passes key 1 only while the tutorial quest is received but not in progress; in every
        // other case key 2.
        if (true == SocialTutorialMgr.m_IsReceive_Quest)
        {
            if (true == SocialTutorialMgr.m_IsIng)
            {
                VisitToFriend_byUKey(2);
            }
            else
            {
                VisitToFriend_byUKey(1);
            }
        }
        else
        {
            VisitToFriend_byUKey(2);
        }
    }

    public void ui_friend_bt_friendAdd()
    {
        if (Global.Get_DistanceType() == eDistanceType.Long) return;

        // Opens the social window on the AddFriend tab with the player's own key, then, if the
        // window exists, runs its first top-button handler.
        UiMain.OpenSocial(eTaps.AddFriend, Global.m_MyUserIndex.m_UKey);

        C_ui_social p = UiMain.Get(eUI.SocialWindow) as C_ui_social;

        if (p)
        {
            p.ui_socialFind_bt_topBt1();
        }
    }

    public void ui_friend_bt_friendAdd1()
    {
        if (Global.Get_DistanceType() == eDistanceType.Long) return;

        UiMain.Open_Social_Load_KakaoFriend();
    }

    public void ui_friend_bt_friendTest0()
    {
        // Each slot button passes its slot number 0 to 4, not a friend index, to
        // VisitToFriend_bySequence.
        VisitToFriend_bySequence(0);
    }

    public void ui_friend_bt_friendTest1()
    {
        VisitToFriend_bySequence(1);
    }

    public void ui_friend_bt_friendTest2()
    {
        VisitToFriend_bySequence(2);
    }

    public void ui_friend_bt_friendTest3()
    {
        VisitToFriend_bySequence(3);
    }

    public void ui_friend_bt_friendTest4()
    {
        VisitToFriend_bySequence(4);
    }

    public void ui_mainBt0_bt_friendTest4()
    {
    }

    public void ui_friend_bt_left()
    {
        if (Global.Get_DistanceType() == eDistanceType.Long) return;
        
        // The page is decremented first and clamped after; from page 0 it becomes -1, is reset to
        // 0, and the method returns without redrawing or sending requests.
        Global.m_FriendList_Page_Current--;

        if (Global.m_FriendList_Page_Current < 0)
        {
            Global.m_FriendList_Page_Current = 0;
            return;
        }

        this.Refresh_All_Friend();

        this.Send_FriendInfo();
    }

    public void ui_friend_bt_right()
    {
        if (Global.Get_DistanceType() == eDistanceType.Long) return;
        
        // Same pattern upward: stepping past the last page restores it and returns early.
        Global.m_FriendList_Page_Current++;

        if (Global.m_FriendList_Page_Max < Global.m_FriendList_Page_Current)
        {
            Global.m_FriendList_Page_Current = Global.m_FriendList_Page_Max;
            return;
        }

        // Slots are redrawn and friend data requested only after a real page change.
        this.Refresh_All_Friend();

        this.Send_FriendInfo();
    }

    public void Send_FriendInfo()
    {
        for (int i = 0; i < 5; ++i)
        {
            // For each friend on the current page one packet is sent with that friend's key and
            // friend flag 1; the loop stops at the first index past the list, e.g. 7 friends on
            // page 1 sends two packets, for indexes 5 and 6.
            int _curIdx = Global.m_FriendList_Page_Current * 5 + i;

            if (_curIdx >= Global.m_FriendList_Ex.Count)
            {
                break;
            }

            CFriendList _friend = Global.m_FriendList_Ex[_curIdx];

            PK_CM_LOAD_STORE_BASE _base = new PK_CM_LOAD_STORE_BASE();
            _base.m_Move_UserKey	= _friend.m_UKey;
            _base.m_byFriendFlag	= 1;
            _base.Send();
        }
    }

    void Refresh_Button_Inven()
    {
        // 내 집에서만 버튼인벤 UI를 갱신.
        if (!Global.Get_IsMyHouse())
        {
            return;
        }

        if (m_pMainBt0 == null)
        {
            // The main button UI is looked up lazily and cached; if it is not available yet the
            // inventory update is skipped for this call.
            m_pMainBt0 = UiMain.Get(eUI.MainBt0) as C_ui_mainBt0;
            if (m_pMainBt0 == null)
            {
                return;
            }
        }

        
        // The inventory is hidden while the list is up and shown while it is down.
        if (true == this.m_IsUp)
        {
            m_pMainBt0.Show_Button_Inven(false);
        }
        else
        {
            m_pMainBt0.Show_Button_Inven(true);
        }
    }

    // 협동경영 구매창 여는 버튼
    void ui_friend_bt_coopTime()
    {
        UiMain.Open_Coop_Buy();
    }

    public void Refresh_Coop_Opportunity( string _state , string _time )
    {
        m_LB_CO.text		= _state;
        m_LB_CO_Time.text	= _time;
    }
}
