/*
 * Finishes account creation. On result 1, the new key becomes both the own and the visited user
 * key, the login UI loads the game, and a recommender nickname is sent if one was set. Other
 * results reopen sign-in. After either branch, csvLoader is initialized, and two specific eAnsCode
 * values each show their own popup.
 */
using UnityEngine;
using System;

public class PK_MC_MAKE_ACCOUNT : PACKET
{
    public byte m_byResult;				    //!< 성공 여부 	{0:실패, 1:성공}	
    public Int32 m_iUserKey;					//!< 성공일 경우의 Userkey

	public PK_MC_MAKE_ACCOUNT(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_byResult);
        GetData(out m_iUserKey);
        Release_ANS();
    }

    public override void Process()
    {
		if(Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_byResult
                    + "\n i64UserKey : " + m_iUserKey);
        }

        C_ui_login loginui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		if(m_byResult==1)
		{
			Global.m_MyUserIndex.m_UKey = m_iUserKey;
			Global.Set_VisitedUserKey(m_iUserKey);
			if( loginui != null )
			{
				loginui.LoadingProgress_GoTo_GameMain(true);
			}
            if (Global.m_Recommender_Nick != string.Empty)
            {
                PK_CM_SEND_RECOMMENDER item= new PK_CM_SEND_RECOMMENDER();
                item.strNick = Global.m_Recommender_Nick;
                item.Send();
                item = null;
            }
		}
		else
		{
			if( loginui != null )
			{
				loginui.Show_SignIn(true);
			}
		}

        // Runs for every result, before the eAnsCode popup checks.
        csvLoader.Initialize();

        // These checks also run after the failure branch, so a rejected account can get both the
        // sign-in screen and a popup.
        if (m_byResult == (byte)eAnsCode.eTEST_USER_ONLY_NOT_LIVE)
        {
            MsgBox.Popup(70000186);
        }
        else if (m_byResult == (byte)eAnsCode.eLIVE_USER_ONLY_NOT_TEST)
        {
            MsgBox.Popup(70000185);
        }
    }
}
