/*
 * Reads the answer to a user creation request: the answer code, user index, map and DB server IDs,
 * a nickname read with length 13, and a manager ID. Process only logs the answer code when logging
 * is on, and it applies none of these fields to game state for any code.
 */
using UnityEngine;

public class PK_MC_CREATE_USER : PACKET//03
{
    public byte m_AnsCode = 0;
    public CUserIndex cUserIdx = new CUserIndex();
    public short sMapServerID = -1;
    public short sDB_Server_ID = 0;

    public string strNick;

    public int iManager_ID = 0;

    public PK_MC_CREATE_USER(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out cUserIdx);
        GetData(out sMapServerID);
        GetData(out sDB_Server_ID);
        GetData(out strNick, 13);
        GetData(out iManager_ID);
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " ::: " + (eAnsCode)m_AnsCode);
        }

        if (m_AnsCode != 1)
        {
            return;
        }
    }
}
