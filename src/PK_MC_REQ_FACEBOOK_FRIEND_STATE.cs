/*
 * Handles one batch of friend states returned during the paged upload of Global.m_FB_Friends. Each
 * success adds byCount to Global.m_Sent_Count_FB_Friends and sends the next batch while unsent
 * friends remain. When all are sent, or on any failure, Process_End either advances the login
 * scene, if a ui_login object was found, or hides loading and requests the friend level list.
 */
using UnityEngine;

public class PK_MC_REQ_FACEBOOK_FRIEND_STATE : PACKET
{
	public byte		m_AnsCode;							// 결과 코드
	public byte		byCount;
	public byte[]	byGameState = new byte[10];
	public long[]	iKakaoKey = new long[10];
	public int[]	iUserKey = new int[10];
	public string[]	strNick = new string[10];

	C_ui_login m_LoginScene = null;

	public PK_MC_REQ_FACEBOOK_FRIEND_STATE( ref PACKET data )
	{
		Initialize_ANS( ref data );

		// Every slot is reset before reading; ten entries are then read for each array, but only
		// the first byCount are logged.
		for(int i=0; i< 10; i++)
		{
			strNick[i] = string.Empty;
			byGameState[i] = 0;
			iKakaoKey[i] = 0;
			iUserKey[i] = 0;
		}

		GetData(out m_AnsCode );
		GetData( out byCount );

		for(int i=0; i< 10; i++)
		{
			GetData( out byGameState[i] );
		}
		for (int i=0; i< 10; ++i)
		{
			GetData( out iKakaoKey[i] );
		}
		for(int i=0; i< 10; i++)
		{
			GetData( out iUserKey[i] );
		}
		for(int i=0; i< 10; i++)
		{
			GetData( out strNick[i] , 13 );
		}

		Release_ANS();
	}

	public override void Process()
	{
		GameObject LoginUI_GameObject = GameObject.Find("ui_login");
		if(LoginUI_GameObject)
		{
			m_LoginScene = LoginUI_GameObject.GetComponent<C_ui_login>();
		}

		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)m_AnsCode );

			string strLog = "-----------Receive Count = "+byCount;

			for(int i=0; i<byCount; i++)
			{
				strLog = strLog + "\n State=" +byGameState[i] + " / i64UserKey : " + iUserKey[i] + " / strNick= "+strNick[i];
			}
			Util.Log( strLog );
		}

		///////////////////////////////////////////
		if( m_AnsCode == (byte)eAnsCode.Success )
		{
			Global.m_Sent_Count_FB_Friends = Global.m_Sent_Count_FB_Friends + byCount;

			// With 25 friends and replies counting 10, 10 and 5, the sent count goes 10, 20, 25,
			// and only the last reply stops the chain and calls Process_End.
			if( Global.m_FB_Friends.Count > Global.m_Sent_Count_FB_Friends )
			{
				Global.Send_Facebook_Friend_To_Server();
			}
			else
			{
				Process_End();
			}
		}
		else
		{
			Process_End();
		}
	}

	private void Process_End()
	{
		if(m_LoginScene == null)
		{
			UiMain.Show_Loading(false);
			new PK_CM_LOAD_FRIEND_LEVEL_LIST(){  byReq_ClientType = 1, byReq_FriendState = 2 , iView_UserKey = Global.m_MyUserIndex.m_UKey}.Send(1);	
		}
		else
		{
			m_LoginScene.SetState_LoadingBeforeGameMain_1();
		}
	}
}
