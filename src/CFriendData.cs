/// <summary>
/// Friend relation codes sent by the server.
/// </summary>
public class CFriendData
{
	// Relation of a player who answered a mystery letter: already a friend, or a friend request.
	public enum eHELP_STATE
	{
		FRIEND = 1,
		REQUEST = 2,
	}
}
