/*
 * Loads pairs of chat strings keyed by the first string, and returns the pair for a given string,
 * or null when none was loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_chat_mod : csvLoadModule {

	public class _Data 
	{
		public string	Bad_Chat;
		public string	Modify_Chat;
	}
	
	Dictionary<string , _Data> m_mapStr = new Dictionary<string, _Data>();
	List<string>		m_List_SecretRecipe		= new List<string>();

	public D_chat_mod(string _fillname) : base(_fillname,false)
	{
	}
	/// <summary>
	/// Overrides the character that the csvLoadModule base requests from this table, returning '#'.
	/// </summary>
	protected override char GetReserveCharacter ()
	{
		return '#';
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
			case 0:		ParseV(ref _tempData.Bad_Chat, temp);									 	break;
			case 1:	    ParseV(ref _tempData.Modify_Chat, temp);									break;
			}
		}
		// Dictionary.Add throws if two rows share the same Bad_Chat text.
		m_mapStr.Add(_tempData.Bad_Chat, _tempData );
	}
	public _Data GetData(string _Chat_Bad)
	{
		if( ! m_mapStr.ContainsKey(_Chat_Bad)) return null;
		
		return m_mapStr[_Chat_Bad];
	}
}
