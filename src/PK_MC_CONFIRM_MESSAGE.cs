/*
 * Reads the server's answer to confirming a message: result code, message key and confirm flag.
 * Process logs only the result, between separator lines, and shows the failure popup for any
 * non-MIN result. Success takes no action, and unlike the gift confirmation this handler does not
 * hide the loading indicator.
 */
using UnityEngine;

public class PK_MC_CONFIRM_MESSAGE : PACKET
{
	public byte m_AnsCode;		// eAnsCode

	public int i64Message_Key;
	public byte byConfirmFlag;		//0: 읽지 않음, 1: 읽음	
	
	public  PK_MC_CONFIRM_MESSAGE( ref PACKET data )
    {
		Initialize_ANS( ref data );
		
		GetData( out m_AnsCode );
		GetData( out i64Message_Key );
		GetData( out byConfirmFlag);		

		Release_ANS();		
    }

	public override void Process()
	{
        if(Util.IsLoging)
        {
			
			Util.Log ("+++++++++++++++++++++++++++++++++++++++++++++++++++++++");

            string s = GetType().ToString() ;
			Util.Log( s + " Process() AnsCode: " + (eAnsCode)m_AnsCode );                
			
			Util.Log ("+++++++++++++++++++++++++++++++++++++++++++++++++++++++");
            
        }

		if(m_AnsCode == (int)eAnsCode.MIN)
		{
        }
        else
        {
			MsgBox.Popup_FAIL(ptcl, m_AnsCode);
        }
    }
}
