// Stand-in for the game server's building answers (game server): buying from the shop, moving,
// rotating and rescaling, selling, the warehouse, finishing a construction with candy, and the
// globe, background and music items.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>Candy a warehouse size-up costs for one more slot (no table gives it).</summary>
		const int InvenSizeUpCandy = 5;
		/// <summary>Seconds of construction one candy finishes (BuildingType.Get_Fast_Building_Cost).</summary>
		const int FastBuildingSec = 1200;

		/// <summary>The Type1 a two-digit buff event 10..15 puts on sale (ShopItemUiData.CoinProcess).</summary>
		static readonly int[] SaleType1 = { 0, 1, 2, 3, 5, 4 };

		/// <summary>A shop price while a buff sale runs, as the shop shows it (ShopItemUiData.CoinProcess): event
		/// 16 takes the rate off every item, 10..15 off one Type1 (10→0, 11→1, 12→2, 13→3, 14→5, 15→4), a
		/// four-digit event off two (1015: 0 and 4); real money (PayType 3) never.</summary>
		int SalePrice(int _Type1, int _PayType, int _Price)
		{
			int buff = World.BuffType(Now);
			Func<int, int> type1 = _Code => _Code < 10 || _Code > 15 ? -1 : SaleType1[_Code - 10];
			bool sale = buff == 16 || type1(buff) == _Type1 || (buff > 1000 && (type1(buff / 100) == _Type1 || type1(buff % 100) == _Type1));
			return sale && _PayType != 3 ? (int)(_Price - _Price * (World.m_BuffRate / 100f)) : _Price;
		}

		/// <summary>Takes the price in the pay type's currency; the result code the client handles when
		/// it is short (nothing is taken then).</summary>
		static int PayFor(Account _a, int _PayType, int _Price)
		{
			switch (_PayType)
			{
				case 1:
					if (_a.m_Coin < _Price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_COIN;
					_a.m_Coin -= _Price;
					break;
				case 2:
					if (_a.m_Candy < _Price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_CANDY;
					_a.m_Candy -= _Price;
					break;
				case 4:
					if (_a.m_Heart < _Price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_HEART;
					_a.m_Heart -= _Price;
					break;
				case 6:
					if (_a.m_NewMepa < _Price) return (int)PACKET.eAnsCode.eFAIL_NOT_ENOUGH_NEWMEPA;
					_a.m_NewMepa -= _Price;
					break;
				case 0:
					break;
				default:
					// Real-money items are bought through the store, not here.
					return (int)PACKET.eAnsCode.INVALID_PACKET;
			}
			return 1;
		}

		/// <summary>
		/// A purchase from the shop: the product must be a building of the kind the request names (a chef
		/// store's chef hired); its price is taken, and the building stands at the requested tile under a
		/// new key (coop objects, cooking tables and chef stores under construction for their Building_Time).
		/// </summary>
		int BuyBuilding(Request _rq, eDbType _Kind, out Account _a, out Building _b)
		{
			_a = Me(_rq);
			BaseTileInfo tile = _rq.Tile();
			int product = _rq.Int();
			_b = null;
			Tables.ShopItem shop = World.m_Tables.Shop(product);
			Tables.BuildingItem item = shop == null ? null : World.m_Tables.Building(shop.m_ItemId);
			if (_a == null) return (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER;
			if (item == null || shop.m_ItemId != tile.m_Item_ID || item.m_DbType != (int)_Kind) return (int)PACKET.eAnsCode.INVALID_PACKET;
			// A chef's store only once the chef is hired (the shop marks it "Hire the chef first").
			if (_Kind == eDbType.CfStore && _a.m_ChefState[shop.m_ItemId - (shop.m_ItemId >= CDefine.Recipe_CashBuilding_ID ? CDefine.Recipe_CashBuilding_ID : CDefine.Recipe_Building_ID)] == 0)
				return (int)PACKET.eAnsCode.e_Fail_NotUsingChef;
			int result = PayFor(_a, shop.m_PayType, SalePrice(shop.m_Type1, shop.m_PayType, shop.m_Price));
			if (result != 1) return result;
			_b = World.Place(_a, shop.m_ItemId, tile.m_sPosX, tile.m_sPosY, tile.m_byDir);
			if (item.m_BuildingTime > 0 && (_Kind == eDbType.Coop || _Kind == eDbType.Mepa || _Kind == eDbType.CfStore))
			{
				_b.m_BuildState = (byte)eBS_ByServer._1_Building;
				_b.m_HarvestTime = Now + item.m_BuildingTime;
			}
			_a.m_Exp += item.m_BuildingExp;
			_a.m_Deco += item.m_DecoPoint;
			_a.m_MaxPowder += item.m_PowderPoint;
			return 1;
		}

		/// <summary>The answer head of a purchase: result, key, tile (the built one, or the requested one on a refusal).</summary>
		static Answer BuyAnswer(eProtocol _ptcl, int _Result, Building _b)
		{
			return new Answer((int)_ptcl).Byte(_Result).Int(_b == null ? 0 : _b.m_UKey).Tile(_b == null ? new BaseTileInfo() : _b.Tile());
		}

		static long BuildEnd(Building _b, long _Now)
		{
			return _b == null ? 0 : _b.m_BuildState == (byte)eBS_ByServer._1_Building ? _b.m_HarvestTime : _Now;
		}

		/// <summary>PK_CM_BUY_STORE_FLOOR → PK_MC_BUY_STORE_FLOOR.</summary>
		[Handles(eProtocol.CM_BUY_STORE_FLOOR_TILE)]
		void BuyStoreFloor(Request _rq)
		{
			Account a;
			Building b;
			int result = BuyBuilding(_rq, eDbType.Floor, out a, out b);
			Answer an = BuyAnswer(eProtocol.MC_BUY_STORE_FLOOR_TILE, result, b);
			Send(CoinCandyHeart(an, a).Int(a == null ? 0 : a.m_Exp).Int(a == null ? 0 : a.m_Deco).Long(BuildEnd(b, Now)).Int(a == null ? 0 : a.m_MaxPowder).Int(a == null ? 0 : a.m_NewMepa));
		}

		/// <summary>Coin, candy, hearts.</summary>
		static Answer CoinCandyHeart(Answer _an, Account _a)
		{
			return _an.Int(_a == null ? 0 : _a.m_Coin).Int(_a == null ? 0 : _a.m_Candy).Int(_a == null ? 0 : _a.m_Heart);
		}

		/// <summary>Walls and normal objects: PK_MC_BUY_STORE (with the scale and the powder cap).</summary>
		void BuyStoreObject(Request _rq, eDbType _Kind, eProtocol _Answer)
		{
			Account a;
			Building b;
			int result = BuyBuilding(_rq, _Kind, out a, out b);
			Answer an = BuyAnswer(_Answer, result, b).Byte(b == null ? 0 : b.m_Scale);
			Send(CoinCandyHeart(an, a).Int(a == null ? 0 : a.m_Exp).Int(a == null ? 0 : a.m_Deco).Long(BuildEnd(b, Now)).Int(a == null ? 0 : a.m_MaxPowder).Int(a == null ? 0 : a.m_NewMepa));
		}

		[Handles(eProtocol.CM_BUY_STORE_WALL_OBJECT)]
		void BuyStoreWall(Request _rq)
		{
			BuyStoreObject(_rq, eDbType.Wall, eProtocol.MC_BUY_STORE_WALL_OBJECT);
		}

		[Handles(eProtocol.CM_BUY_STORE_NORMAL_OBJECT)]
		void BuyStoreNormal(Request _rq)
		{
			BuyStoreObject(_rq, eDbType.Normal, eProtocol.MC_BUY_STORE_NORMAL_OBJECT);
		}

		/// <summary>PK_CM_BUY_STORE_COOP → PK_MC_BUY_STORE_COOP: with the build state.</summary>
		[Handles(eProtocol.CM_BUY_STORE_COOP_OBJECT)]
		void BuyStoreCoop(Request _rq)
		{
			Account a;
			Building b;
			int result = BuyBuilding(_rq, eDbType.Coop, out a, out b);
			Answer an = BuyAnswer(eProtocol.MC_BUY_STORE_COOP_OBJECT, result, b).Byte(b == null ? 0 : b.m_BuildState).Byte(b == null ? 0 : b.m_Scale);
			Send(CoinCandyHeart(an, a).Int(a == null ? 0 : a.m_Exp).Int(a == null ? 0 : a.m_Deco).Long(BuildEnd(b, Now)).Int(a == null ? 0 : a.m_NewMepa));
		}

		/// <summary>PK_CM_BUY_STORE_MEPA → PK_MC_BUY_STORE_MEPA (a cooking table).</summary>
		[Handles(eProtocol.CM_BUY_STORE_MEPA_OBJECT)]
		void BuyStoreMepa(Request _rq)
		{
			Account a;
			Building b;
			int result = BuyBuilding(_rq, eDbType.Mepa, out a, out b);
			Answer an = BuyAnswer(eProtocol.MC_BUY_STORE_MEPA_OBJECT, result, b).Byte(b == null ? 0 : b.m_Scale);
			Send(CoinCandyHeart(an, a).Int(a == null ? 0 : a.m_Exp).Int(a == null ? 0 : a.m_Deco).Long(BuildEnd(b, Now)).Int(a == null ? 0 : a.m_NewMepa));
		}

		/// <summary>PK_CM_BUY_CHEF_STORE → PK_MC_BUY_CHEF_STORE.</summary>
		[Handles(eProtocol.CM_BUY_CHEF_STORE)]
		void BuyChefStore(Request _rq)
		{
			Account a;
			Building b;
			int result = BuyBuilding(_rq, eDbType.CfStore, out a, out b);
			Answer an = BuyAnswer(eProtocol.MC_BUY_CHEF_STORE, result, b).Byte(b == null ? 0 : b.m_Scale);
			Send(CoinCandyHeart(an, a).Int(a == null ? 0 : a.m_Exp).Int(a == null ? 0 : a.m_Deco).Long(BuildEnd(b, Now)));
		}

		/// <summary>
		/// A move: the building of the key takes the new tile and direction; with the scale flag it takes
		/// the new scale step too, paid per scale_price_attribute (the row of the new step).
		/// </summary>
		void MoveBuilding(Request _rq, eDbType _Kind, eProtocol _Answer, bool _Scale)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			BaseTileInfo tile = _rq.Tile();
			byte scaleFlag = _Scale ? _rq.Byte() : (byte)0;
			byte scaleValue = _Scale ? _rq.Byte() : (byte)0;
			Building b = a == null ? null : a.FindBuilding(key, _Kind);
			int[] price = scaleFlag == 1 ? World.m_Tables.ScalePrice(scaleValue) : null;
			int result = 1;
			if (b == null || b.m_ItemId != tile.m_Item_ID || (scaleFlag == 1 && price == null)) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (scaleFlag == 1) result = PayFor(a, price[0], price[1]);
			if (result == 1)
			{
				b.m_X = tile.m_sPosX;
				b.m_Y = tile.m_sPosY;
				b.m_Dir = tile.m_byDir;
				if (scaleFlag == 1) b.m_Scale = scaleValue;
			}
			Answer an = new Answer((int)_Answer).Byte(result).Int(key).Tile(b == null ? tile : b.Tile());
			if (_Scale)
				an.Byte(scaleFlag).Byte(b == null ? 0 : b.m_Scale).Byte(price == null ? 0 : price[0]).Short(price == null ? 0 : price[1]).Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy);
			Send(an);
		}

		[Handles(eProtocol.CM_MOVE_STORE_FLOOR_TILE)]
		void MoveStoreFloor(Request _rq)
		{
			MoveBuilding(_rq, eDbType.Floor, eProtocol.MC_MOVE_STORE_FLOOR_TILE, false);
		}

		[Handles(eProtocol.CM_MOVE_STORE_WALL_OBJECT)]
		void MoveStoreWall(Request _rq)
		{
			MoveBuilding(_rq, eDbType.Wall, eProtocol.MC_MOVE_STORE_WALL_OBJECT, true);
		}

		[Handles(eProtocol.CM_MOVE_STORE_NORMAL_OBJECT)]
		void MoveStoreNormal(Request _rq)
		{
			MoveBuilding(_rq, eDbType.Normal, eProtocol.MC_MOVE_STORE_NORMAL_OBJECT, true);
		}

		[Handles(eProtocol.CM_MOVE_STORE_COOP_OBJECT)]
		void MoveStoreCoop(Request _rq)
		{
			MoveBuilding(_rq, eDbType.Coop, eProtocol.MC_MOVE_STORE_COOP_OBJECT, true);
		}

		[Handles(eProtocol.CM_MOVE_STORE_MEPA_OBJECT)]
		void MoveStoreMepa(Request _rq)
		{
			MoveBuilding(_rq, eDbType.Mepa, eProtocol.MC_MOVE_STORE_MEPA_OBJECT, true);
		}

		[Handles(eProtocol.CM_MOVE_CHEF_STORE)]
		void MoveChefStore(Request _rq)
		{
			MoveBuilding(_rq, eDbType.CfStore, eProtocol.MC_MOVE_CHEF_STORE, true);
		}

		/// <summary>
		/// A sale: the building of the key goes, its Sale_Coin_Value is paid and its deco points and
		/// powder cap go with it. The answer: result, key, tile, coin, candy, deco (and the powder cap
		/// for floors, walls and normal objects).
		/// </summary>
		void SellBuilding(Request _rq, eDbType _Kind, eProtocol _Answer, bool _WithPowder)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			BaseTileInfo tile = _rq.Tile();
			Building b = a == null ? null : a.FindBuilding(key, _Kind);
			int result = b == null ? (int)PACKET.eAnsCode.INVALID_PACKET : 1;
			if (result == 1)
			{
				Tables.BuildingItem item = World.m_Tables.Building(b.m_ItemId);
				a.m_Buildings.Remove(b);
				a.m_Coin += item.m_SaleCoin;
				a.m_Deco = Math.Max(0, a.m_Deco - item.m_DecoPoint);
				a.m_MaxPowder -= item.m_PowderPoint;
			}
			Answer an = new Answer((int)_Answer).Byte(result).Int(key).Tile(b == null ? tile : b.Tile());
			an.Int(a == null ? 0 : a.m_Coin).Int(a == null ? 0 : a.m_Candy).Int(a == null ? 0 : a.m_Deco);
			if (_WithPowder) an.Int(a == null ? 0 : a.m_MaxPowder);
			Send(an);
		}

		[Handles(eProtocol.CM_SELL_STORE_FLOOR_TILE)]
		void SellStoreFloor(Request _rq)
		{
			SellBuilding(_rq, eDbType.Floor, eProtocol.MC_SELL_STORE_FLOOR_TILE, true);
		}

		[Handles(eProtocol.CM_SELL_STORE_WALL_OBJECT)]
		void SellStoreWall(Request _rq)
		{
			SellBuilding(_rq, eDbType.Wall, eProtocol.MC_SELL_STORE_WALL_OBJECT, true);
		}

		[Handles(eProtocol.CM_SELL_STORE_NORMAL_OBJECT)]
		void SellStoreNormal(Request _rq)
		{
			SellBuilding(_rq, eDbType.Normal, eProtocol.MC_SELL_STORE_NORMAL_OBJECT, true);
		}

		[Handles(eProtocol.CM_SELL_STORE_COOP_OBJECT)]
		void SellStoreCoop(Request _rq)
		{
			SellBuilding(_rq, eDbType.Coop, eProtocol.MC_SELL_STORE_COOP_OBJECT, false);
		}

		[Handles(eProtocol.CM_SELL_STORE_MEPA_OBJECT)]
		void SellStoreMepa(Request _rq)
		{
			SellBuilding(_rq, eDbType.Mepa, eProtocol.MC_SELL_STORE_MEPA_OBJECT, false);
		}

		[Handles(eProtocol.CM_SELL_CHEF_STORE)]
		void SellChefStore(Request _rq)
		{
			SellBuilding(_rq, eDbType.CfStore, eProtocol.MC_SELL_CHEF_STORE, false);
		}

		/// <summary>PK_CM_INTERIOR_FAST_BUILDING → PK_MC_INTERIOR_FAST_BUILDING: a coop object under
		/// construction is finished at once for one candy per started 1200 seconds left.</summary>
		[Handles(eProtocol.CM_INTERIOR_FAST_BUILDING)]
		void InteriorFastBuilding(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			BaseTileInfo tile = _rq.Tile();
			long harvestTime = _rq.Long();
			Building b = a == null ? null : a.FindBuilding(key, eDbType.Coop);
			int result = 1;
			if (b == null || b.m_BuildState != (byte)eBS_ByServer._1_Building || b.m_HarvestTime <= Now) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else
			{
				int candy = (int)((b.m_HarvestTime - Now) / FastBuildingSec) + 1;
				if (a.m_Candy < candy) result = (int)PACKET.eAnsCode.eNOT_EXIST_YOUR_CANDY;
				else
				{
					a.m_Candy -= candy;
					b.m_BuildState = (byte)eBS_ByServer._0_Normal;
					b.m_HarvestTime = 0;
				}
			}
			Send(new Answer((int)eProtocol.MC_INTERIOR_FAST_BUILDING).Byte(result).Int(key).Tile(b == null ? tile : b.Tile())
				.Long(b == null ? 0 : b.m_HarvestTime).Int(a == null ? 0 : a.m_Candy));
		}

		/// <summary>
		/// PK_CM_BUY_ETC_ITEM → PK_MC_BUY_ETC_ITEM: a globe size (more floors), a globe, a background or
		/// music (item_sg_attribute Type 0..3). A globe size replaces the account's; the others are put
		/// in use and kept in the warehouse.
		/// </summary>
		[Handles(eProtocol.CM_BUY_ETC_ITEM)]
		void BuyEtcItem(Request _rq)
		{
			Account a = Me(_rq);
			int product = _rq.Int();
			Tables.ShopItem shop = World.m_Tables.Shop(product);
			int[] globe = shop == null ? null : World.m_Tables.Globe(shop.m_ItemId);
			int result = a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : globe == null ? (int)PACKET.eAnsCode.INVALID_PACKET : PayFor(a, shop.m_PayType, SalePrice(shop.m_Type1, shop.m_PayType, shop.m_Price));
			if (result == 1)
			{
				if (globe[0] == 0) a.m_GlobeScale = shop.m_ItemId;
				else EquipEtcItem(a, (byte)(globe[0] == 1 ? eInvenType.Globe : globe[0] == 2 ? eInvenType.BGI : eInvenType.BGM), shop.m_ItemId);
			}
			Answer an = new Answer((int)eProtocol.MC_BUY_ETC_ITEM).Byte(result).Int(shop == null ? 0 : shop.m_ItemId).Byte(globe == null ? 0 : globe[0]);
			Send(CoinCandyHeart(an, a).Int(a == null ? 0 : a.m_NewMepa));
		}

		/// <summary>The globe, music or background item goes in use (and into the warehouse if new).</summary>
		void EquipEtcItem(Account _a, byte _Type, int _ItemId)
		{
			List<InvenItem> l = _a.InvenOf(_Type, Now);
			InvenItem it = l.Find(i => i.m_ItemId == _ItemId);
			if (it == null)
			{
				it = new InvenItem { m_Key = _a.m_NextInvenKey++, m_Type = _Type, m_ItemId = _ItemId, m_InputTime = Now };
				_a.m_Inven.Add(it);
				l.Add(it);
			}
			foreach (InvenItem i in l) i.m_Equip = (byte)(i == it ? 1 : 0);
			if (_Type == (byte)eInvenType.Globe) _a.m_Globe = _ItemId;
			else if (_Type == (byte)eInvenType.BGM) _a.m_BgMusic = _ItemId;
			else _a.m_BgImage = _ItemId;
		}

		/// <summary>PK_CM_INVEN_LOAD → PK_MC_INVEN_LOAD: one page of ten of a warehouse type, as parallel
		/// blocks of keys, items, times, in-use flags, new flags and scales.</summary>
		[Handles(eProtocol.CM_INVEN_LOAD)]
		void InvenLoad(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			byte page = _rq.Byte();
			bool ok = a != null && type < a.m_InvenOpen.Length;
			List<InvenItem> l = ok ? Page(a.InvenOf(type, Now), page, 10) : new List<InvenItem>();
			Answer an = new Answer((int)eProtocol.MC_INVEN_LOAD).Byte(ok ? 1 : (int)PACKET.eAnsCode.INVALID_PACKET).Byte(type).Byte(page)
				.Byte(ok ? a.m_InvenOpen[type] : 0).Byte(l.Count);
			for (int i = 0; i < 10; i++) an.Int(i < l.Count ? l[i].m_Key : 0);
			for (int i = 0; i < 10; i++) an.Int(i < l.Count ? l[i].m_ItemId : 0);
			for (int i = 0; i < 10; i++) an.Long(i < l.Count ? l[i].m_InputTime : 0);
			for (int i = 0; i < 10; i++) an.Byte(i < l.Count ? l[i].m_Equip : 0);
			for (int i = 0; i < 10; i++) an.Byte(i < l.Count ? l[i].m_New : 0);
			for (int i = 0; i < 10; i++) an.Byte(i < l.Count ? l[i].m_Scale : 0);
			Send(an);
		}

		/// <summary>PK_CM_RESETNEW_INVEN → PK_MC_RESETNEW_INVEN: every item of the type is seen.</summary>
		[Handles(eProtocol.CM_RESETNEW_INVEN)]
		void ResetNewInven(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			if (a != null)
				foreach (InvenItem i in a.m_Inven)
					if (i.m_Type == type) i.m_New = 0;
			Send(new Answer((int)eProtocol.MC_RESETNEW_INVEN).Byte(a == null ? (int)PACKET.eAnsCode.eFAIL_NOT_EXIST_USER : 1).Byte(type));
		}

		/// <summary>PK_CM_EQUIP_INVENITEM → PK_MC_EQUIP_INVENITEM: a globe, music or background of the
		/// warehouse goes in use.</summary>
		[Handles(eProtocol.CM_EQUIP_INVENITEM)]
		void EquipInvenItem(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			int key = _rq.Int();
			int itemId = _rq.Int();
			bool ok = a != null && (type == (byte)eInvenType.Globe || type == (byte)eInvenType.BGM || type == (byte)eInvenType.BGI)
				&& a.InvenOf(type, Now).Exists(i => i.m_Key == key && i.m_ItemId == itemId);
			if (ok) EquipEtcItem(a, type, itemId);
			Send(new Answer((int)eProtocol.MC_EQUIP_INVENITEM).Byte(ok ? 1 : (int)PACKET.eAnsCode.eIsNotInven).Byte(type).Int(key).Int(itemId));
		}

		/// <summary>PK_CM_DELETE_INVENITEM → PK_MC_DELETE_INVENITEM: an item not in use is sold from the
		/// warehouse for its sale price (item_i Sale_Coin_Value, item_sg Sale).</summary>
		[Handles(eProtocol.CM_DELETE_INVENITEM)]
		void DeleteInvenItem(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			int key = _rq.Int();
			int itemId = _rq.Int();
			InvenItem it = a == null ? null : a.InvenOf(type, Now).Find(i => i.m_Key == key && i.m_ItemId == itemId && i.m_Equip == 0);
			if (it != null)
			{
				Tables.BuildingItem building = World.m_Tables.Building(itemId);
				int[] globe = World.m_Tables.Globe(itemId);
				a.m_Inven.Remove(it);
				a.m_Coin += building != null ? building.m_SaleCoin : globe != null ? globe[1] : 0;
			}
			Send(new Answer((int)eProtocol.MC_DELETE_INVENITEM).Byte(it == null ? (int)PACKET.eAnsCode.eIsNotInven : 1).Byte(type).Int(key).Int(itemId).Int(a == null ? 0 : a.m_Coin));
		}

		/// <summary>PK_CM_INVEN_SIZEUP → PK_MC_INVEN_SIZEUP: one more slot of the type for candy (Lack_Candy
		/// when short).</summary>
		[Handles(eProtocol.CM_INVEN_SIZEUP)]
		void InvenSizeUp(Request _rq)
		{
			Account a = Me(_rq);
			byte type = _rq.Byte();
			int result = 1;
			if (a == null || type >= a.m_InvenOpen.Length || a.m_InvenOpen[type] >= InventoryMgr.MAX_SLOT) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.m_Candy < InvenSizeUpCandy) result = (int)PACKET.eAnsCode.Lack_Candy;
			else
			{
				a.m_Candy -= InvenSizeUpCandy;
				a.m_InvenOpen[type]++;
			}
			Send(new Answer((int)eProtocol.MC_INVEN_SIZEUP).Byte(result).Byte(type).Byte(result == 1 ? a.m_InvenOpen[type] : 0).Int(a == null ? 0 : a.m_Candy));
		}

		/// <summary>PK_CM_INVEN_INTERIOR_INPUT → PK_MC_INVEN_INTERIOR_INPUT: a placed building goes into the
		/// warehouse (eIsNotInven when its slots are full).</summary>
		[Handles(eProtocol.CM_INVEN_INTERIOR_INPUT)]
		void InvenInteriorInput(Request _rq)
		{
			Account a = Me(_rq);
			int key = _rq.Int();
			byte objectType = _rq.Byte();
			byte invenType = _rq.Byte();
			int itemId = _rq.Int();
			byte scale = _rq.Byte();
			Building b = a == null ? null : a.FindBuilding(key, (eDbType)objectType);
			InvenItem it = null;
			int result = 1;
			if (b == null || b.m_ItemId != itemId || invenType >= a.m_InvenOpen.Length) result = (int)PACKET.eAnsCode.INVALID_PACKET;
			else if (a.InvenOf(invenType, Now).Count >= a.m_InvenOpen[invenType]) result = (int)PACKET.eAnsCode.eIsNotInven;
			else
			{
				a.m_Buildings.Remove(b);
				a.m_MaxPowder -= World.m_Tables.Building(itemId).m_PowderPoint;
				it = new InvenItem { m_Key = a.m_NextInvenKey++, m_Type = invenType, m_ItemId = itemId, m_InputTime = Now, m_Scale = b.m_Scale };
				a.m_Inven.Add(it);
			}
			Send(new Answer((int)eProtocol.MC_INVEN_INTERIOR_INPUT).Byte(result).Int(key).Byte(objectType).Byte(invenType)
				.Int(it == null ? 0 : it.m_Key).Int(itemId).Byte(it == null ? scale : it.m_Scale).Int(a == null ? 0 : a.m_MaxPowder));
		}

		/// <summary>PK_CM_INVEN_INTERIOR_OUTPUT → PK_MC_INVEN_INTERIOR_OUTPUT: a building of the warehouse is
		/// placed at the requested tile under a new key, ready to use.</summary>
		[Handles(eProtocol.CM_INVEN_INTERIOR_OUTPUT)]
		void InvenInteriorOutput(Request _rq)
		{
			Account a = Me(_rq);
			int invenKey = _rq.Int();
			byte objectType = _rq.Byte();
			byte invenType = _rq.Byte();
			byte scale = _rq.Byte();
			BaseTileInfo tile = _rq.Tile();
			InvenItem it = a == null ? null : a.m_Inven.Find(i => i.m_Key == invenKey && i.m_Type == invenType && i.m_ItemId == tile.m_Item_ID);
			Building b = null;
			if (it != null)
			{
				a.m_Inven.Remove(it);
				b = World.Place(a, it.m_ItemId, tile.m_sPosX, tile.m_sPosY, tile.m_byDir);
				b.m_Scale = it.m_Scale;
				a.m_MaxPowder += World.m_Tables.Building(it.m_ItemId).m_PowderPoint;
			}
			Send(new Answer((int)eProtocol.MC_INVEN_INTERIOR_OUTPUT).Byte(it == null ? (int)PACKET.eAnsCode.eIsNotInven : 1).Int(invenKey).Byte(invenType)
				.Int(b == null ? 0 : b.m_UKey).Byte(b == null ? 0 : b.m_DbType).Byte(b == null ? scale : b.m_Scale).Tile(b == null ? tile : b.Tile())
				.Int(a == null ? 0 : a.m_MaxPowder));
		}
	}
}
