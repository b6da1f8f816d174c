/*
 * Reads the answer to creating the default store: the answer code, user index and store kind, in
 * that order. Process only logs the answer code when logging is on; no field is applied to game
 * state for any code.
 */
using UnityEngine;

public class PK_MC_DEFAULT_CREATE_STORE : PACKET//03
{
    public byte m_AnsCode = 0;
    public CUserIndex cUserIdx = new CUserIndex();
    
    public byte byStoreKind = 0;

    public PK_MC_DEFAULT_CREATE_STORE(ref PACKET data)
    {
        Initialize_ANS(ref data);

        GetData(out m_AnsCode);
        GetData(out cUserIdx);
        GetData(out byStoreKind);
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
