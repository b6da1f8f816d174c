/*
 * Holds chef records read from a table, each with a required level, two missions, a price, up to
 * five regular cook IDs and one secret cook ID. Each SetData call builds one record, counts its
 * non-zero regular cook slots and increments the shared static _Chef_Total_Count, which
 * D_cook_add_attribute reads to size its per-chef recipe lists. GetData returns a record by ID, or
 * logs an error and returns null when it is absent.
 */
using UnityEngine;
using System.Collections.Generic;

public class D_chef_attribute : csvLoadModule {

	public const byte _Max_Cook = 5;
	public const byte _Max_Cook_Secret = 1;

	public class _Mission
	{
		public byte		Type;		// 개수와 타입
		public int		ID;			// 어떤 종류의 아이템의
		public int		Value;		// 개수를 달성 / 몇 수확 / 몇번째 수확	순서대로
		public byte		Pass_Value;	// Pass

	};
	public class _Data 
	{
		public int				ID;				// 쉐프의 인덱스
		public byte				Require_Level;	// 요구 레벨
		public _Mission[]		Missions = new _Mission[2];	//	쉐프가 원하는 미션
		public byte				PayType;		// 결제 방식
		public int				Price;			// 가격
		public int[]			Cook_ID= new int[_Max_Cook];		// 요리 인덱스
		public int[]			Cook_Secret_ID = new int[_Max_Cook_Secret];		// 요리 인덱스
		public byte				Is_Shop;		// 쉐프 단품판매
		public byte				Is_Event_Chef;	// 이벤트 쉐프 
		public byte				_Count_Of_Normal_Cook;

		/// <summary>
		/// Finds the slot that holds _Cook_ID. It returns 0 to 4 for a regular slot and 5
		/// (_Max_Cook) for the secret slot; when neither matches, it logs and returns 0. Regular
		/// slots are searched first, so a cook ID present in both returns its regular slot.
		/// </summary>
		public byte Get_Index_By_Cook_ID(int _Cook_ID)
		{
			int _return_Index = -1;

			for (int i = 0; i < _Max_Cook; i++)
			{
				if (Cook_ID[i] == _Cook_ID)
				{
					_return_Index = i;
					break;
				}
			}

			if (_return_Index == -1)
			{
				if (Cook_Secret_ID[0] == _Cook_ID)
				{
					_return_Index = D_chef_attribute._Max_Cook;
				}
			}

			if (_return_Index == -1)
			{
				if (Util.IsLoging)	Util.Log(" ERROR !! chef ID= " + ID + ", Cook ID =" + _Cook_ID);
				return 0;
			}

			return (byte)_return_Index;
		}
	}

	/// <summary>
	/// Counts each record SetData has processed. It is a byte, so it holds 0 to 255, and nothing
	/// here resets it.
	/// </summary>
	static public byte	_Chef_Total_Count = 0;

	Dictionary<int , _Data> m_mapStr = new Dictionary<int, _Data>();

	public D_chef_attribute(string _filename) : base(_filename,false)
	{
	}

	protected override void SetData (ref Queue<string> _convertedString)
	{
		int cnt = _convertedString.Count;
		_Data _tempData	= new _Data();
		// Both mission objects must exist before columns 2 to 9 write into their fields through
		// ref.
		_tempData.Missions[0] = new _Mission();
		_tempData.Missions[1] = new _Mission();
		
		 
		string temp;
		for(int i = 0; i < cnt ; ++i)
		{
			temp	= _convertedString.Dequeue();
			switch(i)
			{
			case 0:		ParseV(ref _tempData.ID, temp);												break;
			case 1:		ParseV(ref _tempData.Require_Level, temp);										break;
			case 2:		ParseV(ref _tempData.Missions[0].Type, temp);									break;
			case 3:		ParseV(ref _tempData.Missions[0].ID, temp);									break;
			case 4:		ParseV(ref _tempData.Missions[0].Value, temp);									break;
			case 5:		ParseV(ref _tempData.Missions[0].Pass_Value, temp);							break;
			case 6:		ParseV(ref _tempData.Missions[1].Type, temp);									break;
			case 7:		ParseV(ref _tempData.Missions[1].ID, temp);									break;
			case 8:		ParseV(ref _tempData.Missions[1].Value, temp);									break;
			case 9:		ParseV(ref _tempData.Missions[1].Pass_Value, temp);							break;
			case 10:	ParseV(ref _tempData.PayType, temp);											break;
			case 11:	ParseV(ref _tempData.Price, temp);												break;
			case 12:	ParseV(ref _tempData.Cook_ID[0], temp);										break;
			case 13:	ParseV(ref _tempData.Cook_ID[1], temp);										break;
			case 14:	ParseV(ref _tempData.Cook_ID[2], temp);										break;
			case 15:	ParseV(ref _tempData.Cook_ID[3], temp);										break;
			case 16:	ParseV(ref _tempData.Cook_ID[4], temp);										break;
			case 17:	ParseV(ref _tempData.Cook_Secret_ID[0], temp);									break;
			case 18:	ParseV(ref _tempData.Is_Shop, temp);											break;
			case 19:	ParseV(ref _tempData.Is_Event_Chef, temp);										break;
			}
		}

		_tempData._Count_Of_Normal_Cook = 0;

		// Empty slots hold 0, so cook IDs {101, 102, 0, 103, 0} give a count of 3.
		for (int i = 0; i < D_chef_attribute._Max_Cook; i++)
		{
			if (_tempData.Cook_ID[i] == 0) continue;

			++_tempData._Count_Of_Normal_Cook;
		}


		_Chef_Total_Count++;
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
