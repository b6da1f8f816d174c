/*
 * Sends protocol 337 with the current user's index followed by a page byte that callers set before
 * Send; when logging is on, the page is logged.
 */
using UnityEngine;

public class PK_CM_LOAD_EXP_RANKING : PACKET
{
	private CUserIndex cUserIdx;//User 고유 Index
	public byte byPage;
	
	public PK_CM_LOAD_EXP_RANKING()
	{
		ptcl = 337;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref byPage);
		if( Util.IsLoging == true )
		{
			Util.Log("Send   PK_CM_LOAD_EXP_RANKING" + "\n byPage  =" + byPage);
		}

        Release_REQ(ref NetMgr.m_pServer);
    }
}
