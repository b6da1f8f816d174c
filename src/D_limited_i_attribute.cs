/*
 * Holds level limits per type, where each row gives the level needed to touch, edit, edit scale
 * and sell. SetData reads five byte columns per call and stores the record under its Type. GetData
 * returns the record, or logs an error and returns null.
 */
using System;
using System.Collections.Generic;

public  class D_limited_i_attribute : csvLoadModule 
{
    public class _Data
	{
	        public byte         Type;                
            public byte         Touch_Lv;    
            public byte         Edit_Lv;  
            public byte         Edit_Scale_Lv; 
            public byte         Sale_Lv; 

        /// <summary>
        /// Writes every field together with the given current level, but only when Util.IsLoging is
        /// set. Type is shown through an eDbType cast.
        /// </summary>
        public void __Log(int CurrentLevel)
        {
            if (Util.IsLoging)
            {
                Util.Log("Limit_i_attr---- Current Level :" + CurrentLevel + "\n"
                                                + "_eDbType:" + (eDbType)Type + "\n"
                                                + "Touch_Lv:" + Touch_Lv + "\nEdit_Lv:" + Edit_Lv + "\nEdit_Scale_Lv:" + Edit_Scale_Lv + "\nSale_Lv:" + Sale_Lv);

            }
        }
	
	};

    private  Dictionary<int , _Data> m_mapStr = new  Dictionary<int, _Data>();
    public D_limited_i_attribute(string _filename)
        : base(_filename, false)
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
			    case 0: ParseV(ref _tempData.Type , str); break;
                case 1: ParseV(ref _tempData.Touch_Lv , str); break;
                case 2: ParseV(ref _tempData.Edit_Lv, str); break;
                case 3: ParseV(ref _tempData.Edit_Scale_Lv, str); break;
                case 4: ParseV(ref _tempData.Sale_Lv, str); break;
			}
		}

		// Type is a byte, so keys run 0 to 255, and each type may appear only once or Add throws.
		m_mapStr.Add( (int)_tempData.Type ,  _tempData);
	}
	
	public _Data GetData( int _Type )
    {
        if (!m_mapStr.ContainsKey(_Type))
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _Type);
            return null;
        }
		return m_mapStr[ _Type ];
    }
}
