/*
 * Reads a notice entry (key, writer ID, message text and registration time) and only logs it;
 * Process neither checks m_AnsCode nor passes the notice on.
 */
using UnityEngine;

public class PK_MC_LOAD_NOTICE : PACKET {
	public byte		m_AnsCode;
	public byte		byFinish_Flag;
	public int	i64NoticeKey;
	public string	szID;
	public string	szMessage;
	public long	i64RegistTime;
	
	public PK_MC_LOAD_NOTICE( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData(out m_AnsCode );
		GetData(out byFinish_Flag );
		GetData(out i64NoticeKey);
		GetData(out szID		, 13);
		GetData(out szMessage	, 121);
		GetData(out i64RegistTime);
		
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode: " + (eAnsCode)m_AnsCode +  " / i64RegistTime :" + i64RegistTime);
		}
	}
}
