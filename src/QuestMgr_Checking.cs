/*
 * Reacts to game events (cooking, level changes and object placement) and to a periodic update by
 * checking the in-progress quest of each of five quest holders (m_Sage, m_Thyme, m_Chamo, m_Darje,
 * m_Mate) against its row in the quest CSV. It then sends progress or completion packets through
 * PacketSendMgr. Each holder has a fixed scenario number, used as the first packet argument:
 * m_Chamo 0, m_Darje 1, m_Sage 2, m_Thyme 3, m_Mate 4. The event checks first pass the event to
 * TimeLimit_Constant_QuestMgr.CheckingMisson, then walk the holders in a fixed order, each block
 * overwriting the shared static pCsvData row. Update runs start, progress and end checks on
 * call-count timers.
 */
using UnityEngine;

public static partial class QuestMgr 
{
	#region CookCode 조건 체크
	/// <summary>
	/// Counts one cooked item toward every holder whose in-progress quest is an EatFood mission
	/// naming this exact cook code. Holders are checked independently, so one cook can advance
	/// several quests at once. Each holder raises its own count and the returned value is sent as
	/// the new current count. For example, m_Sage with a stored count of 2 goes to 3, and packet
	/// (2, questID, 3) is sent.
	/// </summary>
	public static void Checking_MakeCook(int CookCode)
	{
		// The time-limited quest manager is told first, whether or not any holder below matches.
		TimeLimit_Constant_QuestMgr.CheckingMisson((int)enMissonType.Misson_EatFood , CookCode);

		// A holder is skipped when it is null, when it holds no quest (ID 0), or when its quest is
		// not in the progress state.
		if(m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			// pCsvData is a shared static reused by every block, so it holds this holder's row
			// only until the next block reassigns it.
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_EatFood && pCsvData.Misson_ID == CookCode)
			{
				// AddCurrent_Mission_Value changes the holder's local count before the server is
				// told, and the packet carries that new total rather than a delta.
				CurrentCount = m_Sage.AddCurrent_Mission_Value();
				
				// No completion test happens here; comparisons against Misson_Value are done in
				// Checking_IngQuest_CurCount and in the periodic pass of Update.
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(2, m_Sage.GetHaveQuestID() , CurrentCount);
			}
		}
		
