/*
 * Shows the message-board tab. It requests pages of messages from the server and turns each
 * message packet into a row whose UserListItem keeps the sender ID, the user key and the message
 * key. Row buttons pass their index, which the handlers use to open the sender's profile, reply
 * through WriteBox, or delete the message. mLoadingBoards blocks new page requests from the moment
 * a page is requested until a packet with finish flag 1 arrives, and a message key of 0 stops
 * paging until ResetBoard.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tap_Message : Tap_ {
	GameObject				mMainObj			= null;

	private UIGrid			mBoards				= null;			// 게시판에 붙일 message 블럭.

	/// <summary>
	/// Stored as an int but cast to byte on send, so page 256 goes out as 0.
	/// </summary>
	private int				mBoardPage			= 0;
	private bool			mLoadingBoards		= false;
	private bool			mNoMoreBoards		= false;
	private int				mSelectedIndex		= 0;

	#region Open, Close, TopLeftButtonEvent
	override public void Initialize()
	{
		base.Initialize();
		
		mMainObj				= ObjLoader.Create( "UI_data/0_prefab/4_social/", "ui_socialLetter", mParent.transform);
		
		Initialize_text( mMainObj, "ui_socialLetter_txt_title", 70000595 );

		ObjLoader.SetInvoke( mMainObj.transform, mSocial.transform );

		mBoards					= GameObject.Find("ui_socialLetter_grid_list").GetComponent<UIGrid>();
		// Dragging the panel past its end requests the next page.
		mBoards.transform.parent.GetComponent<UIDraggablePanel>().onDragMore = OnDragMoreBoards;
	}//Initialize

	override public void Open()
	{
		if(PrevTapMgr.Get() == null)
		{
		}
		else
		{
			mSocial.ShowPrevIcon();
		}

		// The radio buttons are shown only in the player's own house.
		mSocial.ShowSocialUnderRadioButton( Global.Get_IsMyHouse() );

		ObjLoader.SetLayer_UI(mMainObj);
		
		ResetBoard();
	}//Open
	
	override public void Close()
	{
		ObjLoader.SetLayer_Not_Render(mMainObj);
		base.Close();
	}//Close

	override public void TopLeftButtonEvent()
	{
		var pPrev		= PrevTapMgr.Get();
		if(pPrev != null)
		{
			PrevTapMgr.Remove();
			mSocial.OpenTap(pPrev.m_Tap, pPrev.m_UKey);
		}
		else
		{
			mSocial.Hide();
		}
	}//TopLeftButtonEvent

	#endregion

	void ResetBoard()
	{
		// Clears the paging state and all rows, then requests page 1. Open and a sent reply both
		// call this.
		mNoMoreBoards		= false;
		mBoardPage			= 0;
		mBoards.ClearItems();

		ShowNextBoards();
	}//ResetBoard

	void ShowNextBoards()
	{
		if(mLoadingBoards || mNoMoreBoards)
			return;
		
		++mBoardPage;
		
		var pPacket					= new PK_CM_LOAD_MESSAGE();
		pPacket.byPage				= (byte)mBoardPage;
		pPacket.Send();

		// Set only after the request is sent. _MC_LOAD_MESSAGE clears it when the last packet of
		// the page arrives.
		mLoadingBoards			= true;
	}//ShowNextBoards

	void OnDragMoreBoards()
	{
		ShowNextBoards();
	}//OnDragMoreBoards

	public void _MC_LOAD_MESSAGE( PK_MC_LOAD_MESSAGE pPacket )
	{
		if(pPacket.byFinish_Flag == 1)					// 현재 페이지가 마지막 페이지.
			mLoadingBoards			= false;

		if(pPacket.i64MESSAGEKey == 0)					// 불러올 메시지가 더이상 없음
		{
			mNoMoreBoards			= true;
			return;
		}

		Global.m_FriendPictureURLMgr.Add(pPacket.i64User_Key, pPacket.byPictureFlag, pPacket.byShow_Picture_Flag );

		GameObject item			= ObjLoader.Create( "UI_data/0_prefab/4_social/", "ui_socialLetter_scroll_con_list"		);
		Initialize_text(item, "ui_socialLetter_scroll_txt_reply", 70000696 );		// 답장하기 Text
		
		ObjLoader.SetInvoke( item.transform, mSocial.transform );					// 답장하기버튼이 동작을 할려고 추가.

		var user				= item.AddComponent<UserListItem>();				// 버튼이 눌렸을 때 GameObject1.GetComponent<UserListItem>().mId 값을 제공할 것임.
		user.mId				= pPacket.szID;
		user.mKey				= pPacket.i64User_Key;
		user.mMessageKey		= pPacket.i64MESSAGEKey;
		
		var iIndex				= mBoards.transform.childCount;						// 개수가 0부터 시작

		var listeners			= item.GetComponentsInChildren< UIButtonMessage >();	// 답장하기 버튼은 Prefab의 ui_socialLetter_scroll_bt_reply UIButtonMessage
		foreach(var listener in listeners)
			listener.functionParam	= iIndex.ToString();

		string _Timestring		 = Util.TimeValueToTimeString(pPacket.i64MESSAGETime);

		// Type 0 uses one format string and the sender's picture. Type 1 uses another, removes the
		// reply button and shows the player's own picture. Other types set neither the name nor
		// the photo.
		if(pPacket.byMessageType == 0)
		{
			var nickname			= Util.FindChild(item, "ui_socialLetter_scroll_txt_lv"		).GetComponent<UILabel>();
			nickname.text			= string.Format( csvLoader.m_string_common.GetName(70000111), pPacket.szID)+" ("+ _Timestring +")";

			var photo				= Util.FindChild(item, "ui_socialLetter_scroll_img_photo" ).GetComponent<WebImageLoader>();
			photo.SetImagePath(pPacket.i64User_Key);
		}
		else if(pPacket.byMessageType == 1)
		{
			var nickname			= Util.FindChild(item, "ui_socialLetter_scroll_txt_lv"		).GetComponent<UILabel>();
			nickname.text			= string.Format( csvLoader.m_string_common.GetName(70000112), pPacket.szID)+" ("+ _Timestring +")";

			NGUITools.Destroy( Util.FindChild( item, "ui_socialLetter_scroll_bt_reply" ) );

			var photo				= Util.FindChild( item, "ui_socialLetter_scroll_img_photo" ).GetComponent<WebImageLoader>();
			photo.SetImagePath( Global.m_MyUserIndex.m_UKey );

		}

		var talk				= Util.FindChild(item, "ui_socialLetter_scroll_txt_talk"	).GetComponent<UILabel>();
		talk.text				= pPacket.szMessage;

		mBoards.AddItem( item.transform );
	}//_MC_LOAD_MESSAGE


	public void ui_socialLetter_scroll_bt_img( int nIndex )
	{
		// Reads the UserListItem that _MC_LOAD_MESSAGE attached to the row at this index.
		UserListItem pUserElement		= mBoards.transform.GetChild( nIndex ).GetComponent<UserListItem>();
		mSocial.OpenTap( eTaps.UserInfo, pUserElement.mKey );
	}//ui_socialLetter_scroll_bt_img

	public void ui_socialLetter_scroll_bt_reply( int nIndex )
	{
		// Kept so that OnCloseWriteBox can find the same row after the box closes.
		mSelectedIndex			= nIndex;
		
		UserListItem pUserElement = mBoards.transform.GetChild( nIndex ).GetComponent<UserListItem>();
		WriteBox.Show(pUserElement.mId, OnCloseWriteBox, 52 );	// 이놈은 리턴이 bool
	}//ui_socialLetter_scroll_bt_reply

	
	public void OnCloseWriteBox( bool bRet, string strMsg )
	{
		if(bRet)
		{
			// Reads the row again by the stored index, so the rows must not shift while the write
			// box is open.
			UserListItem pUserElement	= mBoards.transform.GetChild(mSelectedIndex).GetComponent<UserListItem>();
			
			PK_CM_SEND_MESSAGE pPacket	= new PK_CM_SEND_MESSAGE();
			pPacket.iFriend_UserKey		= pUserElement.mKey;
			pPacket.szMessage			= strMsg;
			pPacket.Send();
			// Reloads the whole board from page 1 after sending.
			ResetBoard();
		}
	}//OnCloseWriteBox

	public void ui_socialLetter_scroll_bt_del( int nIndex )
	{
		// Sends a confirm request with flag 1 for this message key, then removes the row locally.
		// pUserElement still refers to the removed row's component when it is passed to
		// Renumber_Rows.
		UserListItem pUserElement	= mBoards.transform.GetChild(nIndex).GetComponent<UserListItem>();
		
		PK_CM_CONFIRM_MESSAGE pPacket	= new PK_CM_CONFIRM_MESSAGE();
		pPacket.Message_Key				= pUserElement.mMessageKey;
		pPacket.byConfirmFlag			= 1;
		pPacket.Send();

		mBoards.RemoveItem( nIndex, true );
		Renumber_Rows( mBoards, pUserElement.transform );
	}//ui_socialLetter_scroll_bt_del
}//class Tap_Message
