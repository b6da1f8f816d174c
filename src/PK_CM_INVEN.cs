/// <summary>
/// Seven inventory request packets, each tied to one PROTOCOL value. Every constructor builds the
/// user index from the player's own key, and callers fill the public fields before sending. Each
/// Send writes its fields in a fixed order between Initialize_REQ and Release_REQ, hands ptcl to
/// NetworkCheckingMgr just before release, and logs the values when Util.IsLoging is on. Reordering
/// the SetData calls changes the sequence in which fields reach the packet.
/// </summary>
public class PK_CM_DELETE_INVENITEM : PACKET
{
	public CUserIndex cUserIdx;
	public byte   byInvenType;
	public int    iInvenKey;
	public int    iItemID;

	public PK_CM_DELETE_INVENITEM()
	{
		ptcl = (short)PROTOCOL.CM_DELETE_INVENITEM;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();

		// The write order is user index, inventory type, inventory key, then item ID.
		SetData(ref cUserIdx);
		SetData(ref byInvenType);
		SetData(ref iInvenKey);
		SetData(ref iItemID);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() byInvenType: " + byInvenType + 
						"\n iInvenKey:" + iInvenKey + 
						"\n iItemID:" + iItemID
					);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}


/// <summary>
/// Shares the delete request's fields and write order; only ptcl differs.
/// </summary>
public class PK_CM_EQUIP_INVENITEM : PACKET
{
	public CUserIndex cUserIdx;
	public byte   byInvenType;
	public int    iInvenKey;
	public int    iItemID;

	public PK_CM_EQUIP_INVENITEM()
	{
		ptcl = (short)PROTOCOL.CM_EQUIP_INVENITEM;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref cUserIdx);
		SetData(ref byInvenType);
		SetData(ref iInvenKey);
		SetData(ref iItemID);
		NetworkCheckingMgr.SetSendInfo(ptcl);

		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() byInvenType: " + byInvenType + 
						"\n iInvenKey:" + iInvenKey + 
						"\n iItemID:" + iItemID
					);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}

/// <summary>
/// Sends an object key and object type together with the inventory type, the item ID and a one-byte
/// scale; byScale is written last.
/// </summary>
public class PK_CM_INVEN_INTERIOR_INPUT : PACKET
{
	public CUserIndex		cUserIdx;
	public int				iObjectKey;
	public byte				byObjectType;
	public byte				byInvenType;
	public int				iItemID;
	public byte				byScale;

	public PK_CM_INVEN_INTERIOR_INPUT()
	{
		ptcl = (short)PROTOCOL.CM_INVEN_INTERIOR_INPUT;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref cUserIdx);
		SetData(ref iObjectKey);
		SetData(ref byObjectType);
		SetData(ref byInvenType);
		SetData(ref iItemID);
		SetData(ref byScale);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() iObjectKey: " + iObjectKey + 
						"\n byObjectType:" + byObjectType + 
						"\n byInvenType:" + byInvenType +
						"\n iItemID:" + iItemID +
						"\n byScale:" + byScale
					);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}


/// <summary>
/// Carries an inventory key, the object and inventory types, a scale byte and the tile info.
/// </summary>
public class PK_CM_INVEN_INTERIOR_OUTPUT : PACKET
{
	public CUserIndex		cUserIdx;
	public int				iInvenKey;
	public byte				byObjectType;
	public byte				byInvenType;
	public byte				byScale;
	public BaseTileInfo		cBaseInfo;

	/// <summary>
	/// The constructor does not create cBaseInfo, so the caller assigns it before Send. It is
	/// written after byScale and is left out of the log.
	/// </summary>
	public PK_CM_INVEN_INTERIOR_OUTPUT()
	{
		ptcl = (short)PROTOCOL.CM_INVEN_INTERIOR_OUTPUT;
		cUserIdx = new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref cUserIdx);
		SetData(ref iInvenKey);
		SetData(ref byObjectType);
		SetData(ref byInvenType);
		SetData(ref byScale);
		SetData(ref cBaseInfo);
		NetworkCheckingMgr.SetSendInfo(ptcl);

		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() iInvenKey: " + iInvenKey + 
						"\n byObjectType:" + byObjectType + 
						"\n byInvenType:" + byInvenType +
						"\n byScale:" + byScale
					);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}



public class PK_CM_INVEN_LOAD : PACKET
{
	public CUserIndex m_UserIdx;
	public byte byInvenType;
	public byte byPageNum;
	public PK_CM_INVEN_LOAD()
	{
		ptcl			= (short)PROTOCOL.CM_INVEN_LOAD;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}	
	/// <summary>
	/// Page requests go through this overload, so the page comes from the argument and overwrites
	/// byPageNum on each call. byInvenType must be set beforehand.
	/// </summary>
	public void Send( byte _SendPage )
	{
		Initialize_REQ();
		byPageNum		= _SendPage;
		SetData(ref m_UserIdx);
		SetData(ref byInvenType);
		SetData(ref byPageNum);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() byInvenType: " + byInvenType + 
						"\n byPageNum:" + byPageNum 
					);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}




/// <summary>
/// Carries only the user index and the inventory type byte.
/// </summary>
public class PK_CM_INVEN_SIZEUP : PACKET
{
	public CUserIndex m_UserIdx;
	public byte byInvenType;
	
	public PK_CM_INVEN_SIZEUP()
	{
		ptcl = (short)PROTOCOL.CM_INVEN_SIZEUP;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_UserIdx);
		SetData(ref byInvenType);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() byInvenType: " + byInvenType );
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}


/// <summary>
/// Uses the same two-field layout as PK_CM_INVEN_SIZEUP under a different protocol ID.
/// </summary>
public class PK_CM_RESETNEW_INVEN : PACKET
{
	public CUserIndex m_UserIdx;

	public byte byInvenType;

	public PK_CM_RESETNEW_INVEN()
	{
		ptcl = (short)PROTOCOL.CM_RESETNEW_INVEN;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}
	public override void Send()
	{
		Initialize_REQ();
		SetData(ref m_UserIdx);
		SetData(ref byInvenType);
		NetworkCheckingMgr.SetSendInfo(ptcl);
		if(Util.IsLoging)
		{
			string className = this.GetType().ToString();
			Util.Log (  className + " Process() byInvenType: " + byInvenType );
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}
