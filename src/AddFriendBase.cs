/*
 * Drives one page of a friend-finding list inside the social screen. Init binds a fixed pool of
 * pre-built row objects, found by names built from the tab's numeric type, and wires each row's
 * buttons to send that row's index. Subclasses fill rows with AddScroll, which writes the next
 * free slot and advances mCurListCount. ClearList hides every row and resets that count, and
 * Refresh hides the rows past it. Row taps either open the user-info tab or send a friend-add
 * packet. Init must run before any other member, because it creates the array and every object
 * reference.
 */
using System;
using UnityEngine;

public class AddFriendBase
{
	/// <summary>
	/// Each value is cast to int and appended to scene object names, so it selects its own list,
	/// top button and label; Count lies past the last tab.
	/// </summary>
	public enum Type
	{
		Invite		= 0,
		Random		,
		ComeBack	,
		Search		,
		Count		,
	}
	
	Type			mType;
    GameObject mObj;
    protected C_ui_social mSocial;
    protected Tap_AddFriend mAddFriend;
    UICheckbox mCheck;
    UILabel mChecksText;
    protected int			mListPerPage;
    /// <summary>
    /// Pool of row slots of length mListPerPage; slots at index mCurListCount and above are unused
    /// and hidden.
    /// </summary>
    protected ListInfo[] mList;
    /// <summary>
    /// Number of filled rows on the page: AddScroll writes slot mCurListCount and then increments
    /// it, and ClearList resets it to 0.
    /// </summary>
    protected int mCurListCount = 0;
    protected int mCurListPage = 1;

    public AddFriendBase()
    {
    }

    public void Init (C_ui_social pSocial, Tap_AddFriend pAddFriend, Type eType, int nListPerPage)
	{
        mSocial = pSocial;
		mAddFriend = pAddFriend;
		mType = eType;

        // For example Search gives 3, so the list object is looked up as "ui_socialFind_list3".
        int n = (int)eType;
        mObj = GameObject.Find("ui_socialFind_list" + n);
        mCheck = GameObject.Find("ui_socialFind_bt_topBt" + n).GetComponent<UICheckbox>();
        mChecksText = Util.FindChild(mCheck.gameObject, "ui_socialFind_txt_topBt" + n).GetComponent<UILabel>();

		mListPerPage = nListPerPage;
		mList = new ListInfo[mListPerPage];
        // Every slot gets a ListInfo even when its row object is not found, so mList[i] is never
        // null, but such a slot keeps null references.
        for (int i = 0; i < mListPerPage; ++i)
        {
            mList[i] = new ListInfo();

            GameObject tList = Util.FindChild(mObj, "ui_socialFind_bt_list" + n + "_" + i);
            if (null == tList)
            {
                continue;
            }
            UIButtonMessage bm = tList.GetComponent<UIButtonMessage>();
            string strIndex = i.ToString();
            // The message name together with the index string, for example "2" for the third row,
            // tells the receiver which row was tapped.
            bm.functionName = "OnAddFriendListButtonDown";
            bm.functionParam = strIndex;

            mList[i].mObj = tList;
            mList[i].mNameLabel = Util.FindChild(tList, "ui_socialFind_txt_id" + n + "_" + i).GetComponent<UILabel>();
            mList[i].mPic = Util.FindChild(tList, "ui_socialFind_img_friend" + n + "_" + i).GetComponent<WebImageLoader>();
            mList[i].mSubButtonSpr = Util.FindChild(tList, "ui_socialFind_img_sub" + n + "_" + i).GetComponent<UISprite>();
            mList[i].mSubButton = Util.FindChild(tList, "ui_socialFind_bt_sub" + n + "_" + i).GetComponent<UIButton>();
            bm = mList[i].mSubButton.GetComponent<UIButtonMessage>();
            bm.functionName = "OnAddFriendSubButtonDown";
            bm.functionParam = strIndex;
            mList[i].mSubButtonText = Util.FindChild(tList, "ui_socialInfo_txt_sub" + n + "_" + i).GetComponent<UILabel>();
        }

        // Starts with every row hidden and a count of zero, then runs the subclass hook once the
        // base references exist.
        ClearList();
        _InitOwn();
	}
	/// <summary>
	/// Subclass setup hook, called at the end of Init.
	/// </summary>
	protected virtual void _InitOwn () {}

	public virtual void Refresh(bool IsForce)
	{
        // Hides only the unused trailing slots; with 5 per page and 3 filled, slots 3 and 4 are
        // hidden.
        for (int i = mCurListCount; i < mListPerPage; ++i)
        {
            ObjLoader.SetLayer_Not_Render(mList[i].mObj);
        }
	}

	public virtual void Show(bool bVisible)
	{
        // The tab's top checkbox follows visibility: checked when shown, unchecked when hidden.
        mCheck.isChecked = bVisible;
        if (bVisible)
        {
            ObjLoader.SetLayer_UI_PopUp(mObj);
        }
        else
        {
            ObjLoader.SetLayer_Not_Render(mObj);
        }
	}

	#region Scroll

