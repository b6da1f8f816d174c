/*
 * Guest book popup with a Board tab and a Rose tab, each listing up to five message rows. Show and
 * the tab buttons call ShowTab, which hides every row, and then ask GuestBookMgr or
 * RoseFriendGuestBookMgr to load data. Those managers fill the rows back through Setting, and the
 * paging buttons go to whichever manager matches mCurTab. While the popup is open, camera scroll,
 * zoom and guests are off. Hide turns them back on and, in the player's own house, clears the
 * unread flags of the tabs that were visited.
 */
using UnityEngine; using System.Collections; public class C_ui_guestBook:UiBase{public enum Tab{ Board,Rose,Count}
/// <summary>
/// One unread marker per tab, indexed by the Tab value; Tab.Count only sets the array sizes.
/// </summary>
UISprite[]mNewMarks=new UISprite[(int)Tab.Count];
UICheckbox[]mTabs=new UICheckbox[(int)Tab.Count];
Tab mCurTab;
GameObject mWrite;
/// <summary>
/// Hide reads this flag and VisitRoseGuestBook to decide which unread flags to clear.
/// </summary>
bool VisitGuestBook=false;
bool VisitRoseGuestBook=false;



/// <summary>
/// Number of row objects looked up in Initialize and the bound for every row loop; the rows are
/// named ui_guestBook_board0 to ui_guestBook_board4.
/// </summary>
int ItemPerPage=5;

class Item
{
public GameObject mObj;
public WebImageLoader mPic;
public UILabel mName;
public UILabel mMsg;
public UILabel mLevel;
public UILabel mDate;
public GameObject mDel;
/// <summary>
/// Key of the user who wrote this row; Setting stores it, and it is used to fetch the picture and
/// to open that user's info.
/// </summary>
public int mUserKey;
}

Item[]mItems=null;

UILabel mTitle;
//=====================================================
public override void Initialize(eUI _ui)
{
	base.Initialize(_ui);
	
	for(int i=0; i<(int)Tab.Count; ++i)
	{
		mNewMarks[i]=Util.FindChild(base.gameObject, "ui_guestBook_img_Alram"+i).GetComponent<UISprite>();
		// Markers start hidden; Show turns them on from the unread flags.
		ObjLoader.SetLayer_Not_Render(mNewMarks[i].gameObject);
	}	
	
	mTabs[(int)Tab.Board] = Util.FindChild(base.gameObject, "ui_guestBook_bt_board").GetComponent<UICheckbox>();
	mTabs[(int)Tab.Rose] = Util.FindChild(base.gameObject, "ui_guestBook_bt_rose").GetComponent<UICheckbox>();
	
	mWrite = Util.FindChild(base.gameObject, "ui_guestBook_bt_write");


	mTitle = Util.FindChild(m_pGO, "ui_guestBook_txt_data").GetComponent<UILabel>();


	mItems = new Item[ItemPerPage];

	for(int i=0; i<ItemPerPage; ++i)
	{
		
		mItems[i] = new Item();
		// Rows are found by index, but every row's children end in 0, so they are searched inside
		// that row's object.
		GameObject pItem = Util.FindChild(base.gameObject, "ui_guestBook_board"+i);
		mItems[i].mObj = pItem;

		mItems[i].mPic = Util.FindChild(pItem, "ui_guestBook_img_photo0").GetComponent<WebImageLoader>();

		mItems[i].mName = Util.FindChild(pItem, "ui_guestBook_txt_name0").GetComponent<UILabel>();
		mItems[i].mLevel = Util.FindChild(pItem, "ui_guestBook_txt_lv0").GetComponent<UILabel>();
		mItems[i].mMsg = Util.FindChild(pItem, "ui_guestBook_txt_talk0").GetComponent<UILabel>();
		mItems[i].mDate = Util.FindChild(pItem, "ui_guestBook_txt_time0").GetComponent<UILabel>();

		UIButtonMessage btn = Util.FindChild(pItem, "ui_guestBook_bt_img0").GetComponent<UIButtonMessage>();
		// The row index becomes the button parameter, so ui_guestBook_bt_img0 and
		// ui_guestBook_bt_del0 can tell which mItems entry was clicked.
		btn.functionParam = i.ToString();

		mItems[i].mDel = Util.FindChild(pItem, "ui_guestBook_bt_del0");
		btn = mItems[i].mDel.GetComponent<UIButtonMessage>();
		btn.functionParam = i.ToString();
	}
	
	Initialize_text(m_pGO, "ui_guestBook_txt_board", 70000643);
	Initialize_text(m_pGO, "ui_guestBook_txt_rose", 70000771);
	Initialize_text(m_pGO, "ui_guestBook_txt_write", 70000690);
}

public override void Show()
{
Util.Log("C_ui_guestBook Show");
	base.Show();
	
	Global.Set_EnableCamScroll(false);
	Global.Set_EnableCamZoom(false);
	GuestMgr.Hide_All();
	BuildingMgr.GuideShow(false);
	UiMain.Hide_FriendList();
	
	// ShowTab runs before InitGuestBook, so the rows are already hidden when page data starts
	// filling them.
	ShowTab(Tab.Board);
	GuestBookMgr.InitGuestBook();

	VisitGuestBook=true;



	// Only a flag value of 1 shows the marker; any other value hides it.
	if(Global.m_MyInfo.byGuestBookFlag == 1 )
	{
		SetNewMark(Tab.Board, true);
	}
	else
	{
		SetNewMark(Tab.Board, false);
	}
	
	if(Global.m_MyInfo.byRoseBookFlag == 1 )
	{
		SetNewMark(Tab.Rose, true);
	}
	else
	{
		SetNewMark(Tab.Rose, false);
	}
}

public override void Hide()
{
Util.Log("C_ui_guestBook Hide");
	base.Hide();

	Global.Set_EnableCamScroll(true);
	Global.Set_EnableCamZoom(true);
	GuestMgr.Show_All_By_Zoom();
	BuildingMgr.GuideShow(true);
	UiMain.Hide_UnderBt();
	
	// Unread flags are cleared only in the player's own house and only for tabs opened while the
	// popup was up; then the main button bar redraws its alarm from the new flags.
	if(Global.Get_IsMyHouse() == true)
	{
		if(VisitGuestBook==true)Global.m_MyInfo.byGuestBookFlag = 0;
		if(VisitRoseGuestBook==true)Global.m_MyInfo.byRoseBookFlag = 0;
		
		C_ui_mainBt0 _ui = ( C_ui_mainBt0)UiMain.Get(eUI.MainBt0);
		_ui.Refresh_Show_Alarm_Rose_or_GuestBook();
	}
	
}

public void ui_guestBook_bt_exit()
{
	Hide();
}

void ui_guestBook_bt_up()
{
		PrevButton();
}
void ui_guestBook_bt_down()
{
		NextButton();
}

void ui_guestBook_bt_write()
{
	WriteBox.Show(Global.m_MyNickName, OnCloseWriteBox, 30);
}

void ui_guestBook_bt_img0(string strParam)
{
	Hide();
	 // Hide runs before the social screen opens; the index comes from the functionParam set in
	 // Initialize.
	 int iIndex = int.Parse(strParam);
	 UiMain.OpenSocial(eTaps.UserInfo, mItems[iIndex].mUserKey);

}
void ui_guestBook_bt_del0(string strParam)
{
	 int iIndex = int.Parse(strParam);
	
	// Delete is passed on only while the Board tab is active; on the Rose tab the click does
	// nothing.
	if(mCurTab==Tab.Board)
	GuestBookMgr.Del(iIndex);
}

public void Clear()
{
	for(int i=0; i<ItemPerPage; ++i)
	{
	ObjLoader.SetLayer_Not_Render(mItems[i].mObj);
	}
}

/// <summary>
/// Fills one row from loaded data; _index must be 0 to 4. The row is moved back to the UI layer,
/// undoing Clear. The level label is a table string followed by the level number.
/// </summary>
public void Setting(int _index, int _key, string _name, string _content, bool IsDel, long _time, byte _level)
{
	Util.Log("Setting \n _index =" + _index +"\n _key :" + _key + "\n _name : " + _name + "\n _content : " + _content + "\n _IsDel : " + IsDel + "\n _time : " + _time + "\n _level : " + _level);
	
	Item pItem = mItems[_index];


	ObjLoader.SetLayer_UI(pItem.mObj);

	pItem.mUserKey = _key;
	string strUrl = Global.m_FriendPictureURLMgr.GetPictureURL(_key);
	pItem.mPic.SetImagePath(strUrl);

	pItem.mLevel.text = csvLoader.m_string_common.GetName(70000004)+_level;

	pItem.mName.text = _name;

	// Rose entries put the content into a format string from the table; board entries show the
	// content as written.
	if(mCurTab==Tab.Rose)
		pItem.mMsg.text =string.Format(csvLoader.m_string_common.GetName(70000530), _content);
		else
		pItem.mMsg.text = _content;
	string strTime = Util.TimeValueToTimeString(_time);
	pItem.mDate.text = strTime;
	// IsDel shows or hides this row's delete button.
	ObjLoader.Show_UI(pItem.mDel, IsDel);
}

void PrevButton()
{
	// Any tab other than Board pages through the rose manager.
	if(mCurTab==Tab.Board)
	GuestBookMgr.PrevPage();
	else
	RoseFriendGuestBookMgr.PrevPage();
}

void NextButton()
{
	if(mCurTab==Tab.Board)
	GuestBookMgr.NextPage();
	else
	RoseFriendGuestBookMgr.NextPage();
}

public void OnCloseWriteBox(bool bRet, string strMsg)
{
	// The message is sent only when the write box returns true; otherwise it is dropped.
	if(bRet)
	{
		GuestBookMgr.WriteMessage(strMsg);
	}
}

public void ShowTab(Tab eTab)
{
	// The old tab is unchecked before the new one is checked, so picking the current tab again
	// leaves it checked.
	mTabs[(int)mCurTab].isChecked = false;
	mTabs[(int)eTab].isChecked = true;
	
	mCurTab = eTab;
	// The write button is shown only on the Board tab.
	ObjLoader.Show_UI(mWrite, eTab==Tab.Board);


	string strUserName;
	// The title uses the player's own nickname at home and the visited user's nickname in any
	// other house.
	if(Global.m_HouseType==eHouseType.My)
	strUserName=Global.m_MyNickName;
	else
	strUserName=Global.m_VisitUser.NickName;
	
	if(eTab==Tab.Board)
	mTitle.text=string.Format(csvLoader.m_string_common.GetName(70000533), strUserName);
	else
	mTitle.text=string.Format(csvLoader.m_string_common.GetName(70000534), strUserName);
	
	

	// All rows are hidden on every tab change, so entries from the other tab never stay on screen.
	Clear();
	
}

void ui_guestBook_bt_board()
{
	ShowTab(Tab.Board);
	GuestBookMgr.InitGuestBook();
}

void ui_guestBook_bt_rose()
{
	ShowTab(Tab.Rose);
	RoseFriendGuestBookMgr.InitRoseFriendGuestBook();
	
	// Marks the rose tab as seen, so Hide can clear its unread flag.
	VisitRoseGuestBook=true;	
}

public Tab GetCurTab()
{
	return mCurTab;
}

public void SetNewMark(Tab eTab, bool bNewMark)
{
// Markers are shown and hidden by moving them between the UI layer and a layer that is not
// rendered.
if(bNewMark)
ObjLoader.SetLayer_UI( mNewMarks[(int)eTab].gameObject);
else
ObjLoader.SetLayer_Not_Render( mNewMarks[(int)eTab].gameObject);
}

}
