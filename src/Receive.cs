/*
 * Defines the client-to-server request packets. Each class derives from PACKET and sets ptcl to
 * its PROTOCOL value in the constructor. Most classes also build a CUserIndex, either from the
 * player's own key (Global.m_MyUserIndex) or from Global.Get_VisitedUserKey(). Callers fill the
 * public fields and then call Send. Send opens the buffer with Initialize_REQ and writes fields
 * with SetData in a fixed order, which is the wire layout. Some classes then call
 * NetworkCheckingMgr.SetSendInfo and log. Release_REQ hands the packet to NetMgr.m_pServer. The
 * paged variants take a page number and clear shared Global lists, so that the replies can rebuild
 * them.
 */
using System;

/************ Receive *************/
public class PK_CM_REQUEST_AUTHENTICODE : PACKET
{
	/// <summary>
	/// Purchase-authentication request for a shop item that can be sent as a gift. Callers set
	/// byIsGift, iFriendUKey, szMessage and ShopCode before Send. The index is filled from
	/// Global.m_MyUserIndex when the object is built.
	/// </summary>
	public CUserIndex m_UserIdx;
	public byte		  byIsGift;
	public Int32	  iFriendUKey;
	public string	  szMessage;
	public Int32	  ShopCode;

	public PK_CM_REQUEST_AUTHENTICODE ()
	{
		// ptcl is the protocol id that the PACKET base class uses to tag the message for the
		// server.
		ptcl		= (int)PROTOCOL.CM_REQUEST_AUTHENTICODE;
		m_UserIdx	= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		// Initialize_REQ must come first so that each SetData call below appends to a freshly
		// started request.
		Initialize_REQ();

		// The SetData order is the byte layout that the server reads. Swapping two calls or
		// inserting a field shifts every field after it.
		SetData( ref m_UserIdx );
		SetData( ref byIsGift );
		SetData( ref iFriendUKey );			
		// The message string is written with a field size of 121. The receipt class below passes
		// its own size for each string field.
		SetData( ref szMessage, 121);	
		SetData( ref ShopCode );		

		// Registers this protocol with NetworkCheckingMgr after the fields are written and before
		// the packet is released.
		NetworkCheckingMgr.SetSendInfo(ptcl);

		if(Util.IsLoging)
		{
			String str = GetType().ToString();
			Util.Log(str + " Process() \n" 
				+ " byIsGift : " + byIsGift + "\n" 
				+ " iFriendUKey : " + iFriendUKey + "\n" 
				+ " szMessage : " + szMessage + "\n" 
				+ " ShopCode : " + ShopCode );
		}

		// Release_REQ sends the packet to the server connection, so it has to be the last step,
		// after all data is written.
		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_REQUEST_RECEIPT : PACKET
{
	/// <summary>
	/// Sends a purchase receipt to the server, together with the payment type, the item id, an
	/// authentication code and an order id.
	/// </summary>
	public CUserIndex m_UserIdx;
	public byte		  byPaymentType;
	public Int32	  iItemID;
	public string	  szReceiptCode;
	public string	  szAuthentiCode;	// added 12/04/05
	public string     szGoogleOrderID; // added 13/06/07

	public PK_CM_REQUEST_RECEIPT ()
	{
		ptcl		= (int)PROTOCOL.CM_REQUEST_RECEIPT;
		m_UserIdx	= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{		
		Initialize_REQ();

		if(Util.IsLoging)
		{
			// Logs the call before any field is written.
			Util.Log("Call Send PK_CM_REQUEST_RECEIPT ");
		}

		SetData( ref m_UserIdx );
		SetData( ref byPaymentType );		
		SetData( ref iItemID );			
		// The receipt goes through SetData_Test with a size of 6000. It is the largest string
		// field here, compared with 20 and 40 for the other two strings.
		SetData_Test( ref szReceiptCode , 6000);	
		SetData( ref szAuthentiCode , 20);
		SetData( ref szGoogleOrderID, 40);

		NetworkCheckingMgr.SetSendInfo(ptcl);

		if(Util.IsLoging)
		{
			String str = GetType().ToString();
			// Only the lengths of the receipt and the authentication code are logged, with null
			// counted as 0. Their contents never appear in the log.
			Util.Log(str + " Process() \n" 
				+ " byPaymentType : " + byPaymentType + "\n" 
				+ " iItemID : " + iItemID + "\n" 
				+ " szReceiptCode length : " + (szReceiptCode == null ? 0 : szReceiptCode.Length) + "\n"
				+ " szAuthentiCode length : " + (szAuthentiCode == null ? 0 : szAuthentiCode.Length) + "\n"
				+ " szGoogleOrderID : " + szGoogleOrderID);
		}

		Release_REQ(ref NetMgr.m_pServer);
	}
}


/** 요리 조합시도 */
public class PK_CM_SELECT_MAKE_COOKING : PACKET
{
	/// <summary>
	/// Request to cook a menu on a placed object. It carries the object key, the tile info, the
	/// menu, the secret flag, the chef, the secret slot and the grade.
	/// </summary>
	public CUserIndex		m_UserIdx;
	public Int32	m_MePaObject_Key;
	public BaseTileInfo		m_BaseTileInfo;
	public Int32	m_MenuID;
	public byte				m_IsSecretFlag;
	public byte				m_byChefID;
	public byte				m_bySecretSlot;
	/// <summary>
	/// Starts at 0, so a caller that never sets the grade sends grade 0.
	/// </summary>
	public byte				byMenuGrade = 0; //added 2011.5.26
	public PK_CM_SELECT_MAKE_COOKING()
	{
		ptcl            = (Int32)PROTOCOL.CM_SELECT_MAKE_COOKING;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
		// The constructor creates m_BaseTileInfo so that SetData always receives a non-null tile
		// object. Callers fill its contents.
		m_BaseTileInfo  = new BaseTileInfo();
	}

	public override void Send()
	{
		// The loading indicator is switched on before the packet is built. The call after
		// Release_REQ switches it on again. Nothing in this method turns it off.
		UiMain.Show_Loading(true);
		Initialize_REQ();	

		SetData( ref m_UserIdx					);
		SetData( ref m_MePaObject_Key			);
		// The whole BaseTileInfo is written through its SetData overload, in this position between
		// the object key and the menu id.
		SetData( ref m_BaseTileInfo				);
		SetData( ref m_MenuID					);
		SetData( ref m_IsSecretFlag				);
		SetData( ref m_byChefID					);
		SetData( ref	m_bySecretSlot			);
		SetData( ref	byMenuGrade				);

		NetworkCheckingMgr.SetSendInfo(ptcl);

		if(Util.IsLoging)
		{
			Util.Log("PK_CM_SELECT_MAKE_COOKING"
				+"\n m_MePaObject_Key = "+m_MePaObject_Key
				+"\n m_MenuID = "+m_MenuID
				+"\n m_IsSecretFlag = "+m_IsSecretFlag
				+"\n m_byChefID = "+m_byChefID
				+"\n m_bySecretSlot = "+m_bySecretSlot
				+"\n byMenuGrade = "+byMenuGrade);
		}

		Release_REQ( ref NetMgr.m_pServer );
		UiMain.Show_Loading(true);
	}
}

/** 협동오브젝트 구매 */
public class PK_CM_SEND_BUY_COOP : PACKET
{
	/// <summary>
	/// Private and set once from the player's own key, so callers can only change the item id.
	/// </summary>
	private CUserIndex	cUserIdx;		/** 보낸사람의 인덱스 */
	public Int32		iCoopItemID;  	/** 협동 오브젝트의 ID */

	public PK_CM_SEND_BUY_COOP()
	{
		ptcl        = (int)PROTOCOL.CM_SEND_BUY_COOP;
		cUserIdx	= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );

	}

	public override void Send()
	{
		Initialize_REQ();	

		SetData( ref cUserIdx );
		// The layout is just the sender index followed by the co-op item id.
		SetData( ref iCoopItemID);

        if (Util.IsLoging) 
		{
			Util.Log("Send   PK_CM_SEND_BUY_COOP\n"
					+" iCoopItemID=" +iCoopItemID);
		}
		
		Release_REQ( ref NetMgr.m_pServer );
	}
}

/************************ CHEF SYSTEM *****************************/
/** 셰프 상점 구매 */
public class PK_CM_BUY_CHEF_STORE : PACKET
{
	/// <summary>
	/// Request to buy a chef building at the tile position given by m_BaseTileInfo, with m_ShopID
	/// as the building.
	/// </summary>
	public CUserIndex	m_UserIdx;	
	public BaseTileInfo	m_BaseTileInfo;		// 셰프건물 지역좌표
	public Int32		m_ShopID;			// 셰프건물 ID
		
	public PK_CM_BUY_CHEF_STORE()
	{
		// ptcl takes the PROTOCOL value through a UInt16 cast here, where other classes cast to
		// int. Any value up to 65535 comes through the same way.
		ptcl            = (UInt16)PROTOCOL.CM_BUY_CHEF_STORE;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		m_BaseTileInfo  = new BaseTileInfo();		
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref m_UserIdx		);		
		SetData( ref m_BaseTileInfo );		
		SetData( ref m_ShopID		);		
		
		// This log is not gated by Util.IsLoging, so it is written on every send.
		Util.Log(" CM_BUY_CHEF_STORE Process() \n" 
			+ " iShopID : " 	+ m_ShopID);		

		Release_REQ(ref NetMgr.m_pServer);
	}
}

/** 셰프 상점의 조리법 구매 */
public class PK_CM_BUY_CHEF_STORE_RECIPE : PACKET
{
	/// <summary>
	/// Request to buy a recipe in a chef building. The recipe index and the recipe id are sent as
	/// separate fields, along with the buy type.
	/// </summary>
	public CUserIndex m_UserIdx;
	public Int32	  iChefBuild_ID;
	public Int32	  iRecipeIdx;
	public Int32	  iRecipeID;
	public byte		  byBuyType;

