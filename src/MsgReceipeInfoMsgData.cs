/*
 * Recipe message data: construct it empty, then SetReceipeInfoMsg stores the recipe, chef id and
 * cook index together.
 */
using UnityEngine;

//	레시피 정보 관련 메시지
public class MsgReceipeInfoMsgData : MsgData
{
	public RecipeData		m_pRecipeData;
	public byte				m_Chef_ID;
	public byte				m_cook_Index;
	
	public MsgReceipeInfoMsgData() { }
	
	public void SetReceipeInfoMsg(RecipeData _pRecipeData, byte _Chef_ID, byte _cook_Index)
	{
		m_pRecipeData	= _pRecipeData;
		m_Chef_ID		= _Chef_ID;
		m_cook_Index	= _cook_Index;
	}
}
