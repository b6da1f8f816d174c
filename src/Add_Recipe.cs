/*
 * Pairs a cook ID with its add-attribute data row and tracks whether that recipe has been bought.
 */
using UnityEngine;

public class Add_Recipe
{
	public int m_Cook_ID;
	public D_cook_add_attribute._Data m_Data;
	bool IsMaterial		= false;
	bool IsBuyRecipe = false; // 구매 완료 

	public Add_Recipe( int _Cook_ID , D_cook_add_attribute._Data _pData )
	{
		m_Cook_ID = _Cook_ID;
		m_Data = _pData;
	}

	public void Set_IsBuy( bool _Is ){ IsBuyRecipe = _Is; }
	public bool Get_IsBuy( ) { return IsBuyRecipe; }
}
