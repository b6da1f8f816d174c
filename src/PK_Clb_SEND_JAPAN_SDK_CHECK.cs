/// <summary>
/// Sends the device UDID string with a size argument of 64. Send is declared without override, so
/// it runs only when called through a reference of this type.
/// </summary>
public class PK_CLb_SEND_JAPAN_SDK_CHECK : PACKET
{
	public string m_tstrUDID;
	
	public PK_CLb_SEND_JAPAN_SDK_CHECK()	
	{
		ptcl			= (short)PROTOCOL.CLb_SEND_JAPAN_SDK_CHECK;
	}

	public void Send()
	{
		Initialize_REQ();
		SetData(ref m_tstrUDID, 64);
		
		if(Util.IsLoging) { Util.Log("Send   PK_CLb_SEND_JAPAN_SDK_CHECK\n m_tstrUDID  =" + m_tstrUDID); }
		
		Release_REQ(ref NetMgr.m_pServer);
	}
}; // class PK_CLb_SEND_JAPAN_SDK_CHECK
