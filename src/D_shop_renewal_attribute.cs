/*
 * Builds an in-memory shop catalogue from a CSV table, one row for each call to SetData. Each row
 * is parsed by column position and completed from item and string tables reached through
 * csvLoader. The finished row is then keyed by ID in m_mapStr. Rows marked for sale also get a
 * field-by-field copy, filed into one of six category list arrays chosen by Type1 and by Type2 or
 * m_EventType; cash items are also filtered by runtime platform and market type. Init must run
 * before anything touches the lists, and SetData calls it lazily. BasicSort and LevelUpSort later
 * renumber Display_Level_No and TempNewFlag on the list copies only, so the objects returned by
 * the lookup methods keep their load-time values.
 */
using System;
using System.Collections;
using System.Collections.Generic;    //Dictionary를 사용하기 위해 필요
using UnityEngine;

/// <summary>
/// Both lookups and sorting depend on the state that SetData leaves behind, so rows must all be
/// loaded before BasicSort or LevelUpSort runs. No method in this class removes or clears entries.
/// </summary>
public class D_shop_renewal_attribute : csvLoadModule
{
    /// <summary>
    /// One shop row. The fields up to m_DynamicFont that appear in the SetData column switch come
    /// from the CSV. The name, description, icon, route, deco point and harvest values are copied
    /// from other tables during SetData. Display_Level_No and TempNewFlag are written only by the
    /// sorting methods.
    /// </summary>
    public class _Data
    {
		public int ID;

		public byte 	Type1		;    //	Type1	Int		NOT NULL DEFAULT ((0))			
		public byte 	Type2		;    //	Type2	Int		NOT NULL DEFAULT ((0))			
		public byte 	Type3		;    //	Type3	Int		NOT NULL DEFAULT ((0))			
		public int 	ItemID		;    //	ItemID	Int		NOT NULL DEFAULT ((0))			
															 
		public byte 	IsSale		;    //	IsSale	Int		NULL			
		public byte 	Buy_Limit_Type	;    //	Buy_Limit_Type	Int		NULL			
		public short 	Buy_Limit_Value	;    //	Buy_Limit_Value	Int		NULL			
		public byte 	Buy_Limit_Type_A	;    //	Buy_Limit_Type_A	Int		NULL			
		public short 	Buy_Limit_Value_A	;    //	Buy_Limit_Value_A	Int		NULL			
		public byte 	PayType		;    //	PayType	Int		NULL			
		/// <summary>
		/// Price is the only floating-point column; it is parsed and copied to the list clones
		/// unchanged.
		/// </summary>
		public float 	Price		;    //	Price	Int		NULL			
		public byte 	IsPresent		;    //	IsPresent	Int		NULL			
		public byte 	IsIcon		;    //	IsIcon	Int		NULL           	
		public byte 	DiscountRate		;    //	DiscountRate	Int		NULL			
		/// <summary>
		/// Display_No is the key that BasicSort orders each category list by before numbering it.
		/// </summary>
		public short 	Display_No		;    //	Display_No	Int		NULL			
		public short 	Display_Special_No		;    //	Display_Special_No	Int		NULL			
		/// <summary>
		/// Every row starts at -1 after loading. BasicSort then gives the list copies running
		/// numbers from 10 upward, and LevelUpSort sets 1 on copies unlocked at the current level,
		/// which moves them to the front.
		/// </summary>
		public int 	Display_Level_No		;    //	Display_Level_No	Int		NULL			
		public short 	Harvest_Get_Exp	;    //	Harvest_Get_Exp Int NULL			
		/// <summary>
		/// The harvest values are filled only for rows whose data comes from the i-attribute table
		/// (cake, heart cake, deco); every other branch leaves them 0.
		/// </summary>
		public int 	Harvest_Time	;    //	Harvest_Time Int NULL			
		public short 	Harvest_Get_Coin	;    //	Harvest_Get_Coin Int NULL	
		public string 	UI_Route	;    //	UI_Route	varchar(128)	NULL			
		public string 	UI_Icon_Name	;    //	UI_Icon_Name	varchar(64)	NULL			
		/// <summary>
		/// Filled for every row from the string table by ItemID, whatever Type1 is.
		/// </summary>
		public string 	ItemName		;    //	ItemName	varchar(128)	NULL			
		public string 	Description		;    //	Description	varchar(256)	NULL			
		/// <summary>
		/// False on load. LevelUpSort sets it to true on list copies whose level limit equals the
		/// level passed in, and BasicSort clears it again.
		/// </summary>
		public bool TempNewFlag;
		/// <summary>
		/// Copied from the item's Need_Candy for i-attribute rows; set to 0 for snow-glove and
		/// charge rows.
		/// </summary>
		public short DecoPoint;
		/// <summary>
		/// Only ChargePowder copies whose c-attribute Type is 4 get true. The copy code sets false
		/// everywhere else, and the original row keeps its default.
		/// </summary>
		public bool IsPowder;

        /// <summary>
        /// Gates cash rows by store. Pack rows with 0 are listed on every platform; 1, 2 and 3 are
        /// compared with the platform and with Global.m_MarketInfo in SetData.
        /// </summary>
        public byte 	IsCashType		;
        /// <summary>
        /// GetData_byCashItemCode compares against this raw CSV string.
        /// </summary>
        public string CashItemCodeString;
		public int KoreaCoin;
		public string CashItemLogCodeStrring;
		public byte Event_Type;	// 0이벤트타입, 1 ID값 기준으로 리소스
		public int Event_ID;	
		/// <summary>
		/// For cake rows (Type1 0) this value picks the m_ShopRenewalMiffyList slot, from 0 to 4.
		/// </summary>
		public byte	m_EventType;					// 0 기본뽀려라, 1 크리스마스	
		public byte	m_DynamicFont;					// 0 기본, 1 아이스, 2 핑크, 3 몽돌, 4 짱구볼드체, 5 악어체, 6 뭉툭체
		public short	Harvest_Get_Candy;					// 수확물 사탕
		/// <summary>
		/// Copied from the i-attribute table for cake, heart cake, deco and candy rows; other rows
		/// keep 0.
		/// </summary>
		public short	Harvest_Get_Candy_Probability	;    //	Harvest_Get_Candy_Probability Int NULL		
    }

	/// <summary>
	/// Scratch references reused by every SetData call. Each one holds only the most recent lookup
	/// result and has meaning only inside the branch that just set it.
	/// </summary>
	D_item_i_attribute._Data pItem_i_attribute;
	D_item_c_attribute._Data pItem_c_attribute;
	D_item_sg_attribute._Data pItem_sg_attribute;
	D_string_item._Data pProductString;

    /// <summary>
    /// Holds the same _Data object that SetData built, not the list copies. Its entries therefore
    /// keep Display_Level_No -1 and TempNewFlag false after sorting. Adding an ID that already
    /// exists throws.
    /// </summary>
    public Dictionary<int, D_shop_renewal_attribute._Data> m_mapStr = new Dictionary<int, D_shop_renewal_attribute._Data>();					// Server로 실어보낼 ID값이 중복 없이.. 저장될 hash
    /// <summary>
    /// Filled only by Type1 1 rows. Each row goes into the single slot equal to its Type2, so valid
    /// Type2 values are 0 to 2. The slots stay null until Init runs.
    /// </summary>
    public List<D_shop_renewal_attribute._Data>[] m_ShopRenewalInteriorList = new List<D_shop_renewal_attribute._Data>[3];		// 0 = all
																															// 1 = Wall
																															// 2 = Floor
    public List<D_shop_renewal_attribute._Data>[] m_ShopRenewalDecorationList = new List<D_shop_renewal_attribute._Data>[5];	// 0 = all
																														// 1 = Plant
																														// 2 = Flower
																														// 3 = Space
																														// 4 = Water
    public List<D_shop_renewal_attribute._Data>[] m_ShopRenewalSnowgloveList = new List<D_shop_renewal_attribute._Data>[4];	// 0 = Outer
																															// 1 = Sweater
																															// 2 = Shirts
																															// 3 = TShirts
    public List<D_shop_renewal_attribute._Data>[] m_ShopRenewalCashList = new List<D_shop_renewal_attribute._Data>[4];	// 0 = Pack
																															// 1 = Charge
																															// 2 = Friend
																															// 3 = ChargePowder
	public List<D_shop_renewal_attribute._Data>[]	m_ShopRenewalHeartList = new List<D_shop_renewal_attribute._Data>[2];
																															
	/// <summary>
	/// Filled by Type1 0 rows. The slot comes from m_EventType, not from Type2, and values above 4
	/// are not listed.
	/// </summary>
	public List<D_shop_renewal_attribute._Data>[] m_ShopRenewalMiffyList = new List<D_shop_renewal_attribute._Data>[5];	// 0 = Bottle
																														// 1 = Bucket
																														// 2 = ToiletPaper
																														// 3 = Towel
																														// 4 = YellowDuck
	