	public PK_CM_BUY_CHEF_STORE_RECIPE()
	{
		ptcl        = (UInt16)PROTOCOL.CM_BUY_CHEF_STORE_RECIPE;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref m_UserIdx		);		
		SetData( ref iChefBuild_ID	);		
		SetData( ref iRecipeIdx		);
		SetData( ref iRecipeID		);
		SetData( ref byBuyType		);
			
		// Concatenating m_UserIdx uses its ToString, which comes from CUserIndex.
		Util.Log(" PK_CM_BUY_CHEF_STORE_RECIPE Process() \n" 
				+ " m_UserIdx : " 		+    m_UserIdx				+ "\n"
				+ " iChefBuild_ID : " 	+	iChefBuild_ID			+ "\n"
				+ " iRecipeIdx : " 		+	iRecipeIdx				+ "\n" 
				+ " iRecipeID : "		+	iRecipeID				+ "\n" 
				+ " byBuyType : "		+	byBuyType				);

		Release_REQ(ref NetMgr.m_pServer);
	}
}


/** 셰프 생산시도 */
public class PK_CM_CHEF_STORE_MAKE_COOKING : PACKET
{
	/// <summary>
	/// Request to start production in a chef building. It carries the building key, the tile info,
	/// the recipe, the slot, the select number and the start type.
	/// </summary>
	public CUserIndex		m_UserIdx;
	public Int32	m_ChefBuild_Key;
	public BaseTileInfo		m_cBaseInfo;
	public Int32	m_RecipeID;
	public byte				m_SlotNumber;
	public byte				m_SelectNumber;
	public byte				m_StartType;


