/*
 * Handles the answer to sending a gift to another user. Process closes the send tab's popup when
 * the tab exists and hides loading before it branches. On success it may push a new-gift
 * notification to the receiver's push ID, depending on the receiver's option flags. It then shows
 * the sent popup unless the receiver is the player. Any failure shows one fixed popup instead of
 * the generic failure popup.
 */
using UnityEngine;

public class PK_MC_SEND_GIFT : PACKET
{
	public byte m_AnsCode;		// eAnsCode
	
	public int m_ProductCode;
	public int i64Recv_UserKey;
	public string szID;
	public string szGcm_ID;
	public COptionFlag cOption;
	public long i64KakaoKey;    //친구의 카카오Key를 받아온다
	
	public  PK_MC_SEND_GIFT( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out m_AnsCode );
		GetData( out m_ProductCode );
		GetData( out i64Recv_UserKey );
		GetData( out szID, 13 );
		GetData( out szGcm_ID, 64);
		GetData( out cOption );
		GetData( out i64KakaoKey );
		Release_ANS();		
    }

	public override void Process()
	{
        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
			Util.Log( 
				s + " Process() AnsCode= " + (eAnsCode)m_AnsCode
				+ "\n m_ProductCode =" + m_ProductCode
				+ "\n i64Recv_UserKey =" + i64Recv_UserKey 
				+ "\n szID = " + szID
				+ "\n szGcm_ID = " + szGcm_ID
				+ "\n i64KakaoKey= " + i64KakaoKey
				);                  
			cOption.__Log(s);
        }
		
		C_ui_social c = (C_ui_social)UiMain.Get( eUI.SocialWindow );
		if( c != null)
		{
			Tap_Gift_Send t = (Tap_Gift_Send)c.GetTap( eTaps.Gift_Send );
			if( t != null ){
				t.Show_PopUp(false);
			}
		}

		UiMain.Show_Loading(false);
        if(m_AnsCode == (int)eAnsCode.MIN)
		{
			if( cOption.m_byGameConnect == 0 && cOption.m_byNew_Gift == 1 ){
				Global.ServerPush(ePushType.S_New_Gift, szGcm_ID);
			}

			// Sending a gift to oneself succeeds without the confirmation popup, but the push
			// check above has already run by this point.
			if( Global.m_MyUserIndex.m_UKey == i64Recv_UserKey )
				return;

			MsgBox.Popup(70000118); //SendGift
        }
        else
        {
			MsgBox.Popup(70000117); //Faill SendGift
         }
    }
}
