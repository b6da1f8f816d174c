/*
 * Runs the add-friend search tab in two modes that share one list: a server-paged search by ID,
 * and a locally paged list of KAKAO friends held in Global. m_Type picks the mode. It decides
 * which handlers the up and down buttons call, and how row buttons are drawn and handled. In
 * search mode, a valid query sends a request for the current page. Each reply packet then adds one
 * row, until a packet with user key 0 marks the end. KAKAO mode reads eight entries per page from
 * Global.m_KakaoRestUser, indexed by Global.m_SleepPage, and hands them to the social window.
 */
using UnityEngine;


public class AddSearchTab : AddFriendBase
{
    enum eType
    {
        Search = 0,
        Load_Kakao_Friend,  

        _Max,
    }

    GameObject      mGO_Button_Search;
    GameObject      mGO_Load_KAKAO_Friend_DP;   // 기본적으로 끔.

    UICheckbox      m_CB_ComeBackFriend;        // KAKAO_Friend 리스트 여부.

    UIInput         mSearchInput;
    /// <summary>
    /// Set once the server sends the end-of-results packet. It stops Move_NextPage from asking for
    /// a page past the last one, and is cleared whenever a new search starts or the page goes back.
    /// </summary>
    bool            mNoMoreSearchPage = false;

    /// <summary>
    /// Row index saved by OnSubButtonDown for OnSend, because the popup callback takes no
    /// arguments.
    /// </summary>
    int             m_Selected_Index_by_ComeBack;
    eType           m_Type;

    /// <summary>
    /// Becomes true after the first valid search and never goes back to false. Until then,
    /// Move_NextPage does nothing.
    /// </summary>
    bool            mSearched = false;

    ////////////////////////////////////////////////////

    protected override void _InitOwn()
    {
        // GameObject.Find returns null when no active object has this name, so the search UI must
        // be in the scene before init or this line throws.
        mSearchInput = GameObject.Find("ui_socialFind_bt_searchText").GetComponent<UIInput>();
        // Selecting the input wipes its text, so any message written into the field is cleared
        // before typing.
        mSearchInput.onSelection = OnSelectSearchInput;
        mSearchInput.eventReceiver = this.mSocial.gameObject;
		// Pressing submit in the field runs the same validation and search as the search button.
		mSearchInput.onSubmit = ui_socialFind_bt_searchText;

        mSearchInput.text = csvLoader.m_string_common.GetName(70000138);


        // 검색 버튼.
        mGO_Button_Search = UnityEngine.GameObject.Find("ui_socialFind_bt_search");
        mGO_Load_KAKAO_Friend_DP = UnityEngine.GameObject.Find("ui_socialFind_list2");

        m_CB_ComeBackFriend = GameObject.Find("ui_socialFind_bt_topBt2").GetComponent<UICheckbox>();


        return;
    }


    ////////////////////////////////////////////////////

	public void ui_socialFind_bt_searchText(string str)
	{
		ui_socialFind_bt_search();
	}



    /// <summary>
    /// Every Show call, hidden or visible, returns the tab to search mode with an empty list and
    /// the KAKAO panel hidden. Callers that want KAKAO mode must switch after Show.
    /// </summary>
    public override void Show(bool bVisible)
    {
        base.Show(bVisible);
        ObjLoader.Show_UI(mGO_Load_KAKAO_Friend_DP, false);
        ObjLoader.Show_UI(mGO_Button_Search, bVisible);
        ObjLoader.Show_UI(mSearchInput.gameObject, bVisible);
        ClearList();
        m_Type = eType.Search;


        return;
    }

    ////////////////////////////////////////////////////

    public void ui_socialFind_bt_search()
    {
        // Feedback is written into the input itself. Empty text gets one common string, a
        // one-character query gets another, and only two or more characters start a search from
        // page 1.
        if (mSearchInput.text == string.Empty)
        {
            mSearchInput.text = csvLoader.m_string_common.GetName(70000138);
        }
        else if (mSearchInput.text.Length < 2)  
        {
            mSearchInput.text = csvLoader.m_string_common.GetName(70000145);
        }
        else
        {                        
            mNoMoreSearchPage = false;
            mCurListPage = 1;
            mSearched = true;
            OnChangePage();
        }
        

        return;
    }

    private void OnSelectSearchInput()
    {
        mSearchInput.text = string.Empty;
    }

    public void ui_socialFind_bt_up()
    {
        if (m_Type == eType.Search)
        {
            Move_PrevPage();
        }
        else
        {
            OnPrevPage();
        }

        return;
    }

