/*
 * Loads roulette decks and draws weighted prizes from them. Each SetData call reads a deck's price
 * fields, ten prize triples of type, value and weight, and two string numbers. It then turns the
 * weights into running totals out of 10000 before storing the deck under its Index.
 * Get_Pair_byRandom rolls against those totals and Get_Pair_by_ItemCode finds a prize by type and
 * value, so both depend on SetData having finished.
 */
using System;
using System.Collections.Generic;

public  class D_item_roulette_attribute : csvLoadModule 
{
    /// <summary>
    /// What a deck is paid with (Buy_Type).
    /// </summary>
    public enum eBuy_Type
    {
        Coin = 1,
        Candy = 2,
        Heart = 4,
        Free = 5,
        Powder = 6,
        NewMepa = 7,
    }

    /// <summary>
    /// What a prize pair gives (_Pair._Type).
    /// </summary>
    public enum eItem_Type
    {
        Coin = 1,
        Candy,
        Gem,
        HeartPoint,
        Item,
        Powder,
    }

    /// <summary>
    /// Every deck holds exactly this many prize slots, and the column layout in SetData assumes it.
    /// </summary>
    public const int Count_Of_Pair = 10;
    /// <summary>
    /// Draws fall in 0 to 9999, so a deck whose weights total this value always yields a prize.
    /// </summary>
    const int Max_Probablity = 10000;
    public class _Data
    {
        public class _Pair
        {
            /// <summary>
            /// Slot position 0 to 9, set once in the _Data constructor.
            /// </summary>
            public byte _seq;
            public byte _Type; //m_Item or m_Cash
            public int _Value;  //Item_Code or Cash Count
            /// <summary>
            /// Holds the raw weight after parsing, then the running total once SetData finishes.
            /// </summary>
            public short _Probablity;
        }

        public byte Index;
        public byte Buy_Type;
        public int Price;
        public int Continue_Price; // 연속 구매시 적용될 값
        public int Low_Price;

        public _Pair[] Items;
        public int _Description;
        public int _Deck_StringNo;
        
            
        /// <summary>
        /// Pre-creates all ten pairs so that SetData can parse straight into the Items[k] fields.
        /// </summary>
        public _Data()
        {
            Items = new _Pair[Count_Of_Pair];

            for (int i = 0; i < Count_Of_Pair; ++i) 
            {
                Items[i] = new _Pair();
                Items[i]._seq = (byte)i;
            }
        }
	};

    public  Dictionary<int , _Data> m_mapStr = new  Dictionary<int, _Data>();

	public D_item_roulette_attribute(string _filename) : base(_filename, false)	{}
	
