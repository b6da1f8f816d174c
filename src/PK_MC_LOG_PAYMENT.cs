/*
 * Reads a single answer code for a payment log request; Process logs it when logging is on and
 * changes no game state for any code.
 */
using UnityEngine;

public class PK_MC_LOG_PAYMENT : PACKET//03
{
    public byte m_AnsCode = 0;
    public PK_MC_LOG_PAYMENT(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_AnsCode);
        }

        if (m_AnsCode != 1)
        {
            return;
        }
    }
}
