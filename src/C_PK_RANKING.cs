/*
 * Decodes the server's answers for ranking pages, the player's own ranks, recommender checks, rose
 * giving and guestbook pages, and applies each answer to global state and the UI. Each class's
 * constructor reads its fields in a fixed wire order between Initialize_ANS and Release_ANS.
 * Process then compares byResult with ANS_SUCCESS before acting. List answers carry a fixed number
 * of record slots plus a count of how many are valid. Global rankings drop entries ranked beyond a
 * show limit, while friend rankings derive the rank from the page and slot. A non-empty rose
 * ranking page sends a reward-eligibility request, whose answer is handled by
 * PK_MC_LOAD_ROSE_REWARD_ABLE.
 */
using UnityEngine;
using System;

using eAnsCode = PACKET.eAnsCode;
using Random = UnityEngine.Random;
using ePopupType = PopupInfo.ePopupType;
using ePopupButtonType = PopupInfo.ePopupButtonType;
using eButtonClip = PopupInfo.eButtonClip;
using ePopupStyle = PopupInfo.ePopupStyle;


/// <summary>
/// Decodes one page of the global experience ranking and fills RankingMgr with the entries that
/// fall within the show limit.
/// </summary>
public class PK_MC_LOAD_EXP_RANKING : PACKET
{
	public byte byResult;
	public byte byPage;
	/// <summary>
	/// Number of leading slots in cExpRankList that hold real entries; the rest of the six slots
	/// are read but not used.
	/// </summary>
	public byte byCount;
	
	private CExpRanking[] cExpRankList ;
	
	public PK_MC_LOAD_EXP_RANKING( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult );
		GetData( out byPage );
		GetData( out byCount );
		// The answer always holds six fixed-size records, so all six are read whatever byCount
		// says.
		cExpRankList = new CExpRanking[6] ;
		for(int i = 0 ; i < 6 ; i++) {
			cExpRankList[i] = new CExpRanking() ;
			CExpRanking exp = cExpRankList[i] ;
			// These reads follow the wire order of one record, and 13 is the fixed length passed
			// for the ID string; reordering them would shift every later value.
			GetData( out exp.m_iRankNumber 			);
			GetData( out exp.m_iUserKey 			); 	
			GetData( out exp.m_szID , 13			);  
			GetData( out exp.m_byLevel 				); 
			GetData( out exp.m_iExp 				); 
			GetData( out exp.m_byPictureFlag		); 	
			GetData( out exp.m_byShow_Picture_Flag	); 	
		}
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode= "+(eAnsCode)byResult
						+"\n byPage  ="+byPage
						+"\n byCount  ="+byCount
						) ;
			for(int i = 0 ; i < byCount ; i++) {
				CExpRanking exp = cExpRankList[i] ;
				Util.Log(i+" ->  m_iRankNumber = "+exp.m_iRankNumber
						 +"\n m_iUserKey = "+exp.m_iUserKey
						 +"\n m_szID = "+exp.m_szID
						 +"\n m_byLevel = "+exp.m_byLevel
						 +"\n m_iExp = "+exp.m_iExp
						 +"\n m_byPictureFlag = "+exp.m_byPictureFlag
						 +"\n m_byShow_Picture_Flag = "+exp.m_byShow_Picture_Flag
						 ) ;
			}
		}
		// On any non-success code the failure popup is shown and RankingMgr is left unchanged.
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			MsgBox.Popup_FAIL(ptcl,byResult) ;
			return ;
		}
		
		
		// The show limit is stored as text in the common string table and parsed here, before the
		// empty-page check; Convert.ToInt32 throws FormatException if that text is not a number.
		int iShowCount = Convert.ToInt32(csvLoader.m_string_common.GetName((int)string_common.set_show_count)) ;
		if(byCount == 0) {
			return ;
		}
		
		// Counts the entries ranked beyond the limit. Example: with a limit of 100 and ranks 97 to
		// 102 on a page of six, the hide count is 2.
		int iHideCountInPage = 0 ;
		
		for(int i = 0 ; i < byCount ; i++) {
			if(cExpRankList[i].m_iRankNumber>iShowCount)
				iHideCountInPage = iHideCountInPage+1 ;
		}
		
		// When every entry on the page is hidden, the method returns before SetRankingPage, so the
		// previously stored page stays current.
		if(iHideCountInPage != 0) {
			if(byCount == iHideCountInPage)
				return ;
		}
		
		
		
		
		
		RankingMgr.SetRankingPage(byPage) ;
		for(int i = 0 ; i < byCount ; i++) {
			// Hidden entries are skipped, but the others keep their slot index i. In the example
			// above, slots 0 to 3 are set and slots 4 and 5 get no SetRanking call.
			if(cExpRankList[i].m_iRankNumber>iShowCount)
				continue ;
			
			// The user's picture flags are registered under their user key before the ranking row
			// is set.
			Global.m_FriendPictureURLMgr.Add(cExpRankList[i].m_iUserKey, cExpRankList[i].m_byPictureFlag,
											cExpRankList[i].m_byShow_Picture_Flag ) ;
			
			RankingMgr.SetRanking(i,cExpRankList[i].m_iRankNumber,cExpRankList[i].m_iUserKey,cExpRankList[i].m_szID,cExpRankList[i].m_iExp);
		}
		
	}
}

