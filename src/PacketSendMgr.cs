/*
 * Static helpers that each build one client-to-server packet, copy arguments or derived values
 * into its fields, and call Send. Sections group quest, mystery letter, inventory, repeating
 * single-mode quest, social quest, interior placement and payment requests. Several senders gate
 * or reshape the request. The quest-load sender runs local checks instead of sending once the
 * quest manager's send flag is cleared. The end-state sender records quest IDs to block repeats.
 * The candy-completion sender checks the balance first. The receipt senders build a quoted
 * key/value body from table and device data.
 */
using UnityEngine;

public static class PacketSendMgr
{
	public static void	Init()
	{

	}
	
	
	/// <summary>
	/// Sends the same harvest packet as Send_PK_CM_MANAGER_HARVEST but spawns no coin effect.
	/// </summary>
	public static void Send_Temp_PK_CM_MANAGER_HARVEST(int HarvestCoin, int HarvestExp)
	{
		PK_CM_MANAGER_HARVEST pk = new PK_CM_MANAGER_HARVEST();
		pk.m_HarvestCoin = HarvestCoin;
		pk.m_HarvestExp  = HarvestExp;
		pk.Send();
		pk = null;
	}
	
	
	public static void Send_PK_CM_MANAGER_HARVEST(int HarvestCoin, int HarvestExp)
	{
		PK_CM_MANAGER_HARVEST pk = new PK_CM_MANAGER_HARVEST();
		pk.m_HarvestCoin = HarvestCoin;
		pk.m_HarvestExp  = HarvestExp;
		pk.Send();
		pk = null;
		
		// The coin effect is created right after Send returns, at the position the guest manager
		// gives for the player's manager ID, not in response to a server reply.
		Vector3 idx = GuestMgr.GetManagerPos(Global.m_MyManagerInfo.GetManager_ID());
		
		GetEffectMgr.Create_1(idx, 0, eDbType.Manager, eGetEffectType.Coin);
	}
	
	

	
	//===================================================
	//Quest
	//===================================================
	
