/*
 * Request packet with protocol 231 that carries only the user index. Send logs the type name when
 * Util.IsLoging is on, before Release_REQ.
 */
using UnityEngine;

public class PK_CM_LOAD_SOCIAL_FRIEND : PACKET 
{	
	public CUserIndex cUserIdx;
	
	public PK_CM_LOAD_SOCIAL_FRIEND()
	{
		ptcl = 231;
        cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);

        if (Util.IsLoging)
        {
            string pkt_name = this.GetType().ToString();
            Util.Log(pkt_name + " Process() ");
        }
		Release_REQ(ref NetMgr.m_pServer);
	}	
}
