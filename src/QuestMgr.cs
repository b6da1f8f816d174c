/*
 * Tracks quest progress for five characters, each held in its own QuestData slot. A slot is chosen
 * either by a slot index (Chamo 0, Darje 1, Sage 2, Thyme 3, Mate 4) or by the ten-thousands digit
 * of a quest ID, and both give the same index. Init creates the slots once and ReSet clears them,
 * while the setters fill in each slot's held quest, previous quest and progress count.
 * CheckStartQuest requests the next quest for each empty slot and hides that character's guest
 * when nothing can be requested; SetComplete moves the held ID into the old ID and closes its
 * guide. Finished quests queued by AddEndList are shown one per call by CheckEndQuest, and the
 * guide methods drive UiMain hints from each quest's Guide_Type.
 */
using System.Collections.Generic;

public static partial class QuestMgr
{
    /// <summary>
    /// Slot index 2. ReSet checks this field alone to decide whether Init has already created all
    /// five slots.
    /// </summary>
    public static QuestData m_Sage = null; // 세이지의 레퀘을 초기화

    /// <summary>
    /// Slot index 3, also reached by quest IDs whose ten-thousands digit is 3, such as 50030000.
    /// </summary>
    public static QuestData m_Thyme = null; // 타임이의 레퀘을 초기화
    /// <summary>
    /// Slot index 0, also reached by quest IDs such as 50000000.
    /// </summary>
    public static QuestData m_Chamo = null; // 까모의 레퀘을 초기화 

    /// <summary>
    /// Slot index 1, also reached by quest IDs such as 50010000.
    /// </summary>
    public static QuestData m_Darje = null; //다져의 레퀘를 초기화 
    /// <summary>
    /// Slot index 4, also reached by quest IDs such as 50040000.
    /// </summary>
    public static QuestData m_Mate = null; //메테아의 레퀘를 초기화

    static private D_quest_attribute._Data pCsvData;    // 임시 데이터
    /// <summary>
    /// Read once, when the class's static fields are initialized. GuideSetting, EndGuideSetting and
    /// CheckStartQuest's list scans go through it, while several other methods call
    /// csvLoader.m_quest_attribute directly.
    /// </summary>
    static D_quest_attribute pCsv = csvLoader.m_quest_attribute;    // 퀘스트 데이터 리스트

    /// <summary>
    /// Queue of quests waiting for their end screen. AddEndList keeps quest IDs unique and
    /// CheckEndQuest flips m_IsComplete, but entries are only removed when ReSet or Init clears the
    /// whole list.
    /// </summary>
    static public List<QuestEndList> m_EndList = new List<QuestEndList>();                  //Reward_id Quest  EndList
    static public List<int> m_CheckEndList = new List<int>();                  //Reward_id Quest  EndList

    /// <summary>
    /// Scratch flag used only inside CheckStartQuest. It is set back to false before each character
    /// so one slot's result cannot leak into the next.
    /// </summary>
    static private bool IsChecking = false;
    /// <summary>
    /// Copied from the scene's GameInfo in Init and combined with Util.IsLoging to gate
    /// CheckStartQuest's slot dump.
    /// </summary>
    static bool m_IsLog = true;

    static int CurrentCount = 0;
    static public bool IsSendFlag = true;

    static private float m_Tick = 0.0f;
    static private float m_deltaTime = 0.0f;
    static private float m_deltaCheckingTime = 0.0f;

    static private bool m_Init = false;

    static private long m_TotalCurrentTime = 0;
    static private long m_TempTotalCurrentTime = 0;

    /// <summary>
    /// A separate public field from the private IsChecking above, despite the near-identical name.
    /// ReSet sets it to false and nothing else here touches it.
    /// </summary>
    static public bool IsCheking = false;
    /// <summary>
    /// Changed only through the three methods below; ReSet forces it back to zero.
    /// </summary>
    static public int SendCheckingCount = 0;

    /// <summary>
    /// No bounds are checked. More decrements than increments drive the count negative, and
    /// IsProcessCheckingCount then stays false until ReSet.
    /// </summary>
    public static void IncreaseCheckingCount()
    {
        ++SendCheckingCount;
    }
    public static void DecreaseCheckingCount()
    {
        --SendCheckingCount;
    }
    public static bool IsProcessCheckingCount()
    {
        // Returns true only when the count is zero, so each IncreaseCheckingCount must be paired with a
        // DecreaseCheckingCount for this to report a settled state.
        if (SendCheckingCount == 0)
            return true;
        return false;
    }

