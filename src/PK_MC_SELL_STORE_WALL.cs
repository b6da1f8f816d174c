/*
 * Sell answer for walls: the base class decodes it, and Process logs and runs the shared sell path
 * with eDbType.Wall.
 */
using UnityEngine;

public class PK_MC_SELL_STORE_WALL : PK_MC_SELL_STORE
{
	public  PK_MC_SELL_STORE_WALL( ref PACKET data ) : base( ref data )
    {

    }

    public override void Process()
    {
		if(Util.IsLoging)
		{
			string s = GetType().ToString() ;
			__Log(s);
		}

		Process_ByDbType(eDbType.Wall);
	}

}
