// Stand-in for the game server's shop, billing and card-draw records (game server): what an account
// holds for its real-money purchases, its magic-powder upgrades and its card draws.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>A real-money purchase the server has issued a code for (REQUEST_AUTHENTICODE).</summary>
	public class Purchase
	{
		public string m_AuthCode;
		public int m_ShopCode;
		public bool m_IsGift;
		public int m_FriendKey;
		public string m_Message;
		/// <summary>The store's order id once the receipt was verified (null: not yet).</summary>
		public string m_OrderId;
		/// <summary>The game has claimed the verified purchase (BUY_DOLLAR_ITEM).</summary>
		public bool m_Claimed;
	}

	/// <summary>A payment the game logged (LOG_PAYMENT).</summary>
	public class PaymentLog
	{
		public string m_TransactionCode;
		public int m_ShopCode;
		public int m_Count;
		public float m_Amount;
	}

	public partial class Account
	{
		/// <summary>Magic-powder upgrades bought (item_c Type 4); each costs 15 candy more than the last.</summary>
		public byte m_PowderUpgrades;
		public readonly List<Purchase> m_Purchases = new List<Purchase>();
		public readonly List<PaymentLog> m_Payments = new List<PaymentLog>();
		/// <summary>Free card draws used on m_FreeDrawDay (server days since 1970).</summary>
		public int m_FreeDraws;
		public long m_FreeDrawDay;
		/// <summary>Card draws in a row on m_DrawDeck (each one after the first costs less).</summary>
		public int m_DrawsInRow;
		public int m_DrawDeck = -1;

		/// <summary>Free card draws: one a day per retired chef (chef state 2).</summary>
		public int FreeDrawsLeft(long _Now)
		{
			if (m_FreeDrawDay != _Now / 86400)
			{
				m_FreeDrawDay = _Now / 86400;
				m_FreeDraws = 0;
			}
			int saved = 0;
			foreach (byte s in m_ChefState)
				if (s == 2) saved++;
			return System.Math.Max(0, saved - m_FreeDraws);
		}
	}
}
