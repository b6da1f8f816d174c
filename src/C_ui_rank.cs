/*
 * Runs a ranking screen for three ranking kinds (picked by RankingInfo.mCurType) and three tabs:
 * overall ranking, friend ranking and a reward panel. Initialize binds six reusable list rows, the
 * player's own line and the gold, silver and bronze place cutoffs read from the rose rank table.
 * Show reopens on the overall tab, hides every row through Clear and asks RankingMgr to start
 * loading. Rows reappear only when the public Setting fills them, and Set_MyRanking fills the
 * player's line. Setting styles rows by mCurTab, so the tab must be set before rows are filled,
 * and paging goes to RankingMgr or RankingMgr_Friend by the same field.
 */
using UnityEngine;
using System;

public class C_ui_rank : UiBase
{
    /// <summary>
    /// Reward panel. It is hidden by moving it to a non-rendering layer, not by deactivating it,
    /// and it is put back on the UI layer only by the reward tab handler.
    /// </summary>
    GameObject mRewardPopup;
    /// <summary>
    /// The player's own ranking line. It is hidden only on the friend tab and shown on the other
    /// two tabs.
    /// </summary>
    GameObject mMyInfo;
    Item[] mItems;
    UICheckbox	mRankCheck;
    UICheckbox	mFriendRankCheck;
    UICheckbox  mRewardCheck;
    /// <summary>
    /// 0 is the overall ranking, 1 is the friend ranking and 2 is the reward panel. Setting,
    /// NextButton and PrevButton branch on this value.
    /// </summary>
    int         mCurTab;


    UILabel mMyRank;
    UILabel m_LB_MyCount;
    UILabel mLeftTime;

    /// <summary>
    /// Row count. It must match the six ui_socialBoard_bt_listN children and the six
    /// ui_socialBoard_bt_list0 to 5 click handlers, because Initialize finds children by index and
    /// Clear and Setting index mItems with it.
    /// </summary>
    private int ItemsPerPage = 6;
    /// <summary>
    /// Highest place, inclusive, that still gets each medal style in Setting, taken from mRankLow
    /// of rose rank rows 0, 1 and 2. The else-if chain in Setting checks them in this order, so
    /// with cutoffs 1, 3 and 10, place 2 is silver and place 11 gets the fourth style.
    /// </summary>
    int mGoldMaxPlace;
    int mSilverMaxPlace;
    int mBronzeMaxPlace;