	public PK_CM_CHEF_STORE_MAKE_COOKING()
	{
		ptcl            = (UInt16)PROTOCOL.CM_CHEF_STORE_MAKE_COOKING;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		m_cBaseInfo     = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref m_UserIdx  		);		
		SetData( ref m_ChefBuild_Key	);		
		SetData( ref m_cBaseInfo		);
		SetData( ref m_RecipeID			);
		SetData( ref m_SlotNumber		);
		SetData( ref m_SelectNumber		);
		SetData( ref m_StartType		);
			
		// Unconditional log. It prints only m_Item_ID from the tile info, not the whole object.
		Util.Log(" PK_CM_CHEF_STORE_MAKE_COOKING Process() \n" 
				+ " m_UserIdx : "		+	m_UserIdx					+ "\n"
				+ " m_ChefBuild_Key : "	+	m_ChefBuild_Key				+ "\n"
				+ " m_cBaseInfo.m_Item_ID : " 	+	m_cBaseInfo.m_Item_ID			+ "\n" 
				+ " m_RecipeID : " 			+   m_RecipeID				+ "\n"
				+ " m_SlotNumber : " 	+	m_SlotNumber			+ "\n" 
				+ " m_SelectNumber : "	+	m_SelectNumber				+ "\n" 
				+ " m_StartType : "		+	m_StartType					);


		Release_REQ(ref NetMgr.m_pServer);
	}
}

/** 셰프 생산물 빠른수확 */
public class PK_CM_FAST_HARVEST_CHEF_STORE : PACKET
{
	/// <summary>
	/// Fast-harvest request for a chef product. It ends with a 64-bit harvest time.
	/// </summary>
	public CUserIndex	m_cUserIdx;
	public Int32		m_iChefBuild_Key;
	public BaseTileInfo	m_cBaseInfo;
	public Int32		m_Menu_ID;
	public byte			m_SelectNumber;		// 수확물 주머니의 개수
	public byte			m_SlotNumber;
	/// <summary>
	/// Held as a long, so the SetData overload for long writes it as the last field.
	/// </summary>
	public long			m_Harvest_Time;

	public PK_CM_FAST_HARVEST_CHEF_STORE()
	{
		ptcl			= (UInt16)PROTOCOL.CM_FAST_HARVEST_CHEF_STORE;
		m_cUserIdx		= new CUserIndex();
		m_cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		m_cBaseInfo     = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();
		
		SetData( ref m_cUserIdx  		);		
		SetData( ref m_iChefBuild_Key	);		
		SetData( ref m_cBaseInfo		);
		SetData( ref m_Menu_ID		    );
		SetData( ref m_SelectNumber		);
		SetData( ref m_SlotNumber		);
		SetData( ref m_Harvest_Time		);		
		

		// The last log line shows how far the harvest time is from the server time. For example, a
		// harvest time of 1000 and a server time of 940 logs 60. A negative value means the
		// harvest time has already passed.
		Util.Log( "PK_CM_FAST_HARVEST_CHEF_STORE\n" 
					+" m_cUserIdx : "		+ m_cUserIdx		+"\n"	
					+" m_iChefBuild_Key : "	+ m_iChefBuild_Key	+"\n"	
					+" m_cBaseInfo : "		+ m_cBaseInfo		+"\n"	
					+" m_Menu_ID : "			+ m_Menu_ID			+"\n"	
					+" m_SelectNumber : "	+ m_SelectNumber	+"\n"
					+" m_SlotNumber : "		+ m_SlotNumber		+"\n"
					+" m_HarvestTime : "		+ m_Harvest_Time	+"\n"
					+" ServerTime : "		+ Global.GetServerTime() +"\n"
					+" m_HarvestTime - ServerTime : "	+ (m_Harvest_Time - Global.GetServerTime()) );

		Release_REQ(ref NetMgr.m_pServer);
	}
}


/** 셰프 생산물 수확 */
public class PK_CM_HARVEST_CHEF_STORE : PACKET
{
	/// <summary>
	/// Normal harvest request for a chef product. It carries the building key, the tile info, the
	/// menu, the harvest type and the slot.
	/// </summary>
	public CUserIndex m_UserIdx;
	public Int32	  m_ChefBuild_Key;
	public BaseTileInfo m_cBaseInfo;
	public Int32	  m_MenuID;
	public byte		  m_HarvestType;
	public byte       m_SlotNumber;

	public PK_CM_HARVEST_CHEF_STORE()
	{
		ptcl        = (UInt16)PROTOCOL.CM_HARVEST_CHEF_STORE;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		m_cBaseInfo     = new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref m_UserIdx  		);		
		SetData( ref m_ChefBuild_Key	);		
		SetData( ref m_cBaseInfo		);
		SetData( ref m_MenuID		    );
		SetData( ref m_HarvestType		);
		SetData( ref m_SlotNumber		);
			