    /// <summary>
    /// Clears the existing slots in place rather than creating new ones, so code holding references
    /// to the QuestData objects keeps them. Unlike Init, it runs every time it is called, also
    /// clears IsCheking and SendCheckingCount, and does not re-read the GameInfo log flag.
    /// </summary>
    static public void ReSet()
    {
        m_Tick = 0.0f;

        // In the shown code the five slots are only created together in Init, so a non-null m_Sage
        // is taken to mean the other four exist as well. Before Init, the slot reset is skipped
        // but the lists and flags below are still cleared.
        if (m_Sage != null)
        {
            m_Sage.Init();

            m_Thyme.Init();

            m_Chamo.Init();

            m_Darje.Init();

            m_Mate.Init();
        }

        // Overwrites the zero set at the top, so m_Tick ends up holding the elapsed tick at the
        // moment of the reset.
        m_Tick = Global.GetElpasedTick();

        m_EndList.Clear();
        m_CheckEndList.Clear();
        IsSendFlag = true;
        IsCheking = false;
        SendCheckingCount = 0;
    }

    //====================================================================== Init
    static public void Init()
    {
        // m_Init is never cleared in this class, so Init does its work once and later calls do
        // nothing. ReSet is the way to clear state again.
        if (!m_Init)
        {
            m_Init = true;

            m_Tick = 0.0f;
            //==========================================================얘를 초기화 한다.
            m_Sage = new QuestData();
            m_Sage.Init();
            //==========================================================타임이를 초기화 한다.
            m_Thyme = new QuestData();
            m_Thyme.Init();
            //=========================================================까모를 초기화 한다.
            m_Chamo = new QuestData();
            m_Chamo.Init();
            //=========================================================다져를 초기화 한다. 
            m_Darje = new QuestData();
            m_Darje.Init();
            //=========================================================메테아를 초기화 한다. 
            m_Mate = new QuestData();
            m_Mate.Init();

            m_Tick = Global.GetElpasedTick();

            m_EndList.Clear();
            m_CheckEndList.Clear();
            IsSendFlag = true;

            // Requires an active GameObject named "GameInfo" with a GameInfo component, because
            // GameObject.Find returns null otherwise and GetComponent would then throw. m_Init is
            // already true at this point, so a throw here is not retried by a later Init.
            GameInfo temp = UnityEngine.GameObject.Find("GameInfo").GetComponent<GameInfo>();
            m_IsLog = temp._Log_Quest;
        }
    }

