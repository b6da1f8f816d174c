/// <summary>
/// Third part of QuestMgr: the condition checks the game calls when something happens (an object
/// bought, a dish harvested, a friend added ...). Each check goes first to the time-limited quest
/// of the same mission type (its twin in TimeLimit_Constant_QuestMgr), then to every chef whose
/// held quest is in progress with that mission type. Chef slots are the server's: Chamo 0,
/// Darje 1, Sage 2, Thyme 3, Mate 4.
/// </summary>
public static partial class QuestMgr
{
	#region 미션 타입
	// Misson_Type of quest_attribute, numbered as TimeLimit_Constant_QuestMgr.CheckingMisson has
	// them (QuestMgr.SetHaveQuest also tests 30 and 11).
	const byte MISSON_OBJECT_BUY				= 1;
	const byte MISSON_HARVEST_COOK				= 2;
	const byte MISSON_OBJECT_MOVE				= 6;
	const byte MISSON_CHANGE_PICTURE			= 7;
	const byte MISSON_VISIT_FRIEND				= 8;
	const byte MISSON_FRIEND_MAGICPOWDER		= 9;
	const byte MISSON_OBJECT_FASTBUILD			= 10;
	const byte MISSON_ADD_FRIEND				= 11;
	const byte MISSON_BACKGROUND_CHANGE			= 12;
	const byte MISSON_MUSIC_CHANGE				= 13;
	const byte MISSON_SNOWGLOVE_CHANGE			= 14;
	const byte MISSON_COOP_ACCEPT				= 16;
	const byte MISSON_SECRET_RECIPE				= 17;
	const byte MISSON_OBJECT_HARVEST			= 18;
	const byte MISSON_TABLE_UPGRADE				= 19;
	const byte MISSON_OBJECT_FAST_INTERIOR		= 20;
	const byte MISSON_FUNCTIONALITY_PLACEMENT	= 21;
	const byte MISSON_FUNCTIONALITY_HARVEST		= 22;
	const byte MISSON_DECO_PLACEMENT			= 24;
	const byte MISSON_EXTERIOR_PLACEMENT		= 25;
	const byte MISSON_SNOWGLOVE_ROTATION		= 29;
	const byte MISSON_GLOVE_EXPAND				= 30;
	const byte MISSON_OBJECT_SCALE				= 31;
	const byte MISSON_OBJECT_FAST_COOK			= 32;
	const byte MISSON_EXTERIOR_MOVE				= 33;
	const byte MISSON_CANDY_USE					= 34;
	const byte MISSON_TOTAL_DECOPOINT			= 35;
	const byte MISSON_CEYLON_HARVEST			= 36;
	const byte MISSON_MOVE_INSIDE_TO_OUTSIDE	= 38;
	const byte MISSON_MOVE_OUTSIDE_TO_INSIDE	= 39;
	const byte MISSON_INTERIOR_MOVE				= 40;
	const byte MISSON_INTERIOR_SCALE			= 41;
	const byte MISSON_EXTERIOR_SCALE			= 42;
	const byte MISSON_FUNCTIONALITY_START		= 43;
	const byte MISSON_MAGICPOWDER_EXPAND		= 44;
	const byte MISSON_COIN						= 48;
	const byte MISSON_MAGICPOWDER_GAIN			= 50;
	const byte MISSON_CHEF						= 55;
	// Main quests only; CheckingMisson has no number for them, so two free ones are taken.
	const byte MISSON_HEART_BYFRIENDROOM		= 45;
	const byte MISSON_MODELHOUSE				= 46;
	#endregion

	// Same order as QuestMgr_Checking: Sage, Thyme, Chamo, Darje, Mate.
	static readonly byte[] m_ChefSlots = { 2, 3, 0, 1, 4 };