	//게임 시작후 진행중인 퀘스트가 있는지 서버에 물어본다
	public static void Send_PK_CM_LOAD_ING_QUEST()
	{
		// QuestMgr.Init runs on both paths, before the send flag is read.
		QuestMgr.Init();
		
		// The flag is cleared as the request goes out. While it stays cleared, later calls take
		// the local branch and send nothing.
		if( QuestMgr.IsSendFlag == true)
		{
			QuestMgr.IsSendFlag  = false;
			PK_CM_LOAD_ING_QUEST pk = new PK_CM_LOAD_ING_QUEST();
			pk.Send();
			pk = null;
		}
		else
		{
			//배치형 체크2==> 최초 퀘스트 완료 스킵으로 인해 추가(Table==>Deco)
			QuestMgr.InitCheck();
			// On the local path, placement, level and table-upgrade conditions are rechecked. Each
			// scenario quest with a nonzero ID in the progress state is then added to the main
			// quest button list.
			QuestMgr.Checking_Object_Placement(0);
			QuestMgr.Checking_Level();
			QuestMgr.Checking_Table_Upgrade();
			
			if (QuestMgr.m_Chamo.GetHaveQuestID() != 0 && QuestMgr.m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				UiMain.MainBt0_AddQuest(QuestMgr.m_Chamo.GetHaveQuestID(), false);
			
			if (QuestMgr.m_Darje.GetHaveQuestID() != 0 && QuestMgr.m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				UiMain.MainBt0_AddQuest(QuestMgr.m_Darje.GetHaveQuestID(), false);
			
			if (QuestMgr.m_Mate.GetHaveQuestID() != 0 && QuestMgr.m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				UiMain.MainBt0_AddQuest(QuestMgr.m_Mate.GetHaveQuestID(), false);
			
			if (QuestMgr.m_Sage.GetHaveQuestID() != 0 && QuestMgr.m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				UiMain.MainBt0_AddQuest(QuestMgr.m_Sage.GetHaveQuestID(), false);
			
			if (QuestMgr.m_Thyme.GetHaveQuestID() != 0 && QuestMgr.m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
				UiMain.MainBt0_AddQuest(QuestMgr.m_Thyme.GetHaveQuestID(), false);
			
			// A single refresh runs after all five checks, not one per added quest.
			UiMain.MainBt0_RefleshQuest();
		}
	}
	
	

	
	
	//퀘스트 완료하기(캔디로 완료하기)
	public static void Send_PK_CM_USE_CANDY_END_QUEST(byte byScenarioType, int  iQuestID, byte byQuestState)
	{
		PK_CM_USE_CANDY_END_QUEST pk = new PK_CM_USE_CANDY_END_QUEST();
		pk.byScenarioType = byScenarioType;
		pk.iQuestID = iQuestID;
		pk.byQuestState = byQuestState;
		pk.Send();
		pk = null;		
	}
	
	//조건이 달성되어 완료하기
	public static void Send_PK_CM_COMPLETE_QUEST(byte byScenarioType, int iQuestID)
	{
		PK_CM_COMPLETE_QUEST pk = new PK_CM_COMPLETE_QUEST();
		pk.byScenarioType = byScenarioType;
		pk.iQuestID = iQuestID;
		pk.Send();
		pk = null;		
	}
	
	
	//해당 리스트의 퀘스트를 완료 처리하고 다음 퀘스트 받기
	public static void Send_PK_CM_GET_NEW_QUEST(byte byScenarioType, int iQuestID, byte byQuestState, short sCurCount, int sMaxCount)
	{
		PK_CM_GET_NEW_QUEST pk = new PK_CM_GET_NEW_QUEST();
		pk.byScenarioType = byScenarioType;
		pk.iQuestID = iQuestID;
		pk.byQuestState = byQuestState;
		pk.sCurCount = QuestMgr.GetCheckCurrent_Misson_Value(iQuestID);
		pk.sMaxCount = sMaxCount;
		if (Util.IsLoging)
			Util.Log("PK_CM_COMPLETE_QUEST Send byScenarioType : " + byScenarioType + " / iQuestID : " + iQuestID + "\n / byQuestState : " + byQuestState + " / sCurCount : " + sCurCount + " \n / sMaxCount : " + sMaxCount);
		pk.Send();
		pk = null;
	}
	
	
	//진행중인 퀘스트의 상태값 변경
	public static void Send_PK_CM_UPDATE_INGQUEST_STATE(byte byScenarioType, int iQuestID, byte byQuestState, int CurCount)
	{
		// For the end state, an ID already in m_CheckEndList makes the method log and return
		// without sending. As a result, each quest's end state is sent at most once while the list
		// holds it.
		if (byQuestState == (byte) eDefine.HaveQuest_End_State)
		{
			foreach (var v in QuestMgr.m_CheckEndList)
			{
				if (v == iQuestID)
				{
					Util.Log("++++++++++Add m_CheckEndList Fail : " + iQuestID);
					return;
				}
			}
		}
		
		if (byQuestState == (byte) eDefine.HaveQuest_End_State)
		{
			if (Util.IsLoging)
				Util.Log("++++++++++Add m_CheckEndList OK : " + iQuestID);
			// The ID is recorded before Send is called, so a second end-state call for the same
			// quest is dropped whatever happens to this packet. Other states are never recorded
			// and always send.
			QuestMgr.m_CheckEndList.Add(iQuestID);
		}
		
		PK_CM_UPDATE_INGQUEST_STATE pk = new PK_CM_UPDATE_INGQUEST_STATE();
		pk.byScenarioType = byScenarioType;
		pk.iQuestID = iQuestID;
		pk.byQuestState = byQuestState;
		pk.sCurCount = CurCount;
		pk.Send();
		pk = null;
	}
	
	public static void Send_PK_CM_TEST_SETINFO(long i64Exp, long i64Coin, long i64Candy)
	{
		if (Util.IsLoging)
			Util.Log("*#@$#@$@#$@#$@#$@#$@#$@#$@#$@#$@#$@#$@#$@#$@#Send_PK_CM_TEST_SETINFO");
		PK_CM_TEST_SETINFO pk = new PK_CM_TEST_SETINFO();
		pk.i64Exp = i64Exp;
		pk.i64Coin = i64Coin;
		pk.i64Candy = i64Candy;
		pk.Send();
		pk = null;
	}
	
	//진행중인 퀘스트의 CurCount 값 변경
	public static void Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(byte byScenarioType, int iQuestID, int sCurCount)
	{
		PK_CM_UPDATE_INGQUEST_CURCOUNT pk = new PK_CM_UPDATE_INGQUEST_CURCOUNT();
		pk.byScenarioType = byScenarioType;
		pk.iQuestID = iQuestID;
		pk.sCurCount = sCurCount;
		pk.Send();
		pk = null;
	}
	
	



	//===================================================
	//미스터리
	//===================================================
	

	
	//게임 처음 시작시 미스터리 사용 가능 체크 
	public static void Send_PK_CM_CHECK_MYSTERY_LETTER()
	{
		// Players below level 7 never send the check. For example, level 6 returns silently and
		// level 7 sends.
		if (Global.m_MyInfo.GetLevel() >= 7)
		{
			PK_CM_CHECK_MYSTERY_LETTER pk = new PK_CM_CHECK_MYSTERY_LETTER();
			pk.Send();
			pk = null;
		}
	}
	
	

	
	//미스터리레터창 열기
	public static void Send_PK_CM_SHOW_MYSTERY_LETTER()
	{
		PK_CM_SHOW_MYSTERY_LETTER pk = new PK_CM_SHOW_MYSTERY_LETTER();
		pk.Send();
		pk = null;
	}
	
	
	//미스터리레터 정보 로드(컨텐츠 갱신/인터넷 상태 체크 하고  서버에 다시한번 요청하기)
	public static void Send_PK_CM_LOAD_MYSTERY_LETTER()
	{
		PK_CM_LOAD_MYSTERY_LETTER pk = new PK_CM_LOAD_MYSTERY_LETTER();
		// Mystery letter states 1 and 3 map to load type 0 and state 2 maps to load type 1. Any
		// other state leaves byLoadType at the packet's default.
		switch (Global.m_MyInfo.m_Recommand_Friend_Info.m_byMysteryLetterState)
		{
		case 1 :
			pk.byLoadType = 0;
			break;
		case 2 :
			pk.byLoadType = 1;
			break;
		case 3 :
			pk.byLoadType = 0;
			break;
		}
		pk.Send();
		pk = null;
	}
	
	//미스터리레터 친구추천하기/친구 추천 무시하기
	public static void Send_PK_CM_REQUEST_FRIEND_MYSTERY_LETTER(string SzID, int Key)
	{
		PK_CM_REQUEST_FRIEND_MYSTERY_LETTER pk = new PK_CM_REQUEST_FRIEND_MYSTERY_LETTER();
		// The action flag is fixed at 1 and iGetCoin at 0, so only that single action is ever sent
		// from here.
		pk.byActionFlag = 1;
		pk.szID = SzID;
		pk.iFriend_UserKey = Key;
		pk.iGetCoin = 0;
		pk.Send();
		pk = null;
	}

	
	
	//===================================================
	//인벤토리
	//===================================================
	//인벤정보 요청하기
	public static void Send_PK_CM_INVEN_LOAD(byte Inventype, byte _SendPage)
	{
		// Page 1 starts a new load, so the local inventory of that type is cleared first. Any
		// other page number leaves it untouched.
		if (_SendPage == 1)
			InventoryMgr.Clear(Inventype);
		
		PK_CM_INVEN_LOAD pk = new PK_CM_INVEN_LOAD();
		pk.byInvenType = Inventype;
		// The page number goes to Send as an argument, not as a packet field.
		pk.Send(_SendPage);
		pk = null;
	}

	
	
	//인벤에 아이템 제거(쓰레기통)
	public static void Send_PK_CM_DELETE_INVENITEM(byte Inventype, int InvenKey, int ItemID)
	{
		PK_CM_DELETE_INVENITEM pk = new PK_CM_DELETE_INVENITEM();
		pk.byInvenType = Inventype;
		pk.iInvenKey = InvenKey;
		pk.iItemID = ItemID;
		pk.Send();
		pk = null;
	}
	
	//인벤에서 아이템 착용
	public static void Send_PK_CM_EQUIP_INVENITEM(byte Inventype, int InvenKey, int ItemID)
	{
		PK_CM_EQUIP_INVENITEM pk = new PK_CM_EQUIP_INVENITEM();
		pk.byInvenType = Inventype;
		pk.iInvenKey = InvenKey;
		pk.iItemID = ItemID;
		pk.Send();
		pk = null;
	}
	
	//인벤토리 사이즈 늘리기
	public static void Send_PK_CM_INVEN_SIZEUP(byte Inventype)
	{
		PK_CM_INVEN_SIZEUP pk = new PK_CM_INVEN_SIZEUP();
		pk.byInvenType = Inventype;
		pk.Send();
		pk = null;
	}
	
	//인벤에 새로 받은 아이템 리셋
	public static void Send_PK_CM_RESETNEW_INVEN(byte Inventype)
	{
		PK_CM_RESETNEW_INVEN pk = new PK_CM_RESETNEW_INVEN();
		pk.byInvenType = Inventype;
		pk.Send();
		pk = null;
	}
	
	
	
	
	//===================================================
	//돈많이 모으자 싱글모드 퀘스트
	//===================================================
	
	//진행중인 퀘스트 요청하기
	public static void Send_PK_CM_LOAD_ALWAYS_QUEST()
	{
		PK_CM_LOAD_ALWAYS_QUEST pk = new PK_CM_LOAD_ALWAYS_QUEST();
		pk.Send();
		pk = null;
	}
	
	//돈많이 모으자[싱글] 퀘스트 진행 리스트 요청하기
	//최초 처리는 사냥 원정 토글퀘스트를 완료 처리하고 다음 퀘스트를 받지만 실제 서버에 저장할
	//리스트는 클라이언트에서 일괄 처리 해준다
	//이유: 완벽하게 서버에서 처리할려면 퀘스트 클래스(c#) 하나 만들어서 위 5개를 보관해야 우
	//서버에서 처리가 가능 하지만 미션타입(재방문하기, 돈얼마벌기) 하나당 2~3 시간정이 걸리는 시간에 비해
	//이미 똑같은 출력 처리를 클라이언트 단에서 하고 있고 그시간을 아끼기 위해
	//클라이언트 단에서 메인 퀘스트 그룹으로 묶어서 8개 미션을 메인 퀘스트 단일로 처리하고 서버에서는 그 결과 값만 받는다.
	public static void Send_PK_CM_GET_NEW_ALWAYS_QUEST(int MainQuest, int SubQuest_A, int SubQuest_B, int SubQuest_C)
	{
		PK_CM_GET_NEW_ALWAYS_QUEST pk = new PK_CM_GET_NEW_ALWAYS_QUEST();
		// The four quest IDs are handed straight to Send rather than stored as packet fields.
		pk.Send(MainQuest, SubQuest_A, SubQuest_B, SubQuest_C);
		pk = null;
	}
	
	
	//퀘스트 상태값 변경
	public static void Send_PK_CM_UPDATE_ALWAYS_QUEST_STATE(byte _byAllFlag, int _iQuestID, byte _byQuestState)
	{
		PK_CM_UPDATE_ALWAYS_QUEST_STATE pk = new PK_CM_UPDATE_ALWAYS_QUEST_STATE();
		pk.byAllFlag = _byAllFlag;
		pk.iQuestID = _iQuestID;
		pk.byQuestState = _byQuestState;
		pk.Send();
		pk = null;
	}
	
	//캔디로 퀘스트 완료하기(조건 미달성시)
	public static void Send_PK_CM_USE_CANDY_END_ALWAYS_QUEST(int _iQuestID, byte _byQuestState)
	{
		if (Util.IsLoging)
			Util.Log("++++++++++Send_PK_CM_USE_CANDY_END_ALWAYS_QUEST");
		
		int Gap = 0;
		
		// Gap is the candy on hand minus the quest's pass value from the repeating quest table.
		Gap = Global.m_MyInfo.GetCandy() - csvLoader.m_always_Limit_questList_attribute.GetData(_iQuestID).m_Pass_Value;
		
		if (Util.IsLoging)
		{
			Util.Log("++++++++++Candy : " + Global.m_MyInfo.GetCandy());
			Util.Log("++++++++++PassValue : " + csvLoader.m_always_Limit_questList_attribute.GetData(_iQuestID).m_Pass_Value);
			Util.Log("++++++++++Gap : " + Gap);
		}
		
		// Example: 30 candy against a pass value of 50 gives a gap of -20, so the popup reports 20
		// missing and nothing is sent. Exactly enough candy gives 0, and the request goes out.
		if (Gap <= -1)
		{
			MsgBox.Popup_NotEnough_Candy(Gap * -1);
			return;
		}
		
		PK_CM_USE_CANDY_END_ALWAYS_QUEST pk = new PK_CM_USE_CANDY_END_ALWAYS_QUEST();
		pk.iQuestID = _iQuestID;
		pk.byQuestState = _byQuestState;
		pk.Send();
		pk = null;
	}
	
	//조건 달성 후 완료하기
	public static void Send_PK_CM_COMPLETE_ALWAYS_QUEST(byte _byCompleteType, int _iQuestID)
	{
		PK_CM_COMPLETE_ALWAYS_QUEST pk = new PK_CM_COMPLETE_ALWAYS_QUEST();
		pk.byCompleteType = _byCompleteType;
		pk.iQuestID = _iQuestID;
		pk.Send();
		pk = null;
	}	
	
	//진행중인 퀘스트의 CurCount 값 변경
	public static void Send_PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT(int _iQuestID, int _sCurCount)
	{
		PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT pk = new PK_CM_UPDATE_ALWAYS_QUEST_CURCOUNT();
		pk.m_iQuestID = _iQuestID;
		pk.m_sCurCount = _sCurCount;
		pk.Send();
		pk = null;
	}
	
	
	
	
	//===================================================
	//소셜(펫, 핫에이어리어, 프렌즈)
	//===================================================
	
	//진행중인 퀘스트 요청하기
	public static void Send_PK_CM_LOAD_SOCIAL_QUEST()
	{
		PK_CM_LOAD_SOCIAL_QUEST pk = new PK_CM_LOAD_SOCIAL_QUEST();
		pk.Send();
		pk = null;
	}
	
	//진행중인 소셜에 등록된 친구 요청하기 
	public static void Send_PK_CM_LOAD_SOCIAL_FRIEND()
	{
		PK_CM_LOAD_SOCIAL_FRIEND pk = new PK_CM_LOAD_SOCIAL_FRIEND();
		pk.Send();
		pk = null;
	}	
	
	//다음 퀘스트 받기 ==> 오픈 api 사용의 친구승락
	public static void Send_PK_MC_GET_NEW_SOCIAL_QUEST
	(int FriendKey, byte Sex, int MainQuest, int SubQuest_A, 
	 int SubQuest_B, int SubQuest_C)
	{
		PK_CM_GET_NEW_SOCIAL_QUEST pk = new PK_CM_GET_NEW_SOCIAL_QUEST();
		// The IDs are stored in cIngQuest, with the main quest at index 0 and subquests A to C at
		// indexes 1 to 3. The same values are also passed to Send.
		pk.cIngQuest.m_iFriendKey = FriendKey;
		pk.cIngQuest.m_bySex = Sex;
		pk.cIngQuest.m_iIngQuestID[0] = MainQuest;
		pk.cIngQuest.m_iIngQuestID[1] = SubQuest_A;
		pk.cIngQuest.m_iIngQuestID[2] = SubQuest_B;
		pk.cIngQuest.m_iIngQuestID[3] = SubQuest_C;
		pk.Send(FriendKey, Sex, MainQuest, SubQuest_A, SubQuest_B, SubQuest_C);
		pk = null;
	}
	
	

	//===================================================
	//집꾸미기
	//===================================================
	
	//인테리어 오브젝트 착용
	public static void Send_PK_CM_INVEN_INTERIOR_INPUT(int _iObjectKey, byte _byObjectType,
												  byte _byInvenType, int _iItemID, byte _byScale)
	{
		PK_CM_INVEN_INTERIOR_INPUT pk = new PK_CM_INVEN_INTERIOR_INPUT();
		pk.iObjectKey = _iObjectKey;
		pk.byObjectType = _byObjectType;
		pk.byInvenType = _byInvenType;
		pk.iItemID = _iItemID;
		pk.byScale = _byScale;
		pk.Send();
		pk = null;
	}
	
	
	//오브젝트 보관
	public static void Send_PK_CM_INVEN_INTERIOR_OUTPUT(int _iInvenKey, byte _byObjectType,
													   byte _byInvenType, byte _byScale, ref BaseTileInfo _BaseTileInfo)
	{
		PK_CM_INVEN_INTERIOR_OUTPUT pk = new PK_CM_INVEN_INTERIOR_OUTPUT();
		pk.iInvenKey = _iInvenKey;
		pk.byObjectType = _byObjectType;
		pk.byInvenType = _byInvenType;
		pk.byScale = _byScale;
		// The tile info arrives by ref but is only read here, then copied into cBaseInfo.
		pk.cBaseInfo = _BaseTileInfo;
		pk.Send();
		pk = null;
	}
	
	//===================================================
	//볼준
	//===================================================

	//오픈API 플랫폼 결제-- 코인|캔디 구매하기
	public static void Send_PK_CM_REQUEST_AUTHENTICODE(int ShopCode)
	{
		PK_CM_REQUEST_AUTHENTICODE pk = new PK_CM_REQUEST_AUTHENTICODE();
		// Purchase for oneself: gift flag 0, no recipient key and an empty message. The overload
		// below sets flag 1 and fills both.
		pk.byIsGift  	= 0;
		pk.iFriendUKey 	= 0;
		pk.szMessage 	= string.Empty;
		pk.ShopCode		= ShopCode;
		pk.Send();
		pk = null;
	}
	//오픈API 플랫폼 결제-- 코인|캔디 선물하기
	//캔디 선물하기는 회원 간 상점 마일리지 선물하기 Api[지급] API_SHP004N 를 호출한다
	//코인 선물하기는  회원 간 상점 마일리지 별도 선물하기 Api[획득차감] API_SHP005N
	public static void Send_PK_CM_REQUEST_AUTHENTICODE(int ShopCode, int _iFriendUKey, string _szMessage)
	{
		PK_CM_REQUEST_AUTHENTICODE pk = new PK_CM_REQUEST_AUTHENTICODE();
		pk.byIsGift  = 1;
		pk.iFriendUKey = _iFriendUKey;
		pk.szMessage = _szMessage;
		pk.ShopCode  = ShopCode;
		pk.Send();
		pk = null;
	}
	
	
	//iOS 영수증 검증 요청
	public static void Send_IOS_PK_CM_REQUEST_RECEIPT(int ItemID , string ReceiptCode)
	{
		PK_CM_REQUEST_RECEIPT pk = new PK_CM_REQUEST_RECEIPT();
		// Payment type 1 is used on this receipt path, while the Android sender uses 0 or 2
		// depending on the market.
		pk.byPaymentType = 1;
		pk.iItemID		 = ItemID;
		pk.szAuthentiCode = string.Empty;
		pk.szReceiptCode = ReceiptCode;
		
		// This replaces the ReceiptCode assigned above with a body that keeps the original code as
		// receipt_data. It adds device UUID, phone model, a fixed gid, the cash table's payment
		// code for the item, and the item ID. The fields are comma-separated quoted pairs with no
		// outer braces, and udid is always empty.
		pk.szReceiptCode = string.Format("\"uuid\":\"{0}\",\"udid\":\"\","+
										 "\"phone_model\":\"{1}\",\"gid\":\"{2}\","+
										 "\"sale_code\":\"{3}\",\"item_seq\":\"{4}\","+
										 "\"receipt_data\":\"{5}\""
										, PhonePlugin.getUUID(), PhonePlugin.GetPhoneModel(), 17412,
										csvLoader.m_item_cash_attribute.GetData(ItemID).m_Payment, ItemID, ReceiptCode
										);
	
		if (Util.IsLoging)
			Util.Log("szReceiptCode" + pk.szReceiptCode);
		pk.Send();
		pk = null;
	}
	
	//Android 영수증 검증 요청
	public static void Send_ANDROID_PK_CM_REQUEST_RECEIPT(int ItemID , string ReceiptCode, string _szAuthentiCode, string _szGoogleOrderID)
	{
		if (Util.IsLoging)
			Util.Log("Send_ANDROID_PK_CM_REQUEST_RECEIPT");
		
		PK_CM_REQUEST_RECEIPT pk = new PK_CM_REQUEST_RECEIPT();
		pk.iItemID		 = ItemID;
		pk.szAuthentiCode = _szAuthentiCode;
		string _project_id = "PROJECT_ID";
		if (Util.IsLoging)
		{
			Util.Log("+++++++++++++++++++++++++++++++++");
			Util.Log("ItemID : " + ItemID);
		}
		
		// Looked up from the shop table only for the log line. The body below reads the same table
		// again for the price.
		int _itemID = csvLoader.m_shop_renewal_attribute.GetData(ItemID).ItemID;
		
		if (Util.IsLoging)
			Util.Log("_itemID : " + _itemID);
		
		
		// The body holds the project id, user key, shop price, the cash table's payment code as
		// product_id, and ReceiptCode as the purchase token. Description is always empty.
		pk.szReceiptCode = string.Format("\"project_id\":\"{0}\",\"user_idx\":\"{1}\",\"item_price\":\"{2}\",\"description\":\"\","+
										 "\"package_name\":\"com.zaldenex.magicT2.google\",\"product_id\":\"{3}\",\"purchase_token\":\"{4}\"",
										_project_id, Global.m_MyUserIndex.m_UKey, 
										csvLoader.m_shop_renewal_attribute.GetData(ItemID).Price,csvLoader.m_item_cash_attribute.GetData(ItemID).m_Payment, ReceiptCode
										);
		if (Util.IsLoging)
		{
			Util.Log("pPacket.szReceiptCode : " + pk.szReceiptCode);
		}
		
		// Payment type and order ID are set only on an Android device. The Google market gives 0
		// and the other market type checked gives 2. On other platforms or markets, byPaymentType
		// keeps the packet's default.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)
			{
				pk.byPaymentType = 0;
			}
			else if (Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)
			{
				pk.byPaymentType = 2;
			}
			pk.szGoogleOrderID = _szGoogleOrderID;
		}
		
		pk.Send();
		pk = null;
	}
	
		
	//구매 완료된것들 골드퐁에 통보
	public static void Send_PK_CM_LOG_PAYMENT(int ShopCode)
	{
		if (Util.IsLoging)
		Util.Log("Send_PK_CM_LOG_PAYMENT : " + ShopCode);
		PK_CM_LOG_PAYMENT pk = new PK_CM_LOG_PAYMENT();
		// The transaction code is the order ID held by BillingMgr, so this should follow the
		// purchase that set it. Count is fixed at 1, and the amount is the shop table price for
		// ShopCode.
		pk.cLogPayment.pTransationCode = BillingMgr.mSaveOrderId;
		pk.cLogPayment.iItemID = ShopCode;
		pk.cLogPayment.iItemCount = 1;
		pk.cLogPayment.fAmount = csvLoader.m_shop_renewal_attribute.GetData(ShopCode).Price;
		
		if(Util.IsLoging)
			Util.Log("pLoging.cLogPayment.fAmount : "+pk.cLogPayment.fAmount);
		pk.Send();
		pk = null;
	}
	
	
	//로즈 버튼 누르고 비용지불건에 대에 보상 존재 여부 판별해 주게
	public static void Send_PK_CM_LOAD_ROSE_REWARD_ABLE()
	{
		PK_CM_LOAD_ROSE_REWARD_ABLE pk = new PK_CM_LOAD_ROSE_REWARD_ABLE();
		pk.Send();
		pk = null;
	}
	
	//게임 최초 시작시는 체크하지 않지만 게임이 진행되면서 30 checking 타이머가 돌게 되어 있으며
	// 서버시간 [1]23:59 시 [2]00:00시 또는 게임진행중 클라 타이머에 의해 [3]사용자가 게임중 00:00시를 지날경우
	// eConnect_Time_Flag값 3종류가 되어나간다.
	public	static	void Send_PK_CM_CONNECT_EVENT_UP(byte _byConnectTime_Flag, byte _byPayType, int _iPayValue  )
	{
		PK_CM_CONNECT_EVENT_UP	pk = new PK_CM_CONNECT_EVENT_UP();
		// The flag, pay type and pay value are copied unchanged. No check is made here that the
		// flag is one of the three described cases.
		pk.byConnectTime_Flag = _byConnectTime_Flag;
		pk.byPayType   = _byPayType;
		pk.iPayValue   = _iPayValue;
		pk.Send();
		pk = null;
	}
	
	

	

	
}