    //======================================================================
    static public void AddEndList(int iQuestID)
    {
        if (Util.IsLoging)
            Util.Log("++++++++++Call AddEndList // iQuestID " + iQuestID);
        // Linear scan over every queued entry, finished or not. A quest ID that was already queued
        // is not added again until the list is cleared, so its end screen is shown at most once
        // per session.
        foreach (QuestEndList pList in m_EndList)
        {
            if (pList.m_QuestID == iQuestID)
            {
                if (Util.IsLoging)
                    Util.Log("++++++++++AddEndList Fail");
                return;
            }
        }

        // New entries start unfinished so that the next CheckEndQuest picks them up.
        QuestEndList pData = new QuestEndList();

        pData.m_QuestID = iQuestID;
        pData.m_IsComplete = false;

        if (Util.IsLoging)
            Util.Log("++++++++++AddEndList OK");

        m_EndList.Add(pData);
    }
    static public bool CheckingDuplicate(int QuestID)
    {
        if (Util.IsLoging)
            Util.Log("++++++++++Call AddEndList OK : " + QuestID);
        // The digit in the ten-thousands place selects the slot. For example, 50030000 / 10000 =
        // 5003 and 5003 % 10 = 3, which is Thyme.
        int iCharIndex = (QuestID / 10000) % 10;
        switch (iCharIndex)
        {
            case 2:

                // Returns true when the quest ID is at or below the slot's last completed ID. With
                // an old ID of 50020003, checking 50020002 gives true and checking 50020004 gives
                // false.
                if (m_Sage.GetOldQuestID() >= QuestID)
                {
                    if (Util.IsLoging)
                    {
                        Util.Log("++++++++++m_Sage.GetOldQuestID() : " + m_Sage.GetOldQuestID());
                        Util.Log("++++++++++Return : true");
                    }
                    return true;
                }

                break;
            case 3:
                if (m_Thyme.GetOldQuestID() >= QuestID)
                {
                    if (Util.IsLoging)
                    {
                        Util.Log("++++++++++m_Thyme.GetOldQuestID() : " + m_Thyme.GetOldQuestID());
                        Util.Log("++++++++++Return : true");
                    }
                    return true;
                }
                break;
            case 0:
                if (m_Chamo.GetOldQuestID() >= QuestID)
                {
                    if (Util.IsLoging)
                    {
                        Util.Log("++++++++++m_Chamo.GetOldQuestID() : " + m_Chamo.GetOldQuestID());
                        Util.Log("++++++++++Return : true");
                    }
                    return true;
                }
                break;
            case 1:
                if (m_Darje.GetOldQuestID() >= QuestID)
                {
                    if (Util.IsLoging)
                        Util.Log("++++++++++Return : true");
                    return true;
                }
                break;
            case 4:
                if (m_Mate.GetOldQuestID() >= QuestID)
                {
                    if (Util.IsLoging)
                    {
                        Util.Log("++++++++++m_Mate.GetOldQuestID() : " + m_Mate.GetOldQuestID());
                        Util.Log("++++++++++Return : true");
                    }
                    return true;
                }
                break;
            // Digits 5 to 9 match no slot, so such IDs are never reported as duplicates.
            default:
                break;
        }
        if (Util.IsLoging)
            Util.Log("++++++++++Return : false");
        return false;
    }
    //해당 퀘스트를 클리어 했다.
    static public void SetComplete(byte SetQuestIndex)
    {
        // SetQuestIndex is a slot index, not a quest ID; values other than 0 to 4 do nothing. Each
        // case passes the same fixed guest ID for that slot as InitCheck and SetEnding, so
        // changing one mapping means changing all three.
        if (Util.IsLoging)
            Util.Log("++++++++++Call SetComplete() // SetQuestIndex" + SetQuestIndex);
        switch (SetQuestIndex)
        {
            case 2:
                GuestMgr.ChangeQuest(20000009, QuestData.HaveQuestState.HaveQuest_None);
                // Must run before the slot is cleared, because EndGuideSetting and the old-ID copy
                // both read the held ID, which is 0 once SetHaveQuestID(0, ...) has run.
                EndGuideSetting(m_Sage.GetHaveQuestID());

                m_Sage.SetOldQuestID(m_Sage.GetHaveQuestID());
                m_Sage.SetHaveQuestID(0, QuestData.HaveQuestState.HaveQuest_None);

                // Progress is zeroed so the next quest in this slot starts counting from nothing.
                m_Sage.SetCurrent_Mission_Value(0);

                if (Util.IsLoging)
                    Util.Log("++++++++++m_Sage.SetOldQuestID " + m_Sage.GetHaveQuestID());
                break;
            case 3:
                GuestMgr.ChangeQuest(20000005, QuestData.HaveQuestState.HaveQuest_None);
                EndGuideSetting(m_Thyme.GetHaveQuestID());

                m_Thyme.SetOldQuestID(m_Thyme.GetHaveQuestID());
                m_Thyme.SetHaveQuestID(0, QuestData.HaveQuestState.HaveQuest_None);

                m_Thyme.SetCurrent_Mission_Value(0);
                if (Util.IsLoging)
                    Util.Log("++++++++++m_Thyme.SetOldQuestID " + m_Thyme.GetHaveQuestID());
                break;
            case 0:
                GuestMgr.ChangeQuest(20000006, QuestData.HaveQuestState.HaveQuest_None);
                EndGuideSetting(m_Chamo.GetHaveQuestID());

                m_Chamo.SetOldQuestID(m_Chamo.GetHaveQuestID());
                m_Chamo.SetHaveQuestID(0, QuestData.HaveQuestState.HaveQuest_None);

                m_Chamo.SetCurrent_Mission_Value(0);

                if (Util.IsLoging)
                    Util.Log("++++++++++m_Chamo.SetOldQuestID " + m_Chamo.GetHaveQuestID());
                break;
            case 1:
                GuestMgr.ChangeQuest(20000008, QuestData.HaveQuestState.HaveQuest_None);
                EndGuideSetting(m_Darje.GetHaveQuestID());

                m_Darje.SetOldQuestID(m_Darje.GetHaveQuestID());
                m_Darje.SetHaveQuestID(0, QuestData.HaveQuestState.HaveQuest_None);

                m_Darje.SetCurrent_Mission_Value(0);

                if (Util.IsLoging)
                    Util.Log("++++++++++m_Darje.SetOldQuestID " + m_Darje.GetHaveQuestID());
                break;
            case 4:
                GuestMgr.ChangeQuest(20000004, QuestData.HaveQuestState.HaveQuest_None);
                EndGuideSetting(m_Mate.GetHaveQuestID());

                m_Mate.SetOldQuestID(m_Mate.GetHaveQuestID());
                m_Mate.SetHaveQuestID(0, QuestData.HaveQuestState.HaveQuest_None);

                m_Mate.SetCurrent_Mission_Value(0);

                if (Util.IsLoging)
                    Util.Log("++++++++++m_Mate.SetOldQuestID " + m_Mate.GetHaveQuestID());
                break;
        }
    }