	/// <summary>
	/// Binds every widget once by child name under m_pGO, so prefab names must match exactly. It
	/// starts with the overall tab checked and builds the row objects that Setting later fills.
	/// </summary>
	public override void Initialize (eUI _ui)
	{
		base.Initialize (_ui);
        mRewardPopup = Util.FindChild(m_pGO, "ui_rank_roseReward");
		mMyInfo = Util.FindChild(m_pGO, "ui_socialBoard_bt_myList");

        mMyRank = Util.FindChild(m_pGO, "ui_socialBoard_txt_myLank").GetComponent<UILabel>();


        m_LB_MyCount = Util.FindChild(m_pGO, "ui_socialBoard_txt_myValue").GetComponent<UILabel>();

        mRankCheck = Util.FindChild(m_pGO, "ui_rank_bt_rank").GetComponent<UICheckbox>();
        mFriendRankCheck = Util.FindChild(m_pGO, "ui_rank_bt_rank1").GetComponent<UICheckbox>();
        mRewardCheck = Util.FindChild(m_pGO, "ui_rank_bt_reward").GetComponent<UICheckbox>();

        mRankCheck.isChecked = true;
        mFriendRankCheck.isChecked = mRewardCheck.isChecked = false;

        mItems = new Item[ItemsPerPage];
       

        for (int i = 0; i < ItemsPerPage; ++i)
        {
            mItems[i] = new Item();
            // The row object and each widget inside it carry the same index suffix, so row i is
            // ui_socialBoard_bt_list i with ui_socialBoard_txt_name i and so on.
            GameObject obj = Util.FindChild(m_pGO, "ui_socialBoard_bt_list" + i);

            mItems[i].mObj = obj;
            mItems[i].mPic = Util.FindChild(obj, "ui_socialBoard_img_photo" + i).GetComponent<WebImageLoader>();
            mItems[i].mGrade = Util.FindChild(obj, "ui_socialBoard_img_rank" + i).GetComponent<UISprite>();
            mItems[i].mPlace = Util.FindChild(obj, "ui_socialBoard_txt_rankNum" + i).GetComponent<UILabel>();
            mItems[i].mName = Util.FindChild(obj, "ui_socialBoard_txt_name" + i).GetComponent<UILabel>();
            mItems[i].mCount = Util.FindChild(obj, "ui_socialBoard_txt_value" + i).GetComponent<UILabel>();

            mItems[i].mBack = Util.FindChild(obj, "ui_socialBoard_img_bg" + i).GetComponent<UISprite>();

        }

        // Rows 0 to 2 of the rose rank table are read by position, so the table must list the
        // gold, silver and bronze bands first.
        mGoldMaxPlace = csvLoader.m_rose_rank_attribute.GetData(0).mRankLow;
        mSilverMaxPlace = csvLoader.m_rose_rank_attribute.GetData(1).mRankLow;
        mBronzeMaxPlace = csvLoader.m_rose_rank_attribute.GetData(2).mRankLow;

        WebImageLoader _pic = Util.FindChild(m_pGO, "ui_socialBoard_img_myPhoto").GetComponent<WebImageLoader>();
        // The player's own photo is loaded once here from the player's user key, not per refresh.
        _pic.SetImagePath_Froce(Global.m_MyUserIndex.m_UKey);
        mLeftTime = Util.FindChild(m_pGO, "ui_rank_txt_time").GetComponent<UILabel>();

        // Fills the countdown label right away for whichever ranking type is current.
        Refresh_Left_ResetTime();

        // 텍스트 출력
        Initialize_text(m_pGO, "ui_rankRose_txt_rank", 70000727);
        Initialize_text(m_pGO, "ui_rankRose_txt_rank1", 70000728);            
        Initialize_text(m_pGO, "ui_rankRose_txt_reward", 70000729);         
        Initialize_text(m_pGO, "ui_rank_txt_tap0", 70000730);               
        Initialize_text(m_pGO, "ui_rank_txt_tap1", 70000655);               
        Initialize_text(m_pGO, "ui_rank_txt_tap2", 70000731);               
        Initialize_text(m_pGO, "ui_rank_txt_infoData", 70000732);           
        Initialize_text(m_pGO, "ui_rank_txt_tooltip", 70000733);            
        Initialize_text(m_pGO, "ui_rank_txt_rank0", 70000734);              
        Initialize_text(m_pGO, "ui_rank_txt_reward0", 70000735);            
        Initialize_text(m_pGO, "ui_rank_txt_title0", 70000736);             
        Initialize_text(m_pGO, "ui_rank_txt_rank1", 70000737);              
        Initialize_text(m_pGO, "ui_rank_txt_reward1", 70000738);            
        Initialize_text(m_pGO, "ui_rank_txt_title1", 70000739);             
        Initialize_text(m_pGO, "ui_rank_txt_rank2", 70000740);              
        Initialize_text(m_pGO, "ui_rank_txt_reward2", 70000741);            
        Initialize_text(m_pGO, "ui_rank_txt_title2", 70000742);             
        Initialize_text(m_pGO, "ui_rank_txt_rank3", 70000743);              
        Initialize_text(m_pGO, "ui_rank_txt_reward3", 70000744);            
        Initialize_text(m_pGO, "ui_rank_txt_title3", 70000745);             
        Initialize_text(m_pGO, "ui_rank_txt_listReward0", 70000746);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle0", 70000747);         
        Initialize_text(m_pGO, "ui_rank_txt_listReward1", 70000748);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle1", 70000749);         
        Initialize_text(m_pGO, "ui_rank_txt_listReward2", 70000750);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle2", 70000751);         
        Initialize_text(m_pGO, "ui_rank_txt_listReward3", 70000752);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle3", 70000753);         
        Initialize_text(m_pGO, "ui_rank_txt_listReward4", 70000754);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle4", 70000755);         
        Initialize_text(m_pGO, "ui_rank_txt_listReward5", 70000756);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle5", 70000757);         
        Initialize_text(m_pGO, "ui_rank_txt_listReward6", 70000758);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle6", 70000759);         
        Initialize_text(m_pGO, "ui_rank_txt_listReward7", 70000760);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle7", 70000761);         
        Initialize_text(m_pGO, "ui_rank_txt_listReward8", 70000762);        
        Initialize_text(m_pGO, "ui_rank_txt_listTitle8", 70000763);         
        Initialize_text(m_pGO, "ui_rank_txt_notice", 70000764);             
        Initialize_text(m_pGO, "ui_rank_txt_rankListTitle", 70000765);      
        Initialize_text(m_pGO, "ui_rank_txt_rankRewardTitle", 70000766);    
        Initialize_text(m_pGO, "ui_rank_txt_rankRewardTitleSub", 70000767); 


	}

