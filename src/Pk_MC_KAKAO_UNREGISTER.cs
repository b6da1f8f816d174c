/*
 * Handles an account unregister reply. On result 1, it deletes saved data through SaveMgr, resets
 * the last connected account to guest and logs out through GameMain; any other result only logs.
 */
using UnityEngine;

public class PK_MC_KAKAO_UNREGISTER : PACKET
{
    public byte byResult;
    public PK_MC_KAKAO_UNREGISTER(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out byResult);
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult);
        }
        if (byResult==1)
        {
            SaveMgr.Delete();
            
            GameMain gmain = GameObject.Find("GameMain").GetComponent<GameMain>();
			Global.m_Last_Connected_Account = eLCA.guest;
			gmain.OnLogOut(true);
        }
    }

}
