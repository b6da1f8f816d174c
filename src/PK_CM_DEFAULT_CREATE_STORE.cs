/*
 * Sends protocol 21 with the player's user index followed by byStoreKind, which goes out as set
 * beforehand, 0 by default.
 */
using UnityEngine;

public class PK_CM_DEFAULT_CREATE_STORE : PACKET
{
	public CUserIndex   cUserIdx;						// 고유 아이디
    public byte byStoreKind;
    
	public PK_CM_DEFAULT_CREATE_STORE(  )
	{        
        ptcl = 21;

		cUserIdx = new CUserIndex();

	}
    
	public override void Send( )
	{
        Initialize_REQ();
		
		// Replaces the index made in the constructor, so each send carries the player's current
		// index.
		cUserIdx = Global.m_MyUserIndex;
		SetData(ref cUserIdx);
		SetData(ref byStoreKind);

        Release_REQ(ref NetMgr.m_pServer);
	}

}