		// The log lists the harvest type before the menu id. On the wire, the menu id is written
		// first, as the SetData calls above show.
		Util.Log(" PK_CM_HARVEST_CHEF_STORE Process() \n" 
				+ " m_UserIdx : "		+	m_UserIdx					+ "\n"
				+ " m_GemBuild_Key : "	+	m_ChefBuild_Key				+ "\n"
				+ " m_cBaseInfo.m_Item_ID : " 	+	m_cBaseInfo.m_Item_ID			+ "\n" 
				+ " m_HarvestType : "	+	m_HarvestType				+ "\n" 
				+ " m_MenuID : " 			+   m_MenuID				+ "\n"
				+ " m_SlotNumber : " 	+	m_SlotNumber			);


		Release_REQ(ref NetMgr.m_pServer);
	}
}

/** 셰프 상점 로딩 */
public class PK_CM_LOAD_CHEF_STORE : PACKET
{
	/// <summary>
	/// The index holds the key of the user being visited, from Global.Get_VisitedUserKey.
	/// m_Move_UserKey copies that same key at construction, so both fields name the visited user.
	/// </summary>
	public CUserIndex	m_UserIdx;		
	public Int32		m_Move_UserKey;
	public byte				m_byPageNum;
	public PK_CM_LOAD_CHEF_STORE()
	{
		ptcl            = (UInt16)PROTOCOL.CM_LOAD_CHEF_STORE;
		m_UserIdx		= new CUserIndex();
		m_UserIdx.Set_Value( Global.Get_VisitedUserKey() );
		m_Move_UserKey  = m_UserIdx.m_UKey;

	}

	/// <summary>
	/// This class defines no parameterless Send override. The page number is only written through
	/// this overload, which stores it before logging.
	/// </summary>
	public void Send(byte _SendPage)
	{
		Initialize_REQ();

		m_byPageNum = _SendPage;

		Util.Log("PK_CM_LOAD_CHEF_STORE@@@@@@@@@@@@@@@@@@@@@@@@@"
					+"\nCUserIndex : "+m_UserIdx
					+"\nm_byPageNum : "+m_byPageNum);

		
		// The page byte goes last, after the index and the copied user key.
		SetData( ref m_UserIdx );
		SetData( ref m_Move_UserKey );
		
		SetData( ref m_byPageNum );

		Release_REQ(ref NetMgr.m_pServer);
	}
	
}
/********************** END CHEF SYSTEM **************************/

/************ UserIndex_Only *************/
public class PK_CM_BUY_CHEF : PACKET
{
	/// <summary>
	/// Chef purchase. Like the chef-state classes below, it targets the visited user's key, not the
	/// player's own key.
	/// </summary>
	private CUserIndex	cUserIdx;
	public byte			byChefID;

	public PK_CM_BUY_CHEF()
	{
		ptcl            = (int)PROTOCOL.CM_BUY_CHEF;
		cUserIdx		= new CUserIndex();
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );
		SetData( ref byChefID );
		
		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_LOAD_CHEF_MENU_STATE : PACKET
{
	/// <summary>
	/// Requests the menu state of one chef, chosen by byChefID, for the visited user.
	/// </summary>
	private CUserIndex	cUserIdx;
	public byte			byChefID;	

	public PK_CM_LOAD_CHEF_MENU_STATE()
	{
		ptcl            = (int)PROTOCOL.CM_LOAD_CHEF_MENU_STATE;
		cUserIdx		= new CUserIndex();
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );
		SetData( ref byChefID );		
				
		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_LOAD_CHEF_MISSION_STATE : PACKET
{
	/// <summary>
	/// Requests the mission state of one chef for the visited user. Its layout is the same as the
	/// menu-state request; only the protocol differs.
	/// </summary>
	private CUserIndex	cUserIdx;
	public byte			byChefID;	

	public PK_CM_LOAD_CHEF_MISSION_STATE()
	{
		ptcl            = (int)PROTOCOL.CM_LOAD_CHEF_MISSION_STATE;
		cUserIdx		= new CUserIndex();
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );
		SetData( ref byChefID );		

		Release_REQ(ref NetMgr.m_pServer);
	}
};

public class PK_CM_LOAD_CHEF_STATE : PACKET
{
	/// <summary>
	/// Carries only the visited user's index. The server is asked for the chef state of that user
	/// as a whole.
	/// </summary>
	private CUserIndex	cUserIdx;	

