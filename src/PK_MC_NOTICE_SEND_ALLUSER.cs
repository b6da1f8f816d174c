/*
 * Shows a notice sent to all users. The constructor reads a nickname with length 13 and a message
 * with length 121, and Process passes both to UiMain.Show_PopUp_Notice. There is no answer code,
 * so every received notice is shown.
 */
using UnityEngine;

public class PK_MC_NOTICE_SEND_ALLUSER : PACKET
{ 
    public string strNick = string.Empty;
    public string szNoticeMessage = string.Empty;

    public PK_MC_NOTICE_SEND_ALLUSER(ref PACKET data)
    {
        Initialize_ANS(ref data);        
        GetData(out strNick, 13); 
        GetData(out szNoticeMessage, 121);        
        Release_ANS();
    }

	public override void Process()
	{
        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() "
                + "\n  szNoticeMessage = " + szNoticeMessage
                + "\n  strNick = " + strNick
                );
        }

        // 공지알림팝업
        UiMain.Show_PopUp_Notice(strNick, szNoticeMessage);
	}//end of func 
}//end of class 
