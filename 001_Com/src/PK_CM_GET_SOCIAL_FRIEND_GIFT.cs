using UnityEngine;

public class PK_CM_GET_SOCIAL_FRIEND_GIFT : PACKET 
{	
	private CUserIndex cUserIdx;
	public int iSocialFriendKey;
	public int iFriendKey;
	public int iQuestID;

	public PK_CM_GET_SOCIAL_FRIEND_GIFT()
	{
		// Protocol 245. The constructor never creates cUserIdx, so Send writes whatever the field
		// holds then.
		ptcl = 245;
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