	public PK_CM_LOAD_CHEF_STATE()
	{
		ptcl            = (int)PROTOCOL.CM_LOAD_CHEF_STATE;
		cUserIdx		= new CUserIndex();
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );				

		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_MENU_PASS_LEVEL : PACKET
{
	/// <summary>
	/// Advances a menu level for a chef. It sends the chef id, the menu index and the grade, in
	/// that order.
	/// </summary>
	private CUserIndex	cUserIdx;

	public byte			byChefID;
	public byte			byMenuIndex;
	public byte			byMenuGrade;

	public PK_CM_MENU_PASS_LEVEL()
	{
		ptcl            = (int)PROTOCOL.CM_MENU_PASS_LEVEL;
		cUserIdx		= new CUserIndex();
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );
		SetData( ref byChefID );		
		SetData( ref byMenuIndex );	
		SetData( ref byMenuGrade );	
				
		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_PASS_CHEF_MISSION : PACKET
{
	/// <summary>
	/// Passes a chef mission, identified by the chef id and the mission index.
	/// </summary>
	private CUserIndex	cUserIdx;
	public byte			byChefID;
	public byte			byMissionIndex;	

	public PK_CM_PASS_CHEF_MISSION()
	{
		ptcl            = (int)PROTOCOL.CM_PASS_CHEF_MISSION;
		cUserIdx		= new CUserIndex();
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );
		SetData( ref byChefID );		
		SetData( ref byMissionIndex );	
				
		Release_REQ(ref NetMgr.m_pServer);
	}
};

public class PK_CM_ACCEPT_COOP : PACKET
{
	/// <summary>
	/// The co-op messages that follow share the same layout: the player's own index, the friend's
	/// user key, the co-op object key and the item id. The server tells them apart only by ptcl.
	/// </summary>
	private CUserIndex	m_UserIdx;
	public  Int32       Friend_UserKey;
	public  Int32		CoopObjectKey;
	public Int32		iItemID;

	public PK_CM_ACCEPT_COOP()
	{
		ptcl = (UInt16)PROTOCOL.CM_ACCEPT_COOP;
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref m_UserIdx );
		SetData( ref Friend_UserKey );
		SetData( ref CoopObjectKey );
		SetData( ref iItemID );

		Release_REQ(ref NetMgr.m_pServer);
	}
}

/** 협동오브젝트 협동번등 통합 */
public class PK_CM_ACTIVE_FROM_CANDY_COOP_OBJECT : PACKET
{
		/// <summary>
		/// Unlike the other co-op messages, this one uses the visited user's key and sends a tile
		/// position instead of a friend key.
		/// </summary>
		public CUserIndex       cUserIdx;

		public Int32			iCoopObject_Key;
		public BaseTileInfo		cBaseInfo;

		public PK_CM_ACTIVE_FROM_CANDY_COOP_OBJECT()
		{
			ptcl        = (int)PROTOCOL.CM_ACTIVE_FROM_CANDY_COOP_OBJECT;
			cUserIdx    = new CUserIndex();
			cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
			cBaseInfo	= new BaseTileInfo();
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx		);	
		SetData( ref iCoopObject_Key);
		SetData( ref cBaseInfo		);
		// Logging is gated by Util.IsLoging and runs after the data is written but before release.
		if(Util.IsLoging)
		{
			Util.Log("Send   PK_CM_ACTIVE_FROM_CANDY_COOP_OBJECT\n"
					+" iCoopObject_Key =" +iCoopObject_Key );
		}
		
		Release_REQ(ref NetMgr.m_pServer);
	}
}


public class PK_CM_FINISH_COOP_HARVEST : PACKET
{
	/// <summary>
	/// Completes a co-op harvest with the friend and object keys. The layout matches the other
	/// co-op classes.
	/// </summary>
	public CUserIndex m_UserIdx;
	public Int32 Friend_UserKey;
	public Int32 iCoopObjectKey;
	public Int32 iItemID;

