/// <summary>
/// Chef of a quest, compared with the ten-thousands digit of the quest ID; QuestMgr gives that digit
/// the same meaning (0 Chamo, 1 Darje, 2 Sage, 3 Thyme, 4 Mate).
/// </summary>
public enum eCHEF_TYPE
{
	Chamo = 0,
	Darje = 1,
	Sage = 2,
	Thyme = 3,
	Mate = 4,
}
