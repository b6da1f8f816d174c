/*
 * Drives a social-panel tab that shows a paged message board filtered by language and lets the
 * player post to it. Initialize builds the UI from a prefab and caches labels, checkboxes and five
 * reusable row nodes, so it must run before Open or any button handler. Open and the board buttons
 * pick a category through Click_LangBoard, which updates the toggles and calls ResetBoard to
 * request page 1. Paging sends PK_CM_LOAD_COMMENT, and Recv_MC_LOAD_COMMENT fills rows from the
 * reply. Loading, posting and row filling all share m_selectedCategory, mBoardPage and
 * mCurTextCount.
 */
using UnityEngine;
using System;

public class Tap_Board : Tap_
{
	private enum eCategory
	{
		all,
		en,
		zh_hans,
		zh_hant,
		ja,
		ko,
		de,
		ms,
		pt,
		th,
		vi,
		fr,
		ru,
		es,
		id,
		Max,
	}

	/// <summary>
	/// One on-screen board row, reused for every page; mKey holds the author's user key so a tap on
	/// the picture can open that user's info.
	/// </summary>
	private class BoardNode
	{
		public GameObject mObj;
		public int mKey;
		public WebImageLoader mPic;
		public UILabel mName;
		public UILabel mText;
		public UILabel mLevel;
		public UILabel mTime;
	}

	private const int BoardsPerPage = 5;		// 한 페이지에 표시하는 보드항목 수

	private GameObject mMainObj;

	private Color mNormalColor;
	private Color mActiveColor;

	/// <summary>
	/// Decides the language code sent with both page loads and new posts.
	/// </summary>
	private eCategory m_selectedCategory;


	private GameObject mWrite;
	private	GameObject	mNews;
	private	GameObject	mBoards;

	/// <summary>
	/// Slots 0 to 5 are filled in Initialize in eCategory order: all, en, zh_hans, zh_hant, ja, ko.
	/// </summary>
	UILabel[]	m_LB_Boards = new UILabel[6];
	int[]		m_BoardText_Code = new int[6];
	/// <summary>
	/// Sized to eCategory.Max (15), but Initialize fills only slots 0 to 5.
	/// </summary>
	UICheckbox[]		m_CB_Boards = new UICheckbox[(int)eCategory.Max];

	UILabel		m_LB_Global_Board;
	UICheckbox	m_CB_Global_Board;
	GameObject	m_Obj_Global_Board;

	UILabel		m_LB_All_Board;
	UICheckbox	m_CB_All_Board;

	/// <summary>
	/// Fixed at BoardsPerPage rows; Recv_MC_LOAD_COMMENT writes into them starting at
	/// mCurTextCount.
	/// </summary>
	BoardNode[]	mBoardNodes;
	/// <summary>
	/// The first request sends page 1, because ShowNextBoards increments from the 0 that ResetBoard
	/// sets.
	/// </summary>
	int		mBoardPage;
	/// <summary>
	/// Index of the next empty row on the current page; _ClearList resets it to 0.
	/// </summary>
	int		mCurTextCount;


