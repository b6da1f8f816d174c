/*
 * Sends protocol 17 to join, with the user index, a user ID string and a language code byte.
 */
using UnityEngine;

public class PK_CM_NATIVE_SERVER_USER_JOIN : PACKET
{
    public CUserIndex cUserIdx;
    public string UserID;
    public byte m_byLanguage_Code;
    public PK_CM_NATIVE_SERVER_USER_JOIN()
    {
        ptcl = 17;

        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
    }

    public override void Send()
    {
        Initialize_REQ();
        cUserIdx = Global.m_MyUserIndex;

        // The language code is recomputed on every Send, so any value set on the field beforehand
        // is overwritten.
        m_byLanguage_Code = (byte)Global.Get_Known_LC_for_Server();

        SetData(ref cUserIdx);
        // Written with 13 as the size argument, the same size the nickname fields in other packets
        // use.
        SetData(ref UserID, 13);
        SetData(ref m_byLanguage_Code);

        if (Util.IsLoging) { Util.Log("PK_CM_NATIVE_SERVER_USER_JOIN Send : UserID : " + UserID + "\n m_byLanguage_Code" + m_byLanguage_Code); }

		NetworkCheckingMgr.SetSendInfo(ptcl);

		Release_REQ(ref NetMgr.m_pServer);
    }
}
