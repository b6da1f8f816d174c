/*
 * Parses six-column rows into _Data records keyed by Open_Day and returns them by that day. Each
 * SetData call fills one record from its queue of column strings, and GetData reads the dictionary
 * those calls built.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_cash_event_popup_attribute : csvLoadModule {

	public class _Data 
	{
		public	byte Open_Day;
		public	byte __No_Using____;
		public	int IOS_Item;
		public	int AD_Item;
		public	byte Open_Level;
		public	int SKT_Item;
	}
	
	Dictionary<int , _Data> m_mapStr = new Dictionary<int, _Data>();

	public D_cash_event_popup_attribute(string _filename) : base(_filename,false)
	{
	}
	
	/// <summary>
	/// Column i fills the i-th field. A row shorter than six columns leaves the remaining fields at
	/// their defaults, and extra columns are dequeued but ignored.
	/// </summary>
	protected override void SetData (ref Queue<string> _convertedString)
	{

		int cnt = _convertedString.Count;
		_Data _tempData	= new _Data();
		
		string temp;
		for(int i = 0; i < cnt ; ++i)
		{
			temp	= _convertedString.Dequeue();
			switch(i)
			{
			case 0:	ParseV(ref _tempData.Open_Day, temp);									 	break;
			case 1:	ParseV(ref _tempData.__No_Using____, temp);								break;
			case 2:	ParseV(ref _tempData.IOS_Item, temp);								break;
			case 3:	ParseV(ref _tempData.AD_Item, temp);										break;
			case 4:	ParseV(ref _tempData.Open_Level, temp);									break;
			case 5:	ParseV(ref _tempData.SKT_Item, temp);										break;
			}
		}
		// A row whose Open_Day is 7 is dropped, so GetData(7) returns null.
		if(_tempData.Open_Day == 7) return;

		m_mapStr.Add(_tempData.Open_Day, _tempData );
	}
	public _Data GetData(int _ID)
	{
		// Returns null without logging when the day was never stored.
		if( ! m_mapStr.ContainsKey(_ID)) return null;

		return m_mapStr[_ID];
	}
}
