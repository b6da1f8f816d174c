/// <summary>
/// Answer commands of the payment channel's shop (DrateRelPacketProcess).
/// </summary>
public enum SERVER_COMMAND_SHOP
{
	PK_PG_SC_BUY_ITEM_REQ_V4	= 4,
}
