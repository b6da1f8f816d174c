/*
 * Builds the request that sends only the client's OS type byte. The constructor picks it once,
 * from the market type in the editor or from the runtime platform on a device. Send writes that
 * byte and releases the packet to NetMgr.m_pServer.
 */
using UnityEngine;

public class PK_CLb_SEND_VILLAGESERVER_INFO : PACKET
{
	public byte m_byOsType;

	public PK_CLb_SEND_VILLAGESERVER_INFO()
	{
		ptcl				= (short)PROTOCOL.CLb_SEND_VILLAGESERVER_INFO;

		if(Application.isEditor)
		{
			if(Util.IsLoging) { Util.Log("Application.isEditor : TRUE"); }
			if( Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google || Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)
			{
				m_byOsType = (byte)ePlatform.Android;
				if(Util.IsLoging) { Util.Log("m_byOsType : " + m_byOsType); }
			}
			else
			{
				m_byOsType = (byte)ePlatform.Ios;
				if(Util.IsLoging) { Util.Log("m_byOsType : " + m_byOsType); }
			}
		}
		else
		{
			// Outside the editor only IPhonePlayer maps to Ios; every other runtime platform is
			// sent as Android.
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
		SetData(ref m_byOsType);

		Release_REQ(ref NetMgr.m_pServer);
	}
}; // class PK_CLb_SEND_VILLAGESERVER_INFO
