/*
 * Writes a protocol-245 request to the server with the local user's index and three integer keys,
 * in a fixed order.
 */
using UnityEngine;

public class PK_CM_GET_SOCIAL_FRIEND_GIFT : PACKET 
{	
	private CUserIndex cUserIdx;
	/// <summary>
	/// Callers set these public keys before calling Send, because the constructor leaves them at
	/// zero.
	/// </summary>
	public int iSocialFriendKey;
	public int iFriendKey;
	public int iQuestID;

	public PK_CM_GET_SOCIAL_FRIEND_GIFT()
	{
		// Protocol 245.
		ptcl = 245;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey);
	}
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref iSocialFriendKey);
		SetData(ref iFriendKey);
		SetData(ref iQuestID);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
