/*
 * Routes a packet received from the game server by its sCommand code, wrapping it in a typed
 * packet for the connect result or the version-4 buy request; any other command builds nothing.
 */
using UnityEngine;

public static class DrateRelPacketProcess
{
	//****************************************************
	//	게임 서버로 받은 패킷
	//****************************************************
	public static void execute( ref DRATEREL_PACKET _receivedPacket )
	{
		DRATEREL_PACKET newPacket = null;

		switch( _receivedPacket.sCommand )
		{
		case (ushort)SERVER_COMMAND_GAME.PK_SC_CONNECT_RESULT :
			{
				newPacket = new PK_PG_SC_CONNECT_RESULT( ref _receivedPacket);
			}
			break;

		case (ushort)SERVER_COMMAND_SHOP.PK_PG_SC_BUY_ITEM_REQ_V4 :
			{
				newPacket				= new PK_PG_SC_BUY_ITEM_REQ_V4(ref _receivedPacket);
			}
			break;
		}
	}
}