	public override void Initialize()
	{
		base.Initialize();

		// Reads the active and normal radio-label colours from the parent's DGColor;
		// Click_LangBoard prefixes these to label text to show which board is selected.
		DGColor DG = mParent.GetComponent<DGColor>();
		mActiveColor = DG.GetColor("socialBoard_radio_active");
		mNormalColor = DG.GetColor("socialBoard_radio_normal");

		//------ 다국어 보드 만들어서 ...
		mMainObj = ObjLoader.Create("UI_data/0_prefab/4_social/","ui_socialBoard_2",mParent.transform);
		Initialize_text(mMainObj,"ui_socialBoard_txt_write",70000690);

		ObjLoader.SetInvoke(mMainObj.transform,mSocial.transform);

		// Slots are assigned out of order here, but each index still matches its eCategory value,
		// such as 4 for ja.
		m_LB_Boards[0] = Util.FindChild( mMainObj, "ui_socialBoard_txt_board"		).GetComponent<UILabel>();
		m_LB_Boards[1] = Util.FindChild( mMainObj, "ui_socialBoard_txt_board_en"	).GetComponent<UILabel>();
		m_LB_Boards[4] = Util.FindChild( mMainObj, "ui_socialBoard_txt_board_ja"	).GetComponent<UILabel>();
		m_LB_Boards[5] = Util.FindChild( mMainObj, "ui_socialBoard_txt_board_ko"	).GetComponent<UILabel>();
		m_LB_Boards[2] = Util.FindChild( mMainObj, "ui_socialBoard_txt_board_hans"	).GetComponent<UILabel>();
		m_LB_Boards[3] = Util.FindChild( mMainObj, "ui_socialBoard_txt_board_hant"	).GetComponent<UILabel>();

		m_BoardText_Code[0] = 70000812;
		m_BoardText_Code[1] = 70000808;
		m_BoardText_Code[4] = 70000811;
		m_BoardText_Code[5] = 70000807;
		m_BoardText_Code[2] = 70000809;
		m_BoardText_Code[3] = 70000810;

		m_CB_Boards[0] = Util.FindChild( mMainObj, "ui_socialBoard_bt_board"	).GetComponent<UICheckbox>();
		m_CB_Boards[1] = Util.FindChild( mMainObj, "ui_socialBoard_bt_board_en"	).GetComponent<UICheckbox>();
		m_CB_Boards[4] = Util.FindChild( mMainObj, "ui_socialBoard_bt_board_ja"	).GetComponent<UICheckbox>();
		m_CB_Boards[5] = Util.FindChild( mMainObj, "ui_socialBoard_bt_board_ko"	).GetComponent<UICheckbox>();
		m_CB_Boards[2] = Util.FindChild( mMainObj, "ui_socialBoard_bt_board_hans"	).GetComponent<UICheckbox>();
		m_CB_Boards[3] = Util.FindChild( mMainObj, "ui_socialBoard_bt_board_hant"	).GetComponent<UICheckbox>();

		m_Obj_Global_Board = Util.FindChild( mMainObj, "ui_socialBoard_bt_board_global"	);
		m_LB_Global_Board = Util.FindChild( mMainObj, "ui_socialBoard_txt_board_global"	).GetComponent<UILabel>();
		m_CB_Global_Board = Util.FindChild( mMainObj, "ui_socialBoard_bt_board_global"	).GetComponent<UICheckbox>();

		// Points at the same children as slot 0 of m_LB_Boards and m_CB_Boards, reached through
		// separate fields.
		m_LB_All_Board = Util.FindChild( mMainObj, "ui_socialBoard_txt_board"	).GetComponent<UILabel>();
		m_CB_All_Board = Util.FindChild( mMainObj, "ui_socialBoard_bt_board"	).GetComponent<UICheckbox>();


		mNews = Util.FindChild( mMainObj, "ui_socialBoard_news" );
		mBoards = Util.FindChild( mMainObj, "ui_socialBoard_board" );

		//---
		mWrite = Util.FindChild( mMainObj, "ui_socialBoard_bt_write");

		mBoardNodes = new BoardNode[BoardsPerPage];
		// Row i is found under mBoards as "ui_socialBoard_board" plus i (for example
		// "ui_socialBoard_board2"), while its inner child names end in 0 in every row.
		for ( int i = 0; i < BoardsPerPage; i++ )
		{
			mBoardNodes[i] = new BoardNode();
			GameObject obj = Util.FindChild(mBoards,"ui_socialBoard_board" + i);
			mBoardNodes[i].mObj = obj;
			mBoardNodes[i].mPic = Util.FindChild( obj, "ui_socialBoard_img_photo0" ).GetComponent<WebImageLoader>();
			mBoardNodes[i].mName = Util.FindChild( obj, "ui_socialBoard_txt_lv0" ).GetComponent<UILabel>();
			mBoardNodes[i].mLevel = Util.FindChild( obj, "ui_socialBoard_txt_lvNum0" ).GetComponent<UILabel>();
			mBoardNodes[i].mText = Util.FindChild( obj, "ui_socialBoard_txt_talk0" ).GetComponent<UILabel>();
			mBoardNodes[i].mTime = Util.FindChild( obj, "ui_socialBoard_txt_time0" ).GetComponent<UILabel>();

			UIButtonMessage message = Util.FindChild(obj,"ui_socialBoard_bt_img0").GetComponent<UIButtonMessage>();
			// Renames each row's picture button message per row, for example
			// "ui_socialBoard_bt_img3" for row 3.
			message.functionName = "ui_socialBoard_bt_img" + i;
		}
	}