	public PK_CM_FINISH_COOP_HARVEST()
	{
		ptcl = (UInt16)PROTOCOL.CM_FINISH_COOP_HARVEST;
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref m_UserIdx);
		SetData(ref Friend_UserKey);
		SetData(ref iCoopObjectKey);
		SetData(ref iItemID);
		// SetSendInfo runs after the last field and just before release, as in most classes here.
		NetworkCheckingMgr.SetSendInfo(ptcl);

		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_FINISH_REJECT_COOP : PACKET
{
	/// <summary>
	/// Completes a co-op rejection. Same four fields as the other co-op messages.
	/// </summary>
	public CUserIndex m_UserIdx;
	public Int32 Friend_UserKey;
	public Int32 iCoopObjectKey;
	public Int32 iItemID;

	public PK_CM_FINISH_REJECT_COOP()
	{
		ptcl = (UInt16)PROTOCOL.CM_FINISH_REJECT_COOP;
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref m_UserIdx);
		SetData(ref Friend_UserKey);
		SetData(ref iCoopObjectKey);
		SetData(ref iItemID);
		NetworkCheckingMgr.SetSendInfo(ptcl);

		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_FIRST_AUTO_REJECT : PACKET
{
	/// <summary>
	/// Automatic first-stage rejection of a co-op request. The log prints the player's own key from
	/// Global rather than m_UserIdx.
	/// </summary>
	public CUserIndex m_UserIdx;
	public Int32 Friend_UserKey;
	public Int32 iCoopObjectKey;
	public Int32 iItemID;

	public PK_CM_FIRST_AUTO_REJECT()
	{
		ptcl = (UInt16)PROTOCOL.CM_FIRST_AUTO_REJECT;
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref m_UserIdx);
		SetData(ref Friend_UserKey);
		SetData(ref iCoopObjectKey);
		SetData(ref iItemID);
		NetworkCheckingMgr.SetSendInfo(ptcl);

		if(Util.IsLoging)
		{
			Util.Log("PK_CM_FIRST_AUTO_REJECT : \n" +
				" My_UKey : " + Global.m_MyUserIndex.m_UKey + "\n" +
				" Friend_UserKey: " + Friend_UserKey + "\n" +
				" iCoopObjectKey : " + iCoopObjectKey + "\n" +
				" iItemID : " +iItemID
				);
		}

		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_LOAD_COOPSTATE : PACKET
{
	/// <summary>
	/// Paged load of co-op states. Callers pass the page number to Send.
	/// </summary>
	public CUserIndex m_UserIdx;
	public byte byPageNum;

	public PK_CM_LOAD_COOPSTATE()
	{
		ptcl = (UInt16)PROTOCOL.CM_LOAD_COOPSTATE;
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}


	public void Send(byte _SendPage)
	{
		Initialize_REQ();
		byPageNum = _SendPage;

		SetData(ref m_UserIdx);
		SetData(ref byPageNum);

		// Only page 1 clears Global.m_FriendCoopStateList, so the replies to the first page start
		// from an empty list. Later pages leave it intact.
		if (byPageNum == 1)
		{
			Global.m_FriendCoopStateList.Clear();
		}
		NetworkCheckingMgr.SetSendInfo(ptcl);

		Release_REQ(ref NetMgr.m_pServer);
	}
}


public class PK_CM_LOAD_FINISH_COOP : PACKET
{
	/// <summary>
	/// Paged load of finished co-op entries.
	/// </summary>
	public CUserIndex m_UserIdx;
	public byte byPageNum;

	public PK_CM_LOAD_FINISH_COOP()
	{
		ptcl = (UInt16)PROTOCOL.CM_LOAD_FINISH_COOP;
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public void Send(byte _SendPage)
	{
		Initialize_REQ();
		byPageNum = _SendPage;

		SetData(ref m_UserIdx);
		SetData(ref byPageNum);

		// Clears Global.m_Finish_CoopStateList on every page, not just page 1, before registering
		// and releasing.
		Global.m_Finish_CoopStateList.Clear();
		NetworkCheckingMgr.SetSendInfo(ptcl);
		Release_REQ(ref NetMgr.m_pServer);
	}
}


public class PK_CM_REJECT_COOP : PACKET
{
    /// <summary>
    /// Rejects a co-op request from a friend for the given object and item.
    /// </summary>
    public CUserIndex m_UserIdx;
    public Int32  Friend_UserKey;
	public Int32  CoopObjectKey;
	public Int32  iItemID;

    public PK_CM_REJECT_COOP()
    {
        ptcl        = (UInt16)PROTOCOL.CM_REJECT_COOP;
        m_UserIdx	= new CUserIndex();
		m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
    }

    public override void Send()
    {
		// In this class, SetSendInfo is called before Initialize_REQ rather than after the fields.
		NetworkCheckingMgr.SetSendInfo(ptcl);
        Initialize_REQ();

        SetData(ref m_UserIdx);
        SetData(ref Friend_UserKey);
		SetData(ref CoopObjectKey);
		SetData(ref iItemID);
		
		if(Util.IsLoging)
		{
			Util.Log("CM_REJECT_COOP \n"
				+" Friend_UserKey:" + Friend_UserKey + "\n"
				+ " CoopObjectKey:" + CoopObjectKey + "\n"
				+ " iItemID:" + iItemID );
		}

        Release_REQ(ref NetMgr.m_pServer);
    }
}


public class PK_CM_REQUEST_COOP : PACKET
{
    /// <summary>
    /// Sends a co-op request to a friend for the given object and item.
    /// </summary>
    public CUserIndex m_UserIdx;
    public Int32 Friend_UserKey;
    public Int32 CoopObjectKey;
    public Int32 iItemID;

    public PK_CM_REQUEST_COOP()
    {
        ptcl        = (UInt16)PROTOCOL.CM_REQUEST_COOP;
        m_UserIdx	= new CUserIndex();
        m_UserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
    }

    public override void Send()
    {
        Initialize_REQ();

        SetData(ref m_UserIdx);
        SetData(ref Friend_UserKey);
        SetData(ref CoopObjectKey);
        SetData(ref iItemID);
        NetworkCheckingMgr.SetSendInfo(ptcl);

        Release_REQ(ref NetMgr.m_pServer);
    }
}


public class PK_CM_SECOND_AUTO_HARVEST : PACKET
{
	/// <summary>
	/// Automatic second-stage harvest for a co-op object. Logging is gated and runs after
	/// SetSendInfo.
	/// </summary>
	public CUserIndex m_UserIdx;
	public Int32 Friend_UserKey;
	public Int32 CoopObjectKey;
	public Int32 iItemID;

	public PK_CM_SECOND_AUTO_HARVEST()
	{
		ptcl = (UInt16)PROTOCOL.CM_SECOND_AUTO_HARVEST;
		m_UserIdx = new CUserIndex();
		m_UserIdx.Set_Value(Global.m_MyUserIndex.m_UKey);
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData(ref m_UserIdx);
		SetData(ref Friend_UserKey);
		SetData(ref CoopObjectKey);
		SetData(ref iItemID);
		NetworkCheckingMgr.SetSendInfo(ptcl);

		if(Util.IsLoging)
		{
			Util.Log("PK_CM_SECOND_AUTO_HARVEST : \n" +
				" UserKey : " + Global.m_MyUserIndex.m_UKey + "\n" +
				" Friend_UserKey: " + Friend_UserKey + "\n" +
				" CoopObjectKey : " + CoopObjectKey + "\n" +
				" iItemID : " + iItemID
				);
		}

		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_CONNECT_EVENT_UP : PACKET
{
	/// <summary>
	/// Reports a connection-time event, with a flag, a pay type and a value.
	/// </summary>
	private CUserIndex		cUserIdx;
	public byte				byConnectTime_Flag;
	public byte				byPayType;
	public Int32	iPayValue;

	public PK_CM_CONNECT_EVENT_UP()
	{
		ptcl                = (int)PROTOCOL.CM_CONNECT_EVENT_UP;
		cUserIdx			= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		// The constructor sets these fields to 0 explicitly, which matches the default C# field
		// values.
		byConnectTime_Flag	= 0;
		byPayType			= 0;
		iPayValue			= 0;
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );
		SetData( ref byConnectTime_Flag );
		SetData( ref byPayType );		
		SetData( ref iPayValue );

		if(Util.IsLoging)
		{
			String str = GetType().ToString();
			Util.Log(str + " Process() \n"
				+ " byConnectTime_Flag : " + byConnectTime_Flag + "\n"
				+ " byPayType : " + byPayType + "\n"
				+ " iPayValue : " + iPayValue
				);
		}
		Release_REQ(ref NetMgr.m_pServer);
	}
}

public class PK_CM_ONCE_BUFFSYSTEM : PACKET
{
	/// <summary>
	/// Has no fields. Send calls Initialize_REQ and Release_REQ with no SetData in between, so the
	/// packet carries only what those two calls write.
	/// </summary>
	public PK_CM_ONCE_BUFFSYSTEM()
	{
		ptcl                = (int)PROTOCOL.CM_ONCE_BUFFSYSTEM;
	}

	public override void Send()
	{
		Initialize_REQ();
		Release_REQ(ref NetMgr.m_pServer);
	}
}


/** 비회원 이벤트 보내기 추가 2009.02.26 */
public class PK_CM_HARVEST_GUEST_EVENT : PACKET
{
	/// <summary>
	/// Reports the rewards of a guest event: coins, candy and hearts, plus the guest's user key.
	/// </summary>
	private CUserIndex		cUserIdx;
	public byte				byEventType;
	public Int32 iGetCoin;
	public Int32 iGetCandy;
	public Int32 iGetHeart;
	public Int32 iGuestUKey;

	public PK_CM_HARVEST_GUEST_EVENT()
	{
		ptcl                = (UInt16)PROTOCOL.CM_HARVEST_GUEST_EVENT;
		cUserIdx			= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );

		// The chained assignment sets all four ints to 0. byEventType is not assigned and keeps
		// the default 0.
		iGetCoin			= iGetCandy = iGuestUKey = iGetHeart = 0;
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );
		SetData( ref byEventType );		
		SetData( ref iGetCoin );
		SetData( ref iGetCandy );		
		SetData( ref iGetHeart );		
		SetData( ref iGuestUKey );	

		if(Util.IsLoging)
		{
			Util.Log( "PK_CM_HARVEST_GUEST_EVENT send \n"
				+ " byEventType=" +	byEventType + "\n"
				+ " iGetCoin=" + iGetCoin + "\n"
				+ " iGetCandy=" + iGetCandy + "\n"
				+ " iGetHeart=" + iGetHeart + "\n"
				+ " iGuestUKey=" + iGuestUKey  );
		}

		Release_REQ(ref NetMgr.m_pServer);
	}
}

/** 비회원 이벤트 받기 추가 2009.02.26 */
public class PK_CM_LOAD_GUEST_EVENT : PACKET
{
	/// <summary>
	/// Carries only the player's index, to load guest-event data.
	/// </summary>
	private CUserIndex		cUserIdx;

	public PK_CM_LOAD_GUEST_EVENT()
	{
		ptcl                = (int)PROTOCOL.CM_LOAD_GUEST_EVENT;
		cUserIdx			= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );

		Release_REQ(ref NetMgr.m_pServer);
	}
}

/** 친구의 기본정보 요청 */
public class PK_CM_LOAD_FRIEND_BASEINFO : PACKET
{
	/// <summary>
	/// Requests a friend's base info. It sends the friend key, an object key and a flag after the
	/// player's own index.
	/// </summary>
	public CUserIndex		cUserIdx;
	public Int32			iFriend_UserKey;
	public Int32		    m_Object_UKey;
	public byte				m_Flag;	

	public PK_CM_LOAD_FRIEND_BASEINFO()
	{
		ptcl                = (int)PROTOCOL.CM_LOAD_FRIEND_BASEINFO;
		cUserIdx			= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx		);
		SetData( ref iFriend_UserKey );
		SetData( ref m_Object_UKey   );
		SetData( ref m_Flag          );

		Release_REQ(ref NetMgr.m_pServer);
	}
}


/** 페이스북 친구리스트(레벨순 정렬) - 여기서는 byReq_FriendState는 1로 고정
 *  보내는 방식 : Send(1) - 1층
 *  그다음 Send(2) - 2층
 *  이렇게 2층까지만 보냄.
 */
public class PK_CM_LOAD_FRIEND_LEVEL_LIST : PACKET
{
	/// <summary>
	/// Paged friend-list request. The view key and the sender index are both the player's own key.
	/// </summary>
	public CUserIndex	cUserIdx;
	public Int32 iView_UserKey;
	public byte			byReq_FriendState;		// (매우 중요) 여기서는 그냥 1만 보냄
	public byte			byReq_ClientType;		// 요청 Client 타입[0:Facebook, 1:Mixi, 2:Happy 3:cy]
	public byte			byPageNum;				// 현재 페이지 : Send(1) 또는 Send(2)로 보냄(2,3층)

