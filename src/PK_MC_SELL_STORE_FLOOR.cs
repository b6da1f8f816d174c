/*
 * Sell answer for floor tiles: the base class decodes it, and Process logs and then runs the
 * shared sell path with eDbType.Floor.
 */
using UnityEngine;

public class PK_MC_SELL_STORE_FLOOR : PK_MC_SELL_STORE
{
	public  PK_MC_SELL_STORE_FLOOR( ref PACKET data ) : base( ref data )
    {

    }

    public override void Process()
    {
		if(Util.IsLoging)
		{
			string s = GetType().ToString() ;
			__Log(s);
		}

		Process_ByDbType(eDbType.Floor);
    }

}