	public override void Open()
	{
		String sClassName = GetType().ToString();

		// The board is shown and the news-alarm object is hidden before a category is chosen.
		ObjLoader.SetLayer_UI_PopUp( mMainObj);
		ObjLoader.SetLayer_Not_Render(GameObject.Find("ui_socialBoard_img_newsAlram"));

		mSocial.ShowDrateRelIcon();

		//____ Initialize_LC_for_Server_____
		switch( Global.Get_Known_LC_for_Server())
		{
		case eLanguage.Korea:
			{
				Click_LangBoard( eCategory.ko );
			}break;
		case eLanguage.Japanese:
			{
				Click_LangBoard( eCategory.ja );
			}break;
		case eLanguage.Traditional_Chinese:
			{
				Click_LangBoard( eCategory.zh_hant );
			}break;
		case eLanguage.Simplified_Chinese:
			{
				Click_LangBoard( eCategory.zh_hans );
			}break;
		case eLanguage.Malaysia:
			{
				Click_LangBoard( eCategory.ms );
			}break;
		case eLanguage.Portugal:
			{
				Click_LangBoard( eCategory.pt );
			}break;
		case eLanguage.Thailand:
			{
				Click_LangBoard( eCategory.th );
			}break;
		case eLanguage.Vietnam:
			{
				Click_LangBoard( eCategory.vi );
			}break;
		case eLanguage.French:
			{
				Click_LangBoard( eCategory.fr );
			}break;
		case eLanguage.Russian:
			{
				Click_LangBoard( eCategory.ru );
			}break;
		case eLanguage.German:
			{
				Click_LangBoard( eCategory.de );
			}break;
		case eLanguage.Spain:
			{
				Click_LangBoard( eCategory.es );
			}break;
		case eLanguage.Indonesia:
			{
				Click_LangBoard( eCategory.id );
			}break;
		default:
			{
				Click_LangBoard( eCategory.en );
			}break;
		}
	}

	public override void Close()
	{
		base.Close();
		// Hiding mMainObj after base.Close keeps the board out of rendering until the next Open.
		ObjLoader.SetLayer_Not_Render( mMainObj );
	}

	public override void TopLeftButtonEvent()
	{
	}

	void Click_Board( eCategory _selected )
	{
	}

// 최초오픈하면 현재 선택된 언어 게시판만 보임	
	void Click_LangBoard( eCategory _selected )
	{
		// The category is stored first because ResetBoard, at the end, reads it to build the load
		// request.
		m_selectedCategory = _selected;

		Util.Log("@@@ ClickLang Board = " + _selected );

		ObjLoader.Show_UI( mNews, false );
		
		// Only the all category checks the all toggle; any single-language choice checks the
		// global toggle instead, and the two labels swap active and normal colours to match.
		if ( _selected == eCategory.all )
		{
			m_CB_All_Board.isChecked = true;
			m_CB_Global_Board.isChecked = false;
			
			m_LB_All_Board.text		= NGUITools.LabelColor( mActiveColor ) + csvLoader.m_string_common.GetName( 70000812 );
			m_LB_Global_Board.text	= NGUITools.LabelColor( mNormalColor ) + csvLoader.m_string_common.GetName( 70000842 );
		}
		else
		{
			m_CB_Global_Board.isChecked = true;
			m_CB_All_Board.isChecked = false;

			m_LB_All_Board.text		= NGUITools.LabelColor( mNormalColor ) + csvLoader.m_string_common.GetName( 70000812 );
			m_LB_Global_Board.text	= NGUITools.LabelColor( mActiveColor ) + csvLoader.m_string_common.GetName( 70000842 );
		}
		
		// The news panel was hidden above; the board rows container and the write button are shown
		// for every category.
		ObjLoader.SetLayer_UI_PopUp( mBoards );
		ObjLoader.SetLayer_UI_PopUp( mWrite );

		ResetBoard();
	}
	
	
	
	// 글로벌 board 선택하면 현재 언어게시판으로
	
