/// <summary>
/// Heart requests between friends: fetching a heart, giving hearts, and loading the heart list one
/// page at a time. Each constructor fills the user index from the player's own key. The caller sets
/// the remaining public fields and then calls Send.
/// </summary>
public class PK_CM_GET_HEART_FROM_FRIEND : PACKET
{
	public CUserIndex cUserIdx;
	public int iHeartKey;
	public int iFriendUKey;
	public int iNpcKey;

	public PK_CM_GET_HEART_FROM_FRIEND()
	{
		ptcl		= (short)PROTOCOL.CM_GET_HEART_FROM_FRIEND;
		cUserIdx	= new CUserIndex();
		// Only the player's key is copied in with Set_Value, so cUserIdx is an instance of its own
		// rather than Global.m_MyUserIndex itself.
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		this.Initialize_REQ();

		SetData(ref cUserIdx);
		SetData(ref iHeartKey);
		SetData(ref iFriendUKey);
		SetData(ref iNpcKey);

		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_GIVE_HEART_FRIEND : PACKET
{
	public CUserIndex cUserIdx;
	public int iFriendUKey;
	public int iNpcKey;
	public byte byNpcCount;

	public PK_CM_GIVE_HEART_FRIEND()
	{
		ptcl		= (short)PROTOCOL.CM_GIVE_HEART_FRIEND;
		cUserIdx	= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		this.Initialize_REQ();

		SetData(ref cUserIdx);
		SetData(ref iFriendUKey);
		SetData(ref iNpcKey);
		// byNpcCount is written last, after the friend and NPC keys.
		SetData(ref byNpcCount);

		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_LOAD_HEART_FROM_FRIEND : PACKET
{
	public CUserIndex cUserIdx;
	public byte byPageNum;

	public PK_CM_LOAD_HEART_FROM_FRIEND()
	{
		ptcl = (short)PROTOCOL.CM_LOAD_HEART_FROM_FRIEND;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	/// <summary>
	/// This is an overload, not an override of Send(), so callers must pass the page. The page is
	/// logged from the argument, then stored in byPageNum and written.
	/// </summary>
	public void Send( byte _SendPage )
	{
		Initialize_REQ();

		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() \n byPageNum : " + _SendPage  );
		}
		byPageNum	= _SendPage;

		SetData(ref cUserIdx);
		SetData(ref byPageNum);

		Release_REQ(ref NetMgr.m_pServer);
	}
}
