using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Warehouse contents, one list per inventory type, keyed by (byte)eInvenType. The server sends
/// each type in pages of 10 (PK_MC_INVEN_LOAD); the requests go out through PacketSendMgr.
/// </summary>
public static class InventoryMgr
{
	/// <summary>
	/// Most slots one warehouse can be opened to; below it a -2 slot offers to open one more.
	/// </summary>
	public const int	MAX_SLOT	= 50;

	class InvenData
	{
		public List<InventoryItem>	m_List = new List<InventoryItem>();
		public byte					m_OpenCount;		// slots the player has opened
		public bool					m_IsCompleteLoad;	// false until the last page has arrived
	}

	static Dictionary<byte, InvenData>	m_Data = new Dictionary<byte, InvenData>();

	static InvenData Get( byte _Type )
	{
		InvenData _Data;
		if( m_Data.TryGetValue( _Type, out _Data ) == false )
		{
			_Data = new InvenData();
			m_Data.Add( _Type, _Data );
		}
		return _Data;
	}

	public static void SetCompleteLoad( byte _Type, bool _Is )
	{
		Get( _Type ).m_IsCompleteLoad = _Is;
	}

	public static bool IsCompleteLoad( byte _Type )
	{
		return Get( _Type ).m_IsCompleteLoad;
	}

	/// <summary>
	/// Open slot count and load state from a page of PK_MC_INVEN_LOAD.
	/// </summary>
	public static void SetBasicData( byte _Type, byte _OpenCount, bool _IsCompleteLoad )
	{
		InvenData _Data = Get( _Type );
		_Data.m_OpenCount		= _OpenCount;
		_Data.m_IsCompleteLoad	= _IsCompleteLoad;
	}

	public static void SetOpenCount( byte _Type, byte _OpenCount )
	{
		Get( _Type ).m_OpenCount = _OpenCount;
	}

	/// <summary>
	/// Entries held now: items, empty slots and the -2 slot.
	/// </summary>
	public static int GetDataCount( byte _Type )
	{
		return Get( _Type ).m_List.Count;
	}

	/// <summary>
	/// Same count as GetDataCount; the load and size-up replies use it as the loop bound.
	/// </summary>
	public static int MaxCount( byte _Type )
	{
		return Get( _Type ).m_List.Count;
	}

	public static int GetMaxCount( byte _Type )
	{
		return MAX_SLOT;
	}

	/// <summary>
	/// Null when _Index is out of range.
	/// </summary>
	public static InventoryItem GetData( byte _Type, int _Index )
	{
		List<InventoryItem> _List = Get( _Type ).m_List;
		if( _Index < 0 || _Index >= _List.Count )
			return null;
		return _List[_Index];
	}

	public static void AddData( byte _Type, int _InvenKey, int _ItemID, long _InputTime, int _EquipFlag, int _NewFlag, int _Scale )
	{
		InventoryItem _Item = new InventoryItem();
		_Item.Set( _InvenKey, _ItemID, _InputTime, _EquipFlag, _NewFlag, _Scale );
		Get( _Type ).m_List.Add( _Item );
	}

	/// <summary>
	/// Overwrites one slot; the new flag and scale are cleared. An index out of range does nothing.
	/// </summary>
	public static void SetData( byte _Type, int _Index, int _InvenKey, int _ItemID, long _InputTime, int _EquipFlag )
	{
		InventoryItem _Item = GetData( _Type, _Index );
		if( _Item == null )
			return;
		_Item.Set( _InvenKey, _ItemID, _InputTime, _EquipFlag, 0, 0 );
	}

	/// <summary>
	/// Empties the list of one type; the open count stays.
	/// </summary>
	public static void Clear( byte _Type )
	{
		Get( _Type ).m_List.Clear();
	}

	/// <summary>
	/// Answer to PK_CM_RESETNEW_INVEN: every item of the type is marked as seen.
	/// </summary>
	public static void AllClear( byte _Type )
	{
		foreach( InventoryItem _Item in Get( _Type ).m_List )
		{
			_Item.m_byNewFlag = 0;
		}
	}

	/// <summary>
	/// Items first (the one in use, then new ones, then the latest stored), then the empty slots,
	/// then the -2 slot. Equal entries keep their order.
	/// </summary>
	public static void Sort( eInvenType _Type )
	{
		InvenData _Data = Get( (byte)_Type );
		_Data.m_List = _Data.m_List
			.OrderBy( m => m.m_iInvenKey == -2 ? 2 : ( m.m_iInvenKey == -1 ? 1 : 0 ) )
			.ThenByDescending( m => m.IsItem() ? m.m_byEquipFlag : 0 )
			.ThenByDescending( m => m.IsItem() ? m.m_byNewFlag : 0 )
			.ThenByDescending( m => m.IsItem() ? m.m_i64InputTime : 0 )
			.ToList();
	}
}