/// <summary>
/// Decodes one page of the player's friends ranked by experience and fills RankingMgr_Friend; this
/// answer has no rank numbers, so they are derived from the page and slot.
/// </summary>
public class PK_MC_LOAD_FRIEND_EXPRANK : PACKET
{
	public byte byResult;		
	public byte byPageNum;			
	public byte byCurArrayCnt;		
	
	private CFriendExpRank[] cFriendExp ;
	
	public PK_MC_LOAD_FRIEND_EXPRANK( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 		);
		GetData( out byPageNum 		);
		GetData( out byCurArrayCnt 	);
		// Six fixed records follow the header whatever byCurArrayCnt is, and 13 is the fixed ID
		// length.
		cFriendExp = new CFriendExpRank[6] ;
		for(int i = 0 ; i < 6 ; i++) {
			cFriendExp[i] = new CFriendExpRank() ;
			CFriendExpRank cFriend = cFriendExp[i] ;
			GetData( out cFriend.m_iFriend_UserKey 	);
			GetData( out cFriend.m_szFriendID ,13	);
			GetData( out cFriend.m_byFriendState 	);
			GetData( out cFriend.m_byLevel 			);
			GetData( out cFriend.m_iExp 			);
			GetData( out cFriend.m_byPictureFlag 	);
			GetData( out cFriend.byShow_Picture_Flag	);
		}
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode= "+(eAnsCode)byResult
						+"\n byPageNum  ="+byPageNum
						+"\n byCurArrayCnt  ="+byCurArrayCnt
						) ;
			for(int i = 0 ; i < byCurArrayCnt ; i++) {
				CFriendExpRank exp = cFriendExp[i] ;
				Util.Log(i+" ->  m_iFriend_UserKey = "+exp.m_iFriend_UserKey
						 +"\n m_szFriendID = "+exp.m_szFriendID
						 +"\n m_byFriendState = "+exp.m_byFriendState
						 +"\n m_byLevel = "+exp.m_byLevel
						 +"\n m_iExp = "+exp.m_iExp
						 +"\n m_byPictureFlag = "+exp.m_byPictureFlag
						 +"\n byShow_Picture_Flag = "+exp.byShow_Picture_Flag
						 ) ;
			}
		}
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			MsgBox.Popup_FAIL(ptcl,byResult) ;
			return ;
		}
		
		// An empty page leaves RankingMgr_Friend untouched, including its current page number.
		if(byCurArrayCnt == 0) {
		} else {
			RankingMgr_Friend.SetRankingPage(byPageNum) ;
			for(int i = 0 ; i < byCurArrayCnt ; i++) {
				Global.m_FriendPictureURLMgr.Add(cFriendExp[i].m_iFriend_UserKey, cFriendExp[i].m_byPictureFlag, 
												cFriendExp[i].byShow_Picture_Flag) ;
				
				// Pages hold six rows and start at 1. For page 3, slot 0 gives 0+1+2*6 = 13 and
				// slot 5 gives 18. byPageNum is promoted to int, so page 0 gives values from -5
				// upward rather than a byte wrap.
				int ranking = i+1+(byPageNum-1)*6 ;
				RankingMgr_Friend.SetRanking(i, ranking, cFriendExp[i].m_iFriend_UserKey,
											cFriendExp[i].m_szFriendID, cFriendExp[i].m_iExp) ;
			}
		}
	}
}

/// <summary>
/// Receives the player's own experience rank and passes it to the rank window.
/// </summary>
public class PK_MC_LOAD_MY_EXP_RANK : PACKET
{
	public byte byResult;		
	public int iRankNumber ;
	
	public PK_MC_LOAD_MY_EXP_RANK( ref PACKET data ) 
	{
		Initialize_ANS( ref data ) ;	
		
		GetData( out byResult 	);
		GetData( out iRankNumber 	);
		
		Release_ANS() ;
	}
	
	public override void Process()
	{		
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode= "+(eAnsCode)byResult
						+"\n iRankNumber  ="+iRankNumber
						) ;
		}
		// A failed answer is dropped without a popup, unlike the ranking page answers.
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			return ;
		}
		
		// UiMain.Get may give null, which is why the window is checked before use. The score shown
		// is the locally held experience from Global.m_MyInfo, not a value from this packet.
		C_ui_rank rank = (C_ui_rank)UiMain.Get(eUI.Rank) ;
		if(rank != null)
			rank.Set_MyRanking(iRankNumber,Global.m_MyInfo.GetExp()) ;
	}
}

/// <summary>
/// Same page handling as the friend experience ranking, but each row's score is the friend's social
/// point total.
/// </summary>
public class PK_MC_LOAD_FRIEND_SOCIALPOINT_RANK : PACKET
{
	public byte byResult;		
	public byte byPageNum;
	public byte byCurArrayCnt;		
	
	private CFriendSocialPointRank[] cFriendSp ;
	
	public PK_MC_LOAD_FRIEND_SOCIALPOINT_RANK( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 		);
		GetData( out byPageNum 		);
		GetData( out byCurArrayCnt 	);
		// Six fixed records are always read; only the first byCurArrayCnt are used below.
		cFriendSp 		= new CFriendSocialPointRank[6] ;
		