	public void ui_socialBoard_bt_board_ja()	{ Click_Board( eCategory.ja ); }
	public void ui_socialBoard_bt_board_ko()	{ Click_Board( eCategory.ko ); }
	public void ui_socialBoard_bt_board_en()	{ Click_Board( eCategory.en ); }
	public void ui_socialBoard_bt_board_hans()	{ Click_Board( eCategory.zh_hans ); }
	public void ui_socialBoard_bt_board_hant()	{ Click_Board( eCategory.zh_hant ); }
	public void ui_socialBoard_bt_board_global()
	{
		// Uses the same language mapping as Open, so this button always lands on a single-language
		// board, never on all.
		switch( Global.Get_Known_LC_for_Server())
		{
		case eLanguage.Korea:
			{
				Click_LangBoard( eCategory.ko );
			}break;
		case eLanguage.Japanese:
			{
				Click_LangBoard( eCategory.ja );
			}break;
		case eLanguage.Traditional_Chinese:
			{
				Click_LangBoard( eCategory.zh_hant );
			}break;
		case eLanguage.Simplified_Chinese:
			{
				Click_LangBoard( eCategory.zh_hans );
			}break;
		case eLanguage.Malaysia:
			{
				Click_LangBoard( eCategory.ms );
			}break;
		case eLanguage.Portugal:
			{
				Click_LangBoard( eCategory.pt );
			}break;
		case eLanguage.Thailand:
			{
				Click_LangBoard( eCategory.th );
			}break;
		case eLanguage.Vietnam:
			{
				Click_LangBoard( eCategory.vi );
			}break;
		case eLanguage.French:
			{
				Click_LangBoard( eCategory.fr );
			}break;
		case eLanguage.Russian:
			{
				Click_LangBoard( eCategory.ru );
			}break;
		case eLanguage.German:
			{
				Click_LangBoard( eCategory.de );
			}break;
		case eLanguage.Spain:
			{
				Click_LangBoard( eCategory.es );
			}break;
		case eLanguage.Indonesia:
			{
				Click_LangBoard( eCategory.id );
			}break;
		default:
			{
				Click_LangBoard( eCategory.en );
			}break;
		}
			
		
	}

	public void ui_socialBoard_bt_board()		{ Click_LangBoard( eCategory.all );	}


	public void ResetBoard()
	{
		// Setting 0 here lets ShowNextBoards raise it to 1, so a reset always reloads the first
		// page.
		mBoardPage = 0;
		ShowNextBoards();
	}


	void _ClearList()
	{
		// Rows are only hidden, not cleared; their old text stays until Recv_MC_LOAD_COMMENT
		// overwrites them.
		mCurTextCount = 0;
		
		for (int i = 0; i < BoardsPerPage; i++)
		{
			ObjLoader.SetLayer_Not_Render(mBoardNodes[i].mObj);
		}
	}
	
	void ShowNextBoards()
	{
		_ClearList();

		// The page goes up before the request is built, because Send_Load_Comment reads
		// mBoardPage.
		mBoardPage++;
		Send_Load_Comment();

		// Shows a loading indicator right after the request goes out.
		UiMain.Show_Loading_Test(true,true);
	}

	void ShowPrevBoards()
	{
		// Stops at page 1: from page 3 a click gives 2, and from page 1 it stays at 1 and reloads
		// that page.
		if ( mBoardPage > 1 )
			mBoardPage--;

		_ClearList();

		Send_Load_Comment();

		UiMain.Show_Loading_Test(true,true);
	}




