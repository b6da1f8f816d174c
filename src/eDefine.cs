/// <summary>
/// Quest states as the server numbers them; QuestData.HaveQuestState copies them and puts
/// HaveQuest_None at 4, outside these.
/// </summary>
public enum eDefine
{
	HaveQuest_StandBy_State = 0,
	HaveQuest_Progress_State = 1,
	HaveQuest_End_State = 2,
	HaveQuest_End_Complete_State = 3,
}