		for(int i = 0 ; i < 6 ; i++) {
			cFriendSp[i] = new CFriendSocialPointRank() ;
			CFriendSocialPointRank cFriend = cFriendSp[i] ;
			GetData( out cFriend.m_iFriend_UserKey 	);
			GetData( out cFriend.m_szFriendID ,13	);
			GetData( out cFriend.m_byFriendState 	);
			GetData( out cFriend.m_byLevel 			);
			GetData( out cFriend.m_iSocialPoint 	);
			GetData( out cFriend.m_byPictureFlag 	);
			GetData( out cFriend.byShow_Picture_Flag	);
		}
		
		Release_ANS() ;
	}

	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode= "+(eAnsCode)byResult
						+"\n byPageNum  ="+byPageNum
						+"\n byCurArrayCnt  ="+byCurArrayCnt
						) ;
			for(int i = 0 ; i < byCurArrayCnt ; i++) {
				CFriendSocialPointRank sp = cFriendSp[i] ;
				Util.Log(i+" ->  m_iFriend_UserKey = "+sp.m_iFriend_UserKey
						 +"\n m_szFriendID = "+sp.m_szFriendID
						 +"\n m_byFriendState = "+sp.m_byFriendState
						 +"\n m_byLevel = "+sp.m_byLevel
						 +"\n m_iSocialPoint = "+sp.m_iSocialPoint
						 +"\n m_byPictureFlag = "+sp.m_byPictureFlag
						 +"\n byShow_Picture_Flag = "+sp.byShow_Picture_Flag
						 ) ;
			}
		}
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			MsgBox.Popup_FAIL(ptcl,byResult) ;
			return ;
		}
		
		if(byCurArrayCnt == 0) {
		} else {
			RankingMgr_Friend.SetRankingPage(byPageNum) ;
			for(int i = 0 ; i < byCurArrayCnt ; i++) {
				Global.m_FriendPictureURLMgr.Add(cFriendSp[i].m_iFriend_UserKey, cFriendSp[i].m_byPictureFlag, 
												cFriendSp[i].byShow_Picture_Flag) ;
				
				// Uses the same formula as the friend experience ranking, rank = slot + 1 + (page
				// - 1) * 6, so page 2 slot 4 gives 11.
				int ranking = i+1+(byPageNum-1)*6 ;
				RankingMgr_Friend.SetRanking(i, ranking, cFriendSp[i].m_iFriend_UserKey,
											cFriendSp[i].m_szFriendID, cFriendSp[i].m_iSocialPoint) ;
			}
		}
	}
}

/// <summary>
/// Receives the player's own social point rank; both the rank and the point total come from this
/// packet.
/// </summary>
public class PK_MC_LOAD_MY_SOCIALPOINT_RANK : PACKET
{
	public byte byResult;		
	public int iRankNumber ;
	public int iSocialPoint;
	
	public PK_MC_LOAD_MY_SOCIALPOINT_RANK( ref PACKET data ) 
	{
		Initialize_ANS( ref data ) ;	
		
		GetData( out byResult 		);
		GetData( out iRankNumber 	);
		GetData( out iSocialPoint 	);
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode= "+(eAnsCode)byResult
						+"\n iRankNumber="+iRankNumber
						+"\n iSocialPoint="+iSocialPoint
						) ;
		}
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			return ;
		}
		
		// The rank window is updated only if UiMain returns it; otherwise the values are only
		// logged.
		C_ui_rank rank = (C_ui_rank)UiMain.Get(eUI.Rank) ;
		if(rank != null)
			rank.Set_MyRanking(iRankNumber,iSocialPoint) ;
	}
}


/// <summary>
/// Decodes one page of the global social point ranking, applying the same show limit as the
/// experience ranking.
/// </summary>
public class PK_MC_LOAD_SOCIALPOINT_RANKING : PACKET
{
	
	public byte byResult;
	public byte byPage;
	public byte byCount;
	private CSocialPointRanking[] cSpRankList; 
	
