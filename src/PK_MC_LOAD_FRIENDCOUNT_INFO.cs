/*
 * Decodes another user's social totals: the viewed user's key, total social point, fan count and
 * support count. On success Process passes them to the social window's user-info tab through
 * RefleshFriendCount. An INVALID_USER_KEY answer closes the social window and shows a fixed popup,
 * and any other result shows the generic failure popup.
 */
using UnityEngine;

public class PK_MC_LOAD_FRIENDCOUNT_INFO : PACKET
{
	public byte m_byResult;		// eAnsCode
	public int m_iView_UserKey;
	public int m_iTotalSocialPoint;
	public short m_sFanCount;
	public short m_sSupportCount;

	public  PK_MC_LOAD_FRIENDCOUNT_INFO( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out m_byResult );
		GetData( out m_iView_UserKey );
		GetData( out m_iTotalSocialPoint );
		GetData( out m_sFanCount );
		GetData( out m_sSupportCount );

		Release_ANS();		
    }

   	public override void Process()
	{
        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
			Util.Log( 
				s + " Process() m_byResult: " + (eAnsCode)m_byResult
				+ " \n m_iView_UserKey : " + m_iView_UserKey
				+ " \n m_iTotalSocialPoint : " + m_iTotalSocialPoint
				+ " \n m_sFanCount : " + m_sFanCount
				+ " \n m_sSupportCount : " + m_sSupportCount
				);                    
        }


		// The window is fetched before branching because both the success path and the invalid-key
		// path use it.
		C_ui_social c = (C_ui_social)UiMain.Get( eUI.SocialWindow );

		if(m_byResult == (int)eAnsCode.MIN)
		{
			((Tap_UserInfo)c.GetTap(eTaps.UserInfo)).RefleshFriendCount(m_iView_UserKey, m_iTotalSocialPoint, m_sFanCount, m_sSupportCount);
        }
		else if(eAnsCode.INVALID_USER_KEY == (eAnsCode)m_byResult)
        {
            c.Hide();
			MsgBox.Popup( 73000111 );
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_byResult);
        }
    }
}
