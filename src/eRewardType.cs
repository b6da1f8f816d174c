/// <summary>
/// Reward of a cook quest sale, numbered as the quest_sell table's Reward_Type (C_ui_materialTrade:
/// 1 coin, 2 candy, 3 heart, 4 powder, 5 item, 6 rose).
/// </summary>
public enum eRewardType
{
	Gold = 1,
	Candy = 2,
	HeartPoint = 3,
	PowderPint = 4,
	Orb = 5,
	Rose = 6,
}