    public void ui_socialFind_bt_down()
    {
        if (m_Type == eType.Search)
        {
            Move_NextPage();
        }
        else
        {
            OnNextPage();
        }


        return;
    }

    /// <summary>
    /// Clears the rows and shows the loading indicator before sending, so rows for the new page
    /// come only from the replies that follow.
    /// </summary>
    private void OnChangePage()
    {
        ClearList();
        UiMain.Show_Loading(true);

        PK_CM_SEARCH_FRIEND_ID pPacket = new PK_CM_SEARCH_FRIEND_ID();

        // The page goes out as a byte, so only pages 0 to 255 arrive unchanged.
        pPacket.byPage = (byte)mCurListPage;
        pPacket.szID = mSearchInput.text;

        pPacket.Send();
        pPacket = null;

        return;
    }

    private void Move_PrevPage()
    {
        if (mCurListPage <= 1)
        {
            return;
        }
        
        // Going back means a later page must exist, so the end flag is cleared to allow paging
        // forward again.
        mNoMoreSearchPage = false;
        mCurListPage--;
        OnChangePage();

        return;
    }

    private void Move_NextPage()
    {
        if (!mSearched)
        {
            return;
        }
        if (mNoMoreSearchPage)
        {
            return;
        }

        mCurListPage++;
        OnChangePage();

        return;
    }

    /// <summary>
    /// Each reply carries at most one user. Loading is hidden only when byFinish_Flag is 1, and a
    /// user key of 0 ends the result set.
    /// </summary>
    public void Recv_PK_MC_SEARCH_FRIEND_ID(PK_MC_SEARCH_FRIEND_ID pPacket)
    {
        if (pPacket.byFinish_Flag == 1)
            UiMain.Show_Loading(false);

        if (pPacket.iView_UserKey == 0)
        {
            mNoMoreSearchPage = true;
            // No rows on page 1 means the search found nothing, so the not-found text replaces the
            // query in the input.
            if (mCurListPage == 1 && mCurListCount == 0)
            {
                mSearchInput.text = csvLoader.m_string_common.GetName(70000136);
            }
            return;
        }

        AddScroll(pPacket.iView_UserKey, pPacket.szID, 3, false, string.Empty);
    }


    //////////////////////////////////////////////

    public void Show_Load_KAKAO_Friends_Desc()
    {
        ObjLoader.Show_UI(mGO_Button_Search, false);
        ObjLoader.Show_UI(mSearchInput.gameObject, false);
        ObjLoader.Show_UI(mGO_Load_KAKAO_Friend_DP, true);

        // Sets the top tab checkbox to checked so the selected tab matches KAKAO mode.
        m_CB_ComeBackFriend.isChecked = true;

        m_Type = eType.Load_Kakao_Friend;


        //! ==== 첫 UI 메뉴일 경우. ====
        OnMainMenu();


        return;
    }

    public void Setting_Info( int _UKey, string _ID, bool _IsAlreadyInvite, string _Pic = "")
    {
        // Rows passed in while the tab is in search mode are ignored.
        if (m_Type != eType.Load_Kakao_Friend)
            return;



        AddScroll(_UKey, _ID, 3, _IsAlreadyInvite, _Pic);
    }


    //! KAKAO_Friend => ComeBackFriend => ComeBack_Friend 로 이미지 셋팅.
    protected override void Set_Button_Image()
    {
        // In KAKAO mode, the row at mCurListCount gets the KAKAO sprite. Its button is disabled
        // with the invited text when m_IsAlreadyInvite is set, and enabled with the invite text
        // otherwise.
        if (m_Type == eType.Search)
        {
            base.Set_Button_Image();
            return;
        }

        ListInfo Lst = mList[mCurListCount];
        Lst.mSubButtonSpr.Set("ui_socialFind_bt_kakao");

        if (Lst.m_IsAlreadyInvite)
        {
            Lst.mSubButtonText.text = csvLoader.m_string_common.GetName(70000567);
            Lst.mSubButton.isEnabled = false;
        }
        else
        {
            Lst.mSubButtonText.text = csvLoader.m_string_common.GetName(70000566);
            Lst.mSubButton.isEnabled = true;
        }

        return;
    }



    public override void OnSubButtonDown(int _Index)
    {
        if (m_Type == eType.Search)
        {
            base.OnSubButtonDown(_Index);
            return;
        }

        // The popup callback takes no arguments, so the row index is kept in a field and read back
        // in OnSend.
        m_Selected_Index_by_ComeBack = _Index;

        ListInfo Lst = mList[_Index];

        UiMain.Show_PopUp_ComeBack(Lst.mName, new _CallBack(OnSend));


        return;
    }

