// Stand-in for the game server's shop answers (game server): buying with coin, candy or hearts, the
// real-money purchase steps (code, receipt, payment log), coop slots and the card draw.
using System;
using System.Text;

namespace GameServer
{
	public partial class Session
	{
		const string ShopTable = "shop_new_attribute_en";
		const int ReceiptBytes = 6000;

		/// <summary>
		/// Gives the account what a charge item (item_c_attribute) holds: Type 1 coins, 2 candy, 3 magic
		/// powder, 4 a magic-powder upgrade (storage refilled), 5 hearts. The item's Type, or -1 when the
		/// item is not a charge item.
		/// </summary>
		int GiveChargeItem(Account _a, int _ItemId, out int _Value)
		{
			string[] c = World.m_Tables.Row("item_c_attribute", _ItemId);
			_Value = Tables.Col(c, 2);
			switch (Tables.Col(c, 1))
			{
				case 1: _a.m_Coin += _Value; return 1;
				case 2: _a.m_Candy += _Value; return 2;
				case 3: _a.m_Powder += _Value; return 3;
				case 4: _a.m_PowderUpgrades++; _a.m_Powder = Math.Max(_a.m_Powder, _a.m_MaxPowder); return 4;
				case 5: _a.m_Heart += _Value; return 5;
			}
			return -1;
		}

