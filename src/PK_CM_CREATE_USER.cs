/*
 * Sends protocol 19 with the user index, a nickname and a manager ID.
 */
using UnityEngine;

public class PK_CM_CREATE_USER : PACKET
{
	public CUserIndex   cUserIdx;						// 고유 아이디
	public string strNick;					// 닉네임
	public int iManager_ID;
    
	public PK_CM_CREATE_USER(  )
	{        
        ptcl = 19;

		cUserIdx = new CUserIndex();

	}
    
	public override void Send( )
	{
        Initialize_REQ();
		
		// Replaces the constructor's empty index with the global one at send time, so the index
		// sent is whichever one is current then.
		cUserIdx = Global.m_MyUserIndex;
		SetData(ref cUserIdx);

		SetData( ref strNick, 13 );
        SetData(ref iManager_ID);

        Release_REQ(ref NetMgr.m_pServer);
	}

}
