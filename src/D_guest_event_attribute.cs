using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Guest-event settings keyed by Type, one row per type; the coin reward lies between
/// Event_Get_Min_Coin and Event_Get_Max_Coin.
/// </summary>
public class D_guest_event_attribute : csvLoadModule {

	public class _Data 
	{
		public byte		Type;	 							// Type	
		public short	Event_Probability;						// Event Running Probability
		public short	Event_Cool_Time;
		public short	Event_Daily_Limits;
		public short	Event_Limits;
		public short	Get_Coin_Probability;					// Gold Probability
		public short	Event_Get_Min_Coin;						// Event 에서 받을 최소 Coin ( 받게 되는 코인은 Min ~ Max 사이 )
		public short	Event_Get_Max_Coin;						// Event 에서 받을 최대 Coin ( 받게 되는 코인은 Min ~ Max 사이 )
		public short	Get_Candy_Probability;					// Candy Event Probability
		public short	Event_Get_Candy;						// Event 에서 받을 사탕 개수
		public short	Candy_Event_Limits;						// Candy Event Limits
		public short	Event_liveTime;							// Event Live Time		
		public short	Get_Heart_Probability;					// Get Heart Probability
		public short	Get_Heart_Value;						// Get Heart Value
		public short	Get_Heart_Limits;						// Get Heart Limits
	}

	Dictionary<int , _Data> m_mapStr = new Dictionary<int, _Data>();

	public D_guest_event_attribute(string _filename) : base(_filename,false)
	{
	}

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
			case 0:		ParseV(ref _tempData.Type, temp);										break;
			case 1:		ParseV(ref _tempData.Event_Probability, temp);							break;
			case 2:		ParseV(ref _tempData.Event_Cool_Time, temp);								break;
			case 3:		ParseV(ref _tempData.Event_Daily_Limits, temp);							break;
			case 4:		ParseV(ref _tempData.Event_Limits, temp);									break;
			case 5:		ParseV(ref _tempData.Get_Coin_Probability, temp);							break;
			case 6:		ParseV(ref _tempData.Event_Get_Min_Coin, temp);							break;
			case 7:		ParseV(ref _tempData.Event_Get_Max_Coin, temp);							break;
			case 8:		ParseV(ref _tempData.Get_Candy_Probability, temp);							break;
			case 9:		ParseV(ref _tempData.Event_Get_Candy, temp);								break;
			case 10:	ParseV(ref _tempData.Candy_Event_Limits, temp);							break;
			case 11:	ParseV(ref _tempData.Event_liveTime, temp);								break;
			case 12:	ParseV(ref _tempData.Get_Heart_Probability, temp);							break;
			case 13:	ParseV(ref _tempData.Get_Heart_Value, temp);								break;
			case 14:	ParseV(ref _tempData.Get_Heart_Limits, temp);								break;
			}
		}
		
		// A duplicate Type makes Add throw, and the loader does not check that Min is not greater
		// than Max.
		m_mapStr.Add(_tempData.Type, _tempData );
	}
	public _Data GetData(int _ID)
	{
		if( ! m_mapStr.ContainsKey(_ID)) 
		{
			Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
			return null;
		}
		
		return m_mapStr[_ID];
	}	
}
