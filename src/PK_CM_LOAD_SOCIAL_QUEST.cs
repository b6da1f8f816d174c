/*
 * Request packet with protocol 229 that carries only the user index, and logs its type name when
 * Util.IsLoging is on.
 */
using UnityEngine;
 
public class PK_CM_LOAD_SOCIAL_QUEST : PACKET 
{
	public CUserIndex cUserIdx;
	
	public PK_CM_LOAD_SOCIAL_QUEST()
	{
		ptcl = 229;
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
