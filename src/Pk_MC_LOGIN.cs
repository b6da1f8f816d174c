/*
 * Routes the login reply. Process records the receipt, stops the login UI's wait and, on result 1,
 * passes the user key to IgawManager and branches on m_bIsCreateChar. Case 1 stores the key as
 * both own and visited user and loads the game. Case 2 opens sign-in. Case 3 stores the key and
 * sends PK_CM_OVERLAP_RALRATIA_ID, whose reply finishes the load. Case 4 only logs. Result 38
 * shows the app-store popup and disconnects; any other result shows the connect-failure popup and
 * disconnects.
 */
using UnityEngine;
using System;

public class PK_MC_LOGIN : PACKET
{
    public byte byResult;		//!< 로그인 결과	{0:로그인 실패, 1:로그인 성공}
    public Byte m_bIsCreateChar;	//!< 캐릭터 생성 할지 여부 		{1:정상,2:처음임,3:아이드 중북}
	public Int32 m_iUserKey;		//!< 유저고유인덱스(캐릭터 생성안하면 0, UID만 정확한 의미)
    public PK_MC_LOGIN(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        GetData(out m_bIsCreateChar);
		GetData(out m_iUserKey);
        Release_ANS();
    }

    public override void Process()
    {
		if( Util.IsLoging == true )
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
                    +"\n m_bIsCreateChar : " + m_bIsCreateChar
                    +"\n m_iUserKey : " + m_iUserKey);
        }
        NetworkCheckingMgr.SetReceveInfo(ptcl);

        C_ui_login loginui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		
		//인증 수신 성공,
		loginui.Stop_Waiting_Packet();

		if(byResult==1)
		{
            IgawManager.Instance.SetUserID(m_iUserKey.ToString());

			switch(m_bIsCreateChar)
			{
			case 1:
				Global.m_MyUserIndex.m_UKey = m_iUserKey;		//캐릭생성
				Global.Set_VisitedUserKey(m_iUserKey);
				if( loginui != null )
				{
					loginui.LoadingProgress_GoTo_GameMain(false);
				}
				break;
			case 2:
				if( loginui != null )
				{
					loginui.Show_SignIn(true);
				}
				break;
			case 3:
				// The visited key is not set here; PK_MC_OVERLAP_RALRATIA_ID.Process sets it from
				// this stored key on success.
				Global.m_MyUserIndex.m_UKey = m_iUserKey;
				PK_CM_OVERLAP_RALRATIA_ID send_pk = new PK_CM_OVERLAP_RALRATIA_ID();
				send_pk.Send();
				send_pk = null;
				break;
			case 4: //이미 존재 하지만 캐릭생성안함 (정책변경으로 쓰지않음)
				Util.Log("isChar Exist n load or overlap?");
				break;
			}
		}
		else if(byResult == 38)
        {
            if( loginui != null )
            {
			    loginui.Show_Popup_GoToAppStore();
            }
			NetMgr.DisConnect(3);
        }
		else
		{
			//연결 안됨;					
			loginui.Show_Popup_ConnectFail();
            NetMgr.DisConnect(1);
		}
    }
    
}
