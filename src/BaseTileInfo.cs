/*
 * Flat record of one placed building's item code, grid position and direction, filled from a
 * BuildingData and printable for debugging.
 */
using UnityEngine;

public class BaseTileInfo
{
	public int			m_Item_ID;
	public short		m_sPosX;
	public short		m_sPosY;
	public byte			m_byDir;

	//--------------------------------------------------------------------------------------
	// 초기화루틴
	//--------------------------------------------------------------------------------------
	public BaseTileInfo() { m_Item_ID = 0; m_sPosX = 0; m_sPosY = 0; m_byDir = 0; }

	//--------------------------------------------------------------------------------------
	// 건물 데이터로부터 설정
	//--------------------------------------------------------------------------------------
	public void SetBy(ref BuildingData _pBD)
	{
		// Copies the building's item code and index, narrowing x and y to short and the direction
		// through int to byte, so values outside those ranges do not survive the copy.
		m_Item_ID	= _pBD.GetItemCode();
		m_sPosX		= (short)_pBD.GetIndex().x;
		m_sPosY		= (short)_pBD.GetIndex().y;
		m_byDir		= (byte)(int)_pBD.GetDirection();
	}
	
	public void __Log(string _desc)
	{
		if(Util.IsLoging)
			Util.Log(_desc + "\nBaseTileInfo\nitemID: " + m_Item_ID + "\nX:" + m_sPosX + "\nY:" + m_sPosY + "\nDir:" + m_byDir);
	}
}