	public List<D_shop_renewal_attribute._Data> m_GiftList = new List<D_shop_renewal_attribute._Data>();
	
	
	/// <summary>
	/// Both constructors only forward to csvLoadModule; the one-argument form passes false for the
	/// collect flag.
	/// </summary>
	public D_shop_renewal_attribute( string _filename, bool _needCollect_AllCode ) : base( _filename, _needCollect_AllCode ) {}
	public D_shop_renewal_attribute( string _filename ) : base( _filename, false ) {}
	
	
	/// <summary>
	/// Set once by Init so that repeated calls do not replace lists that already hold rows.
	/// </summary>
	bool m_IsInit = false;
	/// <summary>
	/// Every Util.Log call in this class checks this flag first, and it starts false.
	/// </summary>
	bool m_IsLog = false;
	
	/// <summary>
	/// Creates all 23 category lists: 3 + 5 + 4 + 4 + 2 + 5. A second call returns at once, so
	/// lists that are already filled are kept. BasicSort and LevelUpSort index every slot, so they
	/// need Init to have run, either directly or through the first SetData.
	/// </summary>
	public void Init()
	{
		if (m_IsInit) return;
		m_IsInit = true;
		m_ShopRenewalInteriorList[0] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalInteriorList[1] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalInteriorList[2] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalDecorationList[0] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalDecorationList[1] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalDecorationList[2] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalDecorationList[3] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalDecorationList[4] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalSnowgloveList[0] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalSnowgloveList[1] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalSnowgloveList[2] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalSnowgloveList[3] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalCashList[0] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalCashList[1] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalCashList[2] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalCashList[3] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalHeartList[0] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalHeartList[1] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalMiffyList[0] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalMiffyList[1] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalMiffyList[2] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalMiffyList[3] = new List<D_shop_renewal_attribute._Data>();
		m_ShopRenewalMiffyList[4] = new List<D_shop_renewal_attribute._Data>();
	}

