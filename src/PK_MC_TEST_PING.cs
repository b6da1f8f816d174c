/*
 * Handles a test ping answer that carries only a ping type. KeepAlive needs no action, while
 * Pause_Resume hides the loading indicator.
 */
using UnityEngine;

public class PK_MC_TEST_PING : PACKET
{
    public byte byPingType;

    public PK_MC_TEST_PING(ref PACKET data)
    {
        Initialize_ANS(ref data);
        {
            GetData(out byPingType);
        }
        Release_ANS();
    }
    public override void Process()
    {
        if (Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eTestPingType)byPingType
           );
        }

        // The raw byte is cast to eTestPingType. Values outside the listed cases have no effect.
        switch ((eTestPingType)byPingType)
        {
            case eTestPingType.KeepAlive:
                {
                   
                }
                break;
            case eTestPingType.Pause_Resume:
                {
                    UiMain.Show_Loading(false);
                }
                break;
        }
    }
}
