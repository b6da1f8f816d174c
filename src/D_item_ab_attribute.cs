/*
 * Holds item rows keyed by ID, each with a buy type, price and value. SetData builds one record
 * per call from four columns, and the getters read records back by ID or by position.
 */
using System.Collections.Generic;

public  class D_item_ab_attribute : csvLoadModule 
{
    public class _Data
	{
			public int		    ID;     
            public byte         Buy_Type;    
            public int          Price;    
            public short        Value;   
	};
    /// <summary>
    /// Currency kinds for Buy_Type. Count equals the number of kinds listed before it.
    /// </summary>
    public enum BuyType : int
    {
        Free = 0,
        Coin = 1,
        Candy = 2,
        Cash = 3,
        Heart = 4,
        Cook = 5,
        Count = 6,
    };
    Dictionary<int, _Data> mDic = new Dictionary<int, _Data>();
    public D_item_ab_attribute( string _filename ):base( _filename , false )
	{}
	
	 protected override void SetData(ref Queue<string> _convertedString)
	{
        int _Max = _convertedString.Count;
        _Data _tempData = new _Data();

		for(int i = 0 ; i < _Max ; ++i)
		{
			string str = _convertedString.Dequeue();
			
			switch( i )
            {
			    case 0: ParseV(ref _tempData.ID , str); break;
                case 1: ParseV(ref _tempData.Buy_Type , str); break;
                case 2: ParseV(ref _tempData.Price, str); break;
                case 3: ParseV(ref _tempData.Value, str); break;
			}
		}
        // Dictionary.Add throws on a repeated ID, so each ID may appear in only one row.
        mDic.Add(_tempData.ID, _tempData);
	}

    public int GetCount()
    {
        return mDic.Count;
    }

    /// <summary>
    /// Walks the dictionary in its enumeration order and returns the _Index-th entry. It returns
    /// null when _Index is negative or not below the count, and the cost grows with the index.
    /// </summary>
    public _Data GetByIndex(int _Index)
    {
        int j = 0;
        foreach (KeyValuePair<int, _Data> p in mDic)
        {
            if (j++ == _Index)
            {
                return p.Value;
            }
        }
        return null;
    }

    public _Data GetData(int _ID)
    {
        if (!mDic.ContainsKey(_ID))
        {
            Util.Log( this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return mDic[_ID];
    }
}