    /// <summary>
    /// Turns one queue of column strings into a _Data, fills in the fields that come from other
    /// tables, files a sale copy into the category list chosen by Type1, adds the row to m_mapStr
    /// and, if it is a present, to m_GiftList. The queue is fully drained.
    /// </summary>
    protected override void SetData(ref Queue<string> _convertedString)
    {	
		// Lazy setup, so the Add calls below never find a null slot even when no caller ran Init.
		if (!m_IsInit)
		{
			Init();
		}
		
        // The count is captured before the loop because Dequeue shrinks the queue. With 25 columns
        // and a test of i < Count, the loop would stop after 13 dequeues (i = 13, Count = 12) and
        // drop the remaining columns.
        int _len = _convertedString.Count;

        //데이터에 사용될 레퍼런스 생성
        _Data registData = new _Data();
	
		//csv Loader로 부터 보낸 값으로 초기화
		string _ParseData;
        // Each pass removes one column, so afterwards the queue is empty whatever its length was.
        for (int i = 0; i < _len; ++i)
        {
			_ParseData	= _convertedString.Dequeue();
			
            // Index i is the column position. Columns past 24 are dequeued and discarded because
            // there is no default case, and a short row leaves the later fields at their type
            // defaults.
            switch (i)
            {
				// The ID becomes the m_mapStr key at the end of this method, so it must be unique
				// across the whole table.
				case 0: ParseV(ref registData.ID, _ParseData);	break;						// ID	Int		NOT NULL PRIMARY KEY			
				case 1: ParseV(ref registData.Type1, _ParseData);	break;						// Type1	Int		NOT NULL DEFAULT ((0))			
				case 2: ParseV(ref registData.Type2, _ParseData);	break;						// Type2	Int		NOT NULL DEFAULT ((0))			
				case 3: ParseV(ref registData.Type3, _ParseData);	break;						// Type3	Int		NOT NULL DEFAULT ((0))			
				case 4: ParseV(ref registData.ItemID, _ParseData);	break;						// ItemID	Int		NOT NULL DEFAULT ((0))			
				case 5: ParseV(ref registData.IsSale, _ParseData);	break;						// IsSale	Int		NULL			
				case 6: ParseV(ref registData.Buy_Limit_Type, _ParseData);	break;					// Buy_Limit_Type	Int		NULL			
				case 7: ParseV(ref registData.Buy_Limit_Value, _ParseData);	break;					// Buy_Limit_Value	Int		NULL			
				case 8: ParseV(ref registData.Buy_Limit_Type_A, _ParseData);	break;				// Buy_Limit_Type_A	Int		NULL			
				case 9: ParseV(ref registData.Buy_Limit_Value_A, _ParseData);	break;				// Buy_Limit_Value_A	Int		NULL			
				case 10: ParseV(ref registData.PayType, _ParseData);	break;						// PayType	Int		NULL			
				case 11: ParseV(ref registData.Price, _ParseData);	break;						// Price	Int		NULL			
				case 12: ParseV(ref registData.IsPresent, _ParseData);	break;						// IsPresent	Int		NULL			
				case 13: ParseV(ref registData.IsIcon, _ParseData);	break;						// IsIcon	Int		NULL			
				case 14: ParseV(ref registData.DiscountRate, _ParseData);	break;					// DiscountRate	Int		NULL			
				case 15: ParseV(ref registData.Display_No, _ParseData);	break;						// Display_No	Int		NULL			
				case 16: ParseV(ref registData.Display_Special_No, _ParseData);	break;				// Display_Special_No	Int		NULL			
				case 17: ParseV(ref registData.IsCashType, _ParseData);	break;						// IsCashType			
				// The two code strings are stored as they arrive, without parsing;
				// GetData_byCashItemCode compares the first one for exact equality.
				case 18: registData.CashItemCodeString = _ParseData;	break;						// CashItemCodeString			
				case 19: ParseV(ref registData.KoreaCoin, _ParseData);	break;						// KoreaCoin			
				case 20: registData.CashItemLogCodeStrring = _ParseData;	break;					// CashItemLogCodeStrring			
				case 21: ParseV(ref registData.Event_Type, _ParseData);	break;						// Event_Type
				case 22: ParseV(ref registData.Event_ID, _ParseData);	break;
				case 23: ParseV(ref registData.m_EventType, _ParseData);	break;						//m_EventType
				case 24: ParseV(ref registData.m_DynamicFont, _ParseData);	break;						//m_DynamicFont
            }
      }
		
		// These fields are not in the CSV. -1 marks a row the sorting methods have not numbered
		// yet, and the strings are set to empty rather than left null, so rows with no matching
		// branch still hold usable text.
		registData.Display_Level_No	= -1;
		registData.Harvest_Get_Exp	= 0;
		registData.Harvest_Time	= 0;
		registData.Harvest_Get_Coin	= 0;
		registData.UI_Route	= string.Empty;
		registData.UI_Icon_Name	= string.Empty;
		registData.TempNewFlag = false;
		registData.Description	= string.Empty;
		registData.DecoPoint = 0;
		registData.IsPowder = false;
		registData.Harvest_Get_Candy_Probability = 0;		

		// The row name is read straight from the result of this lookup for every Type1, so the
		// ItemID is expected to exist in the string table.
		pProductString = csvLoader.m_string_item.GetData(registData.ItemID);
		registData.ItemName = pProductString.Name;
		// Type1 selects the source table and the target list: 0 cake, 5 heart cake, 1 deco, 2
		// candy, 3 snow glove, 4 charge. Any other value skips this switch, so the row is only
		// mapped and, if it is a present, gift-listed, with an empty Description and UI fields.
		switch (registData.Type1)
		{
		case 0 : //Cake
			
			registData.Description = pProductString.Desc;
			// Type3 5 redirects a cake row to the snow-glove table. Those rows get icon and route
			// from there and a DecoPoint of 0, and they get no harvest values.
			if (registData.Type3 == 5) //SnowGlove
			{
				pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(registData.ItemID);
				registData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
		        registData.UI_Route = pItem_sg_attribute.UI_Route;
                registData.DecoPoint = 0;
			}
			else
			{
				pItem_i_attribute = csvLoader.m_item_i_attribute.GetData(registData.ItemID);
				registData.UI_Icon_Name = pItem_i_attribute.UI_Icon_Name;
		        registData.UI_Route = pItem_i_attribute.UI_Route;
                registData.DecoPoint = pItem_i_attribute.Need_Candy;
				registData.Harvest_Get_Exp = pItem_i_attribute.Harvest_Get_Exp;			// Harvest_Get_Exp	Int		NULL			
				registData.Harvest_Time = pItem_i_attribute.Harvest_Time;					// Harvest_Time	Int		NULL			
				registData.Harvest_Get_Coin = pItem_i_attribute.Harvest_Get_Coin;				// Harvest_Get_Coin	Int		NULL				
				registData.Harvest_Get_Candy = pItem_i_attribute.Harvest_Get_Candy; // 수확물 사탕
				registData.Harvest_Get_Candy_Probability = pItem_i_attribute.Harvest_Get_Candy_Probability;	    //	Harvest_Get_Candy_Probability Int NULL		
			}
			
			// Only rows with IsSale 1 reach a category list. Rows that are not for sale are still
			// stored in m_mapStr below.
			if (registData.IsSale == 1)
			{
                // A separate object goes into the list so that BasicSort and LevelUpSort can
                // renumber Display_Level_No and TempNewFlag without changing the object that
                // GetData returns.
                D_shop_renewal_attribute._Data _CloneData = new D_shop_renewal_attribute._Data();
                _CloneData.ID = registData.ID;
                _CloneData.Type1 = registData.Type1;
                _CloneData.Type2 = registData.Type2;
                _CloneData.Type3 = registData.Type3;
                _CloneData.ItemID = registData.ItemID;
                _CloneData.IsSale = registData.IsSale;
                _CloneData.Buy_Limit_Type = registData.Buy_Limit_Type;
                _CloneData.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneData.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneData.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
                _CloneData.PayType = registData.PayType;
                _CloneData.Price = registData.Price;
                _CloneData.IsPresent = registData.IsPresent;
                _CloneData.IsIcon = registData.IsIcon;
                _CloneData.DiscountRate = registData.DiscountRate;
                _CloneData.Display_No = registData.Display_No;
                _CloneData.Display_Special_No = registData.Display_Special_No;
                _CloneData.Display_Level_No = registData.Display_Level_No;
                _CloneData.Harvest_Get_Exp = registData.Harvest_Get_Exp;
                _CloneData.Harvest_Time = registData.Harvest_Time;
                _CloneData.Harvest_Get_Coin = registData.Harvest_Get_Coin;
                _CloneData.Harvest_Get_Candy = registData.Harvest_Get_Candy;
                _CloneData.UI_Route = registData.UI_Route;
                _CloneData.UI_Icon_Name = registData.UI_Icon_Name;
                _CloneData.TempNewFlag = registData.TempNewFlag;
                _CloneData.Description = registData.Description;
                _CloneData.ItemName = registData.ItemName;
                _CloneData.DecoPoint = registData.DecoPoint;
                _CloneData.IsPowder = false;
                _CloneData.KoreaCoin = registData.KoreaCoin;
                _CloneData.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
				_CloneData.CashItemCodeString = registData.CashItemCodeString;

				_CloneData.m_EventType = registData.m_EventType;
				_CloneData.m_DynamicFont = registData.m_DynamicFont;
				_CloneData.Harvest_Get_Candy_Probability = registData.Harvest_Get_Candy_Probability;

				// The slot is chosen by m_EventType. For example, a row with m_EventType 3 goes
				// into m_ShopRenewalMiffyList[3], while a value of 5 or more reaches no list.
				if (registData.m_EventType == 0)
				{
					m_ShopRenewalMiffyList[0].Add( _CloneData );
				}
				else if (registData.m_EventType == 1)
				{
					m_ShopRenewalMiffyList[1].Add( _CloneData );
				}
				else if (registData.m_EventType == 2)
				{
					m_ShopRenewalMiffyList[2].Add( _CloneData );
				}
				else if (registData.m_EventType == 3)
				{
					m_ShopRenewalMiffyList[3].Add( _CloneData );
				}
				else if (registData.m_EventType == 4)
				{
					m_ShopRenewalMiffyList[4].Add( _CloneData );
				}
			}
			break;
		case 5 : //Heart Cake
			
            // Heart cakes always read the i-attribute table and copy all harvest values, the same
            // way non-snow-glove cakes do.
            registData.Description = pProductString.Desc;
			pItem_i_attribute = csvLoader.m_item_i_attribute.GetData(registData.ItemID);
			registData.UI_Icon_Name = pItem_i_attribute.UI_Icon_Name;
	        registData.UI_Route = pItem_i_attribute.UI_Route;
			registData.DecoPoint = pItem_i_attribute.Need_Candy;
			registData.Harvest_Get_Exp = pItem_i_attribute.Harvest_Get_Exp;			// Harvest_Get_Exp	Int		NULL			
			registData.Harvest_Time = pItem_i_attribute.Harvest_Time;					// Harvest_Time	Int		NULL			
			registData.Harvest_Get_Coin = pItem_i_attribute.Harvest_Get_Coin;				// Harvest_Get_Coin	Int		NULL			
			registData.Harvest_Get_Candy = pItem_i_attribute.Harvest_Get_Candy;// 수확물 사탕
			registData.Harvest_Get_Candy_Probability = pItem_i_attribute.Harvest_Get_Candy_Probability;	    //	Harvest_Get_Candy_Probability Int NULL		
			
			if (registData.IsSale == 1)
			{
                D_shop_renewal_attribute._Data _CloneData = new D_shop_renewal_attribute._Data();
                _CloneData.ID = registData.ID;
                _CloneData.Type1 = registData.Type1;
                _CloneData.Type2 = registData.Type2;
                _CloneData.Type3 = registData.Type3;
                _CloneData.ItemID = registData.ItemID;
                _CloneData.IsSale = registData.IsSale;
                _CloneData.Buy_Limit_Type = registData.Buy_Limit_Type;
                _CloneData.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneData.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneData.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
                _CloneData.PayType = registData.PayType;
                _CloneData.Price = registData.Price;
                _CloneData.IsPresent = registData.IsPresent;
                _CloneData.IsIcon = registData.IsIcon;
                _CloneData.DiscountRate = registData.DiscountRate;
                _CloneData.Display_No = registData.Display_No;
                _CloneData.Display_Special_No = registData.Display_Special_No;
                _CloneData.Display_Level_No = registData.Display_Level_No;
                _CloneData.Harvest_Get_Exp = registData.Harvest_Get_Exp;
                _CloneData.Harvest_Time = registData.Harvest_Time;
                _CloneData.Harvest_Get_Coin = registData.Harvest_Get_Coin;
                _CloneData.Harvest_Get_Candy = registData.Harvest_Get_Candy;
                _CloneData.UI_Route = registData.UI_Route;
                _CloneData.UI_Icon_Name = registData.UI_Icon_Name;
                _CloneData.TempNewFlag = registData.TempNewFlag;
                _CloneData.Description = registData.Description;
                _CloneData.ItemName = registData.ItemName;
                _CloneData.DecoPoint = registData.DecoPoint;
                _CloneData.IsPowder = false;
                _CloneData.KoreaCoin = registData.KoreaCoin;
                _CloneData.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
				_CloneData.CashItemCodeString = registData.CashItemCodeString;

				_CloneData.m_EventType = registData.m_EventType;
				_CloneData.m_DynamicFont = registData.m_DynamicFont;
				_CloneData.Harvest_Get_Candy_Probability = registData.Harvest_Get_Candy_Probability;
				
				// Type2 is used directly as the index, so the CSV must keep it at 0 or 1 for heart
				// rows.
				m_ShopRenewalHeartList[registData.Type2].Add( _CloneData );
			}
			break;
		case 1 : //Deco
			
            // Deco rows always read the i-attribute table.
            registData.Description = pProductString.Desc;
			pItem_i_attribute = csvLoader.m_item_i_attribute.GetData(registData.ItemID);
			registData.UI_Icon_Name = pItem_i_attribute.UI_Icon_Name;
	        registData.UI_Route = pItem_i_attribute.UI_Route;
			registData.DecoPoint = pItem_i_attribute.Need_Candy;
			registData.Harvest_Get_Exp = pItem_i_attribute.Harvest_Get_Exp;			// Harvest_Get_Exp	Int		NULL			
			registData.Harvest_Time = pItem_i_attribute.Harvest_Time;					// Harvest_Time	Int		NULL			
			registData.Harvest_Get_Coin = pItem_i_attribute.Harvest_Get_Coin;				// Harvest_Get_Coin	Int		NULL			
			registData.Harvest_Get_Candy = pItem_i_attribute.Harvest_Get_Candy;// 수확물 사탕
			registData.Harvest_Get_Candy_Probability = pItem_i_attribute.Harvest_Get_Candy_Probability;	    //	Harvest_Get_Candy_Probability Int NULL		
			
			if (registData.IsSale == 1)
			{
                D_shop_renewal_attribute._Data _CloneData = new D_shop_renewal_attribute._Data();
                _CloneData.ID = registData.ID;
                _CloneData.Type1 = registData.Type1;
                _CloneData.Type2 = registData.Type2;
                _CloneData.Type3 = registData.Type3;
                _CloneData.ItemID = registData.ItemID;
                _CloneData.IsSale = registData.IsSale;
                _CloneData.Buy_Limit_Type = registData.Buy_Limit_Type;
                _CloneData.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneData.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneData.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
                _CloneData.PayType = registData.PayType;
                _CloneData.Price = registData.Price;
                _CloneData.IsPresent = registData.IsPresent;
                _CloneData.IsIcon = registData.IsIcon;
                _CloneData.DiscountRate = registData.DiscountRate;
                _CloneData.Display_No = registData.Display_No;
                _CloneData.Display_Special_No = registData.Display_Special_No;
                _CloneData.Display_Level_No = registData.Display_Level_No;
                _CloneData.Harvest_Get_Exp = registData.Harvest_Get_Exp;
                _CloneData.Harvest_Time = registData.Harvest_Time;
                _CloneData.Harvest_Get_Coin = registData.Harvest_Get_Coin;
                _CloneData.Harvest_Get_Candy = registData.Harvest_Get_Candy;
                _CloneData.UI_Route = registData.UI_Route;
                _CloneData.UI_Icon_Name = registData.UI_Icon_Name;
                _CloneData.TempNewFlag = registData.TempNewFlag;
                _CloneData.Description = registData.Description;
                _CloneData.ItemName = registData.ItemName;
                _CloneData.DecoPoint = registData.DecoPoint;
                _CloneData.IsPowder = false;
                _CloneData.KoreaCoin = registData.KoreaCoin;
                _CloneData.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
				_CloneData.CashItemCodeString = registData.CashItemCodeString;

				_CloneData.m_EventType = registData.m_EventType;
				_CloneData.m_DynamicFont = registData.m_DynamicFont;
				_CloneData.Harvest_Get_Candy_Probability = registData.Harvest_Get_Candy_Probability;

                // When PayType is 3 the row is listed only if its IsCashType matches the running
                // store. Any other PayType is listed on every platform.
                if (registData.PayType == 3)	//캐쉬
                {
                    // In the editor the check uses the market type, as on Android, so both
                    // store-specific variants can be tested there. Unlike Pack rows, an IsCashType
                    // of 0 here matches no branch and the row is not listed.
                    if (Application.isEditor)
                    {
                        if (registData.IsCashType == 1 && Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google) // 0.공통,1.구글,2.아이폰,3.T스토어
                        {
                            m_ShopRenewalInteriorList[registData.Type2].Add( _CloneData );
                            if (m_IsLog) Util.Log("Google_m_ShopRenewalProduceList Add: " + _CloneData.ID);
                        }
                        else if (registData.IsCashType == 3 && Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT) // 0.공통,1.구글,2.아이폰,3.T스토어
                        {
                            m_ShopRenewalInteriorList[registData.Type2].Add( _CloneData );
                            if (m_IsLog) Util.Log("SKT_m_ShopRenewalProduceList Add: " + _CloneData.ID);
                        }
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer && registData.IsCashType == 2) // 2.아이폰
                    {
                        m_ShopRenewalInteriorList[registData.Type2].Add( _CloneData );
                        if (m_IsLog) Util.Log("IOS_m_ShopRenewalProduceList Add: " + _CloneData.ID);
                    }
                    else if (Application.platform == RuntimePlatform.Android)     
                    {
                        if (registData.IsCashType == 1 && Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google)	// 1.구글
                        {
                            m_ShopRenewalInteriorList[registData.Type2].Add( _CloneData );
                            if (m_IsLog) Util.Log("Google_m_ShopRenewalProduceList Add: " + _CloneData.ID);
                        }
                        else if (registData.IsCashType == 3 && Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT)	// 3.T스토어
                        {
                            m_ShopRenewalInteriorList[registData.Type2].Add( _CloneData );
                            if (m_IsLog) Util.Log("SKT_m_ShopRenewalProduceList Add: " + _CloneData.ID);
                        }
                    }
                }
                else
                {
                    m_ShopRenewalInteriorList[registData.Type2].Add( _CloneData );
                }
            }
			break;
		case 2 : //Candy + Powder
			
            // Candy rows copy only icon, route, DecoPoint and candy probability from the
            // i-attribute table, so their harvest exp, time and coin stay 0.
            registData.Description = pProductString.Desc;
			pItem_i_attribute = csvLoader.m_item_i_attribute.GetData(registData.ItemID);
			registData.UI_Icon_Name = pItem_i_attribute.UI_Icon_Name;
	        registData.UI_Route = pItem_i_attribute.UI_Route;
			registData.DecoPoint = pItem_i_attribute.Need_Candy;
			registData.Harvest_Get_Candy_Probability = pItem_i_attribute.Harvest_Get_Candy_Probability;	    //	Harvest_Get_Candy_Probability Int NULL		
			
			if (registData.IsSale == 1)
			{
                D_shop_renewal_attribute._Data _CloneData = new D_shop_renewal_attribute._Data();
                _CloneData.ID = registData.ID;
                _CloneData.Type1 = registData.Type1;
                _CloneData.Type2 = registData.Type2;
                _CloneData.Type3 = registData.Type3;
                _CloneData.ItemID = registData.ItemID;
                _CloneData.IsSale = registData.IsSale;
                _CloneData.Buy_Limit_Type = registData.Buy_Limit_Type;
                _CloneData.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneData.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneData.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
                _CloneData.PayType = registData.PayType;
                _CloneData.Price = registData.Price;
                _CloneData.IsPresent = registData.IsPresent;
                _CloneData.IsIcon = registData.IsIcon;
                _CloneData.DiscountRate = registData.DiscountRate;
                _CloneData.Display_No = registData.Display_No;
                _CloneData.Display_Special_No = registData.Display_Special_No;
                _CloneData.Display_Level_No = registData.Display_Level_No;
                _CloneData.Harvest_Get_Exp = registData.Harvest_Get_Exp;
                _CloneData.Harvest_Time = registData.Harvest_Time;
                _CloneData.Harvest_Get_Coin = registData.Harvest_Get_Coin;
                _CloneData.Harvest_Get_Candy = registData.Harvest_Get_Candy;
                _CloneData.UI_Route = registData.UI_Route;
                _CloneData.UI_Icon_Name = registData.UI_Icon_Name;
                _CloneData.TempNewFlag = registData.TempNewFlag;
                _CloneData.Description = registData.Description;
                _CloneData.ItemName = registData.ItemName;
                _CloneData.DecoPoint = registData.DecoPoint;
                _CloneData.IsPowder = false;
                _CloneData.KoreaCoin = registData.KoreaCoin;
                _CloneData.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
				_CloneData.CashItemCodeString = registData.CashItemCodeString;

				_CloneData.m_EventType = registData.m_EventType;
				_CloneData.m_DynamicFont = registData.m_DynamicFont;
				_CloneData.Harvest_Get_Candy_Probability = registData.Harvest_Get_Candy_Probability;
				
				// Type2 indexes the five-slot decoration array directly, so it must be between 0
				// and 4.
				m_ShopRenewalDecorationList[registData.Type2].Add( _CloneData );
			}
			break;
		case 3 : //Snow Glove
			
            // Snow-glove rows read the sg-attribute table and copy no harvest values.
            registData.Description = pProductString.Desc;
			// Only Type2 values 0 to 3 have cases. Any other value fetches nothing, so the row
			// keeps empty icon and route, reaches no list and is only mapped.
			switch (registData.Type2)
			{
			case 0 :  //Outer
					pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(registData.ItemID);
					registData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
			        registData.UI_Route = pItem_sg_attribute.UI_Route;
					registData.DecoPoint = 0;
					
					if (registData.IsSale == 1)
					{
		                D_shop_renewal_attribute._Data _CloneData = new D_shop_renewal_attribute._Data();
		                _CloneData.ID = registData.ID;
		                _CloneData.Type1 = registData.Type1;
		                _CloneData.Type2 = registData.Type2;
		                _CloneData.Type3 = registData.Type3;
		                _CloneData.ItemID = registData.ItemID;
		                _CloneData.IsSale = registData.IsSale;
		                _CloneData.Buy_Limit_Type = registData.Buy_Limit_Type;
		                _CloneData.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneData.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneData.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
		                _CloneData.PayType = registData.PayType;
		                _CloneData.Price = registData.Price;
		                _CloneData.IsPresent = registData.IsPresent;
		                _CloneData.IsIcon = registData.IsIcon;
		                _CloneData.DiscountRate = registData.DiscountRate;
		                _CloneData.Display_No = registData.Display_No;
		                _CloneData.Display_Special_No = registData.Display_Special_No;
		                _CloneData.Display_Level_No = registData.Display_Level_No;
		                _CloneData.Harvest_Get_Exp = registData.Harvest_Get_Exp;
		                _CloneData.Harvest_Time = registData.Harvest_Time;
		                _CloneData.Harvest_Get_Coin = registData.Harvest_Get_Coin;
		                _CloneData.Harvest_Get_Candy = registData.Harvest_Get_Candy;
		                _CloneData.UI_Route = registData.UI_Route;
		                _CloneData.UI_Icon_Name = registData.UI_Icon_Name;
		                _CloneData.TempNewFlag = registData.TempNewFlag;
		                _CloneData.Description = registData.Description;
		                _CloneData.ItemName = registData.ItemName;
		                _CloneData.DecoPoint = registData.DecoPoint;
		                _CloneData.IsPowder = false;
		                _CloneData.KoreaCoin = registData.KoreaCoin;
		                _CloneData.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
						_CloneData.CashItemCodeString = registData.CashItemCodeString;

						// The snow-glove copies skip Harvest_Get_Candy_Probability; this is no
						// loss, because the value is still 0 for these rows.
						_CloneData.m_EventType = registData.m_EventType;
						_CloneData.m_DynamicFont = registData.m_DynamicFont;
						
						m_ShopRenewalSnowgloveList[0].Add( _CloneData );
					}
					break;
			case 1 : //Sweater
					pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(registData.ItemID);
					registData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
			        registData.UI_Route = pItem_sg_attribute.UI_Route;
					registData.DecoPoint = 0;
					
					if (registData.IsSale == 1)
					{
		                D_shop_renewal_attribute._Data _CloneData = new D_shop_renewal_attribute._Data();
		                _CloneData.ID = registData.ID;
		                _CloneData.Type1 = registData.Type1;
		                _CloneData.Type2 = registData.Type2;
		                _CloneData.Type3 = registData.Type3;
		                _CloneData.ItemID = registData.ItemID;
		                _CloneData.IsSale = registData.IsSale;
		                _CloneData.Buy_Limit_Type = registData.Buy_Limit_Type;
		                _CloneData.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneData.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneData.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
		                _CloneData.PayType = registData.PayType;
		                _CloneData.Price = registData.Price;
		                _CloneData.IsPresent = registData.IsPresent;
		                _CloneData.IsIcon = registData.IsIcon;
		                _CloneData.DiscountRate = registData.DiscountRate;
		                _CloneData.Display_No = registData.Display_No;
		                _CloneData.Display_Special_No = registData.Display_Special_No;
		                _CloneData.Display_Level_No = registData.Display_Level_No;
		                _CloneData.Harvest_Get_Exp = registData.Harvest_Get_Exp;
		                _CloneData.Harvest_Time = registData.Harvest_Time;
		                _CloneData.Harvest_Get_Coin = registData.Harvest_Get_Coin;
		                _CloneData.Harvest_Get_Candy = registData.Harvest_Get_Candy;
		                _CloneData.UI_Route = registData.UI_Route;
		                _CloneData.UI_Icon_Name = registData.UI_Icon_Name;
		                _CloneData.TempNewFlag = registData.TempNewFlag;
		                _CloneData.Description = registData.Description;
		                _CloneData.ItemName = registData.ItemName;
		                _CloneData.DecoPoint = registData.DecoPoint;
		                _CloneData.IsPowder = false;
		                _CloneData.KoreaCoin = registData.KoreaCoin;
		                _CloneData.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
						_CloneData.CashItemCodeString = registData.CashItemCodeString;

						_CloneData.m_EventType = registData.m_EventType;
						_CloneData.m_DynamicFont = registData.m_DynamicFont;
						
						m_ShopRenewalSnowgloveList[1].Add( _CloneData );
					}
					break;
			case 2 : //Shirts
					pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(registData.ItemID);
					registData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
			        registData.UI_Route = pItem_sg_attribute.UI_Route;
					registData.DecoPoint = 0;
					
					if (registData.IsSale == 1)
					{
		                D_shop_renewal_attribute._Data _CloneData = new D_shop_renewal_attribute._Data();
		                _CloneData.ID = registData.ID;
		                _CloneData.Type1 = registData.Type1;
		                _CloneData.Type2 = registData.Type2;
		                _CloneData.Type3 = registData.Type3;
		                _CloneData.ItemID = registData.ItemID;
		                _CloneData.IsSale = registData.IsSale;
		                _CloneData.Buy_Limit_Type = registData.Buy_Limit_Type;
		                _CloneData.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneData.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneData.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
		                _CloneData.PayType = registData.PayType;
		                _CloneData.Price = registData.Price;
		                _CloneData.IsPresent = registData.IsPresent;
		                _CloneData.IsIcon = registData.IsIcon;
		                _CloneData.DiscountRate = registData.DiscountRate;
		                _CloneData.Display_No = registData.Display_No;
		                _CloneData.Display_Special_No = registData.Display_Special_No;
		                _CloneData.Display_Level_No = registData.Display_Level_No;
		                _CloneData.Harvest_Get_Exp = registData.Harvest_Get_Exp;
		                _CloneData.Harvest_Time = registData.Harvest_Time;
		                _CloneData.Harvest_Get_Coin = registData.Harvest_Get_Coin;
		                _CloneData.Harvest_Get_Candy = registData.Harvest_Get_Candy;
		                _CloneData.UI_Route = registData.UI_Route;
		                _CloneData.UI_Icon_Name = registData.UI_Icon_Name;
		                _CloneData.TempNewFlag = registData.TempNewFlag;
		                _CloneData.Description = registData.Description;
		                _CloneData.ItemName = registData.ItemName;
		                _CloneData.DecoPoint = registData.DecoPoint;
		                _CloneData.IsPowder = false;
		                _CloneData.KoreaCoin = registData.KoreaCoin;
		                _CloneData.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
						_CloneData.CashItemCodeString = registData.CashItemCodeString;

						_CloneData.m_EventType = registData.m_EventType;
						_CloneData.m_DynamicFont = registData.m_DynamicFont;
						
						m_ShopRenewalSnowgloveList[2].Add( _CloneData );
					}
					break;
			case 3 : //T-shirts
					pItem_sg_attribute = csvLoader.m_item_sg_attribute.GetData(registData.ItemID);
					registData.UI_Icon_Name = pItem_sg_attribute.UI_Icon_Name;
			        registData.UI_Route = pItem_sg_attribute.UI_Route;
					registData.DecoPoint = 0;
					if (registData.IsSale == 1)
					{
		                D_shop_renewal_attribute._Data _CloneData = new D_shop_renewal_attribute._Data();
		                _CloneData.ID = registData.ID;
		                _CloneData.Type1 = registData.Type1;
		                _CloneData.Type2 = registData.Type2;
		                _CloneData.Type3 = registData.Type3;
		                _CloneData.ItemID = registData.ItemID;
		                _CloneData.IsSale = registData.IsSale;
		                _CloneData.Buy_Limit_Type = registData.Buy_Limit_Type;
		                _CloneData.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneData.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneData.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
		                _CloneData.PayType = registData.PayType;
		                _CloneData.Price = registData.Price;
		                _CloneData.IsPresent = registData.IsPresent;
		                _CloneData.IsIcon = registData.IsIcon;
		                _CloneData.DiscountRate = registData.DiscountRate;
		                _CloneData.Display_No = registData.Display_No;
		                _CloneData.Display_Special_No = registData.Display_Special_No;
		                _CloneData.Display_Level_No = registData.Display_Level_No;
		                _CloneData.Harvest_Get_Exp = registData.Harvest_Get_Exp;
		                _CloneData.Harvest_Time = registData.Harvest_Time;
		                _CloneData.Harvest_Get_Coin = registData.Harvest_Get_Coin;
		                _CloneData.Harvest_Get_Candy = registData.Harvest_Get_Candy;
		                _CloneData.UI_Route = registData.UI_Route;
		                _CloneData.UI_Icon_Name = registData.UI_Icon_Name;
		                _CloneData.TempNewFlag = registData.TempNewFlag;
		                _CloneData.Description = registData.Description;
		                _CloneData.ItemName = registData.ItemName;
		                _CloneData.DecoPoint = registData.DecoPoint;
		                _CloneData.IsPowder = false;
		                _CloneData.KoreaCoin = registData.KoreaCoin;
		                _CloneData.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
						_CloneData.CashItemCodeString = registData.CashItemCodeString;

						_CloneData.m_EventType = registData.m_EventType;
						_CloneData.m_DynamicFont = registData.m_DynamicFont;
						
						m_ShopRenewalSnowgloveList[3].Add( _CloneData );
					}
					break;
			}
			break;
		case 4 : //Charge
			
			// Charge rows read the c-attribute table. Description is set inside each case, so a
			// Type2 outside 0 to 3 leaves it empty.
			switch (registData.Type2)
			{
			case 0 : //Pack
					registData.Description = pProductString.Desc;
					pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(registData.ItemID);
					registData.UI_Icon_Name = pItem_c_attribute.UI_Icon_Name;
					registData.UI_Route = pItem_c_attribute.UI_Route;
					registData.DecoPoint = 0;
					
					if (m_IsLog)
					{
						Util.Log("pData: " + registData.ID);
					}
					
					// This break leaves the inner Type2 switch, not just the if, so a Pack row
					// that is not for sale is never copied or listed.
					if (registData.IsSale != 1 )
					{
						if (m_IsLog) Util.Log("pData.IsSale != 1");
						break;
					}

		                // Unlike the other charge cases, the Pack copy is built before the
		                // offerwall and store checks, so it can be created and then thrown away.
		                D_shop_renewal_attribute._Data _CloneDataPack = new D_shop_renewal_attribute._Data();
		                _CloneDataPack.ID = registData.ID;
		                _CloneDataPack.Type1 = registData.Type1;
		                _CloneDataPack.Type2 = registData.Type2;
		                _CloneDataPack.Type3 = registData.Type3;
		                _CloneDataPack.ItemID = registData.ItemID;
		                _CloneDataPack.IsSale = registData.IsSale;
		                _CloneDataPack.Buy_Limit_Type = registData.Buy_Limit_Type;
		                _CloneDataPack.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneDataPack.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneDataPack.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
		                _CloneDataPack.PayType = registData.PayType;
		                _CloneDataPack.Price = registData.Price;
		                _CloneDataPack.IsPresent = registData.IsPresent;
		                _CloneDataPack.IsIcon = registData.IsIcon;
		                _CloneDataPack.DiscountRate = registData.DiscountRate;
		                _CloneDataPack.Display_No = registData.Display_No;
		                _CloneDataPack.Display_Special_No = registData.Display_Special_No;
		                _CloneDataPack.Display_Level_No = registData.Display_Level_No;
		                _CloneDataPack.Harvest_Get_Exp = registData.Harvest_Get_Exp;
		                _CloneDataPack.Harvest_Time = registData.Harvest_Time;
		                _CloneDataPack.Harvest_Get_Coin = registData.Harvest_Get_Coin;
		                _CloneDataPack.Harvest_Get_Candy = registData.Harvest_Get_Candy;
		                _CloneDataPack.UI_Route = registData.UI_Route;
		                _CloneDataPack.UI_Icon_Name = registData.UI_Icon_Name;
		                _CloneDataPack.TempNewFlag = registData.TempNewFlag;
		                _CloneDataPack.Description = registData.Description;
		                _CloneDataPack.ItemName = registData.ItemName;
		                _CloneDataPack.DecoPoint = registData.DecoPoint;
		                _CloneDataPack.IsPowder = false;
		                _CloneDataPack.KoreaCoin = registData.KoreaCoin;
		                _CloneDataPack.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
						_CloneDataPack.CashItemCodeString = registData.CashItemCodeString;

						_CloneDataPack.m_EventType = registData.m_EventType;
						_CloneDataPack.m_DynamicFont = registData.m_DynamicFont;
					// When the c-attribute Type is 5, the row is listed only if
					// PhonePlugin.getOfferwallEnabled returns true; otherwise this break skips the
					// whole platform filter.
					if (pItem_c_attribute.Type == 5)		// Fire
                    {
						if (PhonePlugin.getOfferwallEnabled() == false) // 기프트카드 제왕절개 적용 중	2015.08.28
						break;
                    }
					
					if (m_IsLog)
					{
						Util.Log("pData: " + registData.ID);
					}
					
						// An IsCashType of 0 is listed on every platform, including the editor,
						// before any market check runs.
						if (registData.IsCashType == 0) // 0.공통
						{
		                m_ShopRenewalCashList[0].Add( _CloneDataPack );
		                if (m_IsLog) Util.Log("Common_m_ShopRenewalCashList Add: " + _CloneDataPack.ID);
						}
						else if (Application.isEditor)
						{
							if (registData.IsCashType == 1 && Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google) // 0.공통,1.구글,2.아이폰,3.T스토어
			                {
			                m_ShopRenewalCashList[0].Add( _CloneDataPack );
			                if (m_IsLog) Util.Log("Google_m_ShopRenewalCashList Add: " + _CloneDataPack.ID);
			                }
							else if (registData.IsCashType == 3 && Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT) // 0.공통,1.구글,2.아이폰,3.T스토어
			                {
			                m_ShopRenewalCashList[0].Add( _CloneDataPack );
			                if (m_IsLog) Util.Log("Skt_m_ShopRenewalCashList Add: " + _CloneDataPack.ID);
			                }
						}
						else if (Application.platform == RuntimePlatform.IPhonePlayer && registData.IsCashType == 2) // 2.아이폰
		                {
		                m_ShopRenewalCashList[0].Add( _CloneDataPack );
		                if (m_IsLog) Util.Log("Iphone_m_ShopRenewalCashList Add: " + _CloneDataPack.ID);
		                }
						else if (Application.platform == RuntimePlatform.Android)
						{
							if (m_IsLog) Util.Log("pData.IsCashType : " + registData.IsCashType);
					if (registData.IsCashType == 1 && Global.m_MarketInfo.Get_Type() == MarketInfo.eType.Google) // 0.공통,1.구글,2.아이폰,3.T스토어
					{
		                m_ShopRenewalCashList[0].Add( _CloneDataPack );
		                if (m_IsLog) Util.Log("Google_m_ShopRenewalCashList Add: " + _CloneDataPack.ID);
					}
					else if (registData.IsCashType == 3 && Global.m_MarketInfo.Get_Type() == MarketInfo.eType.SKT) // 0.공통,1.구글,2.아이폰,3.T스토어
					{
		                m_ShopRenewalCashList[0].Add( _CloneDataPack );
		                if (m_IsLog) Util.Log("Skt_m_ShopRenewalCashList Add: " + _CloneDataPack.ID);
					}
				}
				
					
					break;
			case 1 : //Charge <<FreeCandy>>
					
					registData.Description = pProductString.Desc;
					pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(registData.ItemID);
					registData.UI_Icon_Name = pItem_c_attribute.UI_Icon_Name;
					registData.UI_Route = pItem_c_attribute.UI_Route;
                    registData.DecoPoint = 0;					
					
					if (m_IsLog)
					{
						Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
						Util.Log("FreeCandy pData.IsSale: " + registData.IsSale);
						Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
					}
					
					// FreeCandy, Friend and ChargePowder rows need only IsSale 1; they have no
					// platform or store filter.
					if (registData.IsSale == 1)
					{
		                D_shop_renewal_attribute._Data _CloneDataFreeCandy = new D_shop_renewal_attribute._Data();
		                _CloneDataFreeCandy.ID = registData.ID;
		                _CloneDataFreeCandy.Type1 = registData.Type1;
		                _CloneDataFreeCandy.Type2 = registData.Type2;
		                _CloneDataFreeCandy.Type3 = registData.Type3;
		                _CloneDataFreeCandy.ItemID = registData.ItemID;
		                _CloneDataFreeCandy.IsSale = registData.IsSale;
		                _CloneDataFreeCandy.Buy_Limit_Type = registData.Buy_Limit_Type;
		                _CloneDataFreeCandy.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneDataFreeCandy.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneDataFreeCandy.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
		                _CloneDataFreeCandy.PayType = registData.PayType;
		                _CloneDataFreeCandy.Price = registData.Price;
		                _CloneDataFreeCandy.IsPresent = registData.IsPresent;
		                _CloneDataFreeCandy.IsIcon = registData.IsIcon;
		                _CloneDataFreeCandy.DiscountRate = registData.DiscountRate;
		                _CloneDataFreeCandy.Display_No = registData.Display_No;
		                _CloneDataFreeCandy.Display_Special_No = registData.Display_Special_No;
		                _CloneDataFreeCandy.Display_Level_No = registData.Display_Level_No;
		                _CloneDataFreeCandy.Harvest_Get_Exp = registData.Harvest_Get_Exp;
		                _CloneDataFreeCandy.Harvest_Time = registData.Harvest_Time;
		                _CloneDataFreeCandy.Harvest_Get_Coin = registData.Harvest_Get_Coin;
		                _CloneDataFreeCandy.UI_Route = registData.UI_Route;
		                _CloneDataFreeCandy.UI_Icon_Name = registData.UI_Icon_Name;
		                _CloneDataFreeCandy.TempNewFlag = registData.TempNewFlag;
		                _CloneDataFreeCandy.Description = registData.Description;
		                _CloneDataFreeCandy.ItemName = registData.ItemName;
		                _CloneDataFreeCandy.DecoPoint = registData.DecoPoint;
		                _CloneDataFreeCandy.IsPowder = false;
		                _CloneDataFreeCandy.KoreaCoin = registData.KoreaCoin;
		                _CloneDataFreeCandy.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
						_CloneDataFreeCandy.CashItemCodeString = registData.CashItemCodeString;

						_CloneDataFreeCandy.m_EventType = registData.m_EventType;
						_CloneDataFreeCandy.m_DynamicFont = registData.m_DynamicFont;
						
						if (m_IsLog)
						{
							Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
							Util.Log("FreeCandy Add: " + _CloneDataFreeCandy.ID);
							Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
						}
						
		                m_ShopRenewalCashList[1].Add( _CloneDataFreeCandy );
					}
					break;
			case 2 : //Friend <<FriendBox>>
					
					registData.Description = pProductString.Desc;
					pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(registData.ItemID);
					registData.UI_Icon_Name = pItem_c_attribute.UI_Icon_Name;
					registData.UI_Route = pItem_c_attribute.UI_Route;
					registData.DecoPoint = 0;
					
					// This break also leaves the inner switch, so only Friend rows that are for
					// sale are copied.
					if (registData.IsSale != 1 )
					{
						break;
					}

		                D_shop_renewal_attribute._Data _CloneDataFriend = new D_shop_renewal_attribute._Data();
		                _CloneDataFriend.ID = registData.ID;
		                _CloneDataFriend.Type1 = registData.Type1;
		                _CloneDataFriend.Type2 = registData.Type2;
		                _CloneDataFriend.Type3 = registData.Type3;
		                _CloneDataFriend.ItemID = registData.ItemID;
		                _CloneDataFriend.IsSale = registData.IsSale;
		                _CloneDataFriend.Buy_Limit_Type = registData.Buy_Limit_Type;
		                _CloneDataFriend.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneDataFriend.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneDataFriend.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
		                _CloneDataFriend.PayType = registData.PayType;
		                _CloneDataFriend.Price = registData.Price;
		                _CloneDataFriend.IsPresent = registData.IsPresent;
		                _CloneDataFriend.IsIcon = registData.IsIcon;
		                _CloneDataFriend.DiscountRate = registData.DiscountRate;
		                _CloneDataFriend.Display_No = registData.Display_No;
		                _CloneDataFriend.Display_Special_No = registData.Display_Special_No;
		                _CloneDataFriend.Display_Level_No = registData.Display_Level_No;
		                _CloneDataFriend.Harvest_Get_Exp = registData.Harvest_Get_Exp;
		                _CloneDataFriend.Harvest_Time = registData.Harvest_Time;
		                _CloneDataFriend.Harvest_Get_Coin = registData.Harvest_Get_Coin;
		                _CloneDataFriend.UI_Route = registData.UI_Route;
		                _CloneDataFriend.UI_Icon_Name = registData.UI_Icon_Name;
		                _CloneDataFriend.TempNewFlag = registData.TempNewFlag;
		                _CloneDataFriend.Description = registData.Description;
		                _CloneDataFriend.ItemName = registData.ItemName;
		                _CloneDataFriend.DecoPoint = registData.DecoPoint;
		                _CloneDataFriend.IsPowder = false;
		                _CloneDataFriend.KoreaCoin = registData.KoreaCoin;
		                _CloneDataFriend.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
						_CloneDataFriend.CashItemCodeString = registData.CashItemCodeString;

						_CloneDataFriend.m_EventType = registData.m_EventType;
						_CloneDataFriend.m_DynamicFont = registData.m_DynamicFont;
						
		                m_ShopRenewalCashList[2].Add( _CloneDataFriend );
					break;
			case 3 : //ChargePowder
					
					registData.Description = pProductString.Desc;
					pItem_c_attribute = csvLoader.m_item_c_attribute.GetData(registData.ItemID);
					registData.UI_Icon_Name = pItem_c_attribute.UI_Icon_Name;
					registData.UI_Route = pItem_c_attribute.UI_Route;
					registData.DecoPoint = 0;					
					
					if (registData.IsSale == 1)
					{
		                D_shop_renewal_attribute._Data _CloneDataChargePowder = new D_shop_renewal_attribute._Data();
		                _CloneDataChargePowder.ID = registData.ID;
		                _CloneDataChargePowder.Type1 = registData.Type1;
		                _CloneDataChargePowder.Type2 = registData.Type2;
		                _CloneDataChargePowder.Type3 = registData.Type3;
		                _CloneDataChargePowder.ItemID = registData.ItemID;
		                _CloneDataChargePowder.IsSale = registData.IsSale;
		                _CloneDataChargePowder.Buy_Limit_Type = registData.Buy_Limit_Type;
		                _CloneDataChargePowder.Buy_Limit_Value = registData.Buy_Limit_Value;
                _CloneDataChargePowder.Buy_Limit_Type_A = registData.Buy_Limit_Type_A;
                _CloneDataChargePowder.Buy_Limit_Value_A = registData.Buy_Limit_Value_A;
		                _CloneDataChargePowder.PayType = registData.PayType;
		                _CloneDataChargePowder.Price = registData.Price;
		                _CloneDataChargePowder.IsPresent = registData.IsPresent;
		                _CloneDataChargePowder.IsIcon = registData.IsIcon;
		                _CloneDataChargePowder.DiscountRate = registData.DiscountRate;
		                _CloneDataChargePowder.Display_No = registData.Display_No;
		                _CloneDataChargePowder.Display_Special_No = registData.Display_Special_No;
		                _CloneDataChargePowder.Display_Level_No = registData.Display_Level_No;
		                _CloneDataChargePowder.Harvest_Get_Exp = registData.Harvest_Get_Exp;
		                _CloneDataChargePowder.Harvest_Time = registData.Harvest_Time;
		                _CloneDataChargePowder.Harvest_Get_Coin = registData.Harvest_Get_Coin;
		                _CloneDataChargePowder.UI_Route = registData.UI_Route;
		                _CloneDataChargePowder.UI_Icon_Name = registData.UI_Icon_Name;
		                _CloneDataChargePowder.TempNewFlag = registData.TempNewFlag;
		                _CloneDataChargePowder.Description = registData.Description;
		                _CloneDataChargePowder.ItemName = registData.ItemName;
		                _CloneDataChargePowder.DecoPoint = registData.DecoPoint;
		                _CloneDataChargePowder.IsPowder = false;
		                _CloneDataChargePowder.KoreaCoin = registData.KoreaCoin;
		                _CloneDataChargePowder.CashItemLogCodeStrring = registData.CashItemLogCodeStrring;
						_CloneDataChargePowder.CashItemCodeString = registData.CashItemCodeString;

						_CloneDataChargePowder.m_EventType = registData.m_EventType;
						_CloneDataChargePowder.m_DynamicFont = registData.m_DynamicFont;
                
						// IsPowder is decided by the c-attribute Type, not by the shop row, and is
						// set only after the copy has defaulted it to false.
						if (pItem_c_attribute.Type == 4)
						{
							_CloneDataChargePowder.IsPowder = true;
						}
						
		                m_ShopRenewalCashList[3].Add( _CloneDataChargePowder );
					}
					break;
			}
			break;
		}//switch END
		
		// 선물받는 Item 저장소...
		if (registData.IsPresent == 1)
		{
			m_GiftList.Add( registData );
		}

		
        // Dictionary.Add throws ArgumentException for an ID that is already present. By then the
        // category lists and m_GiftList have already received this row.
        m_mapStr.Add( registData.ID, registData );
    }

