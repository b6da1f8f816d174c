/// <summary>
/// Mission type of a quest row (Misson_Type); the numbers are the ones
/// TimeLimit_Constant_QuestMgr.CheckingMisson switches on.
/// </summary>
public enum enMissonType
{
	Misson_Structure = 0,	// place objects
	Misson_EatFood = 3,		// make a dish
	Misson_Level = 4,		// reach a level
}
