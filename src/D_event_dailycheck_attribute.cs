/*
 * Loads daily-check reward rows, each keyed by an accumulated day and holding two sets of reward
 * type, value and string ID, and returns the row for a given day.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_event_dailycheck_attribute : csvLoadModule {

	static public byte _Max_Daily_Event_UI_Count = 20;		
 	
	public class _Data 
	{
		public byte		Acc_Day;    
		public byte		Reward_Type_01;  
		public int		Reward_Value_01; 
		public int		Reward_String_01;  
		public byte		Reward_Type_02;    
		public int		Reward_Value_02;    
		public int		Reward_String_02;     
	}
	
	Dictionary<int , _Data> m_mapStr = new Dictionary<int, _Data>();

	public D_event_dailycheck_attribute(string _filename) : base(_filename,false)
	{
	}
	
	/// <summary>
	/// Seven columns fill the fields in declaration order. Missing columns leave their fields at 0,
	/// and extra columns are dequeued and ignored.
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
			case 0:	ParseV(ref _tempData.Acc_Day, temp);									 	break;
			case 1:	ParseV(ref _tempData.Reward_Type_01, temp);								break;
			case 2:	ParseV(ref _tempData.Reward_Value_01, temp);								break;
			case 3:	ParseV(ref _tempData.Reward_String_01, temp);								break;
			case 4:	ParseV(ref _tempData.Reward_Type_02, temp);								break;
			case 5:	ParseV(ref _tempData.Reward_Value_02, temp);								break;
			case 6:	ParseV(ref _tempData.Reward_String_02, temp);								break;
			}
		}
		
		// Acc_Day is a byte, so keys run from 0 to 255, and a repeated day makes Dictionary.Add
		// throw.
		m_mapStr.Add(_tempData.Acc_Day, _tempData );
	}
	/// <summary>
	/// Unknown days are logged as errors and return null.
	/// </summary>
	public _Data GetData(int _Acc_Day)
	{
		if( ! m_mapStr.ContainsKey(_Acc_Day)) 
		{
			Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _Acc_Day);
			return null;
		}

		return m_mapStr[_Acc_Day];
	}
}
