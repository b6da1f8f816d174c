/*
 * Completes the login path taken when PK_MC_LOGIN reports case 3. On result 1, the own user key
 * stored there becomes the visited key and the game loads; otherwise, the connect-failure popup
 * shows and the connection drops.
 */
using UnityEngine;
using System;

public class PK_MC_OVERLAP_RALRATIA_ID : PACKET
{
    public Byte m_byResult;			//!< 중복 인증 성공 여부	{0:실패, 1:성공}

    public PK_MC_OVERLAP_RALRATIA_ID(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_byResult);
        Release_ANS();
    }

    public override void Process()
    {
		if(Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_byResult);
        }

        C_ui_login loginui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		if (m_byResult == 1)
		{
			Global.Set_VisitedUserKey(Global.m_MyUserIndex.m_UKey);
			if( loginui != null )
			{
				loginui.LoadingProgress_GoTo_GameMain(false);
			}
		}
		else
		{
			//연결 안됨;					
			loginui.Show_Popup_ConnectFail();
            NetMgr.DisConnect(0);
		}
    }
}