	public PK_MC_LOAD_SOCIALPOINT_RANKING( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult );
		GetData( out byPage );
		GetData( out byCount );
		cSpRankList 		= new CSocialPointRanking[6] ;
		for(int i = 0 ; i < 6 ; i++) {
			cSpRankList[i] = new CSocialPointRanking() ;
			CSocialPointRanking sp = cSpRankList[i] ;
			GetData( out sp.m_iRankNumber 				);
			GetData( out sp.m_iUserKey 					); 	
			GetData( out sp.m_szID , 13					);  
			GetData( out sp.m_byLevel 					); 
			GetData( out sp.m_iSocialPoint 				); 
			GetData( out sp.m_byPictureFlag				); 	
			GetData( out sp.m_byShow_Picture_Flag		); 	
		}
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode= "+(eAnsCode)byResult
						+"\n byPage  ="+byPage
						+"\n byCount  ="+byCount
						) ;
		}
		// Unlike the experience ranking, a failed answer returns silently without the failure
		// popup.
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			return ;
		}
		
		// The same text-to-int limit from the common string table decides which rows are hidden.
		int iShowCount = Convert.ToInt32(csvLoader.m_string_common.GetName((int)string_common.set_show_count)) ;
		
		// An empty page does nothing, and a page where every rank exceeds the limit returns before
		// RankingMgr.SetRankingPage, keeping the old page.
		if(byCount == 0) {
		} else {
			int iHideCountInPage = 0 ;
			for(int i = 0 ; i < byCount ; i++) {
				if(cSpRankList[i].m_iRankNumber>iShowCount)
					iHideCountInPage = iHideCountInPage+1 ;
			}
			
			if(iHideCountInPage != 0) {
				if(byCount == iHideCountInPage)
					return ;
			}
			
			
			RankingMgr.SetRankingPage(byPage) ;
			for(int i = 0 ; i < byCount ; i++) {
				// Skipped rows leave their slot index unused, so the shown rows keep positions
				// matching the server's order.
				if(cSpRankList[i].m_iRankNumber>iShowCount)
					continue ;
				Global.m_FriendPictureURLMgr.Add(cSpRankList[i].m_iUserKey, cSpRankList[i].m_byPictureFlag,
												cSpRankList[i].m_byShow_Picture_Flag ) ;
				
				RankingMgr.SetRanking(i,cSpRankList[i].m_iRankNumber,cSpRankList[i].m_iUserKey,
										cSpRankList[i].m_szID,cSpRankList[i].m_iSocialPoint);
			}
		}		
	}
}

/// <summary>
/// Handles the answer to a recommender nickname check made from the login screen.
/// </summary>
public class PK_MC_RECOMMENDER_CHECK : PACKET
{
	private byte byResult 			;
	private byte byRecommenderFlag 	; // 0=정상아님 , 1=정상회원 , 2=탈퇴회원
	private string strNick 			;
	
	public PK_MC_RECOMMENDER_CHECK( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;

		// Result, flag and a 13-length nickname are read in this wire order.
		GetData( out byResult 			);
		GetData( out byRecommenderFlag 	);
		GetData( out strNick 	, 13	);
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode: "+(eAnsCode)byResult
					 +"\n  byResult = "+byResult
					 +"\n  byRecommenderFlag = "+byRecommenderFlag
					 +"\n  strNick = "+strNick
					) ;
		}
		
		// 서버로부터 받아오는 결과
		if(byResult == (byte)eAnsCode.ANS_SUCCESS) {
			// Flag 1 accepts the nickname, flag 2 rejects it, and every other value, including 0,
			// falls through to the default branch.
			switch(byRecommenderFlag) {
			case 1 : // 정상회원
				// 전역 변수에 닉네임 기억
				Global.m_Recommender_Nick = strNick ;
				MsgBox.Popup(70000476) ;
				// Each branch looks up the login UI by the GameObject name ui_login;
				// GameObject.Find returns null when no active object has that name, so this
				// handling needs the login screen to be in the scene.
				C_ui_login login = GameObject.Find("ui_login").GetComponent<C_ui_login>() ;
				login.Set_Recommender_Name(strNick) ;
				// Only an accepted nickname is stored in Global.m_Recommender_Nick and shown on
				// the login screen; a withdrawn member also disables the confirm button, but no
				// name is stored.
				login.Enable_Button_RC_ok(false) ;
				break ;
			case 2 : // 탈퇴회원
				MsgBox.Popup(70000469) ;
				C_ui_login login2 = GameObject.Find("ui_login").GetComponent<C_ui_login>() ;
				login2.Enable_Button_RC_ok(false) ;
				break ;
			default :  // 존재하지 않는 회원
				MsgBox.Popup(70000467) ;
				C_ui_login login3 = GameObject.Find("ui_login").GetComponent<C_ui_login>() ;
				// An unknown nickname reopens the recommendation popup so another name can be
				// entered.
				login3.Show_Popup_recommand(true) ;
				break ;
			}
		} else {
			// A non-success result shows its own message and reopens the popup instead of calling
			// Popup_FAIL.
			MsgBox.Popup(70000468) ;
			C_ui_login login = GameObject.Find("ui_login").GetComponent<C_ui_login>() ;
			login.Show_Popup_recommand(true) ;
		}
	}
}

/// <summary>
/// Receives how many users named the player as recommender and shows the number in the event popup.
/// </summary>
public class PK_MC_RECOMMENDER_COUNT : PACKET
{
	private byte byResult ;
	private int  iRecommenderCount ;
	
	public PK_MC_RECOMMENDER_COUNT( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;

		GetData( out byResult 			);
		GetData( out iRecommenderCount 	);
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode: "+(eAnsCode)byResult
					 +"\n  iRecommenderCount = "+iRecommenderCount
					) ;
		}
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			return ;
		}
		C_ui_eventPopup p = (C_ui_eventPopup)UiMain.Get(eUI.EventPopup_UI) ;
		// The if(p) test uses Unity's object bool conversion, which is false for null and for a
		// destroyed component.
		if(p) p.Set_Count_Of_Recommender(iRecommenderCount) ;
	}
}

/// <summary>
/// Decodes the answer to sending a recommender: a result code and a bonus candy amount.
/// </summary>
public class PK_MC_SEND_RECOMMENDER : PACKET
{
	public byte byResult ;	
	public int iBonusCandy ;
	
