/*
 * Stores the opening flag from the server in the player info when the update succeeds. On any
 * other result the local flag is kept.
 */
using UnityEngine;

public class PK_MC_UPDATE_OPENING : PACKET
{
    public byte byResult;
    public byte byOpenFlag;

    public PK_MC_UPDATE_OPENING(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out byOpenFlag);
        }
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
			string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult + "\n" +
                   " byOpenFlag :" + byOpenFlag
           );
        }

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            Global.m_MyInfo.byOpening_Flag = byOpenFlag;
        }
    }
}