	 protected override void SetData(ref Queue<string> _convertedString)
	{
        int _Max = _convertedString.Count;
        _Data _tempData = new _Data();

		for(int i = 0 ; i < _Max ; ++i)
		{
			string str = _convertedString.Dequeue();
			
			switch( i )
            {
			    case 0: ParseV(ref _tempData.Index , str); break;
                case 1: ParseV(ref _tempData.Buy_Type, str); break;
                case 2: ParseV(ref _tempData.Price, str); break;
                case 3: ParseV(ref _tempData.Continue_Price, str); break;
                case 4: ParseV(ref _tempData.Low_Price, str); break;  

                // Prize k occupies columns 5+3k, 6+3k and 7+3k. For example, prize 9 uses columns
                // 32 to 34.
                case 5: ParseV(ref _tempData.Items[0]._Type, str); break;
                case 6: ParseV(ref _tempData.Items[0]._Value, str); break;
                case 7: ParseV(ref _tempData.Items[0]._Probablity, str); break;


                case 8: ParseV(ref _tempData.Items[1]._Type, str); break;
                case 9: ParseV(ref _tempData.Items[1]._Value, str); break;
                case 10: ParseV(ref _tempData.Items[1]._Probablity, str); break;

                case 11: ParseV(ref _tempData.Items[2]._Type, str); break;
                case 12: ParseV(ref _tempData.Items[2]._Value, str); break;
                case 13: ParseV(ref _tempData.Items[2]._Probablity, str); break;

                case 14: ParseV(ref _tempData.Items[3]._Type, str); break;
                case 15: ParseV(ref _tempData.Items[3]._Value, str); break;
                case 16: ParseV(ref _tempData.Items[3]._Probablity, str); break;

                case 17: ParseV(ref _tempData.Items[4]._Type, str); break;
                case 18: ParseV(ref _tempData.Items[4]._Value, str); break;
                case 19: ParseV(ref _tempData.Items[4]._Probablity, str); break;

                case 20: ParseV(ref _tempData.Items[5]._Type, str); break;
                case 21: ParseV(ref _tempData.Items[5]._Value, str); break;
                case 22: ParseV(ref _tempData.Items[5]._Probablity, str); break;

                case 23: ParseV(ref _tempData.Items[6]._Type, str); break;
                case 24: ParseV(ref _tempData.Items[6]._Value, str); break;
                case 25: ParseV(ref _tempData.Items[6]._Probablity, str); break;

                case 26: ParseV(ref _tempData.Items[7]._Type, str); break;
                case 27: ParseV(ref _tempData.Items[7]._Value, str); break;
                case 28: ParseV(ref _tempData.Items[7]._Probablity, str); break;

                case 29: ParseV(ref _tempData.Items[8]._Type, str); break;
                case 30: ParseV(ref _tempData.Items[8]._Value, str); break;
                case 31: ParseV(ref _tempData.Items[8]._Probablity, str); break;

                case 32: ParseV(ref _tempData.Items[9]._Type, str); break;
                case 33: ParseV(ref _tempData.Items[9]._Value, str); break;
                case 34: ParseV(ref _tempData.Items[9]._Probablity, str); break;

                case 35: ParseV(ref _tempData._Description, str); break;
                case 36: ParseV(ref _tempData._Deck_StringNo, str); break;
			}
		}
            
        // Converts weights to running totals, so weights 2000, 3000, 5000, 0 become 2000, 5000,
        // 10000, 10000. A total above 10000 is logged, but the row is still stored.
        short Probablity = 0;
      for ( int i = 0 ;  i < Count_Of_Pair;  ++i )
      {
          Probablity += _tempData.Items[i]._Probablity;
          _tempData.Items[i]._Probablity = Probablity;
          if (Probablity > Max_Probablity ) 
        {
             Util.LogError(" Probablity Over Error!!  \n ->  Index = " + _tempData.Index + "/ Seq = " + i );
        } 
      }

		// Index is a byte, so deck keys run 0 to 255, and a repeated Index makes Add throw.
		m_mapStr.Add( (int)_tempData.Index ,  _tempData);
	}
	
	public _Data GetData( int _ID )
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
		return m_mapStr[ _ID ];
    }

    public _Data._Pair Get_Pair_byRandom(int _ID)
    {
        _Data _Temp = GetData(_ID);
        
        if( _Temp == null )
            return null;

        // Random.Range with int bounds excludes the top, giving a roll of 0 to 9999.
        short _Random_Count = (short)UnityEngine.Random.Range(0, Max_Probablity);

        _Data._Pair _Temp_Pair = null;

        // Takes the first slot whose running total exceeds the roll: with totals 2000, 5000,
        // 10000, a roll of 4200 picks slot 1. A zero-weight slot repeats the previous total and is
        // never picked. If the totals stop short of the roll, the result is null.
        for (int i = 0; i < Count_Of_Pair; ++i)
        {
            if (_Random_Count < _Temp.Items[i]._Probablity )  { _Temp_Pair =  _Temp.Items[i]; break; }
        }

        return _Temp_Pair;
    }

    /// <summary>
    /// Returns the first slot in the deck whose type and value both match. GetData logs its own
    /// error for an unknown deck, a missing prize is logged here, and both cases return null.
    /// </summary>
    public _Data._Pair Get_Pair_by_ItemCode(int _Deck_Index, int _Type, int _Value)
    {
        _Data _Temp = GetData(_Deck_Index);

        if (_Temp == null)
            return null;

        bool _IsSuccess = false;

        _Data._Pair _Temp_Pair = null;

        for (int i = 0; i < Count_Of_Pair; ++i)
        {
            if (_Type == _Temp.Items[i]._Type && _Value == _Temp.Items[i]._Value) { _Temp_Pair = _Temp.Items[i]; _IsSuccess = true; break; }
        }

        if (!_IsSuccess)
        {
            Util.LogError("Can not Found Type = " + _Type + ",value = " + _Value);
        }
        return _Temp_Pair;
    }


    public int Count_Of()
    {
        return m_mapStr.Count;
    }
}