	public PK_MC_SEND_RECOMMENDER( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 		);
		GetData( out iBonusCandy 	);
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode: "+(eAnsCode)byResult
					+"\n  iBonusCandy = "+iBonusCandy
					) ;
		}
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			return ;
		}
	}
}

/// <summary>
/// Handles the answer to deleting a guestbook entry.
/// </summary>
public class PK_MC_DELETE_GUESTBOOK : PACKET
{
	public byte byResult;				
	public int iGuestBox_Key;		
	public byte byConfirmFlag;	
	
	public PK_MC_DELETE_GUESTBOOK( ref PACKET data ) 
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 		);
		GetData( out iGuestBox_Key 	);
		GetData( out byConfirmFlag 	);
		
		Release_ANS() ;
	}
	
	public override void Process()
	{	
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode: "+(eAnsCode)byResult
					 +"\n iFriend_UKey : "+iGuestBox_Key
					+"\n iRoseItemID : "+byConfirmFlag
					) ;
		}
		// A failed delete shows the failure popup and triggers no reload.
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			MsgBox.Popup_FAIL(ptcl,byResult) ;
			return ;
		}
		
		// On success the guestbook is reloaded through GuestBookMgr. The empty-page branch in
		// PK_MC_LOAD_GUESTBOOK acts only while GuestBookMgr.m_DelReload is set.
		GuestBookMgr.DelReloadPage() ;	
	}
}

/// <summary>
/// Handles the answer to giving a rose to the visited user. It updates the player's counts and
/// currencies, shows a message and plays effects once that message closes.
/// </summary>
public class PK_MC_GIVE_ROSE : PACKET
{
	public byte byResult ;			
	public int iFriend_UKey ;		
	public int iRoseItemID ;
	public byte byFreeFlag ;
	public byte byFreeRoseCount ;
	public int iCoin ;
	public int iCandy ;
	public int iHeart ;
	public int iPowder ;
	public int iFriendRoseCount ;
	public int iMyRoseCount ;
	
	public PK_MC_GIVE_ROSE( ref PACKET data ) 
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 			);
		GetData( out iFriend_UKey 		);
		GetData( out iRoseItemID 		);
		GetData( out byFreeFlag 		);
		GetData( out byFreeRoseCount 	);
		GetData( out iCoin 				);
		GetData( out iCandy 			);
		GetData( out iHeart 			);
		GetData( out iPowder 			);
		GetData( out iFriendRoseCount 	);
		GetData( out iMyRoseCount 		);
		
		Release_ANS() ;
	}
	
	public override void Process()
	{		
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode: "+(eAnsCode)byResult
					 +"\n iFriend_UKey : "+iFriend_UKey
					+"\n iRoseItemID : "+iRoseItemID
					+"\n byFreeFlag : "+byFreeFlag
					+"\n byFreeRoseCount : "+byFreeRoseCount
					+"\n iCoin : "+iCoin
					+"\n iCandy : "+iCandy
					+"\n iHeart : "+iHeart
					+"\n iPowder : "+iPowder
					+"\n iFriendRoseCount : "+iFriendRoseCount
					+"\n iMyRoseCount : "+iMyRoseCount) ;
		}
		
		// The packet's values are passed to MyInfo before any UI refresh, so RefreshRoseCount
		// reads the new counts.
		if(byResult == (byte)eAnsCode.ANS_SUCCESS) {
			Global.m_MyInfo.mMyRoseCount = iMyRoseCount ;
			// mRoseCount takes the friend's count and mMyRoseCount the player's own;
			// PK_MC_LOAD_ROSE_REWARD_ABLE later shows mMyRoseCount in the rank window.
			Global.m_MyInfo.mRoseCount = iFriendRoseCount ;
			Global.m_MyInfo.SetCoin(iCoin) ;
			Global.m_MyInfo.SetCandy(iCandy) ;
			Global.m_MyInfo.SetHeartPoint(iHeart) ;
			Global.m_MyInfo.SetPowderPoint(iPowder) ;
			
			C_ui_userInfo1 userInfo1 = (C_ui_userInfo1)UiMain.Get(eUI.UserInfo1) ;
			if(userInfo1 != null)
				userInfo1.RefreshRoseCount() ;
			
			string s ;
			// byFreeFlag 0 is a paid rose, and its message includes the visited user's nickname
			// and the item's mGetRoseCount. A nonzero flag clears mFreeRose, refreshes the main
			// button sprite and shows a message with only the nickname.
			if(byFreeFlag == 0) {
				D_rose_item_attribute._Data item = 
					csvLoader.m_rose_item_attribute.mDic[iRoseItemID] ;		
				s = string.Format(csvLoader.m_string_common.GetName(
					(int)string_common.get_rose_str),Global.m_VisitUser.NickName,item.mGetRoseCount) ;
			} else {
				Global.m_MyInfo.mFreeRose = false ;
				C_ui_mainBt1 mainBt1 = (C_ui_mainBt1)UiMain.Get(eUI.MainBt1) ;
				if(mainBt1 != null)
					mainBt1.Refresh_RoseGiveSprite() ;
				
				D_rose_item_attribute._Data item = 
					csvLoader.m_rose_item_attribute.mDic[iRoseItemID] ;
				s = string.Format(csvLoader.m_string_common.GetName((int)
					string_common.free_rose_get_str),Global.m_VisitUser.NickName) ;
			}
			
			// Test is passed as the popup's callback, so the rose effects start from it rather
			// than straight away.
			MsgBox.Popup(s,ePopupStyle.Close,Test) ;

		} else {
			// A failure shows a fixed string from the common table instead of the server's result
			// code.
			MsgBox.Popup((int)string_common.give_rose_fail) ;
		}
	}
	
	/// <summary>
	/// Spawns two centred effects sized from the rose item's attributes: mGiveRoseCount toward the
	/// friend and mGetRoseCount toward the player. IsOk is not read, so the effects play however
	/// the popup closes.
	/// </summary>
	public void Test(bool IsOk)
	{
		D_rose_item_attribute._Data item = 
			csvLoader.m_rose_item_attribute.mDic[iRoseItemID] ;		
		GetEffectMgr.Create_On_Center(eGetEffectType.Rose_To_Friend,item.mGiveRoseCount) ;
		GetEffectMgr.Create_On_Center(eGetEffectType.Rose_To_Me,item.mGetRoseCount) ;
	}
}