    /// <summary>
    /// Returns the object that SetData stored for the ID, not a list copy, so Display_Level_No is
    /// -1 and TempNewFlag is false. A missing ID logs the table file name with the ID and returns
    /// null, so callers must check for null.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
			Util.LogError( m_FileName + " <-- Not Found Code :: " + _ID );

            return null;
        }
        
        return m_mapStr[_ID];
    }
	
	// csv 로딩후 플레이 환경에 맞게 초기 정렬하기..
	public void BasicSort()
	{
		// _Level_No keeps counting across every list in the order below, so each list copy gets a
		// distinct number of 10 or more. That keeps all of them above the 1 that LevelUpSort gives
		// to newly unlocked items.
		int _Type = 0;
		int _Count = 0;
		int _Level_No = 10;
		
		_Type = 0;
		// Each list is first ordered by Display_No and then numbered in that order, which means
		// that sorting later by Display_Level_No gives back the Display_No order.
		for (_Type = 0; _Type < 2; ++_Type)
		{
			m_ShopRenewalHeartList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_No());
			for (_Count = 0; _Count < m_ShopRenewalHeartList[_Type].Count; ++_Count)
			{
				// Worked example: if heart slot 0 has two items and slot 1 has one, they get 10,
				// 11 and 12, and the first Miffy item then gets 13.
				m_ShopRenewalHeartList[_Type][_Count].Display_Level_No = _Level_No++;
				m_ShopRenewalHeartList[_Type][_Count].TempNewFlag = false;
			}
		}
		
		_Type = 0;
		for (_Type = 0; _Type < 5; ++_Type)
		{
			m_ShopRenewalMiffyList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_No());
			for (_Count = 0; _Count < m_ShopRenewalMiffyList[_Type].Count; ++_Count)
			{
				m_ShopRenewalMiffyList[_Type][_Count].Display_Level_No = _Level_No++;
				m_ShopRenewalMiffyList[_Type][_Count].TempNewFlag = false;
			}
		}
		
		_Type = 0;
		for (_Type = 0; _Type < 3; ++_Type)
		{
			m_ShopRenewalInteriorList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_No());
			for (_Count = 0; _Count < m_ShopRenewalInteriorList[_Type].Count; ++_Count)
			{
				m_ShopRenewalInteriorList[_Type][_Count].Display_Level_No = _Level_No++;
				m_ShopRenewalInteriorList[_Type][_Count].TempNewFlag = false;
			}
		}
		
		// The heart lists go through a second pass here with the counter continuing, so their
		// final Display_Level_No values come from this pass and are higher than the Miffy and
		// interior numbers.
		_Type = 0;
		for (_Type = 0; _Type < 2; ++_Type)
		{
			m_ShopRenewalHeartList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_No());
			for (_Count = 0; _Count < m_ShopRenewalHeartList[_Type].Count; ++_Count)
			{
				m_ShopRenewalHeartList[_Type][_Count].Display_Level_No = _Level_No++;
				m_ShopRenewalHeartList[_Type][_Count].TempNewFlag = false;
			}
		}
		
		_Type = 0;
		for (_Type = 0; _Type < 5; ++_Type)
		{
			m_ShopRenewalDecorationList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_No());
			for (_Count = 0; _Count < m_ShopRenewalDecorationList[_Type].Count; ++_Count)
			{
				m_ShopRenewalDecorationList[_Type][_Count].Display_Level_No = _Level_No++;
				m_ShopRenewalDecorationList[_Type][_Count].TempNewFlag = false;
			}
		}

		_Type = 0;
		for (_Type = 0; _Type < 4; ++_Type)
		{
			m_ShopRenewalSnowgloveList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_No());
			for (_Count = 0; _Count < m_ShopRenewalSnowgloveList[_Type].Count; ++_Count)
			{
				m_ShopRenewalSnowgloveList[_Type][_Count].Display_Level_No = _Level_No++;
				m_ShopRenewalSnowgloveList[_Type][_Count].TempNewFlag = false;
			}
		}
		
		// The cash lists are numbered last. m_GiftList and m_mapStr are not touched, so the
		// objects they hold keep their load-time values.
		_Type = 0;
		for (_Type = 0; _Type < 4; ++_Type)
		{
			m_ShopRenewalCashList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_No());
			for (_Count = 0; _Count < m_ShopRenewalCashList[_Type].Count; ++_Count)
			{
				m_ShopRenewalCashList[_Type][_Count].Display_Level_No = _Level_No++;
				m_ShopRenewalCashList[_Type][_Count].TempNewFlag = false;
			}
		}
	
		
	}
	
	public void RefreshSort()
	{
		
	}
	
	/// <summary>
	/// A linear scan over every mapped row using exact string equality. The first match in the
	/// dictionary's enumeration order is returned, and null is returned with no log entry when
	/// nothing matches.
	/// </summary>
	public _Data GetData_byCashItemCode(string _CashItem)
    {
		foreach (KeyValuePair<int, D_shop_renewal_attribute._Data> _Data in m_mapStr)
		{
			if(_Data.Value.CashItemCodeString == _CashItem)
			{	
				return _Data.Value;
			}
				
		}
		return null;
    }
	
	
	/// <summary>
	/// A linear scan by ItemID. Several shop rows can share one ItemID, and only the first one the
	/// enumeration reaches is returned. The result is the mapped object, not a list copy.
	/// </summary>
	public _Data GetData_byItemCode(int _Item)
	{
		foreach (KeyValuePair<int, D_shop_renewal_attribute._Data> _Data in m_mapStr)
		{
			if(_Data.Value.ItemID == _Item)
				return _Data.Value;
		}
		return null;
	}
	
	/// <summary>
	/// Returns true only for the six shop codes listed, and false for any other value.
	/// </summary>
	public bool IsHalloween_Type(int ShopCode)
	{
		switch(ShopCode)	// 부모 상점별 저장함 여기 추가를 시킨 후 무조건 탭에 넣기
		{
		// 상자
		case 60000369:
		case 60000370:
		case 60000371:
		case 60000372:
		case 60000373:
		case 60000374:
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns true for the sixteen shop codes listed in the three groups; the empty case labels
	/// fall through to the same return.
	/// </summary>
	public bool IsPrincess_Type(int ShopCode)
	{
		switch(ShopCode)	// 부모 상점별 저장함 여기 추가를 시킨 후 무조건 탭에 넣기
		{
		// 상자
		case 60000376: // 17 공주 꾸미기 상점
		case 60000377: // 17 공주 꾸미기 상점
		case 60000378: // 17 공주 꾸미기 상점
		case 60000379: // 17 공주 꾸미기 상점
		case 60000380: // 17 공주 꾸미기 상점
		case 60000381: // 17 공주 꾸미기 상점
		case 60000382: // 17 공주 꾸미기 상점
		case 60000383: // 17 공주 꾸미기 상점
		case 60000384: // 17 공주 꾸미기 상점
		case 60000385: // 17 공주 꾸미기 상점
			
		// 장식
		case 60000288:
		case 60000289:
		case 60000290:
		case 60000291:

		// 선물
		case 60000258:
		case 60000259:
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Rebuilds the display order for a given level. BasicSort first renumbers every list and
	/// clears all flags, so an earlier level's marks do not carry over. Then copies whose level
	/// limit equals NowLevel get Display_Level_No 1 and TempNewFlag true, and each list is
	/// re-sorted by Display_Level_No.
	/// </summary>
	public void LevelUpSort(int NowLevel)
	{
		
		int _Type = 0;
		int _Count = 0;
		
		// This call also needs Init to have run, because it indexes every list slot.
		BasicSort();
		
		_Type = 0;
		for (_Type = 0; _Type < 2; ++_Type)
		{
			for (_Count = 0; _Count < m_ShopRenewalHeartList[_Type].Count; ++_Count)
			{
				 // A Buy_Limit_Type of 1 marks a level limit, and Buy_Limit_Value is compared for
				 // exact equality, so items unlocked at lower levels are not marked. For example,
				 // with NowLevel 5 a list holding A (number 12) and B (number 13, limit 1/5) ends
				 // up as B then A.
				 if (m_ShopRenewalHeartList[_Type][_Count].Buy_Limit_Type == 1 && m_ShopRenewalHeartList[_Type][_Count].Buy_Limit_Value == NowLevel) // Level
				{
					m_ShopRenewalHeartList[_Type][_Count].Display_Level_No = 1;
					m_ShopRenewalHeartList[_Type][_Count].TempNewFlag = true;
				}
			}
            // Sorting here is ascending, so the items set to 1 come before the numbers from 10 up
            // given by BasicSort.
            m_ShopRenewalHeartList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_Level_No());
		}
		
		_Type = 0;
		for (_Type = 0; _Type < 5; ++_Type)
		{
			for (_Count = 0; _Count < m_ShopRenewalMiffyList[_Type].Count; ++_Count)
			{
                if (m_ShopRenewalMiffyList[_Type][_Count].Buy_Limit_Type == 1 && m_ShopRenewalMiffyList[_Type][_Count].Buy_Limit_Value == NowLevel) // Level
				{
					m_ShopRenewalMiffyList[_Type][_Count].Display_Level_No = 1;
					m_ShopRenewalMiffyList[_Type][_Count].TempNewFlag = true;
				}
			}
            m_ShopRenewalMiffyList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_Level_No());
		}
		
		_Type = 0;
		for (_Type = 0; _Type < 3; ++_Type)
		{
			for (_Count = 0; _Count < m_ShopRenewalInteriorList[_Type].Count; ++_Count)
			{
                if (m_ShopRenewalInteriorList[_Type][_Count].Buy_Limit_Type == 1 && m_ShopRenewalInteriorList[_Type][_Count].Buy_Limit_Value == NowLevel) // Level
				{
					m_ShopRenewalInteriorList[_Type][_Count].Display_Level_No = 1;
					m_ShopRenewalInteriorList[_Type][_Count].TempNewFlag = true;
				}
			}
            m_ShopRenewalInteriorList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_Level_No());
		}
		
		_Type = 0;
		for (_Type = 0; _Type < 5; ++_Type)
		{
			for (_Count = 0; _Count < m_ShopRenewalDecorationList[_Type].Count; ++_Count)
			{
                if (m_ShopRenewalDecorationList[_Type][_Count].Buy_Limit_Type == 1 && m_ShopRenewalDecorationList[_Type][_Count].Buy_Limit_Value == NowLevel) // Level
				{
					m_ShopRenewalDecorationList[_Type][_Count].Display_Level_No = 1;
					m_ShopRenewalDecorationList[_Type][_Count].TempNewFlag = true;
				}
			}
            m_ShopRenewalDecorationList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_Level_No());
		}
		
		_Type = 0;
		for (_Type = 0; _Type < 4; ++_Type)
		{
			for (_Count = 0; _Count < m_ShopRenewalSnowgloveList[_Type].Count; ++_Count)
			{
                if (m_ShopRenewalSnowgloveList[_Type][_Count].Buy_Limit_Type == 1 && m_ShopRenewalSnowgloveList[_Type][_Count].Buy_Limit_Value == NowLevel) // Level
				{
					m_ShopRenewalSnowgloveList[_Type][_Count].Display_Level_No = 1;
					m_ShopRenewalSnowgloveList[_Type][_Count].TempNewFlag = true;
				}
			}
            m_ShopRenewalSnowgloveList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_Level_No());
		}
		
		_Type = 0;
		for (_Type = 0; _Type < 4; ++_Type)
		{
			for (_Count = 0; _Count < m_ShopRenewalCashList[_Type].Count; ++_Count)
			{
                if (m_ShopRenewalCashList[_Type][_Count].Buy_Limit_Type == 1 && m_ShopRenewalCashList[_Type][_Count].Buy_Limit_Value == NowLevel) // Level
				{
					m_ShopRenewalCashList[_Type][_Count].Display_Level_No = 1;
					m_ShopRenewalCashList[_Type][_Count].TempNewFlag = true;
				}
			}
            m_ShopRenewalCashList[_Type].Sort(new D_shop_renewal_attribute.ComparerOfDataByDisplay_Level_No());
		}
	}
	
    /// <summary>
    /// Orders rows by ascending Display_No; BasicSort uses it before numbering each list.
    /// </summary>
    public class ComparerOfDataByDisplay_No : IComparer<_Data>
    {
        public int Compare(_Data x, _Data y)
        {
			// Equal keys return 0. List.Sort is not stable, so rows with the same
			// Display_No have no fixed order relative to each other.
			if (x.Display_No < y.Display_No)
			{
				return -1;
			}
			return x.Display_No > y.Display_No ? 1 : 0;
        }
    }
	
    /// <summary>
    /// Orders rows by ascending Display_Special_No, in the same form as the other comparers.
    /// </summary>
    public class ComparerOfDataByDisplay_Special_No : IComparer<_Data>
    {
        public int Compare(_Data x, _Data y)
        {
			if (x.Display_Special_No < y.Display_Special_No)
			{
				return -1;
			}
			return x.Display_Special_No > y.Display_Special_No ? 1 : 0;
        }
    }
	
    /// <summary>
    /// Orders rows by ascending Display_Level_No; LevelUpSort uses it to bring level-unlocked
    /// copies to the front.
    /// </summary>
    public class ComparerOfDataByDisplay_Level_No : IComparer<_Data>
    {
        public int Compare(_Data x, _Data y)
        {
			// As in the other comparers, equal keys return 0. Items that share the value 1 after a
			// level-up have no set order among themselves.
			if (x.Display_Level_No < y.Display_Level_No)
			{
				return -1;
			}
            return x.Display_Level_No > y.Display_Level_No ? 1 : 0;
        }
    }
	
}
