/*
 * Reads a user's profile-introduction reply. On success it registers the user's picture flags with
 * Global.m_FriendPictureURLMgr, then passes the profile to the social window's UserInfo tab when
 * that tab is the selected one. On failure it shows the failure popup with ptcl and the result
 * code. The constructor fills every field between Initialize_ANS and Release_ANS, and Process only
 * reads them.
 */
using UnityEngine;

public class PK_MC_LOAD_INTRODUCE_INFO : PACKET {
	public byte byResult;
	public int m_iView_UserKey; // 친구의 고유 키 값.
	public byte m_byLevel;		// 사용자의 레벨 정보.
	public byte m_bySex;
	public byte m_byAge;
	public string m_szID;
	public byte byPictureFlag;		// 0:기본이미지, 1:사진존재
	public string m_szIntroduce;
	public byte m_byRelation;			// 나와의 관계 : 0:매칭불가능, 1:매칭 가능, 2:매칭 대기 중, 3:매칭 완료
	public int	m_iYesterdayVisit;		// 어제 방문한 수
	public int	m_iTodayVisit;			// 오늘 방문한 수
	public int	m_iTotalVisit;			// 총 방문 수.
	public byte byShow_Picture_Flag;		// 보여야할 사진... // 0:기본이미지, 1:사진존재
	
	public PK_MC_LOAD_INTRODUCE_INFO( ref PACKET data )
	{
		// GetData takes no offset, so the order of the calls from here to Release_ANS decides
		// which part of the reply fills which field, and it has to follow the reply layout.
		Initialize_ANS( ref data );
		
		GetData(out byResult);
		GetData(out m_iView_UserKey);
		GetData(out m_byLevel);
		GetData(out m_bySex);
		GetData(out m_byAge);
		GetData( out m_szID	,13);
		GetData( out byPictureFlag);
		GetData( out m_szIntroduce	,121);
		GetData(out m_byRelation);
		GetData(out m_iYesterdayVisit);
		GetData(out m_iTodayVisit);
		GetData(out m_iTotalVisit);
		GetData(out byShow_Picture_Flag);
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)byResult
			    +"\n m_i64View_UserKey="    + m_iView_UserKey
			    +"\n m_szID:"    + m_szID
			    +"\n m_bySex:"    + m_bySex
			    +"\n m_szIntroduce:"    + m_szIntroduce
			    +"\n m_byRelation:"    + m_byRelation			// 나와의 관계 : 0:매칭불가능, 1:매칭 가능, 2:매칭 대기 중, 3:매칭 완료
			    +"\n m_iYesterdayVisit:"    + m_iYesterdayVisit		// 어제 방문한 수
			    +"\n m_iTodayVisit:"    + m_iTodayVisit			// 오늘 방문한 수
			    +"\n m_iTotalVisit:"    + m_iTotalVisit
			    +"\n byShow_Picture_Flag:"    + byShow_Picture_Flag
			          );
		}
		
		if ( byResult == (byte)eAnsCode.Success )
		{
			// The picture flags are registered even when the social window is closed or a tab
			// other than UserInfo is selected.
			Global.m_FriendPictureURLMgr.Add(m_iView_UserKey		, byPictureFlag, byShow_Picture_Flag );
			
			C_ui_social social = (C_ui_social)UiMain.Get( eUI.SocialWindow);
			if (social != null )
			{
				// Only the UserInfo tab consumes this reply; with any other selected tab the
				// profile is dropped after the picture flags are stored.
				eTaps Index = social.SelectIndex;
				switch (Index)
				{
				case eTaps.UserInfo:
					(social.GetTap(eTaps.UserInfo) as Tap_UserInfo).Receve_LOAD_INTORDUCE_INFO( (long)m_iView_UserKey
					                                                                           , m_szID, m_szIntroduce ,Global.Get_PhotoUrl(m_iView_UserKey) , m_byRelation
					                                                                           , m_byLevel, m_byAge, m_bySex, m_iYesterdayVisit, m_iTodayVisit, m_iTotalVisit );
					(social.GetTap(eTaps.UserInfo) as Tap_UserInfo).Receve_LOAD_INTORDUCE_INFO(  (long)m_iView_UserKey , m_szIntroduce  );
					break;
				}
			}
		}
		else
		{
			MsgBox.Popup_FAIL( ptcl,byResult );
		}
	}
}
