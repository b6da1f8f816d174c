using System.Collections.Generic;

/// <summary>
/// Social limited quest: a main quest (social_limit_quest_attribute) with up to three sub-quests
/// (social_quest_list_attribute), done together with one friend the server picks. Like
/// TimeLimit_Constant_QuestMgr: once the level allows it, the quest in progress is loaded
/// (PK_CM_LOAD_SOCIAL_QUEST); with none, the friend candidates are loaded and a new quest is
/// asked for (PK_CM_GET_NEW_SOCIAL_QUEST), whose reply fills the four slots here.
/// </summary>
public static class Social_Constant_QuestMgr
{
	public enum SocailLimit_Constant_Mgr_State
	{
		NotOperatorMgr_State = 0,	// no quest (not reached, or no friend to do it with)
		SettingMgr_State,			// friend chosen, new quest asked for
		StartMgr_State,				// quest running
	}

	public static SocailLimit_Constant_Mgr_State m_MgrState = SocailLimit_Constant_Mgr_State.NotOperatorMgr_State;

	static bool		m_IsOperate = false;

	// Slot 0 is the main quest, 1..3 the sub-quests.
	static int[]	m_QuestID		= new int[4];
	static byte[]	m_QuestState	= new byte[4];
	static int[]	m_QuestCount	= new int[4];

	/// <summary>
	/// Each opening of the own cafe asks again, as the gift boxes are loaded again then.
	/// </summary>
	public static void Init()
	{
		if( Util.IsLoging )
			Util.Log( "Social_Constant_QuestMgr() Init" );
		m_IsOperate = false;
		CheckingLevel();
	}

	/// <summary>
	/// Asks for the quest in progress once the level reaches the lowest start level of the
	/// sub-quest list; once an opening.
	/// </summary>
	public static void CheckingLevel()
	{
		if( m_IsOperate == true )
			return;
		if( Global.m_MyInfo.GetLevel() < Get_StartLevel() )
			return;

		m_IsOperate = true;
		PacketSendMgr.Send_PK_CM_LOAD_SOCIAL_QUEST();
	}

	static int Get_StartLevel()
	{
		int _Level = int.MaxValue;
		D_social_quest_list_attribute _List = csvLoader.m_Social_Limit_Quest_list_attribute;
		for( int i = 0; i < _List.m_mapStr.Count; ++i )
		{
			int _Lv = _List.GetDataIndex( i ).m_Start_Lv;
			if( _Lv < _Level )
				_Level = _Lv;
		}
		return _Level;
	}

	public static void SetQuestID( int _Index, int _QuestID, byte _State, int _Count )
	{
		if( _Index < 0 || _Index >= m_QuestID.Length )
			return;
		m_QuestID[_Index]		= _QuestID;
		m_QuestState[_Index]	= _State;
		m_QuestCount[_Index]	= _Count;
	}

	/// <summary>
	/// The quest friend of Global.m_MyInfo (SocialQuestKey/Sex) now holds the quest in the slots.
	/// </summary>
	public static void MakeChar()
	{
		if( Util.IsLoging )
			Util.Log( "Social_Constant_QuestMgr MakeChar friend=" + Global.m_MyInfo.SocialQuestKey
				+ " main=" + m_QuestID[0] + " sub=" + m_QuestID[1] + "," + m_QuestID[2] + "," + m_QuestID[3] );
	}

	/// <summary>
	/// Picks a main quest at random and, for it, up to three different sub-quests whose point lies
	/// within the main quest's range and whose start level is reached; then asks the server for it.
	/// </summary>
	public static void MakeSocial_Limit_Quest()
	{
		D_social_limit_quest_attribute _Main = csvLoader.m_Social_Limit_Quest_attribute;
		D_social_quest_list_attribute _List = csvLoader.m_Social_Limit_Quest_list_attribute;
		if( _Main.m_mapStr.Count == 0 )
			return;

		D_social_limit_quest_attribute._Data _Quest = _Main.GetDataIndex( UnityEngine.Random.Range( 0, _Main.m_mapStr.Count ) );

		List<int> _Candidates = new List<int>();
		int _Level = Global.m_MyInfo.GetLevel();
		for( int i = 0; i < _List.m_mapStr.Count; ++i )
		{
			D_social_quest_list_attribute._Data _Sub = _List.GetDataIndex( i );
			if( _Sub.m_Point >= _Quest.m_Start_Point && _Sub.m_Point <= _Quest.m_End_Point && _Sub.m_Start_Lv <= _Level )
				_Candidates.Add( _Sub.m_ID );
		}

		int[] _SubID = new int[3];
		for( int i = 0; i < 3 && _Candidates.Count > 0; ++i )
		{
			int _Pick = UnityEngine.Random.Range( 0, _Candidates.Count );
			_SubID[i] = _Candidates[_Pick];
			_Candidates.RemoveAt( _Pick );
		}

		PacketSendMgr.Send_PK_MC_GET_NEW_SOCIAL_QUEST( Global.m_MyInfo.SocialQuestKey, (byte)Global.m_MyInfo.SocialQuestSex,
			_Quest.m_ID, _SubID[0], _SubID[1], _SubID[2] );
	}
}
