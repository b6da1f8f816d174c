/// <summary>
/// Load requests for a store's materials, secret recipes, base and tools, plus five paged store
/// requests. Some packets fix their target when constructed, from either the visited key or the
/// player's own key. The paged ones instead read the player's index and the visited key from Global
/// on each Send(byte), so they follow whichever store is current at send time. All but the material
/// and tool requests hand ptcl to NetworkCheckingMgr before Release_REQ.
/// </summary>
public class PK_CM_LOAD_MATERIAL_INFO : PACKET
{
	private CUserIndex	cUserIdx;


	public PK_CM_LOAD_MATERIAL_INFO()
	{
		ptcl			= (short)PROTOCOL.CM_LOAD_MATERIAL_INFO;	
		cUserIdx		= new CUserIndex();
		// The visited key is read only here, so a packet kept across a store change still targets
		// the earlier store.
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}
	public override void Send()
	{
		// Logs on every call, with no Util.IsLoging check.
		string className = this.GetType().ToString();
		Util.Log (  className +"\nCUserIndex : " +cUserIdx);
		Initialize_REQ();
		SetData(ref cUserIdx);
		Release_REQ(ref NetMgr.m_pServer);
	}
}


public class PK_CM_LOAD_SECRET_RECIPE : PACKET
{
	public CUserIndex cUserIdx;
	public byte		byChefID;
	
	public PK_CM_LOAD_SECRET_RECIPE()
	{
		ptcl		= (short)PROTOCOL.CM_LOAD_SECRET_RECIPE;
		cUserIdx	= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		// byChefID stays 0 unless the caller sets it before Send.
		byChefID	= 0;
	}
	public override void Send()
	{
		Initialize_REQ();

		SetData(ref cUserIdx);
		SetData(ref byChefID);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}
}


public class PK_CM_LOAD_STORE_BASE : PACKET
{
	public CUserIndex cUserIdx;
	public int        m_Move_UserKey;
	public byte		  m_byFriendFlag;
	public PK_CM_LOAD_STORE_BASE()
	{
		ptcl = (short)PROTOCOL.CM_LOAD_STORE_BASE;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		// m_Move_UserKey starts as the player's own key. A caller can store another key here to
		// target a different store, and m_byFriendFlag goes out as 0 unless it is set.
		m_Move_UserKey		= cUserIdx.m_UKey;
	}
	
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref cUserIdx);
		SetData(ref m_Move_UserKey);
		SetData(ref m_byFriendFlag);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		// This log runs on every Send, not only when Util.IsLoging is on.
		Util.Log("PK_CM_LOAD_STORE_BASE -- :" + m_Move_UserKey+"\n FriendFlag = "+m_byFriendFlag);
		
		Release_REQ(ref NetMgr.m_pServer);
	}
	
}


/****************************************
코옵타일 요청
*****************************************/
public class PK_CM_LOAD_STORE_COOP : PACKET
{
	public CUserIndex cUserIdx;
	public int        m_Move_UserKey;
	public byte		  byPageNum;

	public PK_CM_LOAD_STORE_COOP()
	{
		ptcl			= (short)PROTOCOL.CM_LOAD_STORE_COOP;
		cUserIdx		= new CUserIndex();
	}
	/// <summary>
	/// Overload taking the page. The player's index and the visited key are reloaded from Global
	/// here, so any values set on those fields before the call are replaced.
	/// </summary>
	public void Send( byte _SendPage )
	{
		Initialize_REQ();
		cUserIdx		= Global.m_MyUserIndex;
		byPageNum		= _SendPage;

		SetData(ref cUserIdx);
		m_Move_UserKey     = Global.Get_VisitedUserKey();
		SetData(ref m_Move_UserKey);
		SetData(ref byPageNum);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}	
}



public class PK_CM_LOAD_STORE_FLOOR : PACKET
{
	public CUserIndex cUserIdx;
	public int        m_Move_UserKey;
	public byte		  byPageNum;

	public PK_CM_LOAD_STORE_FLOOR()
	{
		ptcl			= (short)PROTOCOL.CM_LOAD_STORE_FLOOR;
		cUserIdx		= new CUserIndex();
	}
	
