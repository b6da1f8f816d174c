/*
 * Handles the join answer that carries the player's nickname, friend count, total social point,
 * random friend count and server time. Any code other than 1 shows a failure popup and stops. On
 * code 1 Process resets the quest managers, refreshes the reference time from the server time, and
 * stores the nickname and random friend count. It then sends a PK_CM_LOAD_USERDATA_INFO request.
 */
using UnityEngine;

/// <summary>
/// 나의 캐릭터 정보와 친구정보를 가지고 온다.
/// </summary>
public class PK_MC_NATIVE_SERVER_USER_JOIN : PACKET
{
    byte m_AnsCode = 0;    
    string strNick = string.Empty;
    short sFriendCount  = 0;
    int iTotalSocialPoint  = 0;
    byte byRandomCount = 0;
    long timeCurrentTime = 0;


    public PK_MC_NATIVE_SERVER_USER_JOIN(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);        
        // Fields are read in this fixed order, with the nickname at length 13; sFriendCount and
        // iTotalSocialPoint are read and logged but not applied below.
        GetData(out strNick, 13); 
        GetData(out sFriendCount);
        GetData(out iTotalSocialPoint);
        GetData(out byRandomCount);
        GetData(out timeCurrentTime);
        Release_ANS();
    }

	public override void Process()
	{
        NetworkCheckingMgr.SetReceveInfo(ptcl);

        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode= " + (eAnsCode)m_AnsCode
                + "\n strNick = " + strNick
                + "\n sFriendCount = " + sFriendCount
                + "\n i64TotalSocialPoint = " + iTotalSocialPoint
                + "\nCurrentTime = " + timeCurrentTime
                + "\nNow= " + System.DateTime.Now + "/ byRandomCount= " + byRandomCount
               );
        }

        if (m_AnsCode != 1)
        {
            MsgBox.Popup_FAIL(ptcl, m_AnsCode);
            return;
        }
        // Quest state is cleared before the user data request is sent, so the data loaded
        // afterwards starts from reset quest managers.
        QuestMgr.ReSet();
        TimeLimit_Constant_QuestMgr.Clear();

        // The reference time is refreshed from the server's time before any loaded data arrives.
        Global.Refresh_PrevRealTime(timeCurrentTime);

        Global.m_MyNickName = strNick;
        Global.m_MyInfo.m_RandomFriendCount = byRandomCount;

        PK_CM_LOAD_USERDATA_INFO util = new PK_CM_LOAD_USERDATA_INFO();//데이타 다 불
        util.Send();
        util = null;
	}//end of func 
}//end of class 