    /// <summary>
    /// For the Rose type the label shows how long until the next countdown target, which is local
    /// midnight on the 1st or the 16th. From the 16th on, the target is the 1st of next month;
    /// otherwise it is the 16th of this month. On the 3rd at 12:00 the gap is 12 days 12 hours. On
    /// the 20th the gap reaches the 1st of next month. Exp and SP show fixed strings.
    /// </summary>
    void Refresh_Left_ResetTime()
    {
        switch (RankingInfo.mCurType)
        {
            case RankingInfo.eType.Rose:
                DateTime pNow = DateTime.Now;
                DateTime pResetTime;
                if (pNow.Day >= 16)
                {
                    // AddMonths moves December into January of the next year, so the year comes
                    // from nextDate and not from pNow.
                    DateTime nextDate = pNow.AddMonths(1);
                    pResetTime = new DateTime(nextDate.Year, nextDate.Month, 1);
                }
                else
                {
                    pResetTime = new DateTime(pNow.Year, pNow.Month, 16);
                }

                TimeSpan GapTime = pResetTime.Subtract(pNow);
                // Total seconds are cut to an int before being turned into an hour and minute
                // string.
                string pStrTemp = Global.Get_RemainTimeString_ByHour_min((int)GapTime.TotalSeconds);

                mLeftTime.text = string.Format(csvLoader.m_string_common.GetName(70000528), pStrTemp);
                break;
            case RankingInfo.eType.Exp:
                mLeftTime.text = csvLoader.m_string_common.GetName(70000564);
                break;
            case RankingInfo.eType.SP:
                mLeftTime.text = csvLoader.m_string_common.GetName(70000565);
                break;

            // Any other type leaves the label text as it was.
            default:
                break;
        }
        
    }

    /// <summary>
    /// Shows or hides the reward tab button itself. The tap handlers and Show make it visible only
    /// for the Rose type.
    /// </summary>
    void Show_Rose_Reward_Page(bool _Is)
    {
        ObjLoader.Show_UI(mRewardCheck.gameObject, _Is);
    }