	public PK_CM_LOAD_FRIEND_LEVEL_LIST()
	{
		ptcl                = (int)PROTOCOL.CM_LOAD_FRIEND_LEVEL_LIST;
		cUserIdx			= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
		iView_UserKey       = Global.m_MyUserIndex.m_UKey;
		
		// 아래것 고정
		byReq_FriendState    = 1;
		// The constructor fixes the state to 1 and the client type to 0. Both are public, so a
		// caller that sets the client type to a nonzero value skips the page-1 throttle and the
		// list clearing in Send.
		byReq_ClientType     = 0;
	}

	public void Send(byte _SendPage)
	{
		// The page number is stored first, because the throttle check below reads it.
		byPageNum = _SendPage;// paging 시작 페이지 번호 1
		if(byReq_ClientType == 0 && byPageNum == 1) // 1페이지에서는 반드시 초기화하고 다시 리스트 받기.
		{
			// The very first page-1 call sends right away and stamps
			// m_PrevTime_Refresh_FriendList. This method only updates that timestamp on the first
			// call.
			if(Global.m_Sent_FriendList_AtFirstTime) // 게임 처음 들어갔을때는 요청하자마자 서버에 보내자.
			{
				Global.m_Sent_FriendList_AtFirstTime = false;
				Global.m_PrevTime_Refresh_FriendList = DateTime.Now;
			}
			else
			{
				TimeSpan span = DateTime.Now - Global.m_PrevTime_Refresh_FriendList;
				// Example: with a 60-second interval and the stamp at t=0, a page-1 call at t=30
				// has a span of 30, which is under 60. It then re-sorts, refreshes the count and
				// returns before Initialize_REQ, so nothing is sent. At t=90 the call proceeds.
				if(span.TotalSeconds < Global.m_Second_Refresh_FriendList) // m_second_Refresh_FriendList 초 마다 
				{
					if(Util.IsLoging)
					{
						Util.Log(" PK_CM_LOAD_FRIEND_LEVEL_LIST try Refresh  but Fail !! cuz: ------------------- " +span.TotalSeconds);
					}
					Global.Sorting_FriendList(); // 정렬은 시켜놓기.
					Global.Refresh_FriendCount();// 몇프로 더 차 있는 셈치기.
					return;
				}
			}
			// Once the throttle is passed, m_FriendList_Ex is cleared so that the replies to this
			// round rebuild it. Pages other than 1 never clear it.
			Global.m_FriendList_Ex.Clear();		// 첫번쨰 메시지는 정보초기화 
		}
		// Initialize_REQ only runs once the throttle has let the request through, so a skipped
		// call leaves no started packet behind.
		Initialize_REQ();
		
		SetData( ref cUserIdx );
		SetData( ref iView_UserKey );
		SetData( ref byReq_FriendState );
		SetData( ref byReq_ClientType );
		SetData( ref byPageNum );

		NetworkCheckingMgr.SetSendInfo(ptcl);

		Util.Log(" PK_CM_LOAD_FRIEND_LEVEL_LIST Send  byPageNum = " +byPageNum);
		Release_REQ(ref NetMgr.m_pServer);
	}
}

/** 뽑기 */
public class PK_CM_ACTION_GOTCHA : PACKET
{
	/// <summary>
	/// Gacha draw request. It carries the draw type, the consecutive count, the payment type and
	/// value, and the received item type and value.
	/// </summary>
	private CUserIndex		cUserIdx;
	public byte				byGotchaType;
	public byte				byStraightCount;
	public byte				byBuy_Type;
	public Int32	iBuy_Value;
	public byte				byReceive_ItemType;
	public Int32	iReceive_Value;