	#region 공통
	static QuestData GetQuestData_bySlot(byte Slot)
	{
		switch (Slot)
		{
			case 0: return m_Chamo;
			case 1: return m_Darje;
			case 2: return m_Sage;
			case 3: return m_Thyme;
			case 4: return m_Mate;
		}
		return null;
	}

	/// <summary>
	/// Row of the quest the chef in Slot holds in progress, or null.
	/// </summary>
	static D_quest_attribute._Data GetIngQuest(byte Slot)
	{
		QuestData pQuest = GetQuestData_bySlot(Slot);
		if (pQuest == null || pQuest.GetHaveQuestID() == 0)
			return null;
		if (pQuest.GetHaveQuestState() != QuestData.HaveQuestState.HaveQuest_Progress_State)
			return null;

		return csvLoader.m_quest_attribute.GetData(pQuest.GetHaveQuestID());
	}

	/// <summary>
	/// Same, only for a quest of this mission type.
	/// </summary>
	static D_quest_attribute._Data GetIngQuest(byte Slot, byte MissonType)
	{
		D_quest_attribute._Data pData = GetIngQuest(Slot);
		if (pData == null || pData.Misson_Type != MissonType)
			return null;
		return pData;
	}

	/// <summary>
	/// Adds to the chef's count and reports the new total; the quest ends when the reply comes
	/// back (Checking_IngQuest_CurCount), as with Checking_MakeCook.
	/// </summary>
	static void AddCount(byte Slot, int _Add)
	{
		QuestData pQuest = GetQuestData_bySlot(Slot);
		CurrentCount = pQuest.AddCurrent_Mission_Value(_Add);

		PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(Slot, pQuest.GetHaveQuestID(), CurrentCount);
	}

	static void EndQuest(byte Slot, D_quest_attribute._Data pData)
	{
		PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(Slot, pData.ID, (int)Quest_Beheavior_State.enQuest_END, pData.Misson_Value);
	}

	/// <summary>
	/// Count missions: every chef quest of this type counts _Add more; with _MatchID only when its
	/// Misson_ID is ItemID.
	/// </summary>
	static void Count_IngQuest(byte MissonType, int ItemID, bool _MatchID, int _Add)
	{
		foreach (byte Slot in m_ChefSlots)
		{
			D_quest_attribute._Data pData = GetIngQuest(Slot, MissonType);
			if (pData == null)
				continue;
			if (_MatchID && pData.Misson_ID != ItemID)
				continue;

			AddCount(Slot, _Add);
		}
	}

	/// <summary>
	/// One-step missions: every chef quest of this type ends; with _MatchID only when its
	/// Misson_ID is ItemID.
	/// </summary>
	static void End_IngQuest(byte MissonType, int ItemID, bool _MatchID)
	{
		foreach (byte Slot in m_ChefSlots)
		{
			D_quest_attribute._Data pData = GetIngQuest(Slot, MissonType);
			if (pData == null)
				continue;
			if (_MatchID && pData.Misson_ID != ItemID)
				continue;

			EndQuest(Slot, pData);
		}
	}

	/// <summary>
	/// Goal missions: a chef quest of this type ends once _Value reaches its Misson_Value.
	/// </summary>
	static void End_IngQuest_byValue(byte MissonType, int _Value)
	{
		foreach (byte Slot in m_ChefSlots)
		{
			D_quest_attribute._Data pData = GetIngQuest(Slot, MissonType);
			if (pData == null)
				continue;

			if (pData.Misson_Value <= _Value)
				EndQuest(Slot, pData);
		}
	}

	static bool IsItem_DBType(int ItemID, int _DB_Type)
	{
		D_item_i_attribute._Data pItem = csvLoader.m_item_i_attribute.GetData(ItemID);
		return pItem != null && pItem.DB_Type == _DB_Type;
	}

	static bool IsItem_LayerType(int ItemID, int _Layer_Type)
	{
		D_item_i_attribute._Data pItem = csvLoader.m_item_i_attribute.GetData(ItemID);
		return pItem != null && pItem.Layer_Type == _Layer_Type;
	}
	#endregion

