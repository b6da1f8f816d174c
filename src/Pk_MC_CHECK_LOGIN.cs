/*
 * Handles the answer to an account check at login. The four account flags are decoded and logged,
 * but Process does not use them; only the result code matters. Success hands control to
 * loginui.Connect_By_Last_Linked. Any other code clears m_IsSentCheckUUID, shows the
 * connect-failure popup and disconnects.
 */
using UnityEngine;

public class PK_MC_CHECK_LOGIN : PACKET
{
    public byte m_byResult;			//!< 검사결과	{0:계정 없음, 1:계정 있음, 2:DB Error}
    public byte m_byIsGuestAccount;		//!< 비회원 계정 여부	{0:비회원계정 아님, 1:비회원계정임}
    public byte m_byIsFaceBookAccount;	//!< 페이스북가입여부	{0:가입계정 아님, 1:가입계정 임}
    public byte m_byIsGoogleAccount;		//!< 구글계정 여부	{0:계정없음, 1:구글 계정 있음}
    public byte m_byIsRalraTiaAccount;     //!< 게임빌 계정여부

    public PK_MC_CHECK_LOGIN(ref PACKET data)
    {
        Initialize_ANS(ref data);
        // The five bytes must be read in this order; each value is a single byte on the wire.
        GetData(out m_byResult);
        GetData(out m_byIsGuestAccount);
        GetData(out m_byIsFaceBookAccount);
        GetData(out m_byIsGoogleAccount);
        GetData(out m_byIsRalraTiaAccount);
        Release_ANS();
    }

    public override void Process()
    {
		if( Util.IsLoging == true )
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode= " + (eAnsCode)m_byResult
                    +"\n Guest =" + m_byIsGuestAccount
                    +"\n Facebook =" + m_byIsFaceBookAccount
                    +"\n GooglePlus =" + m_byIsGoogleAccount
                    +"\n Ralratia =" + m_byIsRalraTiaAccount
					+"\n Last_Connected_Account =" + Global.m_Last_Connected_Account);
        }

        C_ui_login loginui = GameObject.Find("ui_login").GetComponent<C_ui_login>();;

	    eAnsCode eAC=(eAnsCode)m_byResult;

		if(eAC != eAnsCode.eSUCCESS)
        {
            loginui.m_IsSentCheckUUID = false;
			loginui.Show_Popup_ConnectFail();
            NetMgr.DisConnect(1);
            return;
        }
		// Reached only on eSUCCESS, because the failure branch returns first.
		loginui.Connect_By_Last_Linked();
    }

}
