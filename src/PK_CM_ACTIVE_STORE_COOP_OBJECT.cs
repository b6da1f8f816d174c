/*
 * Builds the protocol 181 request, which sends the current user's index, an object key and its
 * base tile info, in that order, when Send is called.
 */
using UnityEngine;

public class PK_CM_ACTIVE_STORE_COOP_OBJECT : PACKET
{
    CUserIndex          cUserIdx;           //User 고유 Index
    public int          m_UKey;             //Object 고유 Index
	public BaseTileInfo cBaseInfo;			//BaseTile정보.

	public PK_CM_ACTIVE_STORE_COOP_OBJECT()
	{
		ptcl = 181;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey);
		// Allocated here so callers can fill the tile fields in place before Send writes them.
		cBaseInfo = new BaseTileInfo();
	}

    public override void Send()
    {
        Initialize_REQ();

        SetData( ref cUserIdx );
        SetData( ref m_UKey );     
		SetData( ref cBaseInfo );

        Release_REQ(ref NetMgr.m_pServer);
    }
}
