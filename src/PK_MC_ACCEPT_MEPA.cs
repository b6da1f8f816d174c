/*
 * Decodes the MePa accept reply into four fields. In Process, it only records the arrival with
 * NetworkCheckingMgr and, when Util.IsLoging is set, logs those fields; no game state changes
 * here.
 */
using UnityEngine;
using System;

public class PK_MC_ACCEPT_MEPA : PACKET
{
    public Byte m_AnsCode;
	public Int32 i64Friend_UserKey;
	public Int32 iMePaObjectKey;
    public Byte byMePaState;

    /// <summary>
    /// The GetData calls must follow the wire order between Initialize_ANS and Release_ANS, or
    /// every later field is read from the wrong bytes.
    /// </summary>
    public PK_MC_ACCEPT_MEPA(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out i64Friend_UserKey);
        GetData(out iMePaObjectKey);
        GetData(out byMePaState);
        Release_ANS();
    }
    public override void Process()
    {
        NetworkCheckingMgr.SetReceveInfo(ptcl);
        
        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_AnsCode
                + "\n i64Friend_UserKey:" + i64Friend_UserKey
                + "\n iMePaObjectKey:" + iMePaObjectKey
                + "\n byMePaState:" + byMePaState
                );
        }

        
        
     }
    
}
