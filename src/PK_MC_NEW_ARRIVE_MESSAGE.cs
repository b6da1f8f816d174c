/*
 * Turns the server's new-arrival flags into alarm state. On success the gift and message flags go
 * to the social window and to the main button UI, and the guest-book and rose-book flags are
 * stored on Global.m_MyInfo. The main button UI always keeps the flags in m_Is_Alarm_Gift and
 * m_Is_Alarm_Msg, but redraws them only when IsShowing is true. A failed result does nothing
 * beyond logging.
 */
using UnityEngine;

public class PK_MC_NEW_ARRIVE_MESSAGE : PACKET {
	public byte m_AnsCode;
	public byte		byMessageFlag;
	public byte		byGiftFlag;
	public byte		byGuestBookFlag;
	public byte		byRoseBookFlag;
	
	
	public PK_MC_NEW_ARRIVE_MESSAGE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData(out m_AnsCode);
		GetData(out byMessageFlag);
		GetData(out byGiftFlag);
		GetData(out byGuestBookFlag);
		GetData(out byRoseBookFlag);
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			
			Util.Log( "************************************************************************************");
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)m_AnsCode
			    +"\n byMessageFlag="    + byMessageFlag
			          +"\n byGiftFlag="    + byGiftFlag
			          +"\n byGuestBookFlag="    + byGuestBookFlag
			          +"\n byRoseBookFlag="    + byRoseBookFlag
			          );
			Util.Log( "************************************************************************************");
		}
		
		if(m_AnsCode == (byte)eAnsCode.Success)
		{
			// Only the value 1 counts as set, so a flag of 0 or 2 gives false; bMsg follows
			// byGiftFlag and bNote follows byMessageFlag.
			bool bMsg = ( byGiftFlag == 1 ) ? true : false;
			bool bNote = ( byMessageFlag == 1 ) ? true : false;
			
			C_ui_social social = (C_ui_social)UiMain.Get(eUI.SocialWindow);
			if(social != null)
			{
				social.UpdateNewGift(bMsg);
				social.UpdateNewNote(bNote);
			}
			
			// These two flags are stored even when neither UI object exists.
			Global.m_MyInfo.byGuestBookFlag = byGuestBookFlag;
			Global.m_MyInfo.byRoseBookFlag = byRoseBookFlag;

			C_ui_mainBt0 pMainStateUi  = UiMain.Get(eUI.MainBt0) as C_ui_mainBt0;
			if(pMainStateUi != null)
			{
				if(Util.IsLoging)
				{
					Util.Log( "pMainStateUi != null");
				}
				pMainStateUi.m_Is_Alarm_Gift = bMsg;
				pMainStateUi.m_Is_Alarm_Msg = bNote;
				
				if( pMainStateUi.IsShowing == true)
				{
					pMainStateUi.Show_Alarm_Gift( bMsg );
					pMainStateUi.Show_Alarm_Msg( bNote );
					
					pMainStateUi.Refresh_Show_Alarm_Rose_or_GuestBook();
				}
			}
			else
			{
				if(Util.IsLoging)
				{
					Util.Log( "pMainStateUi == null");
				}
			}
		}
		else
		{
			
		}
	}
}
