/*
 * Stores the village server address from a lobby reply and moves the login UI to Patching. On
 * result 1, it uses the given IP, or the address GetIp.ByDomain resolves from the URL when the IP
 * type is 1, and saves that address and the port in Global. Any other result shows the
 * connect-failure popup and disconnects.
 */
using UnityEngine;
using System;

public class PK_LbC_SEND_VILLAGESERVER_INFO : PACKET
{
	public byte byResult;
	public byte m_byIP_Type;
	public string m_tchVillageServerURL;	//!< 1;게임서버도메인
	public string m_tchVillageServerIP;		//!< 2:게임서버아이피
	public Int32 m_iPORT;					//!< 3:게임서버포트

	public PK_LbC_SEND_VILLAGESERVER_INFO(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out m_byIP_Type);
		// URL and IP are read with fixed widths of 256 and 32, matching the reply layout.
		GetData(out m_tchVillageServerURL, 256);
		GetData(out m_tchVillageServerIP, 32);
		GetData(out m_iPORT);
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging == true)
		{
			string str = this.GetType().ToString();
			Util.Log(str + " Process() AnsCode: " + (eAnsCode)byResult
					 + "\n m_byIP_Type : " + m_byIP_Type
					 + "\n m_tchVillageServerURL : " + m_tchVillageServerURL
					 + "\n m_tchVillageServerIP : " + m_tchVillageServerIP
					 + "\n m_iPORT : " + m_iPORT);
		}

        C_ui_login loginui = GameObject.Find("ui_login").GetComponent<C_ui_login>();

		if(byResult==1)
		{
			string sendip = m_tchVillageServerIP;
			if(m_byIP_Type==1)
			{	
				sendip = GetIp.ByDomain(m_tchVillageServerURL);
			}
			
            Global.GameServerIp = sendip;
            Global.GameServerPort = m_iPORT;
            Global.m_AlreadyReceived_GameServerIP = true;
			loginui.SetState(C_ui_login.eState.Patching);
		}
		else
		{
			//연결 안됨;					
			loginui.Show_Popup_ConnectFail();

            NetMgr.DisConnect(101);
		}
	}
}