	#region 로드
	/// <summary>
	/// A quest loaded already ended (state 2): the server knows the end, so no end is sent again,
	/// and its end screen is queued as when the end reply arrives.
	/// </summary>
	static public void AddEndQuest(int QuestID)
	{
		if (!m_CheckEndList.Contains(QuestID))
			m_CheckEndList.Add(QuestID);

		AddEndList(QuestID);
	}
	#endregion

	#region 가이드
	// Each returns the Misson_ID of the chef's quest in progress with this guide type (the guide
	// type itself when the mission has no ID), or 0 when there is none.
	public static int Checking_SageGuideType(int GuideType)
	{
		return Checking_GuideType(2, GuideType);
	}
	public static int Checking_ThymeGuideType(int GuideType)
	{
		return Checking_GuideType(3, GuideType);
	}
	public static int Checking_ChamoGuideType(int GuideType)
	{
		return Checking_GuideType(0, GuideType);
	}
	public static int Checking_DarjeGuideType(int GuideType)
	{
		return Checking_GuideType(1, GuideType);
	}
	public static int Checking_MateGuideType(int GuideType)
	{
		return Checking_GuideType(4, GuideType);
	}

	static int Checking_GuideType(byte Slot, int GuideType)
	{
		D_quest_attribute._Data pData = GetIngQuest(Slot);
		if (pData == null || pData.Guide_Type != GuideType)
			return 0;

		if (pData.Misson_ID != 0)
			return pData.Misson_ID;
		return GuideType;
	}
	#endregion

	#region 배치, 이동, 크기
	public static void Checking_Functionality_Object_Placement(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Checking_Functionality_Object_Placement(MISSON_FUNCTIONALITY_PLACEMENT, ItemID);

		// DB_Type 3 is a functional object.
		if (IsItem_DBType(ItemID, 3))
			Count_IngQuest(MISSON_FUNCTIONALITY_PLACEMENT, ItemID, false, 1);
	}

	public static void Checking_Deco_Object_Placement(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Checking_Deco_Object_Placement(MISSON_DECO_PLACEMENT, ItemID);

		// DB_Type 1 and 2 are decorations.
		if (IsItem_DBType(ItemID, 1) || IsItem_DBType(ItemID, 2))
			Count_IngQuest(MISSON_DECO_PLACEMENT, ItemID, false, 1);
	}

	public static void Checking_Exterior_Object_Placement(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Checking_Exterior_Object_Placement(MISSON_EXTERIOR_PLACEMENT, ItemID);

		// Layer_Type 4 is outside.
		if (IsItem_LayerType(ItemID, 4))
			Count_IngQuest(MISSON_EXTERIOR_PLACEMENT, ItemID, false, 1);
	}

	public static void Object_Move_QuestComplete(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Object_Move_QuestComplete(MISSON_OBJECT_MOVE, ItemID);
		TimeLimit_Constant_QuestMgr.Interior_Move_QuestComplete(MISSON_INTERIOR_MOVE, ItemID);
		TimeLimit_Constant_QuestMgr.Exterior_Move_QuestComplete(MISSON_EXTERIOR_MOVE, ItemID);

		End_IngQuest(MISSON_OBJECT_MOVE, ItemID, true);

		// Layer_Type 3 is inside, 4 outside.
		if (IsItem_LayerType(ItemID, 3))
			Count_IngQuest(MISSON_INTERIOR_MOVE, ItemID, false, 1);
		if (IsItem_LayerType(ItemID, 4))
			End_IngQuest(MISSON_EXTERIOR_MOVE, ItemID, false);
	}