/// <summary>
/// Decodes one page of friends ranked by roses received, then requests reward eligibility.
/// </summary>
public class PK_MC_LOAD_FRIEND_ROSERANK : PACKET
{
	public byte byResult 			;		
	public byte byPageNum 			;		
	public byte byCurArrayCnt 		;
	public byte byReq_FriendState 	;
	/// <summary>
	/// The six slots start empty and are filled by the constructor, one record per GetData call.
	/// </summary>
	public CFriendRoseRank[] cFriendRose = new CFriendRoseRank[6] ;
	
	public PK_MC_LOAD_FRIEND_ROSERANK( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 			);
		GetData( out byPageNum 			);
		GetData( out byCurArrayCnt 		);
		GetData( out byReq_FriendState 	);
		for(int i = 0 ; i < 6 ; ++i)
		{
			// GetData with an out record reads a whole friend rose record, so exactly six records
			// are consumed.
			GetData( out cFriendRose[i] ) ;
		}
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() byResult: "+(eAnsCode)byResult
					 +"\n byPageNum : "+byPageNum
					+"\n byCurArrayCnt : "+byCurArrayCnt
					+"\n byReq_FriendState : "+byReq_FriendState
					) ;
		}
		
		if(byResult == (byte)eAnsCode.ANS_SUCCESS) {
			if(Util.IsLoging) {
				for(int i = 0 ; i < byCurArrayCnt ; ++i)
				{
					Util.Log(i+"==> \n m_iFriend_UserKey : "+cFriendRose[i].m_iFriend_UserKey
						+"\n m_szFriendID : "+cFriendRose[i].m_szFriendID
						+"\n m_byFriendState : "+cFriendRose[i].m_byFriendState
						+"\n m_byLevel : "+cFriendRose[i].m_byLevel
						+"\n m_iRoseCount : "+cFriendRose[i].m_iRoseCount
						+"\n m_byPictureFlag : "+cFriendRose[i].m_byPictureFlag
						+"\n byShow_Picture_Flag : "+cFriendRose[i].byShow_Picture_Flag
						) ;
				}
			}
			
			// An empty page changes nothing and sends no reward request.
			if(byCurArrayCnt == 0) {
			} else {
				RankingMgr_Friend.SetRankingPage(byPageNum) ;
				for(int i = 0 ; i < byCurArrayCnt ; i++) {
					Global.m_FriendPictureURLMgr.Add(cFriendRose[i].m_iFriend_UserKey, cFriendRose[i].m_byPictureFlag, 
													cFriendRose[i].byShow_Picture_Flag) ;
	
					// The rank comes from the page and slot as in the other friend rankings: page
					// 1 slot 0 is rank 1.
					int ranking = i+1+(byPageNum-1)*6 ;
					RankingMgr.SetRanking(i, ranking, cFriendRose[i].m_iFriend_UserKey,
						cFriendRose[i].m_szFriendID, cFriendRose[i].m_iRoseCount) ;
				}
				
				// After a non-empty page is applied, a reward-eligibility request is sent, and
				// PK_MC_LOAD_ROSE_REWARD_ABLE handles its answer.
				PacketSendMgr.Send_PK_CM_LOAD_ROSE_REWARD_ABLE() ;
			}
		} else {
			MsgBox.Popup_FAIL(ptcl,byResult) ;
		}
	}
}


/// <summary>
/// Decodes one guestbook page, either the plain guestbook or the rose guestbook, and fills the
/// guestbook window.
/// </summary>
public class PK_MC_LOAD_GUESTBOOK : PACKET
{
	public byte byResult ;	
	public int iView_UserKey ;		
	public byte byPage ;		
	public byte byRoseFlag ;		
	public byte byArrayCount ;
	/// <summary>
	/// Five fixed record slots; byArrayCount says how many are valid.
	/// </summary>
	public CGuestBook[] cGuestBook = new CGuestBook[5] ;
	
