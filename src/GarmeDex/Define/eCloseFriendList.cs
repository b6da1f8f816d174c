namespace GarmeDex.Define
{
	/// <summary>
	/// Why the friend list is being closed (UiMain.Hide_FriendList takes it as a byte).
	/// </summary>
	public enum eCloseFriendList
	{
		DRAG,
		OBJECT_NULL,
		BUILDING_SAME,
		BUILDING_SAME_NOT,
		BUILDING_NULL,
	}
}