	public void Send( byte _SendPage )
	{
		Initialize_REQ();
		// This log runs before the fields are refreshed below, so it prints the key and page left
		// from the previous call, both 0 on the first.
		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() \n m_Move_UserKey : " + m_Move_UserKey + "\n byPageNum : " + byPageNum  );
		}
		
		cUserIdx		= Global.m_MyUserIndex;
		byPageNum		= _SendPage;

		SetData(ref cUserIdx);
		m_Move_UserKey		= Global.Get_VisitedUserKey(); 
		SetData(ref m_Move_UserKey);
		SetData(ref byPageNum);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		
		Release_REQ(ref NetMgr.m_pServer);
	}
}


/****************************************
훼파타일 요청
*****************************************/
public class PK_CM_LOAD_STORE_MEPA : PACKET
{
	public CUserIndex cUserIdx;
	public int        m_Move_UserKey;
	public byte		  byPageNum;

	public PK_CM_LOAD_STORE_MEPA()
	{
		ptcl			= (short)PROTOCOL.CM_LOAD_STORE_MEPA;
		cUserIdx		= new CUserIndex();
	}
	/// <summary>
	/// Same steps as PK_CM_LOAD_STORE_COOP, under the MEPA protocol ID.
	/// </summary>
	public void Send( byte _SendPage )
	{
		Initialize_REQ();
		cUserIdx		= Global.m_MyUserIndex;
		byPageNum		= _SendPage;

		SetData(ref cUserIdx);
		m_Move_UserKey		= Global.Get_VisitedUserKey();
		SetData(ref m_Move_UserKey);
		SetData(ref byPageNum);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}	
}


public class PK_CM_LOAD_STORE_NORMAL : PACKET
{
	public CUserIndex cUserIdx;
	public int        m_Move_UserKey;
	public byte byPageNum;

	public PK_CM_LOAD_STORE_NORMAL()
	{
		ptcl			= (short)PROTOCOL.CM_LOAD_STORE_NORMAL;
		cUserIdx		= new CUserIndex();
	}
	/// <summary>
	/// Same steps as the co-op request; only ptcl differs.
	/// </summary>
	public void Send( byte _SendPage )
	{
		Initialize_REQ();
		cUserIdx		= Global.m_MyUserIndex;
		byPageNum		= _SendPage;

		SetData(ref cUserIdx);
		m_Move_UserKey		= Global.Get_VisitedUserKey();
		SetData(ref m_Move_UserKey);
		SetData(ref byPageNum);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}
}


public class PK_CM_LOAD_STORE_WALL : PACKET
{
	public CUserIndex cUserIdx;
	public int        m_Move_UserKey;
	public byte		  byPageNum;

	public PK_CM_LOAD_STORE_WALL()
	{
		ptcl			= (short)PROTOCOL.CM_LOAD_STORE_WALL;
		cUserIdx		= new CUserIndex();
	}
	/// <summary>
	/// Same steps as the co-op request; only ptcl differs.
	/// </summary>
	public void Send( byte _SendPage )
	{
		Initialize_REQ();
		cUserIdx		= Global.m_MyUserIndex;
		byPageNum		= _SendPage;

		SetData(ref cUserIdx);
		m_Move_UserKey		= Global.Get_VisitedUserKey();
		SetData(ref m_Move_UserKey);
		SetData(ref byPageNum);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}
}


public class PK_CM_LOAD_TOOL_INFO : PACKET
{
	public CUserIndex cUserIdx;

	public PK_CM_LOAD_TOOL_INFO()
	{
		ptcl			= (short)PROTOCOL.CM_LOAD_TOOL_INFO;	
		cUserIdx		= new CUserIndex();
		// As in the material request, the target is the visited key read once at construction.
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}
	public override void Send()
	{
		string className = this.GetType().ToString();
		Util.Log (  className +"\nCUserIndex : " +cUserIdx);
		Initialize_REQ();
		SetData(ref cUserIdx);
		Release_REQ(ref NetMgr.m_pServer);
	}
}
