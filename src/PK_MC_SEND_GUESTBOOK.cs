/*
 * Reads the one-byte result of posting a guestbook entry. Success reloads the current guestbook
 * page through GuestBookMgr, and any other result shows the generic failure popup.
 */
using UnityEngine;

public class PK_MC_SEND_GUESTBOOK : PACKET
{
	public byte byResult; // eAnsCode
	
	public  PK_MC_SEND_GUESTBOOK( ref PACKET data )
    {
		Initialize_ANS( ref data );
		GetData( out byResult );
		Release_ANS();
    }

   	public override void Process()
	{
        if (Util.IsLoging)
        {
            string s = GetType().ToString();
            Util.Log(s + " Process() AnsCode: " + (eAnsCode)byResult);                
        }

        if (byResult == (int)eAnsCode.MIN)
        {
			GuestBookMgr.ReloadPage();
		}
		else
		{
            MsgBox.Popup_FAIL(ptcl, byResult);
        }
    }

}
