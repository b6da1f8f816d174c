/*
 * Request packet with protocol 201 that writes the user index, action flag, ID string, friend key
 * and coin value in that order.
 */
using UnityEngine;
 
public class PK_CM_REQUEST_FRIEND_MYSTERY_LETTER : PACKET 
{
	public CUserIndex cUserIdx;
	public byte byActionFlag;
	public string szID;
	public int iFriend_UserKey;
	public int iGetCoin;

	public PK_CM_REQUEST_FRIEND_MYSTERY_LETTER()
	{	
		ptcl = 201;
		cUserIdx = new CUserIndex();
        cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref byActionFlag);
		// Unlike the other fields, szID is written with a size argument of 13.
		SetData(ref szID, 13);
		SetData(ref iFriend_UserKey);
		SetData(ref iGetCoin);

        if (Util.IsLoging)
        {
            string pkt_name = this.GetType().ToString();
            Util.Log("#############################" + pkt_name + " Process() " + "\n byActionFlag : " + byActionFlag + "\n szID : " + szID + "\n iFriend_UserKey : " + iFriend_UserKey + "\n iGetCoin : " + iGetCoin);
        }
		Release_REQ(ref NetMgr.m_pServer);
	}	
}
