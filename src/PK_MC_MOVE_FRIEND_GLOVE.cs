/*
 * Handles the answer to a glove action on a friend: an answer code, the friend's user key and a
 * support point value. On code 1 Process passes the key and value to
 * Global.SetSupportPoint_Friend; any other code returns with no change.
 */
using UnityEngine;

public class PK_MC_MOVE_FRIEND_GLOVE : PACKET
{
    public byte m_AnsCode = 0;
    public int iFriend_UserKey = 0;
    public int SupportPoint;

    public PK_MC_MOVE_FRIEND_GLOVE(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_AnsCode);
        GetData(out iFriend_UserKey);
        GetData(out SupportPoint);
        Release_ANS();
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_AnsCode
               + "\n i64Friend_UserKey: " + iFriend_UserKey
               + "\n iSocialPoint: " + SupportPoint
            );
        }

        if (m_AnsCode != 1)
        {
            //실패
            return;
        }
        
        Global.SetSupportPoint_Friend(iFriend_UserKey, SupportPoint);
            
    }//end of func 
}//end of class 
