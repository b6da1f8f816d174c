/*
 * Reads the result and language code of a sent comment; Process only logs them, and the early
 * return on failure has nothing after it to skip, so both outcomes behave the same.
 */
using UnityEngine;

public class PK_MC_SEND_COMMENT : PACKET {
	public byte		byResult;
	public byte			byLanguage_Code;
	
	public PK_MC_SEND_COMMENT( ref PACKET data )
	{
		Initialize_ANS( ref data );
		
		GetData(out byResult);
		GetData(out byLanguage_Code);
		
		Release_ANS();
	}
	
	public override void Process()
	{
		if(Util.IsLoging)
		{
			string pakectName = this.GetType().ToString();
			Util.Log( pakectName + " Process() AnsCode= "
			          + (eAnsCode)byResult
			          +"\n byLanguage_Code="    + byLanguage_Code
			          );
		}
		
		if( byResult != (byte)eAnsCode.Success )
		{
			return;
		}
	}
	
}
