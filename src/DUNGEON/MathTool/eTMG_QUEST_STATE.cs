namespace DUNGEON.MathTool
{
	/// <summary>
	/// State of the timed (always) quest as the server sends it. The numbers are the ones
	/// TimeLimit_Constant_QuestMgr keeps: 0 reset, 1 running, 2 done (goes on the end list), 4 timed out.
	/// </summary>
	public enum eTMG_QUEST_STATE
	{
		CANCEL = 0,
		PLAY = 1,
		FORCE_END = 2,
		HURRY = 4,
	}
}
