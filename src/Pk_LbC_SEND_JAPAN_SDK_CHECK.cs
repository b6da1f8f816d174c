/*
 * Handles the lobby's SDK check reply, then moves login on to the game server lookup. When the
 * result is 1, it calls eeatPlugin: ADINIT runs only if the check flag is nonzero, and CPI always
 * runs with fixed strings. For every result, it sends PK_CLb_SEND_NEW_GAMESERVER_INFO with the
 * configured check version and tells the login UI to wait.
 */
using UnityEngine;

public class PK_LbC_SEND_JAPAN_SDK_CHECK : PACKET
{
    public byte m_byResult;//!< 결과구분(1, 99, 2)
    public byte m_byCheckFlag;

    public PK_LbC_SEND_JAPAN_SDK_CHECK(ref PACKET data)
    {
        Initialize_ANS(ref data);
        GetData(out m_byResult);
        GetData(out m_byCheckFlag);
        Release_ANS();
    }

    public override void Process()
    {
        if(Util.IsLoging == true)
        {
            string str = this.GetType().ToString();
            Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_byResult + "\n  m_byCheckFlag = " + m_byCheckFlag);
        }
        
        //일본 eeat SDK
        if (m_byResult == 1)
        {
            if (m_byCheckFlag != 0)
            {
                eeatPlugin.ADINIT();
            }

            eeatPlugin.CPI("CPI_CODE_PLACEHOLDER", 
                "APP_NAME_PLACEHOLDER", 
                "APP_NAME_PLACEHOLDER",
                    string.Empty,
                       "CPI_KEY_PLACEHOLDER"
                );            

            Util.Log("eeatPlugin.CPI CPI_CODE_PLACEHOLDER APP_NAME_PLACEHOLDER APP_NAME_PLACEHOLDER ");
        }


        //게임서버 아이피와 포트 담을 용.
        PK_CLb_SEND_NEW_GAMESERVER_INFO item = new PK_CLb_SEND_NEW_GAMESERVER_INFO();

		item.m_iCheckVersion = Global.CenterServer_Check_Version;	//검수용 버젼

        item.Send();
        item = null;

        C_ui_login loginui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
        // The wait starts after Send, and PK_LbC_SEND_NEW_GAMESERVER_INFO.Process stops it when
        // the reply arrives.
        loginui.Start_Waiting_Packet(2);
    }
}