	/// <summary>
	/// One row slot: scene references are set once by Init, and key, name and friend state are
	/// rewritten by each AddScroll.
	/// </summary>
	protected class ListInfo
	{
		public GameObject	mObj;
		public	UILabel		mNameLabel;
		public	WebImageLoader	mPic;
		public	UISprite	mSubButtonSpr;
        public UIButton mSubButton;
        public UILabel mSubButtonText;

		public	int			mKey;
		public	string		mName;
		public	string		mKakaoId;

        public bool m_IsFriend;
        public bool m_IsAlreadyInvite;

        public string    m_Pic;
    };

	// Scroll 초기화
	protected void ClearList ()
	{
        for (int i = 0; i < mListPerPage; i++)
        {
            ObjLoader.SetLayer_Not_Render(mList[i].mObj);
        }
		mCurListCount = 0;
	}
    /// <summary>
    /// Works on the slot at mCurListCount, so it must run after that slot is filled and before the
    /// count is incremented, as AddScroll does. Friends get the visit sprite and text, others get
    /// the add sprite and text, and the button is re-enabled in both cases.
    /// </summary>
    protected virtual void Set_Button_Image()
    {
        if (mList[mCurListCount].m_IsFriend)
        {
            mList[mCurListCount].mSubButtonSpr.Set("ui_socialFind_bt_visit");
            mList[mCurListCount].mSubButtonText.text = csvLoader.m_string_common.GetName(70000304);
        }
        else
        {
            mList[mCurListCount].mSubButtonSpr.Set("ui_socialFind_bt_add");
            mList[mCurListCount].mSubButtonText.text = csvLoader.m_string_common.GetName(70000101);
        }

        mList[mCurListCount].mSubButton.isEnabled = true;
    }

    protected void AddScroll(int nKey, string strNick, int nTab, bool _IsAlreadyInvite, string _Pic = "")
    {
        // Short form that passes an empty Kakao id and not blocked.
        AddScroll(nKey, strNick, string.Empty, false, nTab, _IsAlreadyInvite, _Pic);
    }
    protected virtual void AddScroll(int nKey, string strNick, string strKakaoId, bool bBlocked, int nTab, bool _IsAlreadyInvite, string _Pic = "")
    {
		// Rows beyond the page size are dropped without notice.
		if (mCurListCount >= mListPerPage)
			return;

		ListInfo list = mList[mCurListCount];
        ObjLoader.SetLayer_UI_PopUp(list.mObj);

        list.mKey           = nKey;
        list.mName          = strNick;
        list.mKakaoId       = strKakaoId;
        // An empty _Pic loads the picture by user key; any other value is used as the image path.
        if (_Pic == string.Empty)
        {
            list.mPic.SetImagePath(nKey);
        }
        else
        {
            list.mPic.SetImagePathForce(_Pic);
        }
        list.mNameLabel.text = strNick;

        bool bIsFriend = false;
		// Tab 2 marks every row as a friend; other tabs count a row as a friend only when its key
		// is in the global friend list.
		if( 2 == nTab ){

			bIsFriend = true;
		}else{

			foreach (CFriendList_Ex info in Global.m_FriendList_Ex)
			{
				if (nKey == info.m_UKey )
				{
					bIsFriend = true;
					break;
				}
			}
		}

        list.m_IsFriend = bIsFriend;
        list.m_IsAlreadyInvite = _IsAlreadyInvite;

        Set_Button_Image();

        ++mCurListCount;
    }
	

    /// <summary>
    /// Friend rows record this tab for back navigation and then open user info. Other rows send a
    /// friend-add request, unless the friend list already holds 150 or more entries, in which case
    /// a popup is shown and nothing is sent.
    /// </summary>
    public virtual void OnSubButtonDown(int nIndex)
    {
        ListInfo info = mList[nIndex];
		if(info.m_IsFriend )
		{

            TapNavigateMgr.Add(TapNavigate.NavigateType.AddFriend_NavigateType, 0, (int)mType);
			mSocial.OpenTap(eTaps.UserInfo, info.mKey);
		}else{
			// 친구추가 할때 친구저장수 수화인
			if( Global.m_FriendList_Ex.Count >= 150 )
			{
				MsgBox.Popup( 70000473 );
				return;
			}
            new PK_CM_ACTION_FRIEND()
            {
                iFriend_UserKey = info.mKey,
                byActionFlag = 1,
                SzID = info.mName
            }.Send();
			// The row switches to the visit state locally right after the send, without waiting
			// for a reply.
			info.m_IsFriend = true;
			info.mSubButtonSpr.spriteName = "ui_socialFind_bt_visit";
            info.mSubButtonText.text = csvLoader.m_string_common.GetName(70000304);
		}
    }

    public virtual void OnListButtonDown(int nIndex)
    {
        // Pushes this tab type with key 0; TapNavigateMgr skips the push when the last entry has
        // the same type and key.
        TapNavigateMgr.Add(TapNavigate.NavigateType.AddFriend_NavigateType, 0, (int)mType);
        ListInfo info = mList[nIndex];
        mSocial.OpenTap(eTaps.UserInfo, info.mKey);
	}

	#endregion
}
