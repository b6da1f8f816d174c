/*
 * Builds the request that reports a version check value and the client's OS type to
 * NetMgr.m_pServer. The constructor fixes the OS byte once. Send writes the version, then that
 * byte, so callers must set m_iCheckVersion before Send or 0 goes out.
 */
using UnityEngine;

public class PK_CLb_SEND_NEW_GAMESERVER_INFO : PACKET
{
	public int m_iCheckVersion;
	byte m_byOsType;

	public PK_CLb_SEND_NEW_GAMESERVER_INFO()
	{
		ptcl = (short)PROTOCOL.CLb_SEND_NEW_GAMESERVER_INFO;

		// In the editor the market type stands in for the device: Google or SKT give Android, and
		// any other market gives Ios.
		if(Application.isEditor)
		{
			if( Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google || Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)
			{
				m_byOsType = (byte)ePlatform.Android;
			}
			else
			{
				m_byOsType = (byte)ePlatform.Ios;
			}
		}
		else
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				m_byOsType = (byte)ePlatform.Ios;
			}
			else
			{
				m_byOsType = (byte)ePlatform.Android;
			}
		}
	}


	public override void Send()
	{
		Initialize_REQ();

		SetData(ref m_iCheckVersion);
		SetData(ref m_byOsType);
		if(Util.IsLoging) { Util.Log("PK_CLb_SEND_NEW_GAMESERVER_INFO\n  m_iCheckVersion = " + m_iCheckVersion + "\n  m_byOsType = " + m_byOsType); }
		Release_REQ(ref NetMgr.m_pServer);
	}
}; // class PK_CLb_SEND_NEW_GAMESERVER_INFO
