/*
 * Holds cooking slot rows keyed by ID, each with a candy buy value and a coin sale value. Each
 * SetData call reads three columns into one record, and GetData returns it, logging an error and
 * returning null for an unknown ID.
 */
using System.Collections.Generic;

public  class D_item_cookslot_attribute : csvLoadModule 
{
    public class _Data
	{
			public int		    ID;     
            public int          Buy_Candy_Value;    
            public int          Sale_Coin_Value;    
	};
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
    /// <summary>
    /// The collect-all flag goes straight to the base constructor.
    /// </summary>
    public D_item_cookslot_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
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
                case 1: ParseV(ref _tempData.Buy_Candy_Value , str); break;
                case 2: ParseV(ref _tempData.Sale_Coin_Value, str); break;
			}
		}
		// Add throws if an ID repeats, so IDs must be unique across rows.
		m_mapStr.Add(  _tempData.ID , _tempData);
	}

    public _Data GetData(int _ID)
    {

        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[ _ID ];
    }
}
