/// <summary>
/// Entry of the supporter or fan list of a player's profile (Global.m_SupportFriendList_Ex and
/// m_FanFriendList_Ex), sorted by support point.
/// </summary>
public class CSupportFanFriendList_Ex : CFriendList
{
}
