/*
 * Sends protocol 341 with the user index and a page number byte.
 */
using UnityEngine;

public class PK_CM_LOAD_FRIEND_EXPRANK : PACKET
{
    private CUserIndex cUserIdx;				//User 고유 Index
    /// <summary>
    /// Stays at 0 unless it is set before Send, because the constructor does not assign it.
    /// </summary>
    public byte        byPageNum;                //페이지


	public PK_CM_LOAD_FRIEND_EXPRANK()
	{
        ptcl = 341;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
        SetData(ref byPageNum);

		if( Util.IsLoging == true )
		{
			Util.Log("Send   PK_CM_LOAD_FRIEND_EXPRANK" + "\n byPageNum=" + byPageNum);
		}

        Release_REQ(ref NetMgr.m_pServer);
    }
}
