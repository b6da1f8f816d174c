/// <summary>
/// Friend-list entry with what the friend window works out for the friend's house: whether a coop
/// request or a powder (mepa) request can be made there now.
/// </summary>
public class CFriendList_Ex : CFriendList
{
	public bool m_CoopAble;
	public bool m_MepaAble;
}
