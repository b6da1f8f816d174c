/*
 * Reads the result and the option flags returned after an option update. The flags are logged when
 * logging is on, and success triggers no further change.
 */
using UnityEngine;

public class PK_MC_UPDATE_OPTION : PACKET
{
    public byte byResult;
    public COptionFlag cOption;

    public PK_MC_UPDATE_OPTION(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byResult);
            GetData(out cOption);
        }
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
			string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult);
            cOption.__Log(str);
        }

        if (byResult == (byte)eAnsCode.E_ANS_SUCCESS)
        {
            
        }
    }
}