	public PK_MC_LOAD_GUESTBOOK( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 		);
		GetData( out iView_UserKey 	);
		GetData( out byPage 		);
		GetData( out byRoseFlag 	);
		GetData( out byArrayCount 	);
		for(int i = 0 ; i < 5 ; ++i)
		{
			GetData( out cGuestBook[i] );
		}
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode: "+(eAnsCode)byResult
					 +"\n iView_UserKey : "+iView_UserKey
					+"\n byPage : "+byPage
					+"\n byRoseFlag : "+byRoseFlag
					+"\n byArrayCount : "+byArrayCount
					) ;
		}
		if(byResult == (byte)eAnsCode.ANS_SUCCESS) {
			if(Util.IsLoging) {
				for(int i = 0 ; i < byArrayCount ; ++i)
				{
					Util.Log("CGuestBook [ "+i+" ] : "
						+"\n iGuestBook_Key : "+cGuestBook[i].iGuestBook_Key
						+"\n iSendUserKey : "+cGuestBook[i].iSendUserKey
						+"\n szID : "+cGuestBook[i].szID
						+"\n byPictureFlag : "+cGuestBook[i].byPictureFlag
						+"\n szMessage : "+cGuestBook[i].szMessage
						+"\n byIsSecret : "+cGuestBook[i].byIsSecret
						+"\n byShow_Picture_Flag : "+cGuestBook[i].byShow_Picture_Flag
						) ;			
				}
			}
			
			// The window from UiMain is used directly below, so it must be available whenever a
			// successful answer arrives.
			C_ui_guestBook guestBook = (C_ui_guestBook)UiMain.Get(eUI.GuestBook) ;
			if(byArrayCount != 0) {
				guestBook.Clear() ;
				
				// byRoseFlag 0 is the plain guestbook, whose page and keys are kept in
				// GuestBookMgr. Any other value is the rose guestbook, whose page goes to
				// RoseFriendGuestBookMgr.
				if(byRoseFlag == 0) {
					GuestBookMgr.Clear() ;
					// 방명록 
					for(int i = 0 ; i < byArrayCount ; ++i)
					{
						// The page number is set again on every pass, always with the same byPage
						// value.
						GuestBookMgr.SetGuestBook(byPage) ;
						Global.m_FriendPictureURLMgr.Add(cGuestBook[i].iSendUserKey, cGuestBook[i].byPictureFlag, 
													cGuestBook[i].byShow_Picture_Flag) ;
	
						// Delete is offered only when the viewed guestbook belongs to the player;
						// rose guestbook rows always pass false.
						bool del = false ;
						if(iView_UserKey == Global.m_MyUserIndex.m_UKey) {
							del = true ;
						}
						guestBook.Setting(i,cGuestBook[i].iSendUserKey,cGuestBook[i].szID,
							cGuestBook[i].szMessage,del,cGuestBook[i].i64SendTime,cGuestBook[i].byLevel) ;
						// Slot i is paired with its guestbook key in GuestBookMgr.
						GuestBookMgr.SetGuestBook_Key(i,cGuestBook[i].iGuestBook_Key) ;
					}
				} else {
					// 장미 방명록
					for(int i = 0 ; i < byArrayCount ; ++i)
					{
						RoseFriendGuestBookMgr.m_RoseFriendGuestBookgPage = byPage ;
						Global.m_FriendPictureURLMgr.Add(cGuestBook[i].iSendUserKey, cGuestBook[i].byPictureFlag, 
													cGuestBook[i].byShow_Picture_Flag) ;
						guestBook.Setting(i,cGuestBook[i].iSendUserKey,cGuestBook[i].szID,
							cGuestBook[i].szMessage,false,cGuestBook[i].i64SendTime,cGuestBook[i].byLevel) ;
					}
				}
			} else {
				// An empty answer changes state only for the plain guestbook during a delete
				// reload. Example: removing the only entry on page 3 reloads page 3 empty, so
				// PrevPage moves back; on page 1 the window is cleared instead. The reload flag is
				// cleared after every successful answer.
				if(byRoseFlag == 0) {
					if(GuestBookMgr.m_DelReload) {
						GuestBookMgr.SetGuestBook(byPage) ;
						GuestBookMgr.Clear() ;
						if(byPage != 1) {
							GuestBookMgr.PrevPage() ;
						} else {
							guestBook.Clear() ;
						}
					}
				}
			}
			
			// 방명록 불러오기가 끝나면
			GuestBookMgr.m_DelReload = false ;
		} else {
			MsgBox.Popup_FAIL(ptcl,byResult) ;
		}
		
		// The loading indicator is hidden after both success and failure.
		UiMain.Show_Loading(false) ;
	}	
}


/// <summary>
/// Decodes one page of the global rose ranking with the same show limit as the other global
/// rankings, then requests reward eligibility.
/// </summary>
public class PK_MC_LOAD_ROSE_RANKING : PACKET
{
	public byte byResult ;	
	public byte byPage;	
	public byte byCount ;
	public CRoseRanking[] cRoseRankList = new CRoseRanking[6] ;
	
	public PK_MC_LOAD_ROSE_RANKING( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 	);
		GetData( out byPage 	);
		GetData( out byCount 	);
		
