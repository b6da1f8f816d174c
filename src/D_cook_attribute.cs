using UnityEngine;
using System.Collections.Generic;

public class D_cook_attribute : csvLoadModule
{
	public const byte _Max_Grade				= 3;
	public const byte _Max_Probability_ID 		= 4;

	public class CGrade
	{
		public int		Upgrade_Count;				// 다음 업그레이드 까지 필요 Exp
		public byte		Bonus_Type;					// 보너스 아이템 생성 종류
		public int		Bonus_Value;				// 보너스 아이템 생성 개수
		public short	Pass_Value;					// 수치
	}
	
	public class _Data 
	{
		public int		ID;								// ID
		public byte		Buy_Type;
		public short		Buy_Value;
		public string	Title;							//  이름

		public int		Harvest_Time;					// 얻을 수 있는 Item 시간
		public short		Harvest_Get_Exp;				// 얻을 Exp (Exp는 랜덤 값)
		public short		Harvest_Get_Coin_Probability;	// 얻을 수 있는 코인 확률
		public short		Harvest_Get_Coin;				// 얻을 수 있는 코인 ( Harvest_Get_Coin_Probability , Harvest_Magic_Get_Coin 에 의해 변환됨 )
		public short		Harvest_Magic_Get_Coin;			// Magic Machine 에 의해 얻을 Coin 값 ( 0 이면 Magic Machine 에 의해 변화 없음 )
		public short		Harvest_Get_Candy_Probability;	// 얻을 수 있는 사탕 확률
		public short		Harvest_Get_Candy;				// 얻을 수 있는 사탕 ( Harvest_Get_Candy_Probability , Harvest_Magic_Get_Candy 에 의해 변환됨 )
		public short		Harvest_Magic_Get_Candy;			// Magic Machine 에 의해 얻을 Candy 값 ( 0 이면 Magic Machine 에 의해 변화 없음 )
		public short		Harvest_Get_Powder;				// 쉐프 Clone 의 코인으로 얻을수 있는 Powder
		public short		Harvest__Magic_Get_Powder;		// Magic Machine 에 의해 얻을 Powder 값 ( 0 이면 Magic Machine 에 의해 변화 없음 )

		public byte		Chef_ID;						// 쉐프 인덱스
		public byte		Cook_Type;						// 요리 종류
		
		public int		_Total_Count;
		public CGrade[]	_Grade = new CGrade[_Max_Grade];				// 레벨 별
		public short[]	Probability_ID = new short[_Max_Probability_ID];

		/// <summary>
		/// Thresholds accumulate: with Upgrade_Count {10,20,30}, Exp 5 gives 0, Exp 25 gives 1, Exp
		/// 59 gives 2, Exp 60 or more gives _Max_Grade (3).
		/// </summary>
		public byte Get_Grade_by_Exp(int _Exp)
		{
			byte _result = _Max_Grade;
			int temp_count = 0;

			for(byte i = 0; i < _Max_Grade; ++i)
			{
				temp_count += _Grade[i].Upgrade_Count;

				if( _Exp < temp_count )
				{
					_result = i;
					break;
				}
			}

			return _result;
		}
	}

	Dictionary<int , _Data> m_mapStr = new Dictionary<int, _Data>();

	public D_cook_attribute(string _filename, bool _needCollect_AllCode) : base(_filename,_needCollect_AllCode)
	{
	}

