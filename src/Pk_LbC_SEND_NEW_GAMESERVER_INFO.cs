/*
 * Applies the lobby's game server info reply to the login flow. Process first stops the login UI's
 * packet wait. On result 1 with check flag 1, it disconnects and shows the maintenance popup with
 * the start and end times. On result 1 otherwise, it stores the IP and port in Global, picks the
 * patch server type from the version byte, marks the address as received and moves the login UI to
 * Patching. Any other result disconnects and shows the connect-failure popup.
 */
using UnityEngine;
using System;

public class PK_LbC_SEND_NEW_GAMESERVER_INFO : PACKET
{
	public byte m_byResult;					//!< 결과->IP, PORT 정상적으로 받음. 
	public byte m_byVersion;				//!< 패치버젼구분(1:정식버젼, 2:검수용버젼, 99:강제패치)
	public string m_GameServer_IP;			//!< 1:게임서버아이피
	public int m_GameServer_Port;			//!< 2: 게임서버 포트
	public byte m_byServerCheck_Flag;	//!< ax서버에서 보내는 공지 플래그 0:정상 1:점검
	public long m_timeStartTime;
	public long m_timeEndTime;

	public PK_LbC_SEND_NEW_GAMESERVER_INFO(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_byResult);
		GetData(out m_byVersion);
		// The IP string is read with a fixed width of 32, matching the reply layout.
		GetData(out m_GameServer_IP, 32);
		GetData(out m_GameServer_Port);
        GetData(out m_byServerCheck_Flag);
		GetData(out m_timeStartTime);
		GetData(out m_timeEndTime);
		Release_ANS();
	}

	public override void Process()
	{
		if(Util.IsLoging == true)
		{
			string str = this.GetType().ToString();
			Util.Log(str + " Process() AnsCode: " + (eAnsCode)m_byResult + "\n  m_byVersion = " + m_byVersion
                + "\n  m_GameServer_IP = " + m_GameServer_IP + "\n  m_GameServer_Port = " + m_GameServer_Port
                + "\n  m_GameServer_Port = " + m_byServerCheck_Flag
				+"\n  m_GameServer_Port = "+ m_timeStartTime
				+"\n  m_GameServer_Port = "+ m_timeEndTime);
		}

        C_ui_login loginui = GameObject.Find("ui_login").GetComponent<C_ui_login>();
		
		//인증 수신 성공,
		loginui.Stop_Waiting_Packet();

		if(m_byResult==1)
		{
            //서버 체크
            if (m_byServerCheck_Flag == 1)
            {
                if (loginui != null)
                {
                    NetMgr.DisConnect(100);
                    loginui.SetServerCheck(m_timeStartTime,m_timeEndTime);
                    loginui.Show_Popup_ServerCheck();
                }
                // Returning here leaves Global's server address unset and skips the Patching
                // state.
                return;
            }
            Global.GameServerIp = m_GameServer_IP;
            Global.GameServerPort = m_GameServer_Port;
            //기본 접속 서버값과 일치하지 않으면 버전 번호에 따라서 서버 변경.
            LoginInfo info = GameObject.Find("LoginInfo").GetComponent<LoginInfo>();
            // An eLoginServerType.MibeRa_InSide setting is kept as is; otherwise version 0 selects
            // Live and any other value, such as 2, selects QA.
            if(info.m_Type != eLoginServerType.MibeRa_InSide)
            {
                if( m_byVersion == 0 )
                {
				    info.m_Type = eLoginServerType.Live;
                }
                else
                {
                    info.m_Type = eLoginServerType.QA;
                }
            }
            if (Util.IsLoging)
            {
                Util.Log("PK_LbC_SEND_NEW_GAMESERVER_INFO [ o ]\n PATCH Type= " + info.m_Type + "\n PATCH Path= " + info.Patch_Path() + "\n PATCH FileName= " + info.Patch_Text_FileName());
            }

			Global.m_AlreadyReceived_GameServerIP = true;
			loginui.Set_VersionInfo();
			loginui.SetState(C_ui_login.eState.Patching);
		}
		else
		{
            NetMgr.DisConnect(100);
			loginui.Hide_Logo();
			loginui.Show_Popup_ConnectFail();
		}
	}
}