	void Send_Load_Comment()
	{
		PK_CM_LOAD_COMMENT kSend = new PK_CM_LOAD_COMMENT();
		// The byte cast keeps only the low 8 bits, so page 256 would be sent as 0.
		kSend.byPage = (byte)mBoardPage;
		switch( m_selectedCategory )
		{
		// The all category sends 255 instead of an eLanguage value; every other case sends its
		// eLanguage cast to byte, and anything unmatched sends English.
		case eCategory.all:
			{
				kSend.byLanguage_Code = 255;
			}break;
		case eCategory.zh_hans:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Simplified_Chinese );
			}break;
		case eCategory.zh_hant:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Traditional_Chinese );
			}break;
		case eCategory.ja:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Japanese );
			}break;
		case eCategory.ko:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Korea );
			}break;
		case eCategory.ms:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Malaysia );
			}break;
		case eCategory.pt:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Portugal );
			}break;
		case eCategory.th:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Thailand );
			}break;
		case eCategory.vi:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Vietnam );
			}break;
		case eCategory.fr:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.French );
			}break;
		case eCategory.ru:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Russian );
			}break;
		case eCategory.de:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.German );
			}break;
		case eCategory.es:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Spain );
			}break;
		case eCategory.id:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.Indonesia );
			}break;
		default:
			{
				kSend.byLanguage_Code = (byte)( eLanguage.English );
			}break;
		}
		kSend.Send();
	}


	public void ui_socialBoard_bt_write()
	{
		// OnCloseWriteBox receives the result when the box closes; the nickname and 31 are handed
		// to WriteBox as given.
		WriteBox.Show(
			Global.m_MyNickName,
			new WriteBoxMono.OnClose(OnCloseWriteBox),
			31);
	}

	// WriteBox callback
	public void OnCloseWriteBox( bool bRet, String strMsg )
	{
		// A false result, such as a cancelled write box, sends nothing and leaves the board as it
		// is.
		if ( bRet )
		{
			PK_CM_SEND_COMMENT kSend = new PK_CM_SEND_COMMENT();
			kSend.szMessage = strMsg;
			// Same category-to-code mapping as Send_Load_Comment, so a post goes to the board
			// being viewed, with 255 for all.
			switch( m_selectedCategory )
			{
			case eCategory.all:
				{
					kSend.byLanguage_Code = 255;
				}break;
			case eCategory.zh_hans:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Simplified_Chinese );
				}break;
			case eCategory.zh_hant:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Traditional_Chinese );
				}break;
			case eCategory.ja:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Japanese );
				}break;
			case eCategory.ko:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Korea );
				}break;
			case eCategory.ms:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Malaysia );
				}break;
			case eCategory.pt:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Portugal );
				}break;
			case eCategory.th:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Thailand );
				}break;
			case eCategory.vi:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Vietnam );
				}break;
			case eCategory.fr:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.French );
				}break;
			case eCategory.ru:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Russian );
				}break;
			case eCategory.de:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.German );
				}break;
			case eCategory.es:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Spain );
				}break;
			case eCategory.id:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.Indonesia );
				}break;
			default:
				{
					kSend.byLanguage_Code = (byte)( eLanguage.English );
				}break;
			}
			kSend.Send();
			kSend = null;

			// Reloads page 1 after posting, whatever page was shown before.
			ResetBoard();
		}
	}

	public void Recv_MC_LOAD_COMMENT( PK_MC_LOAD_COMMENT pPacket )
	{
		// Entries fill rows in order from mCurTextCount, which _ClearList set to 0, so on a fresh
		// page entry i lands in row i and rows beyond byArrayCount stay hidden.
		for ( int i = 0; i < pPacket.byArrayCount; i++)
		{
			CFreeBoard pData = pPacket.cFreeBoard[i];

			Util.Log(
				i + "] " + "iCommentKey  : " + pData.iCommentKey +
				"\n " + "iUser_Key  :" + pData.iUser_Key +
				"\n " + "szID  :" + pData.szID +
				"\n " + "byPictureFlag  :" + pData.byPictureFlag +
				"\n " + "szMessage  :" + pData.szMessage +
				"\n " + "i64CommentTime  :" + pData.i64CommentTime +
				"\n " + "byShow_Picture_Flag  :" + pData.byShow_Picture_Flag +
				"\n level :" + pData.byLevel);

			BoardNode x = mBoardNodes[mCurTextCount];
			ObjLoader.SetLayer_UI_PopUp(x.mObj);

			x.mKey = pData.iUser_Key;
			// The level text is a string-table prefix with the numeric level appended.
			x.mLevel.text = csvLoader.m_string_common.GetName( 70000004 ) + pData.byLevel;
			x.mName.text = pData.szID;		//szID
			string strDate = Util.TimeValueToTimeString( pData.i64CommentTime );
			x.mTime.text = strDate;
			x.mText.text = pData.szMessage;
			// The row picture is requested by user key, the same key stored in mKey for opening
			// user info.
			x.mPic.SetImagePath( pData.iUser_Key);
			
			mCurTextCount++;
		}
	}

	public void ui_socialBoard_bt_img(int nIndex)
	{
		// nIndex picks a row on the current page; it opens the user-info tab for the author whose
		// key Recv_MC_LOAD_COMMENT stored there.
		mSocial.OpenTap( eTaps.UserInfo, mBoardNodes[nIndex].mKey );
	}

	public void ui_socialBoard_bt_up()
	{
		// Up goes one page back through ShowPrevBoards and down goes forward through
		// ShowNextBoards; both clear the rows and send a fresh load request.
		ShowPrevBoards();
	}

	public void ui_socialBoard_bt_down()
	{
		ShowNextBoards();
	}

}