    void OnPrevPage()
    {
        Util.Log("OnPrevPage");

        if (Application.isEditor)
            return;

        // Page 0 is the first page, so there is nothing before it. The list is cleared before the
        // page index drops, and then the eight entries of the earlier page are added again.
        if (Global.m_SleepPage == 0)
            return;

        ClearList();
        Global.m_SleepPage--;
        for (int i = (Global.m_SleepPage * 8);  i < ((Global.m_SleepPage * 8) + 8); ++i)
        {
            if (i < Global.m_KakaoRestUser.Count)
            {
                C_ui_social pSocial = UiMain.Get(eUI.SocialWindow) as C_ui_social;
                if (pSocial != null)
                {
                    pSocial.Add_Kakao_Friend(
                        Global.m_KakaoRestUser[i].m_Key,
                        Global.m_KakaoRestUser[i].m_Nickname,
                        Global.m_KakaoRestUser[i].m_IsInviteUser,
                        Global.m_KakaoRestUser[i].m_Picture);


                }
            }
        }
    }

    void OnNextPage()
    {
        Util.Log("OnNextPage");

        if (Application.isEditor)
            return;

        // The page index moves forward first. If its first slot is past the end of the list, the
        // index is moved back and the loop breaks before ClearList, so the current rows stay. With
        // 10 entries, going forward from page 0 shows entries 8 and 9 on page 1. Going forward
        // again tries page 2, finds index 16 ≥ 10, and stays on page 1.
        ++Global.m_SleepPage;

        for (int i = (Global.m_SleepPage * 8); i < ((Global.m_SleepPage * 8) + 8); ++i)
        {
            if (i < Global.m_KakaoRestUser.Count)
            {
                if (i == (Global.m_SleepPage * 8))
                {
                    ClearList();
                }

                // 1페이지 값.

                C_ui_social pSocial = UiMain.Get(eUI.SocialWindow) as C_ui_social;
                if (pSocial != null)
                {
                    pSocial.Add_Kakao_Friend(
                        Global.m_KakaoRestUser[i].m_Key,
                        Global.m_KakaoRestUser[i].m_Nickname,
                        Global.m_KakaoRestUser[i].m_IsInviteUser,
                        Global.m_KakaoRestUser[i].m_Picture);


                }
            }
            else
            {
                if (i == (Global.m_SleepPage * 8))
                {
                    --Global.m_SleepPage;
                    break;
                }
            }
        }


    }

    void OnMainMenu()
    {
        if (Util.IsLoging)
            Util.Log("OnMainMenu");


        ClearList();

        // In the editor the list is only cleared and no KAKAO entries are loaded.
        if (Application.isEditor)
            return;


        Global.m_SleepPage = 0;

        // Rows appear only once Global.m_SleepIsLoad is set. Otherwise the first page stays empty.
        if (Global.m_SleepIsLoad)
        {
            for (int i = (Global.m_SleepPage * 8); i < ((Global.m_SleepPage * 8) + 8); ++i)
            {
                if (i < Global.m_KakaoRestUser.Count)
                {
                    C_ui_social pSocial = UiMain.Get(eUI.SocialWindow) as C_ui_social;
                    if (pSocial != null)
                    {
                        pSocial.Add_Kakao_Friend(
                            Global.m_KakaoRestUser[i].m_Key,
                            Global.m_KakaoRestUser[i].m_Nickname,
                            Global.m_KakaoRestUser[i].m_IsInviteUser,
                            Global.m_KakaoRestUser[i].m_Picture);


                    }
                }
            }
        }

    }

    void OnSend()
    {
        int mIndex = m_Selected_Index_by_ComeBack;

        Util.Log("OnSend Index = " + mIndex);


        // The row is marked as invited at once, so its button stays disabled even if it is drawn
        // again.
        ListInfo Lst = mList[mIndex];

        Lst.m_IsAlreadyInvite = true;
        Lst.mSubButtonText.text = csvLoader.m_string_common.GetName(70000567);
        Lst.mSubButton.isEnabled = false;

        // ::: 메모리에는 해당 유저가 초대를 했다라고 체크를 해 줍니다. :::


        if (Application.isEditor)
            return;

        // # 자신의 메모리에 친구 카운팅이 없는 경우 초대를 할 수가 없음..
        if ((Global.m_SleepPage * 8) + mIndex >= Global.m_KakaoRestUser.Count)
        {
            return;
        }

    }



}
