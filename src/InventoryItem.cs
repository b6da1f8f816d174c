/// <summary>
/// One warehouse slot. A real item has the server's inventory key; -1 is an empty open slot,
/// -2 the extra slot that offers to open more, -100 an item bought in this session and not yet
/// reloaded from the server.
/// </summary>
public class InventoryItem
{
	public int		m_iInvenKey;
	public int		m_iItemID;
	public long		m_i64InputTime;
	public byte		m_byEquipFlag;		// 1 = in use
	public byte		m_byNewFlag;		// 1 = not yet seen in the warehouse
	public byte		m_byScale;

	public void Set( int _InvenKey, int _ItemID, long _InputTime, int _EquipFlag, int _NewFlag, int _Scale )
	{
		m_iInvenKey		= _InvenKey;
		m_iItemID		= _ItemID;
		m_i64InputTime	= _InputTime;
		m_byEquipFlag	= (byte)_EquipFlag;
		m_byNewFlag		= (byte)_NewFlag;
		m_byScale		= (byte)_Scale;
	}

	public bool IsItem()
	{
		return m_iInvenKey != -1 && m_iInvenKey != -2;
	}
}