	/// <summary>
	/// While open, camera scrolling and zooming are locked and guests and building guides are
	/// hidden; Hide undoes this. It always reopens on the overall tab with every row hidden, then
	/// starts a fresh load from RankingMgr.
	/// </summary>
	public override void Show ()
	{
		base.Show ();
		Global.Set_EnableCamScroll (false);
		Global.Set_EnableCamZoom (false);
		GuestMgr.Hide_All ();
		BuildingMgr.GuideShow (false);
		UiMain.Hide_FriendList ();

        // A reward panel left open from the last visit is hidden before the overall tab is shown.
        ObjLoader.SetLayer_Not_Render(mRewardPopup);

        mRankCheck.isChecked = true;
        mFriendRankCheck.isChecked = false;
        mRewardCheck.isChecked = false;

        if (RankingInfo.mCurType == RankingInfo.eType.Rose)
        {
            Show_Rose_Reward_Page(true);
        }
        else
        {
            Show_Rose_Reward_Page(false);
        }

        mCurTab = 0;
        ObjLoader.Show_UI(mMyInfo, true);

        // Clears before InitRanking so rows from a previous visit do not show while new data
        // loads.
        Clear();

        RankingMgr.InitRanking();
	}
	/// <summary>
	/// Reverses Show, but it ends with UiMain.Hide_UnderBt rather than bringing the friend list
	/// back.
	/// </summary>
	public override void Hide ()
	{
		base.Hide ();
		Global.Set_EnableCamScroll (true);
		Global.Set_EnableCamZoom (true);
		GuestMgr.Show_All_By_Zoom ();
		BuildingMgr.GuideShow (true);
		UiMain.Hide_UnderBt ();
	}

	public void ui_rank_bt_end()
	{
		Hide ();
	}

	/// <summary>
	/// Shared handler for the six row buttons. It closes the ranking screen and opens the social
	/// user-info tab for the user key that Setting last stored in that row.
	/// </summary>
	void ui_socialBoard_bt_list( int nIndex )
	{
		Hide ();
		UiMain.OpenSocial(eTaps.UserInfo, mItems[nIndex].mUserKey);
	}

	void ui_socialBoard_bt_list0()	{	ui_socialBoard_bt_list(0);	     }
	void ui_socialBoard_bt_list1()	{	ui_socialBoard_bt_list(1);	     }
	void ui_socialBoard_bt_list2()	{	ui_socialBoard_bt_list(2);	     }
	void ui_socialBoard_bt_list3()	{	ui_socialBoard_bt_list(3);	     }
	void ui_socialBoard_bt_list4()	{	ui_socialBoard_bt_list(4);	     }
	void ui_socialBoard_bt_list5()	{	ui_socialBoard_bt_list(5);	     }
	
	/// <summary>
	/// Overall tab. It reloads from RankingMgr and also refreshes the countdown, because the tap
	/// handlers route here after changing the ranking type.
	/// </summary>
	void ui_rank_bt_rank()	
    {
		mCurTab = 0;
        ObjLoader.SetLayer_Not_Render(mRewardPopup);
        ObjLoader.Show_UI(mMyInfo, true);
        RankingMgr.InitRanking();
        Refresh_Left_ResetTime();
        // Covers the list with the loading indicator for one fixed second.
        Reserve_Loading_On_Off();
	}	

    /// <summary>
    /// Friend tab. It hides the player's own line and reloads from RankingMgr_Friend; the countdown
    /// label is left untouched.
    /// </summary>
    void ui_rank_bt_rank1()	
    {
		mCurTab = 1;

        ObjLoader.SetLayer_Not_Render(mRewardPopup);
        ObjLoader.Show_UI(mMyInfo, false);
		RankingMgr_Friend.InitRanking();

        Reserve_Loading_On_Off();
	}

	/// <summary>
	/// Reward tab. It sends no request and only swaps the panel in; ShowRewardTab also calls it.
	/// </summary>
	void ui_rank_bt_reward()
	{
        mCurTab = 2;
        ObjLoader.SetLayer_UI(mRewardPopup);
        ObjLoader.Show_UI(mMyInfo, true);
	}

	public int GetCurTab()              {   return mCurTab;     }



	/// <summary>
	/// Up shows the previous page and down the next page, and each starts the same timed loading
	/// indicator.
	/// </summary>
	void ui_socialBoard_bt_up()
	{
        Reserve_Loading_On_Off();
        PrevButton();

	}

