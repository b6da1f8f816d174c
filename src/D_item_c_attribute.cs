/*
 * Holds item rows keyed by ID with a type, a value and a UI route and icon name. SetData fills one
 * record per call from five columns, and GetData looks it up, logging an error and returning null
 * for an unknown ID.
 */
using System;
using System.Collections.Generic;

public class D_item_c_attribute : csvLoadModule 
{
    private  Dictionary<int , _Data> m_mapStr = new  Dictionary<int, _Data>();
    
    /// <summary>
    /// This constructor passes the collect-all flag straight to the base, while the one-argument
    /// form passes false.
    /// </summary>
    public D_item_c_attribute(string _filename,bool _needCollect_AllCode) : base( _filename , _needCollect_AllCode) {	}
    public D_item_c_attribute( string _filename ):base( _filename , false    )	{}

    public class _Data
	{
		public int		    ID;			
		public byte			Type;	
        public int          Value;
        public string       UI_Route;
        public string       UI_Icon_Name;
	};

	 protected override void SetData(ref Queue<string> _convertedString)
	{
        int _Max = _convertedString.Count;
        _Data _tempData = new _Data();

		for(int i = 0 ; i < _Max ; ++i)
		{
			string str = _convertedString.Dequeue();
			
			switch( i )
            {
			case 0:  ParseV(ref _tempData.ID , str);  break;
            case 1:  ParseV(ref _tempData.Type, str);  break;
			case 2:  ParseV(ref _tempData.Value, str);  break;
            // The route column is stored as the raw string, while every other column goes through
            // ParseV.
            case 3:  _tempData.UI_Route = str;  break;
            case 4:  ParseV(ref _tempData.UI_Icon_Name, str);  break;
			}
		}
		m_mapStr.Add(  _tempData.ID , _tempData );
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
}