		// Six records are read one GetData call each, whatever byCount is.
		for(byte i = 0 ; i < 6 ; ++i)
		{
			GetData( out cRoseRankList[i] ) ;
		}
		
		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() AnsCode: "+(eAnsCode)byResult
					 +"\n byPage : "+byPage
					+"\n byCount : "+byCount
					) ;
		}
		// This detail log runs before the result check, so it also prints rows from failed
		// answers.
		if(Util.IsLoging) {
			for(int i = 0 ; i < byCount ; i++) {
				Util.Log(i+"] m_iRankNumber : " + cRoseRankList[i].m_iRankNumber
						+ "\n m_iUserKey : " + cRoseRankList[i].m_iUserKey
						+ "\n m_szID : " + cRoseRankList[i].m_szID
						+ "\n m_byPictureFlag : " + cRoseRankList[i].m_byPictureFlag
						+ "\n m_byShow_Picture_Flag : " + cRoseRankList[i].m_byShow_Picture_Flag
						+ "\n m_iRoseCount : " + cRoseRankList[i].m_iRoseCount
						);
			}
		}
		
		if(byResult == (byte)eAnsCode.ANS_SUCCESS) {
			// Ranks above the limit from the common string table are hidden. For example, a limit
			// of 100 with ranks 99 to 104 shows two rows.
			int iShowCount = Convert.ToInt32(csvLoader.m_string_common.GetName((int)string_common.set_show_count)) ;
			if(byCount == 0) {
			} else {
				int iHideCountInPage = 0 ;
				for(int i = 0 ; i < byCount ; i++) {
					if(cRoseRankList[i].m_iRankNumber>iShowCount)
						iHideCountInPage = iHideCountInPage+1 ;
				}
				
				// When every row on the page is hidden, the early return skips both the page
				// update and the reward-eligibility request.
				if(iHideCountInPage != 0) {
					if(byCount == iHideCountInPage)
						return ;
				}
			
				RankingMgr.SetRankingPage(byPage) ;
				for(int i = 0 ; i < byCount ; i++) {
					if(cRoseRankList[i].m_iRankNumber>iShowCount)
						continue ;
					
					Global.m_FriendPictureURLMgr.Add(cRoseRankList[i].m_iUserKey, cRoseRankList[i].m_byPictureFlag,
													cRoseRankList[i].m_byShow_Picture_Flag) ;
	
					RankingMgr.SetRanking(i,cRoseRankList[i].m_iRankNumber,
						cRoseRankList[i].m_iUserKey,cRoseRankList[i].m_szID,
						cRoseRankList[i].m_iRoseCount);
				}
				
				// The reward request is sent only when at least one row was shown.
				PacketSendMgr.Send_PK_CM_LOAD_ROSE_REWARD_ABLE() ;
			}	

		} else {
			MsgBox.Popup_FAIL(ptcl,byResult) ;
		}
	}
}	

/// <summary>
/// Handles the rose reward-eligibility answer: it queues a reward popup when one is due and shows
/// the player's current rose rank.
/// </summary>
public class PK_MC_LOAD_ROSE_REWARD_ABLE : PACKET
{
	public byte byResult ;					
	public int iThisMonth_RankNumber ;			
	public int iLastMonth_RankNumber ;		
	public int iRoseCount;
	/// <summary>
	/// Zero means no reward to deliver, and any other value triggers the reward popup and post.
	/// </summary>
	public byte byRewardCheck ;	
	
	public PK_MC_LOAD_ROSE_REWARD_ABLE( ref PACKET data )
	{
		Initialize_ANS( ref data ) ;
		
		GetData( out byResult 				);
		GetData( out iThisMonth_RankNumber 	);
		GetData( out iLastMonth_RankNumber 	);
		GetData( out iRoseCount 			);
		GetData( out byRewardCheck 			);

		Release_ANS() ;
	}
	
	public override void Process()
	{
		if(Util.IsLoging) {
			string s = GetType().ToString() ;
			Util.Log(s+" Process() byResult: "+(eAnsCode)byResult
					 +"\n iThisMonth_RankNumber : "+iThisMonth_RankNumber
					+"\n iLastMonth_RankNumber : "+iLastMonth_RankNumber
					+"\n iRoseCount : "+iRoseCount
					+"\n byRewardCheck : "+byRewardCheck
					) ;
		}
		
		// 실패 시 팝업창 보여줘야 함
		if(byResult != (byte)eAnsCode.ANS_SUCCESS) {
			MsgBox.Popup_FAIL(ptcl,byResult) ;
			return ;
		}

		// A nonzero check queues a reward popup with last month's rank and rose count, and opens
		// the rose ranking reward post for that rank.
		if(byRewardCheck == 0) {
			
		} else {
			// 보상 장미 팝업창 등록 
			MsgMgr.AddRewardRose(eMsgType.RewardRosPopup,iLastMonth_RankNumber,iRoseCount) ;
			
			// 보상우편
			UiMain.Open_Post_Image(eTypeOfPost.RoseRanking_Top100, iLastMonth_RankNumber, false) ;
		}
		
		// 받아온 정보를 ui_rank에 전달
		C_ui_rank rank = (C_ui_rank)UiMain.Get(eUI.Rank) ;
		// This month's rank is shown with the locally kept mMyRoseCount, the value PK_MC_GIVE_ROSE
		// last set, rather than iRoseCount from this packet.
		if(rank != null)
			rank.Set_MyRanking(iThisMonth_RankNumber,Global.m_MyInfo.mMyRoseCount) ;
	}
}
