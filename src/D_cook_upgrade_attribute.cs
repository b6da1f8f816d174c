using UnityEngine;
using System.Collections.Generic;

public class D_cook_upgrade_attribute : csvLoadModule 
{
	/// <summary>
	/// ID is a byte, so the sheet's IDs must fit 0-255; the int fields here are wider than the
	/// matching short fields in D_cook_attribute.
	/// </summary>
	public class _Data
	{
		public byte		ID;										// ID
		public int		Harvest_Time;							// 얻을 수 있는 Item 시간
		public int		Harvest_Get_Exp;						// 얻을 Exp (Exp는 랜덤 값)
		public int		Harvest_Get_Coin;						// 얻을 수 있는 코인 ( Harvest_Get_Coin_Probability , Harvest_Magic_Get_Coin 에 의해 변환됨 )
		public int		Harvest_Magic_Get_Coin;					// Magic Machine 에 의해 얻을 Coin 값 ( 0 이면 Magic Machine 에 의해 변화 없음 )
		public int		Harvest_Get_Candy;						// 얻을 수 있는 사탕 ( Harvest_Get_Candy_Probability , Harvest_Magic_Get_Candy 에 의해 변환됨 )
		public int		Harvest_Magic_Get_Candy;				// Magic Machine 에 의해 얻을 Candy 값 ( 0 이면 Magic Machine 에 의해 변화 없음 )
		public int		Harvest_Get_Powder;						// 쉐프 Clone 의 코인으로 얻을수 있는 Powder
		public int		Harvest__Magic_Get_Powder;				// Magic Machine 에 의해 얻을 Powder 값 ( 0 이면 Magic Machine 에 의해 변화 없음 )
	}

	Dictionary<int , _Data> m_mapStr = new Dictionary<int, _Data>();

	public D_cook_upgrade_attribute(string _filename, bool _needCollect_AllCode) : base(_filename,_needCollect_AllCode)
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
			case 0:		ParseV(ref _tempData.ID, temp);							break;
			case 1:		ParseV(ref _tempData.Harvest_Time, temp);					break;
			case 2:		ParseV(ref _tempData.Harvest_Get_Exp, temp);				break;
			case 3:		ParseV(ref _tempData.Harvest_Get_Coin, temp);				break;
			case 4:		ParseV(ref _tempData.Harvest_Magic_Get_Coin, temp);		break;
			case 5:		ParseV(ref _tempData.Harvest_Get_Candy, temp);				break;
			case 6:		ParseV(ref _tempData.Harvest_Magic_Get_Candy, temp);		break;
			case 7:		ParseV(ref _tempData.Harvest_Get_Powder, temp);			break;
			case 8:		ParseV(ref _tempData.Harvest__Magic_Get_Powder, temp);		break;
			}
		}
		// A byte key is widened to int for the dictionary; a duplicate ID throws.
		m_mapStr.Add(_tempData.ID, _tempData );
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