	/// <summary>
	/// Columns map by position; Title has no column and is filled from the item string table after
	/// parsing.
	/// </summary>
	protected override void SetData (ref Queue<string> _convertedString)
	{
		int cnt = _convertedString.Count;
		_Data _tempData	= new _Data();

		for(int i = 0; i < _Max_Grade; ++i)
		{
			_tempData._Grade[i] = new CGrade();
		}

		string temp;
		for(int i = 0; i < cnt ; ++i)
		{
			temp	= _convertedString.Dequeue();
			switch(i)
			{
			case 0:		ParseV(ref _tempData.ID, temp);									break;
			case 1:		ParseV(ref _tempData.Buy_Type, temp);								break;
			case 2:		ParseV(ref _tempData.Buy_Value, temp);								break;
			case 3:		ParseV(ref _tempData.Harvest_Time, temp);							break;
			case 4:		ParseV(ref _tempData.Harvest_Get_Exp, temp);						break;
			case 5:		ParseV(ref _tempData.Harvest_Get_Coin_Probability, temp);			break;
			case 6:		ParseV(ref _tempData.Harvest_Get_Coin, temp);						break;
			case 7:		ParseV(ref _tempData.Harvest_Magic_Get_Coin, temp);				break;
			case 8:		ParseV(ref _tempData.Harvest_Get_Candy_Probability, temp);			break;
			case 9:		ParseV(ref _tempData.Harvest_Get_Candy, temp);						break;
			case 10:	ParseV(ref _tempData.Harvest_Magic_Get_Candy, temp);				break;
			case 11:	ParseV(ref _tempData.Harvest_Get_Powder, temp);					break;
			case 12:	ParseV(ref _tempData.Harvest__Magic_Get_Powder, temp);				break;
			case 13:	ParseV(ref _tempData.Chef_ID, temp);								break;
			case 14:	ParseV(ref _tempData.Cook_Type, temp);								break;

			case 15:	ParseV(ref _tempData._Grade[0].Upgrade_Count, temp);				break;
			case 16:	ParseV(ref _tempData._Grade[0].Bonus_Type, temp);					break;
			case 17:	ParseV(ref _tempData._Grade[0].Bonus_Value, temp);					break;
			case 18:	ParseV(ref _tempData._Grade[0].Pass_Value, temp);					break;

			case 19:	ParseV(ref _tempData._Grade[1].Upgrade_Count, temp);				break;
			case 20:	ParseV(ref _tempData._Grade[1].Bonus_Type, temp);					break;
			case 21:	ParseV(ref _tempData._Grade[1].Bonus_Value, temp);					break;
			case 22:	ParseV(ref _tempData._Grade[1].Pass_Value, temp);					break;

			case 23:	ParseV(ref _tempData._Grade[2].Upgrade_Count, temp);				break;
			case 24:	ParseV(ref _tempData._Grade[2].Bonus_Type, temp);					break;
			case 25:	ParseV(ref _tempData._Grade[2].Bonus_Value, temp);					break;
			case 26:	ParseV(ref _tempData._Grade[2].Pass_Value, temp);					break;

			case 27:	ParseV(ref _tempData.Probability_ID[0], temp);						break;
			case 28:	ParseV(ref _tempData.Probability_ID[1], temp);						break;
			case 29:	ParseV(ref _tempData.Probability_ID[2], temp);						break;
			case 30:	ParseV(ref _tempData.Probability_ID[3], temp);						break;
			}
		}
		// _Total_Count is the Exp needed to pass every grade, the same sum Get_Grade_by_Exp
		// reaches at its last step.
		for (int i = 0; i < _Max_Grade; i++)
		{
			_tempData._Total_Count += _tempData._Grade[i].Upgrade_Count;
		}

		// This is the same offline test override as in D_cook_add_attribute; it forces
		// Harvest_Time to 5.
		GameObject temp_obj		= GameObject.Find("GameInfo");
		
		if(temp_obj != null)
		{
			GameInfo temp_GameInfo = temp_obj.GetComponent<GameInfo>();
			
			if(temp_GameInfo.TryOnline == false )
			{
				if(temp_GameInfo.short_HarvestTime == true)
				{
					_tempData.Harvest_Time = 5;
				}
			}
		}

		// The string table must already hold this ID; a null result throws on .Name.
		var temp_string = csvLoader.m_string_item.GetData(_tempData.ID);

		_tempData.Title = temp_string.Name;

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
