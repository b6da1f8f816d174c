/*
 * Keeps material rows in a list in load order. Each SetData call appends one record holding an ID
 * and a material type.
 */
using System;
using System.Collections.Generic;

public  class D_item_m_attribute : csvLoadModule 
{
    public class _Data
	{
			public int		    m_ID;                 
			public byte			m_Material_Type;		
	};
    private  List<_Data> m_map = new List<_Data>();
    public int m_Count = 199;

    public D_item_m_attribute(string _filename) : base(_filename, false) { }
    public D_item_m_attribute(string _filename, bool _needCollect_AllCode) : base(_filename, _needCollect_AllCode) { }
	 protected override void SetData(ref Queue<string> _convertedString)
	{
        int _Max = _convertedString.Count;
        _Data _tempData = new _Data();

		for(int i = 0 ; i < _Max ; ++i)
		{
			string str = _convertedString.Dequeue();
			
			switch( i )
            {
			    case 0: ParseV(ref _tempData.m_ID , str); break;
			    case 1: ParseV(ref _tempData.m_Material_Type , str); break;
			}
		}
        // There is no key check, so repeated IDs are kept as separate entries.
        m_map.Add(_tempData);
	}


	
	/// <summary>
	/// Takes a list position, not m_ID, so the first loaded row is index 0. Positions outside 0 to
	/// Count-1 log an error and return null.
	/// </summary>
	public _Data GetData( int _Index )
    {
        if (m_map == null || _Index < 0 || _Index >= m_map.Count)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _Index);
            return null;
        }
		return m_map[ _Index ];
    }
}