		/// <summary>Takes _Price in the currency; the refusal code when the account has too little, else 1.</summary>
		static int ShopPay(Account _a, eRewardsType _Currency, int _Price)
		{
			switch (_Currency)
			{
				case eRewardsType.Coin:
					if (_a.m_Coin < _Price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_COIN;
					_a.m_Coin -= _Price;
					return 1;
				case eRewardsType.Candy:
					if (_a.m_Candy < _Price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
					_a.m_Candy -= _Price;
					return 1;
				case eRewardsType.Heart:
					if (_a.m_Heart < _Price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_HEART;
					_a.m_Heart -= _Price;
					return 1;
				case eRewardsType.Mepa:
					if (_a.m_Powder < _Price) return (int)PACKET.eAnsCode.INVALID_PACKET;
					_a.m_Powder -= _Price;
					return 1;
				case eRewardsType.NewMepa:
					if (_a.m_NewMepa < _Price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_NEWMEPA;
					_a.m_NewMepa -= _Price;
					return 1;
			}
			return (int)PACKET.eAnsCode.INVALID_PACKET;
		}

		/// <summary>The currency of a pay type (shop PayType, item_ab Buy_Type, roulette Buy_Type): 1 coin,
		/// 2 candy, 4 hearts, 6 magic amoeba (the roulette's 6 is magic powder, its 7 magic amoeba).</summary>
		static eRewardsType ShopCurrency(int _PayType, bool _Roulette)
		{
			if (_PayType == 6) return _Roulette ? eRewardsType.Mepa : eRewardsType.NewMepa;
			if (_PayType == 7 && _Roulette) return eRewardsType.NewMepa;
			return _PayType == 1 || _PayType == 2 || _PayType == 4 ? (eRewardsType)_PayType : eRewardsType.Max;
		}

		/// <summary>
		/// PK_CM_BUY_DOLLAR_ITEM → PK_MC_BUY_DOLLAR_ITEM: a charge item of the shop bought with its pay
		/// type at the table's price (a magic-powder upgrade: 15 candy more for each one before), or a
		/// real-money item whose receipt was verified (it was given with the receipt). The answer names
		/// the item, what it gave and the totals.
		/// </summary>
		[Handles(eProtocol.CM_BUY_DOLLAR_ITEM)]
		void BuyDollarItem(Request _rq)
		{
			Account a = Me(_rq);
			int shopId = _rq.Int();
			string[] row = World.m_Tables.Row(ShopTable, shopId);
			int itemId = Tables.Col(row, 4);
			int payType = Tables.Col(row, 10);
			int result = 1, type = 0, value = 0;
			if (a == null)
				result = (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER;
			else if (row == null || Tables.Col(row, 5) != 1)
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (payType == 3)
			{
				Purchase p = a.m_Purchases.Find(x => x.m_ShopCode == shopId && x.m_OrderId != null && !x.m_Claimed && !x.m_IsGift);
				if (p == null)
					result = (int)PACKET.eAnsCode.eFAIL_INVALID_RECEIPT;
				else
				{
					p.m_Claimed = true;
					type = Tables.Col(World.m_Tables.Row("item_c_attribute", itemId), 1);
					value = Tables.Col(World.m_Tables.Row("item_c_attribute", itemId), 2);
				}
			}
			else
			{
				string[] item = World.m_Tables.Row("item_c_attribute", itemId);
				int price = SalePrice(Tables.Col(row, 1), payType, Tables.Col(item, 1) == 4 ? 15 * a.m_PowderUpgrades + 15 : Tables.Col(row, 11));
				result = item == null ? (int)PACKET.eAnsCode.INVALID_PACKET : ShopPay(a, ShopCurrency(payType, false), price);
				if (result == 1)
					type = GiveChargeItem(a, itemId, out value);
			}
			Answer an = new Answer((int)eProtocol.MC_BUY_DOLLAR_ITEM).Byte(result).Int(itemId).Byte(type).Int(value);
			if (a == null)
			{
				Send(an.Zeros(30));
				return;
			}
			an.Int(a.m_ManagerId).Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Powder).Int(a.m_MaxPowder).Byte(a.m_PowderUpgrades);
			Send(an.Int(0).Int(0).Int(a.m_NewMepa));
		}

		/// <summary>
		/// PK_CM_REQUEST_AUTHENTICODE → PK_MC_REQUEST_AUTHENTICODE: a code for one real-money purchase of
		/// a shop item paid in cash (PayType 3), which the store carries as the purchase's payload. Only
		/// charge items (item_c_attribute) are sold this way here: this server has nowhere to deliver a
		/// building bought with money, so it refuses before the store is asked.
		/// </summary>
		[Handles(eProtocol.CM_REQUEST_AUTHENTICODE)]
		void RequestAuthentiCode(Request _rq)
		{
			Account a = Me(_rq);
			byte isGift = _rq.Byte();
			int friendKey = _rq.Int();
			string message = _rq.Str(121);
			int shopCode = _rq.Int();
			string[] row = World.m_Tables.Row(ShopTable, shopCode);
			Answer an = new Answer((int)eProtocol.MC_REQUEST_AUTHENTICODE);
			if (a == null || row == null || Tables.Col(row, 10) != 3 || World.m_Tables.Row("item_c_attribute", Tables.Col(row, 4)) == null
				|| (isGift == 1 && World.Find(friendKey) == null))
			{
				Send(an.Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : (int)PACKET.eAnsCode.INVALID_PACKET).Str(string.Empty, 20).Int(shopCode));
				return;
			}
			Purchase p = new Purchase
			{
				m_AuthCode = "A" + a.m_UKey + "-" + (a.m_Purchases.Count + 1) + "-" + World.m_Random.Next(100000, 1000000),
				m_ShopCode = shopCode,
				m_IsGift = isGift == 1,
				m_FriendKey = friendKey,
				m_Message = message,
			};
			a.m_Purchases.Add(p);
			Send(an.Byte(1).Str(p.m_AuthCode, 20).Int(shopCode));
		}

		/// <summary>
		/// PK_CM_REQUEST_RECEIPT → PK_MC_REQUEST_RECEIPT: the store's receipt of a purchase is checked
		/// against the code this server issued for it (unused, same item) and the item's store product id;
		/// the store itself is not asked. A good receipt gives the item (charge items: see
		/// GiveChargeItem) and the candy total, or sends the gift bought for a friend; a bad one gives
		/// nothing.
		/// </summary>
		[Handles(eProtocol.CM_REQUEST_RECEIPT)]
		void RequestReceipt(Request _rq)
		{
			Account a = Me(_rq);
			_rq.Byte();		// payment type: 0 Google, 1 Apple, 2 SKT
			int shopCode = _rq.Int();
			byte[] receipt = new byte[ReceiptBytes];
			for (int i = 0; i < receipt.Length; i++) receipt[i] = _rq.Byte();
			string fields = Encoding.ASCII.GetString(receipt).TrimEnd('\0');
			string authCode = _rq.Str(20);
			string orderId = _rq.Str(40);
			string[] row = World.m_Tables.Row(ShopTable, shopCode);
			Purchase p = a == null ? null : a.m_Purchases.Find(x => x.m_AuthCode == authCode && x.m_ShopCode == shopCode && x.m_OrderId == null);
			bool good = p != null && row != null
				&& fields.Contains("\"product_id\":\"" + row[18].Trim() + "\"")
				&& !fields.Contains("\"purchase_token\":\"\"") && fields.Contains("\"purchase_token\":\"")
				&& orderId.Length > 0 && !a.m_Purchases.Exists(x => x.m_OrderId == orderId);
			Answer an = new Answer((int)eProtocol.MC_REQUEST_RECEIPT);
			if (!good)
			{
				Send(an.Byte((int)PACKET.eAnsCode.eFAIL_INVALID_RECEIPT).Int(shopCode).Int(a == null ? 0 : a.m_Candy).Int(0).Int(0));
				return;
			}
			p.m_OrderId = orderId;
			int value;
			if (!p.m_IsGift)
				GiveChargeItem(a, Tables.Col(row, 4), out value);
			Send(an.Byte(1).Int(shopCode).Int(a.m_Candy).Int(0).Int(0));
			if (p.m_IsGift)
				SendPaidGift(a, p.m_FriendKey, shopCode, p.m_Message);
		}

		/// <summary>PK_CM_LOG_PAYMENT → PK_MC_LOG_PAYMENT: the payment is written to the account's log.</summary>
		[Handles(eProtocol.CM_LOG_PAYMENT)]
		void LogPayment(Request _rq)
		{
			Account a = Me(_rq);
			// CLog_LspPayment: user key (i32), market (u8), currency number (i16), then the payment.
			_rq.Int();
			_rq.Byte();
			_rq.Byte();
			_rq.Byte();
			PaymentLog log = new PaymentLog { m_TransactionCode = _rq.Str(40), m_ShopCode = _rq.Int(), m_Count = _rq.Int() };
			log.m_Amount = BitConverter.Int32BitsToSingle(_rq.Int());
			if (a != null) a.m_Payments.Add(log);
			Send(new Answer((int)eProtocol.MC_LOG_PAYMENT).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1));
		}

		/// <summary>
		/// PK_CM_SEND_BUY_COOP → PK_MC_SEND_BUY_COOP: a coop-slot pack (item_ab_attribute: Buy_Type 1 coin,
		/// 2 candy, 4 hearts; Value more coop chances) at the table's price; the new chance count and the
		/// totals.
		/// </summary>
		[Handles(eProtocol.CM_SEND_BUY_COOP)]
		void SendBuyCoop(Request _rq)
		{
			Account a = Me(_rq);
			int itemId = _rq.Int();
			string[] row = World.m_Tables.Row("item_ab_attribute", itemId);
			int result = a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : row == null ? (int)PACKET.eAnsCode.INVALID_PACKET : 1;
			int chances = 0;
			if (result == 1)
			{
				chances = World.CoopChances(a, Now);
				result = ShopPay(a, ShopCurrency(Tables.Col(row, 1), false), Tables.Col(row, 2));
				if (result == 1)
					a.m_CoopChances = chances += Tables.Col(row, 3);
			}
			Answer an = new Answer((int)eProtocol.MC_SEND_BUY_COOP).Byte(result).Int(itemId).Short(chances);
			if (a == null)
				Send(an.Zeros(16));
			else
				Send(an.Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Heart).Int(a.m_Powder));
		}

		/// <summary>PK_CM_LOAD_FREE_GOTCHA → PK_MC_LOAD_FREE_GOTCHA: the free card draws used today (the
		/// game has one a day per retired chef).</summary>
		[Handles(eProtocol.CM_LOAD_FREE_GOTCHA)]
		void LoadFreeGotcha(Request _rq)
		{
			Account a = Me(_rq);
			if (a != null) a.FreeDrawsLeft(Now);
			Send(new Answer((int)eProtocol.MC_LOAD_FREE_GOTCHA).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Byte(a == null ? 0 : a.m_FreeDraws));
		}

		/// <summary>
		/// PK_CM_ACTION_GOTCHA → PK_MC_ACTION_GOTCHA: one card draw from a deck of item_roulette_attribute.
		/// A free deck uses a free draw while there is one, else candy; every draw in a row on the same
		/// deck costs Continue_Price less, never under Low_Price. The prize is drawn by the table's weights
		/// and given; every connected player hears of it (PK_MC_GOTCHA_ALARM).
		/// </summary>
		[Handles(eProtocol.CM_ACTION_GOTCHA)]
		void ActionGotcha(Request _rq)
		{
			Account a = Me(_rq);
			byte deck = _rq.Byte();
			byte inRow = _rq.Byte();
			string[] row = World.m_Tables.Row("item_roulette_attribute", deck);
			int result = a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : row == null ? (int)PACKET.eAnsCode.INVALID_PACKET : 1;
			// The game counts the draws in a row; it may start again (0), not count more than were made.
			if (result == 1 && inRow > 0 && (a.m_DrawDeck != deck || inRow > a.m_DrawsInRow))
				result = (int)PACKET.eAnsCode.INVALID_PACKET;
			int prizeType = 0, prizeValue = 0;
			if (result == 1)
			{
				int buyType = Tables.Col(row, 1);
				int price = Math.Max(Tables.Col(row, 2) - inRow * Tables.Col(row, 3), Tables.Col(row, 4));
				if (buyType == (int)D_item_roulette_attribute.eBuy_Type.Free && a.FreeDrawsLeft(Now) > 0)
					a.m_FreeDraws++;
				else
					result = ShopPay(a, ShopCurrency(buyType == (int)D_item_roulette_attribute.eBuy_Type.Free ? 2 : buyType, true), price);
			}
			if (result == 1)
			{
				a.m_DrawDeck = deck;
				a.m_DrawsInRow = inRow + 1;
				int roll = World.m_Random.Next(10000);
				for (int i = 0; i < D_item_roulette_attribute.Count_Of_Pair; i++)
				{
					prizeType = Tables.Col(row, 5 + i * 3);
					prizeValue = Tables.Col(row, 6 + i * 3);
					roll -= Tables.Col(row, 7 + i * 3);
					if (roll < 0) break;
				}
				GiveDrawPrize(a, prizeType, prizeValue);
			}
			Answer an = new Answer((int)eProtocol.MC_ACTION_GOTCHA).Byte(result).Byte(deck).Byte(a == null ? 0 : a.m_FreeDraws).Byte(result == 1 ? a.m_DrawsInRow : inRow).Byte(prizeType).Int(prizeValue);
			if (a == null)
			{
				Send(an.Zeros(20));
				return;
			}
			Send(an.Int(a.m_Coin).Int(a.m_Candy).Int(a.m_Heart).Int(a.m_Powder).Int(a.m_NewMepa));
			if (result == 1)
				m_Server.Broadcast(new Answer((int)eProtocol.MC_GOTCHA_ALARM).Int(a.m_UKey).Str(a.m_Nick, 13).Byte(prizeType).Int(prizeValue));
		}

		/// <summary>A card-draw prize (D_item_roulette_attribute.eItem_Type): 1 coins, 2 candy, 4 hearts,
		/// 6 magic powder, 5 a building into the warehouse (cooking tables and coop objects on its tab 0, the
		/// rest on tab 1, as the game stores them).</summary>
		void GiveDrawPrize(Account _a, int _Type, int _Value)
		{
			switch ((D_item_roulette_attribute.eItem_Type)_Type)
			{
				case D_item_roulette_attribute.eItem_Type.Coin: _a.m_Coin += _Value; break;
				case D_item_roulette_attribute.eItem_Type.Candy: _a.m_Candy += _Value; break;
				case D_item_roulette_attribute.eItem_Type.HeartPoint: _a.m_Heart += _Value; break;
				case D_item_roulette_attribute.eItem_Type.Powder: _a.m_Powder += _Value; break;
				case D_item_roulette_attribute.eItem_Type.Item:
					int kind = World.m_Tables.DbType(_Value);
					_a.m_Inven.Add(new InvenItem
					{
						m_Key = _a.m_NextInvenKey++,
						m_Type = (byte)(kind == (int)eDbType.Coop || kind == (int)eDbType.Mepa ? eInvenType.Building : eInvenType.NONE),
						m_ItemId = _Value,
						m_InputTime = Now,
						m_Scale = 3,
					});
					break;
			}
		}
	}
}
