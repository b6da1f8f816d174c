/*
 * Request packet with protocol 195 that carries only the local user index, copied from
 * Global.m_MyUserIndex when the packet is constructed.
 */
using UnityEngine;
 
public class PK_CM_CHECK_MYSTERY_LETTER : PACKET 
{
	public CUserIndex cUserIdx;
	
	public PK_CM_CHECK_MYSTERY_LETTER()
	{
		ptcl = 195;
		cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}
	
	public override void Send()
	{
		// Fields are written between Initialize_REQ and Release_REQ, which takes NetMgr.m_pServer.
		Initialize_REQ();
		SetData(ref cUserIdx);
        if (Util.IsLoging)
        {
            string pkt_name = this.GetType().ToString();
            Util.Log("#############################" + pkt_name + " Process() ");
        }
		Release_REQ(ref NetMgr.m_pServer);
	}	
}
