/// <summary>
/// Groups the social-point ranking requests with the recommender requests. The friend and own
/// ranking requests carry a CUserIndex built at construction from the local user key. The full
/// ranking, the recommender count and the send-recommender requests use Global.Get_VisitedUserKey
/// instead. The two recommender packets that send a device ID read it from PhonePlugin.getUUID, one
/// in Send and one in the constructor. Every CUserIndex field here is private, so callers set only
/// page numbers and nicknames.
/// </summary>
public class PK_CM_LOAD_FRIEND_SOCIALPOINT_RANK : PACKET
{
	private CUserIndex cUserIdx;

	public byte byPageNum;

	public PK_CM_LOAD_FRIEND_SOCIALPOINT_RANK()
	{
		ptcl = 347;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref byPageNum);
		if (Util.IsLoging)
		{
			Util.Log("Send   PK_CM_LOAD_FRIEND_SOCIALPOINT_RANK\n byPageNum  =" + byPageNum);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
public class PK_CM_LOAD_MY_SOCIALPOINT_RANK : PACKET
{
	private CUserIndex cUserIdx;

	public PK_CM_LOAD_MY_SOCIALPOINT_RANK()
	{
		ptcl = 345;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		if (Util.IsLoging)
		{
			Util.Log("Send   PK_CM_LOAD_MY_SOCIALPOINT_RANK");
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
public class PK_CM_LOAD_SOCIALPOINT_RANKING : PACKET
{
	private CUserIndex cUserIdx;

	public byte byPage;

	public PK_CM_LOAD_SOCIALPOINT_RANKING()
	{
		ptcl = 343;
		cUserIdx = new CUserIndex();
		// The key is the visited user's, read when the packet is built. A packet created before
		// moving to another user keeps the old key.
		cUserIdx.Set_Value(Global.Get_VisitedUserKey());
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref byPage);
		if (Util.IsLoging)
		{
			Util.Log("Send   PK_CM_LOAD_SOCIALPOINT_RANKING\n byPage  =" + byPage);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
public class PK_CM_RECOMMENDER_CHECK : PACKET
{
	public string strRalraTia_UDID;

	public string strNick;

	public PK_CM_RECOMMENDER_CHECK()
	{
		ptcl = 301;
	}

	public override void Send()
	{
		Initialize_REQ();
		// The ID is fetched again on every Send, so any value a caller assigns to this public
		// field is overwritten.
		strRalraTia_UDID = PhonePlugin.getUUID();
		SetData(ref strRalraTia_UDID, 64);
		SetData(ref strNick, 13);
		if (Util.IsLoging)
		{
			Util.Log("PK_CM_RECOMMENDER_CHECK send \n strRalraTia_UDID = " + strRalraTia_UDID + "\n strNick = " + strNick);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
public class PK_CM_RECOMMENDER_COUNT : PACKET
{
	private CUserIndex cUserIdx;

	public PK_CM_RECOMMENDER_COUNT()
	{
		ptcl = 305;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.Get_VisitedUserKey());
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
public class PK_CM_SEND_RECOMMENDER : PACKET
{
	private CUserIndex cUserIdx;

	private string strRalraTia_UDID;

	public string strNick;

	public PK_CM_SEND_RECOMMENDER()
	{
		ptcl = 303;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value(Global.Get_VisitedUserKey());
		// The ID is read once here, so unlike the check request, resending the same object reuses
		// this value.
		strRalraTia_UDID = PhonePlugin.getUUID();
	}

	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref strRalraTia_UDID, 64);
		SetData(ref strNick, 13);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