	public static void Object_Scale_QuestComplete(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Object_Scale_QuestComplete(MISSON_OBJECT_SCALE, ItemID);
		TimeLimit_Constant_QuestMgr.Checking_Interior_Object_Scale_QuestCondition(MISSON_INTERIOR_SCALE, ItemID);
		TimeLimit_Constant_QuestMgr.Checking_Exterior_Object_Scale_QuestCondition(MISSON_EXTERIOR_SCALE, ItemID);

		End_IngQuest(MISSON_OBJECT_SCALE, ItemID, true);

		if (IsItem_LayerType(ItemID, 3))
			Count_IngQuest(MISSON_INTERIOR_SCALE, ItemID, false, 1);
		if (IsItem_LayerType(ItemID, 4))
			Count_IngQuest(MISSON_EXTERIOR_SCALE, ItemID, false, 1);
	}

	/// <summary>
	/// An object moved across the floor edge: _IsOnTheFloor is where it stands now.
	/// </summary>
	public static void Checking_Object_Move(bool _IsOnTheFloor, int ItemID)
	{
		if (_IsOnTheFloor)
		{
			TimeLimit_Constant_QuestMgr.Checking_Free_Object_Move_Form_Outside_and_InSide(MISSON_MOVE_OUTSIDE_TO_INSIDE, ItemID);
			Count_IngQuest(MISSON_MOVE_OUTSIDE_TO_INSIDE, ItemID, false, 1);
		}
		else
		{
			TimeLimit_Constant_QuestMgr.Checking_Free_Object_Move_Form_Inside_and_OutSide(MISSON_MOVE_INSIDE_TO_OUTSIDE, ItemID);
			Count_IngQuest(MISSON_MOVE_INSIDE_TO_OUTSIDE, ItemID, false, 1);
		}
	}

	public static void SnowGlove_Rotation_QuestComplete()
	{
		TimeLimit_Constant_QuestMgr.SnowGlove_Rotation_QuestComplete(MISSON_SNOWGLOVE_ROTATION);
		End_IngQuest(MISSON_SNOWGLOVE_ROTATION, 0, false);
	}
	#endregion

	#region 구입, 빠른 완료
	public static void Checking_Object_Buy(int ItemCode)
	{
		TimeLimit_Constant_QuestMgr.Checking_Object_Buy(MISSON_OBJECT_BUY, ItemCode);
		Count_IngQuest(MISSON_OBJECT_BUY, ItemCode, true, 1);
	}

	public static void Checking_Object_FastBuild(int ItemCode)
	{
		TimeLimit_Constant_QuestMgr.Checking_Object_FastBuild(MISSON_OBJECT_FASTBUILD, ItemCode);
		Count_IngQuest(MISSON_OBJECT_FASTBUILD, ItemCode, true, 1);
	}

	public static void Checking_Object_Fast_Cook(int ItemCode)
	{
		TimeLimit_Constant_QuestMgr.Checking_Object_Fast_Cook(MISSON_OBJECT_FAST_COOK, ItemCode);
		Count_IngQuest(MISSON_OBJECT_FAST_COOK, ItemCode, true, 1);
	}

	public static void Checking_Object_Fast_Interior(int ItemCode)
	{
		TimeLimit_Constant_QuestMgr.Checking_Object_Fast_Interior(MISSON_OBJECT_FAST_INTERIOR, ItemCode);
		Count_IngQuest(MISSON_OBJECT_FAST_INTERIOR, ItemCode, true, 1);
	}

	public static void Candy_Use_QuestComplete()
	{
		TimeLimit_Constant_QuestMgr.Candy_Use_QuestComplete(MISSON_CANDY_USE);
		End_IngQuest(MISSON_CANDY_USE, 0, false);
	}

	/// <summary>
	/// Done when the table named by the mission stands in the house.
	/// </summary>
	public static void Checking_Table_Upgrade()
	{
		TimeLimit_Constant_QuestMgr.Checking_Table_Upgrade(MISSON_TABLE_UPGRADE);

		foreach (byte Slot in m_ChefSlots)
		{
			D_quest_attribute._Data pData = GetIngQuest(Slot, MISSON_TABLE_UPGRADE);
			if (pData != null && BuildingMgr.GetCountOf(pData.Misson_ID) >= 1)
				EndQuest(Slot, pData);
		}
	}
	#endregion

