/*
 * Reads a batch of recommended friends. On success it registers each received friend's picture
 * flags, and when the AddFriend tab is selected it refills that tab's random list between
 * UpdateRandomStart and UpdateRandomEnd. The reply carries six friend slots followed by six
 * picture flags, and only the first sArrayCount are used. An OVER_COUNT result calls RandomOver,
 * and any other failure shows string 70000010 formatted with m_Ptcl and the code.
 */
using UnityEngine;

public class PK_MC_RECOMMEND_FRIEND : PACKET {
	public 	byte	m_byResult;
	public	short	sArrayCount;			// 받아온 친구 수
	public byte		byRandomCount;			// 랜덤수신 숫자
	
	public CRandomFriend_Info[]		cRandomFriend;
	public	byte[]	byShow_Picture_Flag;		// 보여야할 사진: 0:기본 이미지 / 1:사진
	
	public	int m_Ptcl;
	
	public PK_MC_RECOMMEND_FRIEND( ref PACKET data )
	{
		Initialize_ANS( ref data );
	
		GetData(out m_byResult);
		GetData(out sArrayCount);
		GetData(out byRandomCount);
		
		// Six entries are read regardless of sArrayCount; since Process uses sArrayCount as its
		// loop bound into these arrays, it has to stay within 0 to 6.
		cRandomFriend = new CRandomFriend_Info[6];
		for(int i=0; i< 6; i++)
		{
			cRandomFriend[i] = new CRandomFriend_Info();
			GetData(out cRandomFriend[i].m_iView_UserKey);
			GetData(out cRandomFriend[i].m_byLevel);
			GetData(out cRandomFriend[i].m_szID,13);
			GetData(out cRandomFriend[i].m_byPictureFlag);
			if(Util.IsLoging)
			{
				Util.Log( "+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
				Util.Log( "cRandomFriend[i].m_iView_UserKey + : "    + cRandomFriend[i].m_iView_UserKey
				              +" / cRandomFriend[i].m_szID : " + cRandomFriend[i].m_szID
				              );
				Util.Log( "+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
			}
		}
		
		byShow_Picture_Flag = new byte[6];
		for( int i=0; i< 6; i++)
		{
			byShow_Picture_Flag[i] = 0;
			GetData(out byShow_Picture_Flag[i] );
		}
		
		// m_Ptcl keeps the protocol number of the incoming data for the error popup built in
		// Process.
		m_Ptcl = data.ptcl;
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			Util.Log( "+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)m_byResult
			          +" / sArrayCount : "    + sArrayCount
			          +" / byRandomCount : "    + byRandomCount		// 전체 수신 카운트
			          );
			Util.Log( "+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
		}
		
		C_ui_social social = (C_ui_social)UiMain.Get(eUI.SocialWindow);
		
		if( m_byResult == (byte)eAnsCode.Success )
		{
			for( int i=0; i<sArrayCount; i++ )
			{
				Global.m_FriendPictureURLMgr.Add(cRandomFriend[i].m_iView_UserKey		, cRandomFriend[i].m_byPictureFlag , byShow_Picture_Flag[i] );
				
			}
			
			if(social.SelectIndex == eTaps.AddFriend)
			{
				for (int i=0; i<sArrayCount; ++i)
				{
					// UpdateRandomStart runs once, before the first entry and only when
					// sArrayCount is at least 1, while UpdateRandomEnd runs even when no entries
					// arrive.
					if(i==0)
					{
						((Tap_AddFriend)social.GetTap(eTaps.AddFriend)).GetRandomTab().UpdateRandomStart();
					}
					((Tap_AddFriend)social.GetTap(eTaps.AddFriend)).GetRandomTab().UpdateRandom(byRandomCount, cRandomFriend[i].m_iView_UserKey, cRandomFriend[i].m_szID);
				}
				((Tap_AddFriend)social.GetTap(eTaps.AddFriend)).GetRandomTab().UpdateRandomEnd();
			}
			
			
			
		}
		else if( m_byResult == (byte)eAnsCode.OVER_COUNT )
		{
			if(social.SelectIndex == eTaps.AddFriend)
			{
				((Tap_AddFriend)social.GetTap(eTaps.AddFriend)).GetRandomTab().RandomOver();
			}
		}
		else
		{
			string strErr = csvLoader.m_string_common.GetName(70000010) ;
			string strTemp = string.Format(strErr , m_Ptcl,m_byResult);
			MsgBox.Popup(strTemp);
			
		}
	}
}