	void ui_socialBoard_bt_down()
	{
        Reserve_Loading_On_Off();
		NextButton ();		
	}

	/// <summary>
	/// Hides rows by layer only, so each Item keeps its last texts and mUserKey until Setting
	/// overwrites them.
	/// </summary>
	public void Clear()
	{
        for (int i = 0; i < ItemsPerPage; ++i)
        {
            ObjLoader.SetLayer_Not_Render(mItems[i].mObj);
        }
	}

	/// <summary>
	/// Fills row _index (0 to ItemsPerPage minus 1) and makes it visible. The value text depends on
	/// the type. Rose and SP format _iValue directly. Exp converts the experience to a level
	/// through the grade table and shows both level and experience. Styling uses the friend sprites
	/// on tab 1, otherwise the first tier whose cutoff the place does not exceed.
	/// </summary>
	public void Setting(int _index, int _userkey, int _ranking, string _nickname, int _iValue )
	{
		Item _data = mItems[_index];
		ObjLoader.SetLayer_UI(_data.mObj);

		_data.mUserKey = _userkey;
		// The picture comes from a URL looked up by user key, unlike the player's own photo, which
		// is loaded by key.
		string pictureURL = Global.m_FriendPictureURLMgr.GetPictureURL (_userkey);
        _data.mPic.SetImagePath(pictureURL);

		_data.mName.text = _nickname;
        switch (RankingInfo.mCurType)
        {
            case RankingInfo.eType.Rose:
                _data.mCount.text = string.Format(csvLoader.m_string_common.GetName(70000529), _iValue);
                break;
            case RankingInfo.eType.Exp:
                int level = csvLoader.m_maxGrade.GetLevel_byExp(_iValue);
                _data.mCount.text = string.Format(csvLoader.m_string_common.GetName(70000558), level, _iValue);
                break;
            case RankingInfo.eType.SP:
                _data.mCount.text = string.Format(csvLoader.m_string_common.GetName(70000559), _iValue);
                break;

            default:
                break;
        }

		_data.mPlace.text = _ranking.ToString();

        // On the friend tab every row gets the same friend icon and background, whatever its
        // place.
        if (mCurTab == 1)
        {
            _data.mGrade.Set("rank_img_listIconF");
            _data.mBack.Set("rank_img_listBgF");
        }
        else
        {
            // With cutoffs 1, 3 and 10, place 1 is gold, places 2 and 3 are silver, places 4 to 10
            // are bronze and place 11 falls to the last style.
            if (_ranking <= mGoldMaxPlace)
            {
                _data.mGrade.Set("rank_img_listIcon0");
                _data.mBack.Set("rank_img_listBg0");
            }
            else if (_ranking <= mSilverMaxPlace)
            {
                _data.mGrade.Set("rank_img_listIcon1");
                _data.mBack.Set("rank_img_listBg1");
            }
            else if (_ranking <= mBronzeMaxPlace)
            {
                _data.mGrade.Set("rank_img_listIcon2");
                _data.mBack.Set("rank_img_listBg2");
            }
            else
            {
                _data.mGrade.Set("rank_img_listIcon3");
                _data.mBack.Set("rank_img_listBg3");
            }
        }


	}


 

    /// <summary>
    /// Tab 0 pages RankingMgr, and every other tab value, including 2, pages RankingMgr_Friend.
    /// </summary>
    void NextButton()
    {
        if (mCurTab == 0)
            RankingMgr.NextRanking();
        else
            RankingMgr_Friend.NextRanking();

    }

    void PrevButton()
    {
        if (mCurTab == 0)
            RankingMgr.PrevRanking();
        else
            RankingMgr_Friend.PrevRanking();
    }