	#region 수확, 가동
	public static void Checking_HarvestCook(int ItemCode)
	{
		TimeLimit_Constant_QuestMgr.Checking_HarvestCook(MISSON_HARVEST_COOK, ItemCode);
		Count_IngQuest(MISSON_HARVEST_COOK, ItemCode, true, 1);
	}

	public static void Checking_ObjectHarvest(int ItemCode)
	{
		TimeLimit_Constant_QuestMgr.Checking_ObjectHarvest(MISSON_OBJECT_HARVEST, ItemCode);
		End_IngQuest(MISSON_OBJECT_HARVEST, ItemCode, true);
	}

	public static void Checking_Functionality_Object_Harves(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Checking_Functionality_Object_Harves(MISSON_FUNCTIONALITY_HARVEST, ItemID);

		if (IsItem_DBType(ItemID, 3))
			Count_IngQuest(MISSON_FUNCTIONALITY_HARVEST, ItemID, false, 1);
	}

	public static void Checking_Functionality_Start(int ItemCode)
	{
		TimeLimit_Constant_QuestMgr.Checking_Functionality_Start(MISSON_FUNCTIONALITY_START, ItemCode);
		Count_IngQuest(MISSON_FUNCTIONALITY_START, ItemCode, true, 1);
	}

	//실론티 수확 (매니저)
	public static void Checking_Ceylon_Harvest()
	{
		TimeLimit_Constant_QuestMgr.Checking_Ceylon_Harvest(MISSON_CEYLON_HARVEST);
		End_IngQuest(MISSON_CEYLON_HARVEST, 0, false);
	}
	#endregion

	#region 재화, 포인트
	/// <summary>
	/// Gap is the coin just gained; it adds up on the quest's count.
	/// </summary>
	public static void Checking_Coin_QuestCondition(int Gap)
	{
		TimeLimit_Constant_QuestMgr.Checking_Coin_QuestCondition(MISSON_COIN, Gap);
		Count_IngQuest(MISSON_COIN, 0, false, Gap);
	}

	public static void Checking_MegicPowder_Gain_QuestCondition(int Gap)
	{
		TimeLimit_Constant_QuestMgr.Checking_MegicPowder_Gain_QuestCondition(MISSON_MAGICPOWDER_GAIN, Gap);
		Count_IngQuest(MISSON_MAGICPOWDER_GAIN, 0, false, Gap);
	}

	public static void Checking_MagicPowderExpanad_QuestCondition(int Expand)
	{
		TimeLimit_Constant_QuestMgr.Checking_MagicPowderExpanad_QuestCondition(MISSON_MAGICPOWDER_EXPAND, Expand);
		End_IngQuest_byValue(MISSON_MAGICPOWDER_EXPAND, Expand);
	}

	public static void Checking_Total_DecoPoint_QuestCondition(int DecoPoint)
	{
		TimeLimit_Constant_QuestMgr.Checking_Total_DecoPoint_QuestCondition(MISSON_TOTAL_DECOPOINT, DecoPoint);
		End_IngQuest_byValue(MISSON_TOTAL_DECOPOINT, DecoPoint);
	}

	public static void Checking_Glove_Expand_QuestCondition(int ExpandSize)
	{
		TimeLimit_Constant_QuestMgr.Checking_Glove_Expand_QuestCondition(MISSON_GLOVE_EXPAND, ExpandSize);
		End_IngQuest_byValue(MISSON_GLOVE_EXPAND, ExpandSize);
	}
	#endregion

	#region 꾸미기 변경
	public static void Checking_BackGround_Change(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Checking_BackGround_Change(MISSON_BACKGROUND_CHANGE, ItemID);
		End_IngQuest(MISSON_BACKGROUND_CHANGE, ItemID, false);
	}