    /// <summary>
    /// Updates the guest and opens the end screen for the held quest without changing the slot
    /// itself. Clearing the held ID and recording it as old is left to SetComplete.
    /// </summary>
    static public void SetEnding(byte SetQuestIndex)
    {
        switch (SetQuestIndex)
        {
            case 2:
                GuestMgr.ChangeQuest(20000009, QuestData.HaveQuestState.HaveQuest_None);
                UiMain.Show_Quest(m_Sage.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            case 3:
                GuestMgr.ChangeQuest(20000005, QuestData.HaveQuestState.HaveQuest_None);
                UiMain.Show_Quest(m_Thyme.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            case 0:
                GuestMgr.ChangeQuest(20000006, QuestData.HaveQuestState.HaveQuest_None);
                UiMain.Show_Quest(m_Chamo.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            case 1:
                GuestMgr.ChangeQuest(20000008, QuestData.HaveQuestState.HaveQuest_None);
                UiMain.Show_Quest(m_Darje.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            case 4:
                GuestMgr.ChangeQuest(20000004, QuestData.HaveQuestState.HaveQuest_None);
                UiMain.Show_Quest(m_Mate.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
        }
    }

    /// <summary>
    /// Sets the slot's last completed ID. CheckingDuplicate compares against this value, and
    /// CheckStartQuest follows its NextQuestID when the slot is empty.
    /// </summary>
    static public void SetOldQuest(byte SetQuestIndex, int OldQuestID)
    {
        switch (SetQuestIndex)
        {
            case 2:
                m_Sage.SetOldQuestID(OldQuestID);
                break;
            case 3:
                m_Thyme.SetOldQuestID(OldQuestID);
                break;
            case 0:
                m_Chamo.SetOldQuestID(OldQuestID);
                break;
            case 1:
                m_Darje.SetOldQuestID(OldQuestID);
                break;
            case 4:
                m_Mate.SetOldQuestID(OldQuestID);
                break;
        }
    }

    /// <summary>
    /// Writes the held ID and state, then runs the mission-type checks for the new quest. An ID of
    /// 0 clears the slot and skips those checks.
    /// </summary>
    static public void SetHaveQuest(byte SetQuestIndex, byte QuestState, int HaveQuestID)
    {
        switch (SetQuestIndex)
        {
            case 2:
                // The byte is cast straight to the enum with no range check, so an undefined value
                // is stored as is.
                m_Sage.SetHaveQuestID(HaveQuestID, (QuestData.HaveQuestState)QuestState);
                break;
            case 3:
                m_Thyme.SetHaveQuestID(HaveQuestID, (QuestData.HaveQuestState)QuestState);
                break;
            case 0:
                m_Chamo.SetHaveQuestID(HaveQuestID, (QuestData.HaveQuestState)QuestState);
                break;
            case 1:
                m_Darje.SetHaveQuestID(HaveQuestID, (QuestData.HaveQuestState)QuestState);
                break;
            case 4:
                m_Mate.SetHaveQuestID(HaveQuestID, (QuestData.HaveQuestState)QuestState);
                break;
        }

        // The table row is looked up by HaveQuestID alone, so the slot index and the ID's digit
        // are not checked against each other here.
        if (HaveQuestID != 0)
        {
            int iCharIndex = (HaveQuestID / 10000) % 10;
            // Misson_Type 30 and 11 run an immediate condition check against current state, so a
            // quest that is already satisfied can advance as soon as it is assigned.
            D_quest_attribute._Data piCsv = csvLoader.m_quest_attribute.GetData(HaveQuestID);

            if (piCsv.Misson_Type == 30)
                Checking_Glove_Expand_QuestCondition(Global.m_MyInfo.GetGlobeScaleID());
            //8친구추가
            if (piCsv.Misson_Type == 11)
                Checking_AddFriend_QuestCondition();
        }
    }

    /// <summary>
    /// Routes by the quest ID's digit and returns that slot's current count, even when the slot
    /// holds a different quest than QuestID. Returns -1 for digits 5 to 9.
    /// </summary>
    static public int GetCurrent_Misson_Value(int QuestID)
    {
        int iCharIndex = (QuestID / 10000) % 10;

        switch (iCharIndex)
        {
            case 2:
                return m_Sage.GetCurrent_Mission_Value();
            case 3:
                return m_Thyme.GetCurrent_Mission_Value();
            case 0:
                return m_Chamo.GetCurrent_Mission_Value();
            case 1:
                return m_Darje.GetCurrent_Mission_Value();
            case 4:
                return m_Mate.GetCurrent_Mission_Value();
            default:
                return -1;
        }
    }
    /// <summary>
    /// Routes by slot index rather than by quest ID; indices outside 0 to 4 are ignored.
    /// </summary>
    static public void SetCurrent_Misson_Value(byte SetQuestIndex, int _Current_Misson_Value)
    {
        switch (SetQuestIndex)
        {
            case 2:
                m_Sage.SetCurrent_Mission_Value(_Current_Misson_Value);
                break;
            case 3:
                m_Thyme.SetCurrent_Mission_Value(_Current_Misson_Value);
                break;
            case 0:
                m_Chamo.SetCurrent_Mission_Value(_Current_Misson_Value);
                break;
            case 1:
                m_Darje.SetCurrent_Mission_Value(_Current_Misson_Value);
                break;
            case 4:
                m_Mate.SetCurrent_Mission_Value(_Current_Misson_Value);
                break;
        }
    }
    /// <summary>
    /// Unlike SetHaveQuest, this routes by the quest ID's digit and always sets the StandBy state,
    /// together with the given progress count.
    /// </summary>
    static public void AddStandByQuest(int QuestID, int _CurrentCount)
    {
        int iCharIndex = (QuestID / 10000) % 10;
        // Looked up before the switch, so the row is read even when the digit matches no slot and
        // nothing else happens.
        D_quest_attribute._Data piCsv = csvLoader.m_quest_attribute.GetData(QuestID);
        switch (iCharIndex)
        {
            case 2:
                m_Sage.SetHaveQuestID(QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State);
                m_Sage.SetCurrent_Mission_Value(_CurrentCount);
                // Registers the guest with the table's Char_ID for the quest, whereas InitCheck
                // and SetComplete use fixed guest IDs per slot.
                GuestMgr.AddHaveQuest(piCsv.Char_ID, m_Sage.GetHaveQuestState());
                break;
            case 3:
                m_Thyme.SetHaveQuestID(QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State);
                m_Thyme.SetCurrent_Mission_Value(_CurrentCount);
                GuestMgr.AddHaveQuest(piCsv.Char_ID, m_Thyme.GetHaveQuestState());
                break;
            case 0:
                m_Chamo.SetHaveQuestID(QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State);
                m_Chamo.SetCurrent_Mission_Value(_CurrentCount);
                GuestMgr.AddHaveQuest(piCsv.Char_ID, m_Chamo.GetHaveQuestState());
                break;
            case 1:
                m_Darje.SetHaveQuestID(QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State);
                m_Darje.SetCurrent_Mission_Value(_CurrentCount);
                GuestMgr.AddHaveQuest(piCsv.Char_ID, m_Darje.GetHaveQuestState());
                break;
            case 4:
                m_Mate.SetHaveQuestID(QuestID, QuestData.HaveQuestState.HaveQuest_StandBy_State);
                m_Mate.SetCurrent_Mission_Value(_CurrentCount);
                GuestMgr.AddHaveQuest(piCsv.Char_ID, m_Mate.GetHaveQuestState());
                break;
        }
    }

    //가이드 미션은 가이드에 관한 인덱스
    static public void GuideTest()
    {
    }

    /// <summary>
    /// Only Guide_Type 1 shows anything; every other type is ignored here.
    /// </summary>
    static public void GuideSetting(int QuestID)
    {
        switch (pCsv.GetData(QuestID).Guide_Type)
        {
            case 1: //일반 대화
                UiMain.SetGuideType_1(QuestID);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Counterpart that acts only on Guide_Type 14, and does not call InitGuide afterwards.
    /// </summary>
    static public void EndGuideSetting_14(int QuestID)
    {
        switch (pCsv.GetData(QuestID).Guide_Type)
        {
            case 14:
                UiMain.EndGuideType_14(QuestID);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Only Guide_Type 1 has an end action; other types return without touching the UI.
    /// </summary>
    static public void EndGuideSetting(int QuestID)
    {
        switch (pCsv.GetData(QuestID).Guide_Type)
        {
            case 1: //일반 대화
                // SetComplete calls this while the slot still holds the finishing quest, so
                // InitGuide still sees that quest and re-issues its guide if its state is
                // Progress.
                UiMain.EndGuideType_1(QuestID);

                InitGuide(); //이 다음 글로브 단계 정보가 오지 않으면 안보여 짐 그래서 현재 상황에 대한 가이는 내가 다시 한번 가이드에 대한 정보를 요청해 줘야함.
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Re-issues guides only for slots whose held quest is in the Progress state, checked in the
    /// order Sage, Thyme, Chamo, Darje, Mate.
    /// </summary>
    static public void InitGuide()
    {
        if (m_Sage.GetHaveQuestID() != 0 && m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            GuideSetting(m_Sage.GetHaveQuestID());
        }
        if (m_Thyme.GetHaveQuestID() != 0 && m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            GuideSetting(m_Thyme.GetHaveQuestID());
        }
        if (m_Chamo.GetHaveQuestID() != 0 && m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            GuideSetting(m_Chamo.GetHaveQuestID());
        }
        if (m_Darje.GetHaveQuestID() != 0 && m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            GuideSetting(m_Darje.GetHaveQuestID());
        }
        if (m_Mate.GetHaveQuestID() != 0 && m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
        {
            GuideSetting(m_Mate.GetHaveQuestID());
        }
    }

    /// <summary>
    /// Same walk as InitGuide but without the Progress check, so StandBy and other states also get
    /// their guide, subject to GuideSetting's Guide_Type 1 filter.
    /// </summary>
    static public void DirectGuide()
    {
        if (m_Sage.GetHaveQuestID() != 0)
        {
            GuideSetting(m_Sage.GetHaveQuestID());
        }
        if (m_Thyme.GetHaveQuestID() != 0)
        {
            GuideSetting(m_Thyme.GetHaveQuestID());
        }
        if (m_Chamo.GetHaveQuestID() != 0)
        {
            GuideSetting(m_Chamo.GetHaveQuestID());
        }
        if (m_Darje.GetHaveQuestID() != 0)
        {
            GuideSetting(m_Darje.GetHaveQuestID());
        }
        if (m_Mate.GetHaveQuestID() != 0)
        {
            GuideSetting(m_Mate.GetHaveQuestID());
        }
    }

    /// <summary>
    /// Re-registers every held quest with GuestMgr using the fixed guest ID of its slot and the
    /// slot's current state, then shows guides for the quests in Progress. Empty slots are skipped
    /// entirely.
    /// </summary>
    static public void InitCheck()
    {
        if (m_Sage.GetHaveQuestID() != 0)
        {
            GuestMgr.AddHaveQuest(20000009, m_Sage.GetHaveQuestState());
            if (m_Sage.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                GuideSetting(m_Sage.GetHaveQuestID());
        }
        if (m_Thyme.GetHaveQuestID() != 0)
        {
            GuestMgr.AddHaveQuest(20000005, m_Thyme.GetHaveQuestState()); //!#! 타임을 추가
            if (m_Thyme.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                GuideSetting(m_Thyme.GetHaveQuestID());
        }
        if (m_Chamo.GetHaveQuestID() != 0)
        {           
            GuestMgr.AddHaveQuest(20000006, m_Chamo.GetHaveQuestState()); //!#! 까모를 추가한다.
            if (m_Chamo.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                GuideSetting(m_Chamo.GetHaveQuestID());
        }
        if (m_Darje.GetHaveQuestID() != 0)
        {
            GuestMgr.AddHaveQuest(20000008, m_Darje.GetHaveQuestState()); //!#! 다져를 추가한다. 
            if (m_Darje.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                GuideSetting(m_Darje.GetHaveQuestID());
        }
        if (m_Mate.GetHaveQuestID() != 0)
        {
            GuestMgr.AddHaveQuest(20000004, m_Mate.GetHaveQuestState()); //!#! 메테아를 추가한다.
            if (m_Mate.GetHaveQuestState() == QuestData.HaveQuestState.HaveQuest_Progress_State)
                GuideSetting(m_Mate.GetHaveQuestID());
        }
    }

    /// <summary>
    /// Visits Thyme, Sage, Chamo, Darje and Mate in turn. An empty slot asks for either its first
    /// quest or the NextQuestID of its old quest, but only if the player's level reaches that
    /// quest's Start_Lv. Sending the request does not change the slot here.
    /// </summary>
    static public void CheckStartQuest()
    {
        D_quest_attribute._Data piCsv = null;
        if (m_IsLog && Util.IsLoging)
        {
            Util.Log("===========================CheckStartQuest()");
            Util.Log("m_Thyme.GetHaveQuestID() : " + m_Thyme.GetHaveQuestID() + " / m_Thyme.GetOldQuestID() : " + m_Thyme.GetOldQuestID());
            Util.Log("m_Sage.GetHaveQuestID() : " + m_Sage.GetHaveQuestID() + " / m_Sage.GetOldQuestID() : " + m_Sage.GetOldQuestID());
            Util.Log("m_Chamo.GetHaveQuestID() : " + m_Chamo.GetHaveQuestID() + " / m_Chamo.GetOldQuestID() : " + m_Chamo.GetOldQuestID());
            Util.Log("m_Darje.GetHaveQuestID() : " + m_Darje.GetHaveQuestID() + " / m_Darje.GetOldQuestID() : " + m_Darje.GetOldQuestID());
            Util.Log("m_Mate.GetHaveQuestID() : " + m_Mate.GetHaveQuestID() + " / m_Mate.GetOldQuestID() : " + m_Mate.GetOldQuestID());
            Util.Log("======================================");

        }
        // Each slot ends with IsChecking true if it holds a quest or a request was sent; otherwise
        // that character's guest is hidden.
        IsChecking = false;
        if (m_Thyme.GetHaveQuestID() == 0)
        {
            // An old ID of 0 means nothing has been completed yet, so the search targets the
            // slot's first quest, 50030000 for Thyme.
            if (m_Thyme.GetOldQuestID() == 0)
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_ThymeQuestList)
                {
                    if (pData.ID == 50030000)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            // Arguments are the slot index, the quest ID, two zeros and the
                            // table's Misson_Value; the loop stops after the first request.
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(3, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_ThymeQuestList)
                {
                    // Reads the row of the last completed quest to find its NextQuestID. If that
                    // quest's Start_Lv is 5 and the player is level 3, nothing is sent and the
                    // guest is hidden below.
                    piCsv = csvLoader.m_quest_attribute.GetData(m_Thyme.GetOldQuestID());

                    if (pData.ID == piCsv.NextQuestID)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(3, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // A slot that already holds a quest counts as active and keeps its guest visible.
            IsChecking = true;
        }

        // The guest is hidden only when it exists. m_NotShow is set but not cleared in this
        // method, so a guest hidden here stays hidden even after a later call succeeds.
        if (!IsChecking && GuestMgr.m_ThymeGuest != null)
        {
            GuestMgr.m_ThymeGuest.Show(false);
            GuestMgr.m_ThymeGuest.m_NotShow = true;
        }
        IsChecking = false;

        // Same steps for Sage, slot 2, whose first quest is 50020000.
        if (m_Sage.GetHaveQuestID() == 0)
        {
            if (m_Sage.GetOldQuestID() == 0)
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_SageQuestList)
                {
                    if (pData.ID == 50020000)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(2, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_SageQuestList)
                {
                    piCsv = csvLoader.m_quest_attribute.GetData(m_Sage.GetOldQuestID());

                    if (pData.ID == piCsv.NextQuestID)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(2, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            IsChecking = true;
        }

        if (!IsChecking && GuestMgr.m_SageGuest != null)
        {
            GuestMgr.m_SageGuest.Show(false);
            GuestMgr.m_SageGuest.m_NotShow = true;
        }
        IsChecking = false;

        // Same steps for Chamo, slot 0, whose first quest is 50000000.
        if (m_Chamo.GetHaveQuestID() == 0)
        {
            if (m_Chamo.GetOldQuestID() == 0)
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_ChamoQuestList)
                {
                    if (pData.ID == 50000000)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(0, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_ChamoQuestList)
                {
                    piCsv = csvLoader.m_quest_attribute.GetData(m_Chamo.GetOldQuestID());

                    if (pData.ID == piCsv.NextQuestID)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(0, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            IsChecking = true;
        }

        if (!IsChecking && GuestMgr.m_ChamoGuest != null)
        {
            GuestMgr.m_ChamoGuest.Show(false);
            GuestMgr.m_ChamoGuest.m_NotShow = true;
        }
        IsChecking = false;

        // Same steps for Darje, slot 1, whose first quest is 50010000.
        if (m_Darje.GetHaveQuestID() == 0)
        {
            if (m_Darje.GetOldQuestID() == 0)
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_DarjeQuestList)
                {
                    if (pData.ID == 50010000)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(1, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_DarjeQuestList)
                {
                    piCsv = csvLoader.m_quest_attribute.GetData(m_Darje.GetOldQuestID());
                    if (pData.ID == piCsv.NextQuestID)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(1, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            IsChecking = true;
        }

        if (!IsChecking && GuestMgr.m_DarjeGuest != null)
        {
            GuestMgr.m_DarjeGuest.Show(false);
            GuestMgr.m_DarjeGuest.m_NotShow = true;
        }
        IsChecking = false;

        // Same steps for Mate, slot 4, whose first quest is 50040000.
        if (m_Mate.GetHaveQuestID() == 0)
        {
            if (m_Mate.GetOldQuestID() == 0)
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_MateQuestList)
                {
                    if (pData.ID == 50040000)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(4, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (D_quest_attribute._Data pData in pCsv.m_MateQuestList)
                {
                    piCsv = csvLoader.m_quest_attribute.GetData(m_Mate.GetOldQuestID());

                    if (pData.ID == piCsv.NextQuestID)
                    {
                        if (pData.Start_Lv <= Global.m_MyInfo.GetLevel())
                        {
                            PacketSendMgr.Send_PK_CM_GET_NEW_QUEST(4, pData.ID, 0, 0, pData.Misson_Value);
                            IsChecking = true;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            IsChecking = true;
        }

        if (!IsChecking && GuestMgr.m_MateGuest != null)
        {
            GuestMgr.m_MateGuest.Show(false);
            GuestMgr.m_MateGuest.m_NotShow = true;
        }
    }

    /// <summary>
    /// Shows at most one queued end screen per call, picking the earliest unfinished entry, so
    /// callers need to call it again for each remaining entry.
    /// </summary>
    static public void CheckEndQuest()
    {
        // While a quest window or the level-up window is open nothing is shown, so a queued end
        // screen waits until the current one is closed.
        if (UiMain.Get_IsShowing(eUI.QuestUI))
            return;
        if (UiMain.Get_IsShowing(eUI.LevelUp))
            return;
        // In edit mode the editor is hidden before the end screen opens; the entry is marked
        // finished so it is never shown twice.
        if (UiMain.Get_IsShowing(eUI.Edit_Mode) && m_EndList.Count != 0)
        {
            foreach (QuestEndList pList in m_EndList)
            {
                if (!pList.m_IsComplete)
                {
                    if (Util.IsLoging)
                    {
                        Util.Log("++++++++++Call CheckEndQuest()(A) // QuestID" + pList.m_QuestID);
                    }
                    UiMain.HideEdit();
                    UiMain.Show_Quest(pList.m_QuestID, C_ui_quest.Quest_Ui_State.Quest_UI_End);
                    pList.m_IsComplete = true;
                    // Returning here keeps the MainBt0 branch from opening a second end screen in
                    // the same call.
                    return;
                }
            }
        }
        // Reached when edit mode is not showing or had no unfinished entry; shows the quest
        // without hiding the editor.
        if (UiMain.Get_IsShowing(eUI.MainBt0) && m_EndList.Count != 0)
        {
            foreach (QuestEndList pList in m_EndList)
            {
                if (!pList.m_IsComplete)
                {
                    if (Util.IsLoging)
                    {
                        Util.Log("++++++++++Call CheckEndQuest()(B) // QuestID" + pList.m_QuestID);
                    }
                    UiMain.Show_Quest(pList.m_QuestID, C_ui_quest.Quest_Ui_State.Quest_UI_End);
                    pList.m_IsComplete = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Has an empty body, so calling it has no effect.
    /// </summary>
    static public void CheckIngQuest()
    {
    }

    /// <summary>
    /// QuestType is a slot index (0 to 4), not a quest ID; only the state changes, and the held ID
    /// and progress stay as they are.
    /// </summary>
    static public void ChangeQuestState(int QuestType, QuestData.HaveQuestState _QuestState)
    {
        switch (QuestType)
        {
            case 2:
                m_Sage.SetHaveQuestState(_QuestState);
                break;
            case 3:
                m_Thyme.SetHaveQuestState(_QuestState);
                break;
            case 0:
                m_Chamo.SetHaveQuestState(_QuestState);               
                break;
            case 1:
                m_Darje.SetHaveQuestState(_QuestState);               
                break;
            case 4:
                m_Mate.SetHaveQuestState(_QuestState);             
                break;
        }
    }
    /// <summary>
    /// Opens the end screen for the slot's held quest, by slot index, without changing the guest or
    /// the slot; SetEnding also updates the guest.
    /// </summary>
    static public void End(int QuestType)
    {
        switch (QuestType)
        {
            case 2:
                UiMain.Show_Quest(m_Sage.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            case 3:                
                UiMain.Show_Quest(m_Thyme.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            case 0:                               
                UiMain.Show_Quest(m_Chamo.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            case 1:
                UiMain.Show_Quest(m_Darje.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
            case 4:
                UiMain.Show_Quest(m_Mate.GetHaveQuestID(), C_ui_quest.Quest_Ui_State.Quest_UI_End);
                break;
        }
    }

}
