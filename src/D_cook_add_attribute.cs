/*
 * Reads recipe-building records, each with three buy entries and three start entries, stores them
 * by ID, and groups their IDs into per-building lists in m_Chef_Recipe. The lists are sized from
 * D_chef_attribute._Chef_Total_Count on the first SetData call, so the chef table has to be loaded
 * before this one. Get_Add_Recipe then reads an ID back from one of those lists by position.
 */
using UnityEngine;
using System.Collections.Generic;

public class D_cook_add_attribute : csvLoadModule
{
	private int idx;

	public const byte _Max_Recipe_Buy			= 3;
	public const byte _Max_Recipe_Start			= 3;

	public const byte _Chef_Cook_Count			= 3;

	public const byte _Max_ChefStore_Cook		= 10; // 쉐프 상인에서 살수 있는 최대 요리

	public class CRecipe_Buy
	{
		public int 		Recipe_Buy_ID;
		public short	Recipe_Buy_Value;
	};
	public class CRecipe_Start
	{
		public int 		Recipe_Start_ID;
		public short	Recipe_Start_Value;
	};
	public class _Data 
	{
		public int				ID; 						// ID
		public int				Recipe_Building_ID;			// 레시피 빌딩 ID
		public CRecipe_Buy[]	_Recipe_Buy = new CRecipe_Buy[_Max_Recipe_Buy];			// 레시피 구매
		public CRecipe_Start[]	_Recipe_Start = new CRecipe_Start[_Max_Recipe_Start];		// 레시피 사용
		public int				Harvest_Time;				// 얻을 수 있는 Item 시간
		public short			Harvest_Get_Red;				// 얻을 수 있는 레드(몬스터)
		public short			Harvest_Get_Exp;				// 얻을 Exp (Exp는 랜덤 값)
		public short			Recipe_Buy_Candy;			// 얻을 수 있는 사탕
		public short			Recipe_Start_Candy;			// 얻을 수 있는 사탕

	}

	/// <summary>
	/// Holds one list per building slot, filled in load order. Its length is fixed when it is
	/// created and does not follow later changes to the chef count.
	/// </summary>
	public System.Collections.Generic.List<int>[]		m_Chef_Recipe;

	public D_cook_add_attribute(string _filename) : base(_filename,false)
	{
	}

	public Dictionary<int , _Data> m_mapStr = new Dictionary<int, _Data>();

	protected override void SetData (ref Queue<string> _convertedString)
	{

		if (D_chef_attribute._Chef_Total_Count == 0)
		{
			Util.Log("Chef Total Count 0 ");
		}

		// Created once, on the first row. For example, a chef count of 4 gives 8 lists, with
		// indexes 0 to 7.
		if (m_Chef_Recipe == null)
		{
			m_Chef_Recipe = new System.Collections.Generic.List<int> [D_chef_attribute._Chef_Total_Count * 2];

			for (int i = 0; i < D_chef_attribute._Chef_Total_Count * 2; i++)
			{
				m_Chef_Recipe[i] = new System.Collections.Generic.List<int>();
			}
		}


		int cnt = _convertedString.Count;
		_Data _tempData	= new _Data();

		// Each entry object is created before parsing, so that columns 2 to 13 have an object to
		// write into.
		for (int i = 0; i < _Max_Recipe_Buy; ++i)
		{
			_tempData._Recipe_Buy[i] = new CRecipe_Buy();
		}

		for (int i = 0; i < _Max_Recipe_Start; ++i)
		{
			_tempData._Recipe_Start[i] = new CRecipe_Start();
		}

		string temp;
		for(int i = 0; i < cnt ; ++i)
		{
			temp	= _convertedString.Dequeue();
			switch(i)
			{
			case 0:		ParseV(ref _tempData.ID, temp);												break;
			case 1:		ParseV(ref _tempData.Recipe_Building_ID, temp);								break;
			case 2:		ParseV(ref _tempData._Recipe_Buy[0].Recipe_Buy_ID, temp);						break;
			case 3:		ParseV(ref _tempData._Recipe_Buy[0].Recipe_Buy_Value, temp);					break;
			case 4:		ParseV(ref _tempData._Recipe_Buy[1].Recipe_Buy_ID, temp);						break;
			case 5:		ParseV(ref _tempData._Recipe_Buy[1].Recipe_Buy_Value, temp);					break;
			case 6:		ParseV(ref _tempData._Recipe_Buy[2].Recipe_Buy_ID, temp);						break;
			case 7:		ParseV(ref _tempData._Recipe_Buy[2].Recipe_Buy_Value, temp);					break;
			case 8:		ParseV(ref _tempData._Recipe_Start[0].Recipe_Start_ID, temp);					break;
			case 9:		ParseV(ref _tempData._Recipe_Start[0].Recipe_Start_Value, temp);				break;
			case 10:	ParseV(ref _tempData._Recipe_Start[1].Recipe_Start_ID, temp);					break;
			case 11:	ParseV(ref _tempData._Recipe_Start[1].Recipe_Start_Value, temp);				break;
			case 12:	ParseV(ref _tempData._Recipe_Start[2].Recipe_Start_ID, temp);					break;
			case 13:	ParseV(ref _tempData._Recipe_Start[2].Recipe_Start_Value, temp);				break;
			case 14:	ParseV(ref _tempData.Harvest_Time, temp);										break;
			case 15:	ParseV(ref _tempData.Harvest_Get_Red, temp);										break;
			case 16:	ParseV(ref _tempData.Harvest_Get_Exp, temp);									break;
			case 17:	ParseV(ref _tempData.Recipe_Buy_Candy, temp);									break;
			case 18:	ParseV(ref _tempData.Recipe_Start_Candy, temp);								break;
			}
		}

		// When the game is offline and short_HarvestTime is set on the GameInfo component, each
		// harvest time read here is replaced by 5.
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

		// Rows with Recipe_Building_ID 0 are neither stored nor grouped, so GetData logs an error
		// and returns null for their IDs.
		if (_tempData.Recipe_Building_ID == 0) return;

		m_mapStr.Add(_tempData.ID, _tempData );

		// The list index is the building ID minus CDefine.Recipe_Building_ID. A building ID 3
		// above that constant puts the record's ID in list 3, and the result must fall inside the
		// array sized above.
		m_Chef_Recipe[_tempData.Recipe_Building_ID - CDefine.Recipe_Building_ID].Add(_tempData.ID);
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

	/// <summary>
	/// Returns the ID that was added _seq-th (counting from 0) to list _chefID. The two checks only
	/// log, and the lookup runs regardless.
	/// </summary>
	public int	Get_Add_Recipe(int _chefID , int _seq)
	{
		if (_chefID > D_chef_attribute._Chef_Total_Count)
		{
			Util.Log("Chef Id > Chef Total Count");
		}
		if (_seq > m_Chef_Recipe[_chefID].Count)
		{
			Util.Log("Chef Food seq > Chef Recipe foods");
		}

		return m_Chef_Recipe[_chefID][_seq];
	}
}
