/*
 * Request packet with protocol 199 that writes the user index and byLoadType. The constructor does
 * not set byLoadType, so it is 0 unless the caller assigns it.
 */
using UnityEngine;
 
public class PK_CM_LOAD_MYSTERY_LETTER : PACKET 
{
	public CUserIndex cUserIdx;
	public byte byLoadType;
	
	public PK_CM_LOAD_MYSTERY_LETTER()
	{
		ptcl = 199;
		cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref byLoadType);  
        if (Util.IsLoging)
        {
            string pkt_name = this.GetType().ToString();
            Util.Log("#############################" + pkt_name + " Process() \n byLoadType : " + byLoadType);
        }
		
		Release_REQ(ref NetMgr.m_pServer);
	}	
}
