/*
 * Loads the free gacha count: on success it passes the count to GotchaMgr.Receive_Load.
 */
using UnityEngine;

// 가챠 정보
public class PK_MC_LOAD_FREE_GOTCHA : PACKET
{
	public	byte	byResult;
	public	byte	byFreeGotchaCount;
	public PK_MC_LOAD_FREE_GOTCHA(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out byFreeGotchaCount);
		Release_ANS();
	}
	#region Access
	#endregion
	#region Internal Operation
	public override void Process()
	{
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() AnsCode: " + (eAnsCode)byResult +
				"\n  byFreeGotchaCount= " + byFreeGotchaCount
				) 	;
		}
		
		// A failed reply returns silently, with no popup and no state change.
		if( byResult != (byte)eAnsCode.eSUCCESS )
			return ;
			
		GotchaMgr.Receive_Load( byFreeGotchaCount ) ;
	}
	#endregion
}
