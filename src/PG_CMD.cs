/// <summary>
/// Request commands of the payment channel (DRATEREL_PACKET.sCommand).
/// </summary>
public enum PG_CMD
{
	PK_PG_CS_CONNECT			= 1,
	PK_PG_CS_BUY_ITEM_REQ_V4	= 3,
}
