/*
 * Sends protocol 427 with just the current user's index; when logging is on, it also logs the
 * concrete class name before the packet is released.
 */
using UnityEngine;

public class PK_CM_LOAD_COOK_QUEST_INFO : PACKET
{
    public CUserIndex   cUserIdx;           //User 고유 Index

	public PK_CM_LOAD_COOK_QUEST_INFO()
	{
		ptcl = 427;
		
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref cUserIdx);
		
		if( Util.IsLoging == true )
		{
			string szName = this.GetType().ToString();
			Util.Log( szName + " Process() " );
		}
		
        Release_REQ( ref NetMgr.m_pServer );
    }
}
