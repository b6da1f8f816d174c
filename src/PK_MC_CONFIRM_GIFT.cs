/*
 * Reads the server's answer to marking a gift as confirmed: a result code, the gift key and the
 * confirm flag, in that order. Process only logs them and shows the failure popup for a non-MIN
 * result. It hides the loading indicator on every path, success included.
 */
using UnityEngine;

public class PK_MC_CONFIRM_GIFT : PACKET
{
	public byte m_AnsCode;		// eAnsCode

	public int iGiftKey;
	public byte byConfirmFlag;		//0: 읽지 않음, 1: 읽음	
	
	public  PK_MC_CONFIRM_GIFT( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out m_AnsCode );
		GetData( out iGiftKey );
		GetData( out byConfirmFlag );
		

		Release_ANS();		
    }

	public override void Process()
	{
        if(Util.IsLoging)
        {
            string s = GetType().ToString() ;
			Util.Log(
				s + " Process() AnsCode: " + (eAnsCode)m_AnsCode 
				+ "\n i64GiftKey" + iGiftKey 
				+ "\n byConfirmFlag" + byConfirmFlag
				);               
        }

		if(m_AnsCode == (int)eAnsCode.MIN)
		{
        }
        else
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);

        }

		UiMain.Show_Loading(false);
    }

}