		// m_Thyme goes through the same test and reports with scenario number 3.
		if(m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_EatFood && pCsvData.Misson_ID == CookCode)
			{
				CurrentCount = m_Thyme.AddCurrent_Mission_Value();
				
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(3, m_Thyme.GetHaveQuestID() , CurrentCount);
			}
		}
		
		// m_Chamo reports with scenario number 0.
		if(m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_EatFood && pCsvData.Misson_ID == CookCode)
			{
				CurrentCount = m_Chamo.AddCurrent_Mission_Value();
				
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(0, m_Chamo.GetHaveQuestID() , CurrentCount);
			}
		}
		
		// m_Darje reports with scenario number 1.
		if(m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_EatFood && pCsvData.Misson_ID == CookCode)
			{
				CurrentCount = m_Darje.AddCurrent_Mission_Value();
				
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(1, m_Darje.GetHaveQuestID() , CurrentCount);
			}
		}
		
		// m_Mate reports with scenario number 4.
		if(m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_EatFood && pCsvData.Misson_ID == CookCode)
			{
				CurrentCount = m_Mate.AddCurrent_Mission_Value();
				
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(4, m_Mate.GetHaveQuestID() , CurrentCount);
			}
		}
	}
	#endregion

	#region 진행중인 퀘스트 조건 카운트 체크
	/// <summary>
	/// Checks whether the holder chosen by the scenario number has reached its mission target and,
	/// if so, reports the quest as ended. The comparison uses the holder's stored count, and the
	/// mission type is not checked, so it applies to any counted mission. A scenario number outside
	/// 0 to 4 matches no case and does nothing.
	/// </summary>
	public static void Checking_IngQuest_CurCount(byte byScenarioType, int iQuestID,int sCurCount)
	{
		// Logging is gated by Util.IsLoging, so the string concatenation is skipped when logging
		// is off.
		if(Util.IsLoging)
		{
			Util.Log("Call Checking_IngQuest_CurCount : byScenarioType : " + byScenarioType
				+ " / iQuestID : " + iQuestID + "/ sCurCount : " + sCurCount);
		}

		// Case numbers follow the same holder mapping as the packet sends: 0 m_Chamo, 1 m_Darje, 2
		// m_Sage, 3 m_Thyme, 4 m_Mate.
		switch(byScenarioType)
		{
		case 2:
			// The same null, empty-quest and progress-state guard as the event checks keeps ended
			// or missing quests from being reported again.
			if(m_Sage != null && m_Sage.GetHaveQuestID() != 0 && 
			   m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
				
				// Reaching or passing the target both count. Against Misson_Value 5, a count of 5
				// or 6 sends the end state, while 4 sends nothing.
				if(m_Sage.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
				{
					// The end packet reports the holder's actual count, which may exceed
					// Misson_Value.
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(byScenarioType , m_Sage.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , m_Sage.GetCurrent_Mission_Value());
				}
			}
			break;
		case 3:
			if(m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && 
			   m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
				
				if(m_Thyme.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(byScenarioType , m_Thyme.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , m_Thyme.GetCurrent_Mission_Value());
				}
			}
			break;
		case 0:
			if(m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && 
			   m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
				
				if(m_Chamo.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(byScenarioType , m_Chamo.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , m_Chamo.GetCurrent_Mission_Value());
				}
			}
			break;
		case 1:
			if(m_Darje != null && m_Darje.GetHaveQuestID() != 0 && 
			   m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
				
				if(m_Darje.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(byScenarioType , m_Darje.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , m_Darje.GetCurrent_Mission_Value());
				}
			}
			break;
		case 4:
			if(m_Mate != null && m_Mate.GetHaveQuestID() != 0 && 
			   m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
			{
				pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
				
				if(m_Mate.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
				{
					PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(byScenarioType , m_Mate.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , m_Mate.GetCurrent_Mission_Value());
				}
			}
			break;
		}
	}
	#endregion

	//레벨체크
	public static void Checking_Level()
	{
		// Level missions have no target object, so 0 is passed as the ID.
		TimeLimit_Constant_QuestMgr.CheckingMisson((int)enMissonType.Misson_Level , 0);

		if(m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());

			// Misson_Value is the required level. With a required level of 10, the quest ends at
			// player level 10 or above. No count is incremented, because the level is read fresh
			// on each call.
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Level && pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
			{
				// The end packet carries the holder's stored count, which this method does not
				// change, rather than the player's level.
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2 , m_Sage.GetHaveQuestID() , 
				                                               (int)Quest_Beheavior_State.enQuest_END , m_Sage.GetCurrent_Mission_Value());
			}
		}
		
		// The remaining holders repeat the level test with their own scenario numbers.
		if(m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Level && pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3 , m_Thyme.GetHaveQuestID() , 
				                                               (int)Quest_Beheavior_State.enQuest_END , m_Thyme.GetCurrent_Mission_Value());
			}
		}
		
		if(m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Level && pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0 , m_Chamo.GetHaveQuestID() , 
				                                               (int)Quest_Beheavior_State.enQuest_END , m_Chamo.GetCurrent_Mission_Value());
			}
		}
		
		if(m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Level && pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1 , m_Darje.GetHaveQuestID() , 
				                                               (int)Quest_Beheavior_State.enQuest_END , m_Darje.GetCurrent_Mission_Value());
			}
		}
		
		if(m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Level && pCsvData.Misson_Value <= Global.m_MyInfo.GetLevel())
			{
				PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4 , m_Mate.GetHaveQuestID() , 
				                                               (int)Quest_Beheavior_State.enQuest_END , m_Mate.GetCurrent_Mission_Value());
			}
		}
	}

	//건설체크
	public static void Checking_Object_Placement(int ObjectID)
	{
		// Re-evaluates each holder's structure mission by recounting built objects through
		// BuildingMgr rather than incrementing a counter. A recount is therefore correct even if
		// objects were removed since the last check.
		TimeLimit_Constant_QuestMgr.CheckingMisson((int)enMissonType.Misson_Structure , ObjectID);
		
		// Scratch list of deco item IDs shared by all five blocks. A value of -1 marks an empty
		// slot, so the summing loop can scan all 100 slots and skip the unfilled ones. The item
		// table must hold at most 100 deco entries, because each one is written into this fixed
		// array.
		int[] TempID = new int[100];
		for(int i = 0 ; i < 100 ; i++)
		{
			TempID[i] = -1;
		}
		// Write position into TempID and the running object count. The first block uses their
		// initial zeros, and later blocks reset them before reuse.
		int i_TempIndex = 0;
		
		int iCurValue = 0;

		if(m_Sage != null && m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());

			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Structure )
			{
				// The mission's target item decides how progress is counted: a deco target means
				// placed objects of any deco type count, otherwise only that exact item counts.
				D_item_i_attribute._Data Temp = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
				if(Temp.DB_Type == (int)enItem_Type.enItem_Deco)
				{
					// Collects the key of every item-table entry whose type is deco, not just the
					// mission's target.
					foreach(System.Collections.Generic.KeyValuePair<int, D_item_i_attribute._Data> Temp2 in csvLoader.m_item_i_attribute.m_mapStr)
					{
						if(Temp2.Value.DB_Type == (int)enItem_Type.enItem_Deco)
						{
							TempID[i_TempIndex++] = Temp2.Key;
						}
					}

					for(int TempInt = 0 ; TempInt < 100 ; TempInt++)
					{
						// Sums the placed counts across all collected deco IDs. For example, 2 of
						// one deco and 1 of another give iCurValue 3.
						if(TempID[TempInt] != -1) iCurValue += BuildingMgr.GetCountOf(TempID[TempInt]);
					}

					// At or above the target the quest is ended, and the packet reports
					// Misson_Value itself, so extra objects are not reported. With a target of 5
					// and 3 placed, the else branch runs instead.
					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2 , m_Sage.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Sage.GetCurrent_Mission_Value() != iCurValue)
					{
						// A count packet is sent only when the recount differs from the holder's
						// stored count. A stored 3 and a recount of 3 send nothing, while a stored
						// 2 and a recount of 3 send 3.
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(2 , m_Sage.GetHaveQuestID() , iCurValue);
					}
				}
				else
				{
					// Non-deco targets count only objects with exactly the mission's item ID, then
					// follow the same end-or-update decision.
					iCurValue = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
					
					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2 , m_Sage.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Sage.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(2 , m_Sage.GetHaveQuestID() , iCurValue);
					}
				}
			}
		}
		
		if(m_Thyme != null && m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Structure )
			{
				D_item_i_attribute._Data Temp = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
				if(Temp.DB_Type == (int)enItem_Type.enItem_Deco)
				{
					// Reset so that this holder's collection restarts at slot 0 and its sum does
					// not include the previous holder's total.
					i_TempIndex = 0;
					iCurValue = 0;

					foreach(System.Collections.Generic.KeyValuePair<int, D_item_i_attribute._Data> Temp2 in csvLoader.m_item_i_attribute.m_mapStr)
					{
						if(Temp2.Value.DB_Type == (int)enItem_Type.enItem_Deco)
						{
							TempID[i_TempIndex++] = Temp2.Key;
						}
					}

					for(int TempInt = 0 ; TempInt < 100 ; TempInt++)
					{
						if(TempID[TempInt] != -1) iCurValue += BuildingMgr.GetCountOf(TempID[TempInt]);
					}

					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Thyme.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(3, m_Thyme.GetHaveQuestID() , iCurValue);
					}
				}
				else
				{
					// The single-item path needs no reset because iCurValue is assigned outright.
					iCurValue = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3, m_Thyme.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Thyme.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(3, m_Thyme.GetHaveQuestID() , iCurValue);
					}
				}
			}
		}
		
		// m_Chamo repeats the structure check with scenario number 0.
		if(m_Chamo != null && m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Structure )
			{
				D_item_i_attribute._Data Temp = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
				if(Temp.DB_Type == (int)enItem_Type.enItem_Deco)
				{
					i_TempIndex = 0;
					iCurValue = 0;

					foreach(System.Collections.Generic.KeyValuePair<int, D_item_i_attribute._Data> Temp2 in csvLoader.m_item_i_attribute.m_mapStr)
					{
						if(Temp2.Value.DB_Type == (int)enItem_Type.enItem_Deco)
						{
							TempID[i_TempIndex++] = Temp2.Key;
						}
					}

					for(int TempInt = 0 ; TempInt < 100 ; TempInt++)
					{
						if(TempID[TempInt] != -1) iCurValue += BuildingMgr.GetCountOf(TempID[TempInt]);
					}

					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Chamo.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(0, m_Chamo.GetHaveQuestID() , iCurValue);
					}
				}
				else
				{
					iCurValue = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0, m_Chamo.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Chamo.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(0, m_Chamo.GetHaveQuestID() , iCurValue);
					}
				}
			}
		}
		
		if(m_Darje != null && m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Structure )
			{
				D_item_i_attribute._Data Temp = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
				if(Temp.DB_Type == (int)enItem_Type.enItem_Deco)
				{
					i_TempIndex = 0;
					iCurValue = 0;

					foreach(System.Collections.Generic.KeyValuePair<int, D_item_i_attribute._Data> Temp2 in csvLoader.m_item_i_attribute.m_mapStr)
					{
						if(Temp2.Value.DB_Type == (int)enItem_Type.enItem_Deco)
						{
							TempID[i_TempIndex++] = Temp2.Key;
						}
					}

					for(int TempInt = 0 ; TempInt < 100 ; TempInt++)
					{
						if(TempID[TempInt] != -1) iCurValue += BuildingMgr.GetCountOf(TempID[TempInt]);
					}

					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Darje.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(1, m_Darje.GetHaveQuestID() , iCurValue);
					}
				}
				else
				{
					iCurValue = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1, m_Darje.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Darje.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(1, m_Darje.GetHaveQuestID() , iCurValue);
					}
				}
			}
		}
		
		// m_Mate repeats the structure check with scenario number 4.
		if(m_Mate != null && m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
		{
			pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
			
			if(pCsvData.Misson_Type == (int)enMissonType.Misson_Structure )
			{
				D_item_i_attribute._Data Temp = csvLoader.m_item_i_attribute.GetData(pCsvData.Misson_ID);
				if(Temp.DB_Type == (int)enItem_Type.enItem_Deco)
				{
					i_TempIndex = 0;
					iCurValue = 0;

					foreach(System.Collections.Generic.KeyValuePair<int, D_item_i_attribute._Data> Temp2 in csvLoader.m_item_i_attribute.m_mapStr)
					{
						if(Temp2.Value.DB_Type == (int)enItem_Type.enItem_Deco)
						{
							TempID[i_TempIndex++] = Temp2.Key;
						}
					}

					for(int TempInt = 0 ; TempInt < 100 ; TempInt++)
					{
						if(TempID[TempInt] != -1) iCurValue += BuildingMgr.GetCountOf(TempID[TempInt]);
					}

					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Mate.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(4, m_Mate.GetHaveQuestID() , iCurValue);
					}
				}
				else
				{
					iCurValue = BuildingMgr.GetCountOf(pCsvData.Misson_ID);
					if(iCurValue >= pCsvData.Misson_Value)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4, m_Mate.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
					}
					else if(m_Mate.GetCurrent_Mission_Value() != iCurValue)
					{
						PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_CURCOUNT(4, m_Mate.GetHaveQuestID() , iCurValue);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the built count for the quest's target item when its mission is a structure mission,
	/// and 0 for every other mission type. It counts only the exact Misson_ID, without the
	/// deco-wide summing done in Checking_Object_Placement.
	/// </summary>
	public static int GetCheckCurrent_Misson_Value(int QuestID)
	{
		D_quest_attribute._Data Temp;
		
		D_quest_attribute Temp2 = csvLoader.m_quest_attribute;
		
		// Uses a local row, so the shared pCsvData is left untouched.
		Temp = Temp2.GetData(QuestID);

		if(Temp.Misson_Type == (int)enMissonType.Misson_Structure)
		{
			return BuildingMgr.GetCountOf(Temp.Misson_ID);
		}
		
		return 0;
	}

	/// <summary>
	/// Each call adds 1 to two counters, so the timings below count calls, not seconds. Every 20
	/// calls it may run CheckStartQuest. Every call runs CheckIngQuest and CheckEndQuest. Every
	/// 1800 calls it makes a full pass over the five holders.
	/// </summary>
	public static void Update()
	{	
		// Nothing runs, and the counters do not advance, before initialization, outside the
		// player's own house, or while checking is off.
		if(!m_Init) return;
		if(!Global.Get_IsMyHouse()) return;
		if(!IsCheking) return;
		
		m_deltaTime += 1f;
		m_deltaCheckingTime += 1f;
		
		//GameTime 갱신
		if(m_deltaTime >= 20f)
		{
			// A total of 0 means no time has been recorded yet, so the first 20-call tick always
			// records the current time and checks for quests that can start.
			if(m_TotalCurrentTime == 0)
			{
				// The current time is the server time plus the elapsed tick count, both as
				// reported by Global.
				m_TotalCurrentTime =  Global.GetServerTime() + (long)Global.GetElpasedTick();
				CheckStartQuest();
			}
			else
			{
				m_TempTotalCurrentTime =  Global.GetServerTime() + (long)Global.GetElpasedTick();
				
				// Later ticks recheck startable quests only once the combined time has moved on by
				// at least 5 of its units since the last recorded value. Otherwise the old value
				// is kept, so the gap grows across ticks until it reaches 5.
				if(m_TempTotalCurrentTime - m_TotalCurrentTime >= 5)
				{
					m_TotalCurrentTime = m_TempTotalCurrentTime;
					
					CheckStartQuest();
				}
			}
			
			// The 20-call counter resets whether or not CheckStartQuest ran.
			m_deltaTime = 0f;
		}
	
		//진행상황 체크
		CheckIngQuest();
		
		//종료체크
		CheckEndQuest();
		
		//진행중 상황체크
		if(m_deltaCheckingTime >= 1800f)
		{
			// The reset comes first, so the next full pass is 1800 calls away even when the gate
			// below is closed.
			m_deltaCheckingTime = 0;
			
			// IsProcessCheckingCount gates the whole pass. These blocks call the holders without a
			// null test, so all five must be set whenever it returns true.
			if(IsProcessCheckingCount())
			{
				if(m_Sage.GetHaveQuestID() != 0 )
				{
					pCsvData = pCsv.GetData(m_Sage.GetHaveQuestID());
					if(m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						// This is the same target test as Checking_IngQuest_CurCount, but the end
						// packet reports Misson_Value rather than the stored count.
						if(m_Sage.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(2 , m_Sage.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
						}
					}
					else if(m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						// A holder already in the end state is handed on: guide setup runs for the
						// quest, GuestMgr.ChangeQuest receives the row's Char_ID and the end
						// state, and the quest ID is queued through AddEndList.
						EndGuideSetting_14(m_Sage.GetHaveQuestID());
						if(Global.Get_IsMyHouse()) GuestMgr.ChangeQuest(pCsvData.Char_ID , QuestData.HaveQuestState.HaveQuest_End_State);
						// The state is set back to progress before queuing, so the next pass does
						// not repeat this hand-off for the same quest unless the state becomes end
						// again.
						m_Sage.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						AddEndList(m_Sage.GetHaveQuestID());
					}
				}
				
				// m_Thyme gets the same pass with scenario number 3.
				if(m_Thyme.GetHaveQuestID() != 0 )
				{
					pCsvData = pCsv.GetData(m_Thyme.GetHaveQuestID());
					if(m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						if(m_Thyme.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(3 , m_Thyme.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
						}
					}
					else if(m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						EndGuideSetting_14(m_Thyme.GetHaveQuestID());
						if(Global.Get_IsMyHouse()) GuestMgr.ChangeQuest(pCsvData.Char_ID , QuestData.HaveQuestState.HaveQuest_End_State);
						m_Thyme.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						AddEndList(m_Thyme.GetHaveQuestID());
					}
				}
				
				// m_Chamo gets the same pass with scenario number 0.
				if(m_Chamo.GetHaveQuestID() != 0 )
				{
					pCsvData = pCsv.GetData(m_Chamo.GetHaveQuestID());
					if(m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						if(m_Chamo.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(0 , m_Chamo.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
						}
					}
					else if(m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						EndGuideSetting_14(m_Chamo.GetHaveQuestID());
						if(Global.Get_IsMyHouse()) GuestMgr.ChangeQuest(pCsvData.Char_ID , QuestData.HaveQuestState.HaveQuest_End_State);
						m_Chamo.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						AddEndList(m_Chamo.GetHaveQuestID());
					}
				}
				
				// m_Darje gets the same pass with scenario number 1.
				if(m_Darje.GetHaveQuestID() != 0 )
				{
					pCsvData = pCsv.GetData(m_Darje.GetHaveQuestID());
					if(m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						if(m_Darje.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(1 , m_Darje.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
						}
					}
					else if(m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						EndGuideSetting_14(m_Darje.GetHaveQuestID());
						if(Global.Get_IsMyHouse()) GuestMgr.ChangeQuest(pCsvData.Char_ID , QuestData.HaveQuestState.HaveQuest_End_State);
						m_Darje.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						AddEndList(m_Darje.GetHaveQuestID());
					}
				}
				
				// m_Mate gets the same pass with scenario number 4.
				if(m_Mate.GetHaveQuestID() != 0 )
				{
					pCsvData = pCsv.GetData(m_Mate.GetHaveQuestID());
					if(m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
					{
						if(m_Mate.GetCurrent_Mission_Value() >= pCsvData.Misson_Value)
						{
							PacketSendMgr.Send_PK_CM_UPDATE_INGQUEST_STATE(4 , m_Mate.GetHaveQuestID() , 
					                      (int)Quest_Beheavior_State.enQuest_END , pCsvData.Misson_Value);
						}
					}
					else if(m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_End_State)
					{
						EndGuideSetting_14(m_Mate.GetHaveQuestID());
						if(Global.Get_IsMyHouse()) GuestMgr.ChangeQuest(pCsvData.Char_ID , QuestData.HaveQuestState.HaveQuest_End_State);
						m_Mate.SetHaveQuestState(QuestData.HaveQuestState.HaveQuest_Progress_State);
						// This is the last hand-off of the pass, and no further checks follow in
						// Update.
						AddEndList(m_Mate.GetHaveQuestID());
					}
				}
			}
		}
	}
}
