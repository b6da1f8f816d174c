/*
 * Reads secret-cook probability rows, each holding an index and ten triples of probability, secret
 * cook ID and count, and keeps them by Index. Rows with Index 1 or 2 also feed
 * m_List_SecretRecipe, which GetSecretRecipe_Max and GetSecretRecipe expose by position. ChefID is
 * never read from the table; SetChefID writes it onto an already loaded record afterward.
 */
using UnityEngine;
using System.Collections.Generic;

public class D_cook_probability_attribute : csvLoadModule {

	public class _Data 
	{
		public int		Index;									// Index	
		public byte		ChefID;
		public int	Cook_Secret_Probability_01;
		public int	Cook_Secret_ID_01;
		public int	Count_01;
		public int	Cook_Secret_Probability_02;
		public int	Cook_Secret_ID_02;
		public int	Count_02;
		public int	Cook_Secret_Probability_03;
		public int	Cook_Secret_ID_03;
		public int	Count_03;
		public int	Cook_Secret_Probability_04;
		public int	Cook_Secret_ID_04;
		public int	Count_04;
		public int	Cook_Secret_Probability_05;
		public int	Cook_Secret_ID_05;
		public int	Count_05;
		public int	Cook_Secret_Probability_06;
		public int	Cook_Secret_ID_06;
		public int	Count_06;
		public int	Cook_Secret_Probability_07;
		public int	Cook_Secret_ID_07;
		public int	Count_07;
		public int	Cook_Secret_Probability_08;
		public int	Cook_Secret_ID_08;
		public int	Count_08;
		public int	Cook_Secret_Probability_09;
		public int	Cook_Secret_ID_09;
		public int	Count_09;
		public int	Cook_Secret_Probability_10;
		public int	Cook_Secret_ID_10;
		public int	Count_10;
	}

	Dictionary<int , _Data> m_mapStr = new Dictionary<int, _Data>();
	/// <summary>
	/// Holds the first five secret cook IDs of rows 1 and 2 in load order, including duplicates and
	/// zero values. It has at most 10 entries when each of those indexes appears once.
	/// </summary>
	List<int>		m_List_SecretRecipe		= new List<int>();

	public D_cook_probability_attribute(string _filename, bool _needCollect_AllCode) : base(_filename,_needCollect_AllCode)
	{
	}

	/// <summary>
	/// Column 0 is Index, and each following group of three columns fills one triple: columns 1 to
	/// 3 go to slot 01, and columns 28 to 30 go to slot 10. A row shorter than 31 columns leaves
	/// the missing fields at 0.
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
			case 0:		ParseV(ref _tempData.Index, temp);									 	break;
			case 1:		ParseV(ref _tempData.Cook_Secret_Probability_01, temp);					break;
			case 2:		ParseV(ref _tempData.Cook_Secret_ID_01, temp);								break;
			case 3:		ParseV(ref _tempData.Count_01, temp);	 									break;
			case 4:		ParseV(ref _tempData.Cook_Secret_Probability_02, temp);					break;
			case 5:		ParseV(ref _tempData.Cook_Secret_ID_02, temp);								break;
			case 6:		ParseV(ref _tempData.Count_02, temp);	 									break;
			case 7:		ParseV(ref _tempData.Cook_Secret_Probability_03, temp);					break;
			case 8:		ParseV(ref _tempData.Cook_Secret_ID_03, temp);								break;
			case 9:		ParseV(ref _tempData.Count_03, temp);	 									break;
			case 10:	ParseV(ref _tempData.Cook_Secret_Probability_04, temp);					break;
			case 11:	ParseV(ref _tempData.Cook_Secret_ID_04, temp);								break;
			case 12:	ParseV(ref _tempData.Count_04, temp);	 									break;
			case 13:	ParseV(ref _tempData.Cook_Secret_Probability_05, temp);					break;
			case 14:	ParseV(ref _tempData.Cook_Secret_ID_05, temp);								break;
			case 15:	ParseV(ref _tempData.Count_05, temp);	 									break;
			case 16:	ParseV(ref _tempData.Cook_Secret_Probability_06, temp);					break;
			case 17:	ParseV(ref _tempData.Cook_Secret_ID_06, temp);								break;
			case 18:	ParseV(ref _tempData.Count_06, temp);	 									break;
			case 19:	ParseV(ref _tempData.Cook_Secret_Probability_07, temp);					break;
			case 20:	ParseV(ref _tempData.Cook_Secret_ID_07, temp);								break;
			case 21:	ParseV(ref _tempData.Count_07, temp);	 									break;
			case 22:	ParseV(ref _tempData.Cook_Secret_Probability_08, temp);					break;
			case 23:	ParseV(ref _tempData.Cook_Secret_ID_08, temp);								break;
			case 24:	ParseV(ref _tempData.Count_08, temp);	 									break;
			case 25:	ParseV(ref _tempData.Cook_Secret_Probability_09, temp);					break;
			case 26:	ParseV(ref _tempData.Cook_Secret_ID_09, temp);								break;
			case 27:	ParseV(ref _tempData.Count_09, temp);	 									break;
			case 28:	ParseV(ref _tempData.Cook_Secret_Probability_10, temp);					break;
			case 29:	ParseV(ref _tempData.Cook_Secret_ID_10, temp);								break;
			case 30:	ParseV(ref _tempData.Count_10, temp);	 									break;
			}
		}
		// Add runs before the list step and throws on a repeated Index, so a duplicate row adds
		// nothing to the list.
		m_mapStr.Add(_tempData.Index, _tempData );
		// Only slots 01 to 05 are collected; slots 06 to 10 can be reached only through GetData.
		if(_tempData.Index == 1 || _tempData.Index == 2)
		{
			m_List_SecretRecipe.Add(_tempData.Cook_Secret_ID_01);
			m_List_SecretRecipe.Add(_tempData.Cook_Secret_ID_02);
			m_List_SecretRecipe.Add(_tempData.Cook_Secret_ID_03);
			m_List_SecretRecipe.Add(_tempData.Cook_Secret_ID_04);
			m_List_SecretRecipe.Add(_tempData.Cook_Secret_ID_05);
		}
	}
	/// <summary>
	/// Logs an error and does nothing for an unknown index. The byte cast keeps only the low eight
	/// bits, so 258 is stored as 2.
	/// </summary>
	public void SetChefID(int _ID, int ChifID)
	{
		if( ! m_mapStr.ContainsKey(_ID)) 
		{
			Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
			return;
		}
		
		 m_mapStr[_ID].ChefID = (byte)ChifID;
	}
	/// <summary>
	/// Logs an error and returns null for an unknown index.
	/// </summary>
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
	/// Counts the entries collected from rows 1 and 2, not the number of rows.
	/// </summary>
	public int GetSecretRecipe_Max()
	{
		return m_List_SecretRecipe.Count;
	}
	public int GetSecretRecipe(int _index)
	{
		// An index at or past the list count returns 0 instead of throwing.
		if(_index >= m_List_SecretRecipe.Count) return 0;
		return m_List_SecretRecipe[_index];
	}
}
