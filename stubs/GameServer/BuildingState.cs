// Stand-in for the game server's shop prices and warehouse (game server): the table columns the
// building answers read, and what an account holds in its warehouse.
using System.Collections.Generic;

namespace GameServer
{
	public partial class Tables
	{
		/// <summary>A shop_new_attribute row: what it sells and for what.</summary>
		public class ShopItem
		{
			public int m_Id;
			public int m_Type1;
			public int m_Type2;
			public int m_ItemId;
			public int m_PayType;		// 0 free, 1 coin, 2 candy, 3 real money, 4 heart, 6 new magic powder
			public int m_Price;
		}

		/// <summary>The item_i_attribute columns of a building the building answers use.</summary>
		public class BuildingItem
		{
			public int m_DbType;
			public int m_BuildingTime;
			public int m_BuildingExp;
			public int m_SaleCoin;
			public int m_DecoPoint;		// Need_Candy, which the shop shows as the item's deco points
			public int m_PowderPoint;
		}

		Dictionary<int, ShopItem> m_Shop;
		Dictionary<int, BuildingItem> m_Buildings;
		Dictionary<int, int[]> m_ScalePrice;
		Dictionary<int, int[]> m_Globe;

		/// <summary>The shop row of a product code (null: none).</summary>
		public ShopItem Shop(int _Id)
		{
			if (m_Shop == null)
			{
				m_Shop = new Dictionary<int, ShopItem>();
				foreach (string[] c in Rows(m_Folder, "shop_new_attribute_en"))
				{
					// A nonzero DiscountRate is the price itself (C_ui_edit.Check_Price).
					int discount = Int(c[14]);
					m_Shop[Int(c[0])] = new ShopItem
					{
						m_Id = Int(c[0]), m_Type1 = Int(c[1]), m_Type2 = Int(c[2]), m_ItemId = Int(c[4]),
						m_PayType = Int(c[10]), m_Price = discount != 0 ? discount : (int)float.Parse(c[11], System.Globalization.CultureInfo.InvariantCulture),
					};
				}
			}
			ShopItem s;
			return m_Shop.TryGetValue(_Id, out s) ? s : null;
		}

		/// <summary>The building columns of an item (null: not a building).</summary>
		public BuildingItem Building(int _ItemId)
		{
			if (m_Buildings == null)
			{
				m_Buildings = new Dictionary<int, BuildingItem>();
				foreach (string[] c in Rows(m_Folder, "item_i_attribute"))
					m_Buildings[Int(c[0])] = new BuildingItem
					{
						m_DbType = Int(c[2]), m_BuildingTime = Int(c[4]), m_BuildingExp = Int(c[5]), m_SaleCoin = Int(c[6]),
						m_DecoPoint = Int(c[61]), m_PowderPoint = Int(c[63]),
					};
			}
			BuildingItem b;
			return m_Buildings.TryGetValue(_ItemId, out b) ? b : null;
		}

		/// <summary>scale_price_attribute: the pay type and price of growing or shrinking into a scale step.</summary>
		public int[] ScalePrice(int _Step)
		{
			if (m_ScalePrice == null)
			{
				m_ScalePrice = new Dictionary<int, int[]>();
				foreach (string[] c in Rows(m_Folder, "scale_price_attribute"))
					m_ScalePrice[Int(c[0])] = new[] { Int(c[1]), Int(c[2]) };
			}
			int[] p;
			return m_ScalePrice.TryGetValue(_Step, out p) ? p : null;
		}

		/// <summary>item_sg_attribute: Type (0 globe size, 1 globe, 2 background, 3 music) and Sale of an item (null: none).</summary>
		public int[] Globe(int _ItemId)
		{
			if (m_Globe == null)
			{
				m_Globe = new Dictionary<int, int[]>();
				foreach (string[] c in Rows(m_Folder, "item_sg_attribute"))
					m_Globe[Int(c[0])] = new[] { Int(c[1]), Int(c[2]) };
			}
			int[] g;
			return m_Globe.TryGetValue(_ItemId, out g) ? g : null;
		}
	}

	/// <summary>An item in the warehouse: a building taken in (types 0 and 1), or a globe (2), music (3)
	/// or background (4) bought.</summary>
	public class InvenItem
	{
		public int m_Key;
		public byte m_Type;			// eInvenType
		public int m_ItemId;
		public long m_InputTime;
		public byte m_Equip;
		public byte m_New = 1;
		public byte m_Scale;
	}

	public partial class Account
	{
		/// <summary>Warehouse slots open at first, per type; each size-up opens one more, up to InventoryMgr.MAX_SLOT.</summary>
		public const int InvenOpenFirst = 10;

		public readonly List<InvenItem> m_Inven = new List<InvenItem>();
		public int m_NextInvenKey = 1;
		public readonly byte[] m_InvenOpen = { InvenOpenFirst, InvenOpenFirst, InvenOpenFirst, InvenOpenFirst, InvenOpenFirst };

		/// <summary>The warehouse items of a type, oldest first; the globe, music and background in use are
		/// held there too.</summary>
		public List<InvenItem> InvenOf(byte _Type, long _Now)
		{
			int equipped = _Type == (byte)eInvenType.Globe ? m_Globe : _Type == (byte)eInvenType.BGM ? m_BgMusic : _Type == (byte)eInvenType.BGI ? m_BgImage : 0;
			if (equipped != 0 && !m_Inven.Exists(i => i.m_Type == _Type && i.m_ItemId == equipped))
				m_Inven.Add(new InvenItem { m_Key = m_NextInvenKey++, m_Type = _Type, m_ItemId = equipped, m_InputTime = _Now, m_Equip = 1, m_New = 0 });
			return m_Inven.FindAll(i => i.m_Type == _Type);
		}
	}
}