    /// <summary>
    /// A ranking of 0 shows a fixed string in place of a number. For Exp the value is joined to a
    /// prefix string as the raw number, whereas rows show a level derived from experience.
    /// </summary>
    public void Set_MyRanking(int _myranking, int _value)
    {
        mMyRank.text = _myranking == 0 ? csvLoader.m_string_common.GetName(70000557) : string.Format(csvLoader.m_string_common.GetName(70000503), _myranking);

        switch (RankingInfo.mCurType)
        {
            case RankingInfo.eType.Rose:
                m_LB_MyCount.text = string.Format(csvLoader.m_string_common.GetName(70000529), _value);
                break;
            case RankingInfo.eType.Exp:
                m_LB_MyCount.text = csvLoader.m_string_common.GetName(70000035) + _value;
                break;
            case RankingInfo.eType.SP:
                m_LB_MyCount.text = string.Format(csvLoader.m_string_common.GetName(70000559), _value);
                break;

            default:
                break;
        }

      
    }

    /// <summary>
    /// Switches to the reward tab, then overwrites the player's line with the given place and rose
    /// count, using different format strings from Set_MyRanking.
    /// </summary>
    public void RewordRose(int RoseCount, int Ranking)
    {
        ShowRewardTab();
        mMyRank.text = string.Format(csvLoader.m_string_common.GetName(70000503), Ranking);
        m_LB_MyCount.text = string.Format(csvLoader.m_string_common.GetName(70000504), RoseCount);

    }

    /// <summary>
    /// Sets the three checkboxes in code and then runs the reward tab handler, so the tab look and
    /// the visible panel stay in step.
    /// </summary>
    public void ShowRewardTab()
    {
        mRewardCheck.isChecked = true;
        mFriendRankCheck.isChecked = mRankCheck.isChecked = false;

        ui_rank_bt_reward();
    }

    /// <summary>
    /// Rose tab. It changes the ranking type, shows the reward tab button, forces the overall tab
    /// and reloads.
    /// </summary>
    void ui_rank_bt_tap0()
    {
        RankingInfo.mCurType = RankingInfo.eType.Rose;
        Show_Rose_Reward_Page(true);
         mRankCheck.isChecked = true;
         mFriendRankCheck.isChecked = false;
         mRewardCheck.isChecked = false;
        ui_rank_bt_rank();
    }

    /// <summary>
    /// Exp tab. Same sequence as the Rose tab, but the reward tab button is hidden.
    /// </summary>
    void ui_rank_bt_tap1()
    {
        RankingInfo.mCurType = RankingInfo.eType.Exp;
        Show_Rose_Reward_Page(false);
        mRankCheck.isChecked = true;
        mFriendRankCheck.isChecked = false;
        mRewardCheck.isChecked = false;
        ui_rank_bt_rank();
    }

    /// <summary>
    /// SP tab. Same sequence as the Exp tab.
    /// </summary>
    void ui_rank_bt_tap2()
    {
        RankingInfo.mCurType = RankingInfo.eType.SP;
        Show_Rose_Reward_Page(false);
        mRankCheck.isChecked = true;
        mFriendRankCheck.isChecked = false;
        mRewardCheck.isChecked = false;
        ui_rank_bt_rank();
    }


    /// <summary>
    /// Shows the ranking loading indicator and hides it after one second, whether or not data has
    /// arrived. Invoke finds Loading_Off by its name string, so renaming that method breaks the
    /// hide.
    /// </summary>
    public void Reserve_Loading_On_Off()
    {
        UiMain.Show_Loading_Ranking(true);
        Invoke(       "Loading_Off"      , 1.0f);
    }

    void Loading_Off()
    {
        UiMain.Show_Loading_Ranking(false);
    }
    

	/// <summary>
	/// Widgets of one list row, plus the user key that the row click handler opens.
	/// </summary>
	class Item
	{
		public GameObject mObj;
		public WebImageLoader mPic;
		public UISprite mGrade;
		public UILabel mName;
		public UILabel mPlace;
		public UILabel mCount;
        public UISprite mBack;
		public int  mUserKey;

	};




}
