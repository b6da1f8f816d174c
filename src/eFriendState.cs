/// <summary>
/// Relation to a visited user. Support and Buddy are the friend list's m_byFriendState values 1 and 2
/// (2 shows the buddy badge); 0 is no relation and has no name (Global.GetCoopAbleState tests it bare).
/// </summary>
public enum eFriendState
{
	Support = 1,
	Buddy = 2,
	Fan,
	Unknown,
}
