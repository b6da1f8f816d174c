/// <summary>
/// Answer commands of the payment channel's connect (DrateRelPacketProcess).
/// </summary>
public enum SERVER_COMMAND_GAME
{
	PK_SC_CONNECT_RESULT		= 2,
}