	public PK_CM_ACTION_GOTCHA()
	{
		ptcl                    = (int)PROTOCOL.CM_ACTION_GOTCHA;
		cUserIdx				= new CUserIndex();
		cUserIdx.Set_Value( Global.m_MyUserIndex.m_UKey );
	}

	public override void Send()
	{
		Initialize_REQ();

		SetData( ref cUserIdx );
		SetData( ref byGotchaType );
		SetData( ref byStraightCount );
		SetData( ref byBuy_Type );
		SetData( ref iBuy_Value );
		SetData( ref byReceive_ItemType );
		SetData( ref iReceive_Value );

		if(Util.IsLoging)
		{
			Util.Log("PK_CM_ACTION_GOTCHA"
				+"\n byGotchaType ="					+	byGotchaType	
				+"\n byStraightCount ="				+	byStraightCount
				+"\n byBuy_Type ="						+	byBuy_Type
				+"\n iBuy_Value ="						+	iBuy_Value
				+"\n byReceive_ItemType ="			+	byReceive_ItemType
				+"\n iReceive_Value ="				+	iReceive_Value);
		}

		Release_REQ(ref NetMgr.m_pServer);
	}
};

/** _2012_03_02_되감기 뽑기 리셋 정보 요청 */
public class PK_CM_LOAD_FREE_GOTCHA : PACKET
{
	/// <summary>
	/// Requests the free-draw reset info. The index uses the visited user's key, from
	/// Global.Get_VisitedUserKey.
	/// </summary>
	private CUserIndex		cUserIdx;	

	public PK_CM_LOAD_FREE_GOTCHA()
	{
		ptcl            = (int)PROTOCOL.CM_LOAD_FREE_GOTCHA;
		cUserIdx		= new CUserIndex();
		cUserIdx.Set_Value( Global.Get_VisitedUserKey() );
	}

	public override void Send()
	{
		Initialize_REQ();

		// The only field written is the index, between Initialize_REQ and Release_REQ.
		SetData( ref cUserIdx );				

		Release_REQ(ref NetMgr.m_pServer);
	}
}
