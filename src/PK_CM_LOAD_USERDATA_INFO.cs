/// <summary>
/// Requests the user data of the store being visited. The constructor sets byFriendFlag to 0 when
/// the visited key equals the player's own key and to 1 otherwise. For example, own key 100 with
/// visited key 100 sends 0, and visited key 205 sends 1.
/// </summary>
public class PK_CM_LOAD_USERDATA_INFO : PACKET
{
	public CUserIndex m_UserIdx;
	public byte byFriendFlag;
	
	public PK_CM_LOAD_USERDATA_INFO()
	{
		ptcl			= (short)PROTOCOL.CM_LOAD_USERDATA_INFO;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.Get_VisitedUserKey() );
		if(Global.m_MyUserIndex.m_UKey == Global.Get_VisitedUserKey()) {
			byFriendFlag = 0;
		} else {
			byFriendFlag = 1;
		}
	}
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_UserIdx);
		SetData(ref byFriendFlag);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
		
	}
}
