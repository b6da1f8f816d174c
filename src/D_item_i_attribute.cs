/*
 * Turns one CSV row of building and decoration attributes into a _Data record and keeps the
 * records in m_mapStr, keyed by ID. SetData takes a queue of column strings and dequeues them in
 * order. It sends each column index to one field, then may shorten the build and harvest times
 * from the scene's GameInfo, and then adds the record to the map. GetData reads the map later; for
 * an unknown ID it logs an error and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Building and decoration attributes, one row of 64 columns, keyed by item ID.
/// </summary>
public class D_item_i_attribute : csvLoadModule 
{
    /// <summary>
    /// Interior kind of an upgrade (PK_CM_INTERIOR_UPGRADE sends the item's DB_Type; the table upgrade sends 4).
    /// </summary>
    public enum eGROUP
    {
        /// <summary>
        /// These members take their values from eDbType cast to int, so changing eDbType renumbers
        /// them. That lets them be compared with the byte DB_Type after a cast.
        /// </summary>
        BUILD_ATTRI = (int)eDbType.Coop,
        MEP_ATTRI = (int)eDbType.Mepa,
    }

    /// <summary>
    /// One record per CSV row. Fields are filled by column index in SetData, not by the order they
    /// are declared here, so reordering the declarations does not change parsing.
    /// </summary>
    public class _Data
	{
			public int		    ID;                 //! アイテム番号
			public byte			Layer_Type;
            public byte         DB_Type;
            public byte         Social_Type;
            /// <summary>
            /// Building_Time and Harvest_Time are the only fields SetData changes after parsing.
            /// </summary>
            public int          Building_Time;
            public short        Building_Get_Exp; 
            public short        Sale_Coin_Value;
            //===================
            public int          Harvest_Time;       //! 刈り取り可能になるまでの時間(10分 = 600)
            /// <summary>
            /// The short-harvest override in SetData leaves this coop time as parsed, so coop
            /// harvests keep their table value.
            /// </summary>
            public int          Harvest_Coop_Time;       
            public short        Harvest_Get_Exp;
            public short        Harvest_Coop_Get_Exp;
            public short        Harvest_Coop_F_Get_exp;
            public short        Harvest_Get_Coin_Probability;
            public short        Harvest_Get_Coin;
            public short        Harvest_Coop_Get_Coin;
            public short        Harvest_Coop_F_Get_Coin;
            public short        Harvest_Get_Candy_Probability;
            public short        Harvest_Get_Candy;
            public short        Harvest_Coop_Get_Candy;
            //===================
            public byte         Is_Upgrade;         //! アップグレードできるかどうか
            /// <summary>
            /// The Upgrade_ fields are read from columns 20 to 24.
            /// </summary>
            public byte         Upgrade_Limit_Type; 
            public short        Upgrade_Limit_Value;
            public byte         Upgrade_Buy_Type;   
            public short        Upgrade_Buy_Value; 
            public int          Upgrade_Item_ID    ;
            public string       UI_Route           ;
            public string       UI_Icon_Name       ;
            public int          Special_Count;  //! あと何個右下に表示か
            //===================
            public byte         IsRotate;
            /// <summary>
            /// Each Scale_N float is followed by its own X and Y bytes; entry 3 has only X and Y.
            /// </summary>
            public float        Scale_1;
            public byte         Scale_1_X;
            public byte         Scale_1_Y;
                                            
            public float        Scale_2;
            public byte         Scale_2_X;
            public byte         Scale_2_Y;
            public byte         Scale_3_X;
            public byte         Scale_3_Y;
                                            
            public float        Scale_4;
            public byte         Scale_4_X;
            public byte         Scale_4_Y;
                                            
            public float        Scale_5;
            public byte         Scale_5_X;
            public byte         Scale_5_Y;
                                            
            public float        Scale_6;
            public byte         Scale_6_X;
            public byte         Scale_6_Y;
            
            public float        Scale_7;
            public byte         Scale_7_X;
            public byte         Scale_7_Y;
                                            
            public float        Scale_8;
            public byte         Scale_8_X;
            public byte         Scale_8_Y;
                                            
            public float        Scale_9;
            public byte         Scale_9_X;
            public byte         Scale_9_Y;
                                            
            public float        Scale_10;
            public byte         Scale_10_X;
            public byte         Scale_10_Y;
            
            public float        Scale_11;
            public byte         Scale_11_X;
            public byte         Scale_11_Y;
            
            //===================
            public short        Need_Candy;
            public short        Require_Powder;
            public short        PowderPoint;
	};

	/// <summary>
	/// Public and mutable. Indexing it directly with a missing ID throws KeyNotFoundException,
	/// while GetData logs and returns null instead.
	/// </summary>
	public  Dictionary<int , _Data> m_mapStr = new  Dictionary<int, _Data>();
	
	public D_item_i_attribute( string _filename ):base( _filename , false )	{}
	
	 /// <summary>
	 /// The column order must match the CSV exactly. Inserting a column shifts every later case,
	 /// and a shifted value of the wrong type goes to the wrong field.
	 /// </summary>
	 protected override void SetData(ref Queue<string> _convertedString)
	{
        // The count is read once before the loop because each Dequeue shrinks the queue. With 64
        // columns, a condition of i < _convertedString.Count would stop at i = 32 and leave the
        // last 32 fields unset.
        int _Max = _convertedString.Count;
        // A new object for each call, so every stored row is its own instance and no row
        // overwrites another.
        _Data _tempData = new _Data();

		for(int i = 0 ; i < _Max ; ++i)
		{
			string str = _convertedString.Dequeue();
			
			// Columns past index 63 are dequeued but match no case, so they are dropped. A short
			// row leaves its later fields at their defaults: 0, or null for strings.
			switch( i )
            {
			    case 0: ParseV(ref _tempData.ID , str); break;
			    case 1: ParseV(ref _tempData.Layer_Type , str); break;
			    case 2: ParseV(ref _tempData.DB_Type , str); break;
			    case 3: ParseV(ref _tempData.Social_Type , str); break;
			    case 4: ParseV(ref _tempData.Building_Time , str); break;
			    case 5: ParseV(ref _tempData.Building_Get_Exp , str); break;
			    case 6: ParseV(ref _tempData.Sale_Coin_Value , str); break;

			    case 7: ParseV(ref _tempData.Harvest_Time , str); break;
			    case 8: ParseV(ref _tempData.Harvest_Coop_Time , str); break;
			    case 9: ParseV(ref _tempData.Harvest_Get_Exp , str); break;
			    case 10: ParseV(ref _tempData.Harvest_Coop_Get_Exp , str); break;
                case 11: ParseV(ref _tempData.Harvest_Coop_F_Get_exp, str); break;
                case 12: ParseV(ref _tempData.Harvest_Get_Coin_Probability, str); break;
                case 13: ParseV(ref _tempData.Harvest_Get_Coin, str); break;
                case 14: ParseV(ref _tempData.Harvest_Coop_Get_Coin, str); break;
                case 15: ParseV(ref _tempData.Harvest_Coop_F_Get_Coin, str); break;
                case 16: ParseV(ref _tempData.Harvest_Get_Candy_Probability, str); break;
                case 17: ParseV(ref _tempData.Harvest_Get_Candy, str); break;
                case 18: ParseV(ref _tempData.Harvest_Coop_Get_Candy, str); break;

			    case 19: ParseV(ref _tempData.Is_Upgrade , str); break;
			    case 20: ParseV(ref _tempData.Upgrade_Limit_Type , str); break;
			    case 21: ParseV(ref _tempData.Upgrade_Limit_Value , str); break;
			    case 22: ParseV(ref _tempData.Upgrade_Buy_Type , str); break;
			    case 23: ParseV(ref _tempData.Upgrade_Buy_Value , str); break;
			    case 24: ParseV(ref _tempData.Upgrade_Item_ID , str); break;
			    // The route is stored as raw text; every other column goes through ParseV.
			    case 25: _tempData.UI_Route = str; break;
			    // Unlike UI_Route, the icon name goes through the string overload of ParseV, so
			    // any handling that overload applies reaches this field but not the route.
			    case 26: ParseV(ref _tempData.UI_Icon_Name , str); break;
			    case 27: ParseV(ref _tempData.Special_Count , str); break;

                case 28: ParseV(ref _tempData.IsRotate, str); break;
                case 29: ParseV(ref _tempData.Scale_1, str); break;
                case 30: ParseV(ref _tempData.Scale_1_X, str); break;
                case 31: ParseV(ref _tempData.Scale_1_Y, str); break;
                case 32: ParseV(ref _tempData.Scale_2, str); break;
                case 33: ParseV(ref _tempData.Scale_2_X, str); break;
                case 34: ParseV(ref _tempData.Scale_2_Y, str); break;
                // Columns 35 and 36 are the X/Y of entry 3, which has no float; Scale_4 starts at
                // 37.
                case 35: ParseV(ref _tempData.Scale_3_X, str); break;
                case 36: ParseV(ref _tempData.Scale_3_Y, str); break;
                case 37: ParseV(ref _tempData.Scale_4, str); break;
                case 38: ParseV(ref _tempData.Scale_4_X, str); break;
                case 39: ParseV(ref _tempData.Scale_4_Y, str); break;
                case 40: ParseV(ref _tempData.Scale_5, str); break;
                case 41: ParseV(ref _tempData.Scale_5_X, str); break;
                case 42: ParseV(ref _tempData.Scale_5_Y, str); break;
                case 43: ParseV(ref _tempData.Scale_6, str); break;
                case 44: ParseV(ref _tempData.Scale_6_X, str); break;
                case 45: ParseV(ref _tempData.Scale_6_Y, str); break;
                case 46: ParseV(ref _tempData.Scale_7, str); break;
                case 47: ParseV(ref _tempData.Scale_7_X, str); break;
                case 48: ParseV(ref _tempData.Scale_7_Y, str); break;
                case 49: ParseV(ref _tempData.Scale_8, str); break;
                case 50: ParseV(ref _tempData.Scale_8_X, str); break;
                case 51: ParseV(ref _tempData.Scale_8_Y, str); break;
                case 52: ParseV(ref _tempData.Scale_9, str); break;
                case 53: ParseV(ref _tempData.Scale_9_X, str); break;
                case 54: ParseV(ref _tempData.Scale_9_Y, str); break;
                case 55: ParseV(ref _tempData.Scale_10, str); break;
                case 56: ParseV(ref _tempData.Scale_10_X, str); break;
                case 57: ParseV(ref _tempData.Scale_10_Y, str); break;
                case 58: ParseV(ref _tempData.Scale_11, str); break;
                case 59: ParseV(ref _tempData.Scale_11_X, str); break;
                case 60: ParseV(ref _tempData.Scale_11_Y, str); break;
                case 61: ParseV(ref _tempData.Need_Candy, str); break;
                case 62: ParseV(ref _tempData.Require_Powder, str); break;
                case 63: ParseV(ref _tempData.PowderPoint, str); break;
			}
		}

        // Looked up once per row while loading, so a GameInfo object must already exist in the
        // scene for the override below to apply.
        GameObject _Temp = GameObject.Find("GameInfo");
        // With no GameInfo object in the scene, the row is stored exactly as parsed.
        if( _Temp != null ) {
            GameInfo _info = _Temp.GetComponent<GameInfo>();

            // Offline with short harvest enabled, DB_Type 3 items get 3-second build and harvest
            // times. This change is baked into the loaded table, not applied at use time.
            if( false == _info.TryOnline && (true == _info.short_HarvestTime) && _tempData.DB_Type == 3 ) {
                // Both values are set to 3 only when all three conditions hold: TryOnline is
                // false, short_HarvestTime is true and DB_Type is 3. A DB_Type 2 item, for
                // example, keeps its CSV times even offline.
                _tempData.Building_Time = 3;
                _tempData.Harvest_Time = 3;
            }
        }

		// A duplicate ID throws while loading.
		m_mapStr.Add(  _tempData.ID , _tempData);
	}
	
	/// <summary>
	/// The lookup costs two dictionary lookups: ContainsKey, then the indexer. Callers must handle
	/// the null returned for an unknown ID.
	/// </summary>
	public _Data GetData( int _ID )
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            // The message carries the runtime type name and the missing ID, so a failed lookup
            // names the table it came from.
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
		return m_mapStr[ _ID ];
    }
}
