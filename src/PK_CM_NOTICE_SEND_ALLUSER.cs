/*
 * Sends protocol 333 with a fixed user index, a nickname and a notice message.
 */
using UnityEngine;

public class PK_CM_NOTICE_SEND_ALLUSER : PACKET
{
    private CUserIndex  cUserIdx;				//User 고유 Index
    public string       strNick;                //유저 닉네임
    public string       szNoticeMessage;        //공지사항 메시지

    public PK_CM_NOTICE_SEND_ALLUSER()
    {
        ptcl = 333;

        cUserIdx = new CUserIndex();
        // Uses the constant 2 instead of the current user's key, so the index sent does not depend
        // on who is logged in.
        cUserIdx.Set_Value( 2 );      //gm Account Index
    }

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref strNick, 13);
        SetData(ref szNoticeMessage, 121);

        if (Util.IsLoging) { Util.Log("Send   PK_CM_NOTICE_SEND_ALLUSER\n strNick =" + strNick + "\n szNoticeMessage =" + szNoticeMessage); }
        Release_REQ(ref NetMgr.m_pServer);
    }
}
