/*
 * Request packet with protocol 400 that writes the user index followed by the long values i64Exp,
 * i64Coin and i64Candy, in that order.
 */
using UnityEngine;
 
public class PK_CM_TEST_SETINFO : PACKET 
{
	public CUserIndex cUserIdx;
	public long i64Exp;
	public long i64Coin;
	public long i64Candy;
	
	public PK_CM_TEST_SETINFO()
	{
		ptcl = 400;
		cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref i64Exp);
		SetData(ref i64Coin);
		SetData(ref i64Candy);
		Release_REQ(ref NetMgr.m_pServer);
	}	
}