	public static void Checking_Music_Change(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Checking_Music_Change(MISSON_MUSIC_CHANGE, ItemID);
		End_IngQuest(MISSON_MUSIC_CHANGE, ItemID, false);
	}

	public static void Checking_SnowGlove_Change(int ItemID)
	{
		TimeLimit_Constant_QuestMgr.Checking_SnowGlove_Change(MISSON_SNOWGLOVE_CHANGE, ItemID);
		End_IngQuest(MISSON_SNOWGLOVE_CHANGE, ItemID, false);
	}

	public static void Checking_Change_Picture_QuestCondition()
	{
		TimeLimit_Constant_QuestMgr.Checking_Change_Picture_QuestCondition(MISSON_CHANGE_PICTURE);
		End_IngQuest(MISSON_CHANGE_PICTURE, 0, false);
	}

	public static void Checking_Secret_Recipe()
	{
		TimeLimit_Constant_QuestMgr.Checking_Secret_Recipe(MISSON_SECRET_RECIPE);
		End_IngQuest(MISSON_SECRET_RECIPE, 0, false);
	}

	/// <summary>
	/// Main quests count the hired chefs against Misson_Value; the time-limited twin matches the
	/// chef itself.
	/// </summary>
	public static void Checking_Chef_QuestCondition(int ChefID)
	{
		TimeLimit_Constant_QuestMgr.Checking_Chef_QuestCondition(MISSON_CHEF, ChefID);

		int iHired = 0;
		for (int i = 0; i < RecipeMgr.Get_Count_Of_Chef(); i++)
		{
			ChefData pChef = RecipeMgr.Get_Chef_by_Index(i);
			if (pChef != null && pChef.m_IsLock == false)
				iHired++;
		}
		End_IngQuest_byValue(MISSON_CHEF, iHired);
	}
	#endregion

	#region 소셜
	public static void Checking_AddFriend_QuestCondition()
	{
		TimeLimit_Constant_QuestMgr.Checking_AddFriend_QuestCondition(MISSON_ADD_FRIEND);
		End_IngQuest_byValue(MISSON_ADD_FRIEND, Global.m_FriendList_Ex.Count);
	}

	public static void Checking_Visit_Friend()
	{
		TimeLimit_Constant_QuestMgr.Checking_Visit_Friend(MISSON_VISIT_FRIEND);
		End_IngQuest(MISSON_VISIT_FRIEND, 0, false);
	}

	public static void Checking_Friend_MagicPowder()
	{
		TimeLimit_Constant_QuestMgr.Checking_Friend_MagicPowder(MISSON_FRIEND_MAGICPOWDER);
		End_IngQuest(MISSON_FRIEND_MAGICPOWDER, 0, false);
	}

	public static void Checking_Coop_Accept()
	{
		TimeLimit_Constant_QuestMgr.Checking_Coop_Accept(MISSON_COOP_ACCEPT);
		Count_IngQuest(MISSON_COOP_ACCEPT, 0, false, 1);
	}

	//친구방에서 하트 주기
	public static void Checking_Heart_byFriendRoom_QuestCondition()
	{
		Count_IngQuest(MISSON_HEART_BYFRIENDROOM, 0, false, 1);
	}

	/// <summary>
	/// True while a chef holds the model house quest in progress; the social tutorial then points
	/// the way there.
	/// </summary>
	public static bool IsHave_Modelhouse_QuestCondition()
	{
		foreach (byte Slot in m_ChefSlots)
		{
			if (GetIngQuest(Slot, MISSON_MODELHOUSE) != null)
				return true;
		}
		return false;
	}

	/// <summary>
	/// The social tutorial in the model house has ended.
	/// </summary>
	public static void Checking_Modelhouse_QuestCondition()
	{
		End_IngQuest(MISSON_MODELHOUSE, 0, false);
	}
	#endregion
}
