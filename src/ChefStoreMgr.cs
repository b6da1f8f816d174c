/*
 * Keeps one ChefStore per recipe group from the cook_add table and links chef-store actions in the
 * UI to server packets. Each Send_ method builds a packet when Global.__IsOnlineMode is set.
 * Otherwise it calls the matching Receive_ method at once, which updates the building and
 * refreshes C_ui_ChefStore. Lookups use store indexes starting at 0. Building IDs in packets are
 * the index plus CDefine.Recipe_Building_ID, so Receive_Make_Cook and Receive_Fast_Finish subtract
 * it back. Initialize must run first, since lookups read the list and the stored UI.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ChefStoreMgr
{
	static int m_ChefStoreID;
	static BuildingType_CfStore m_BT;

	static List<ChefStore> m_CfStoreList = new List<ChefStore>();
	static C_ui_ChefStore m_pUI_CfStore = null;
	static Add_Recipe[] m_Add_Recipe = new Add_Recipe[3];
	public static int m_GemBuild_Key = 0;
	public static byte m_SlotNumber = 0;

	public static void Initialize( C_ui_ChefStore _pChefStore_UI )
	{
		m_pUI_CfStore = _pChefStore_UI;
		for( int i = 0; i < csvLoader.m_cook_add_attribute.m_Chef_Recipe.Length; i++ )
		{
			Add_ChefStore( i );
		}
	}
	/// <summary>
	/// Stores are appended in table order with m_ID equal to their index, which lets
	/// Get_ChefStore_by_Index use the ID as a list position.
	/// </summary>
	private static void Add_ChefStore( int _ChefStoreID )
	{
		ChefStore pData = new ChefStore();
		pData.m_ID = _ChefStoreID;
		for( int i = 0; i < csvLoader.m_cook_add_attribute.m_Chef_Recipe[_ChefStoreID].Count; i++ )
		{
			pData.Add_Recipe( csvLoader.m_cook_add_attribute.m_Chef_Recipe[_ChefStoreID][i], _ChefStoreID );
		}
		m_CfStoreList.Add( pData );
	}

	public static ChefStore Get_ChefStore_by_Index( int _index )
	{
		// An empty list returns null. An index past the end makes the List indexer throw
		// ArgumentOutOfRangeException.
		if( m_CfStoreList.Count == 0 )
		{
			Util.Log("Chef Store List Count == 0 ");
			return null;
		}
		return m_CfStoreList[ _index ];
	}
	public static void Receive_Buy_Recipe( int _ChefStoreID, byte _Index )
	{
		UiMain.Show_Loading(false);
		Util.Log("Chef Store ID : " + _ChefStoreID + ", Index : " + _Index );
		ChefStore _ChefStore = Get_ChefStore_by_Index( _ChefStoreID );
		Add_Recipe _Recipe = _ChefStore.Get_Recipe( _Index );
		_Recipe.Set_IsBuy( true );
		// Converts the index into a building ID before the UI refresh; for example, index 2
		// becomes 2 + Recipe_Building_ID.
		_ChefStoreID = _ChefStoreID + CDefine.Recipe_Building_ID;
		m_pUI_CfStore.Refresh_ChefCook( _ChefStoreID , _Index );
	}

	public static void Receive_Make_Cook( int _ChefStoreID, byte _Index, byte _SlotIndex )
	{
		UiMain.Show_Loading(false);
		Util.Log("_ChefStoreID : " + _ChefStoreID + ", _Index : " + _Index );
		int _Chef_Building_ID = _ChefStoreID - CDefine.Recipe_Building_ID;
		ChefStore _ChefStore = Get_ChefStore_by_Index( _Chef_Building_ID );
		Add_Recipe _Recipe = _ChefStore.Get_Recipe( _Index );
		// _BD is the building the UI currently shows. Its m_Tick plus 60 is the base making time;
		// for example, a tick of 30 gives 90.
		BuildingType_CfStore _BD = m_pUI_CfStore.GetBuildingType();

		// Setting Cook making Time.
		int _BaseMakingTime = 60 + (int)_BD.m_Tick;

		// A recipe with no cook ID only logs, and the building and UI are left unchanged.
		if( _Recipe.m_Cook_ID == 0 ) { Util.Log("Receive_Make_Cook Cook_ID -> 0"); return; }

		_BD.Set_Info_CfStore( _ChefStoreID, _Recipe.m_Cook_ID, _BaseMakingTime, _SlotIndex, eBS_ByServer._2_Producing );
		m_pUI_CfStore.Turn_Off_Exist_Cook();
	}
	public static void Send_Make_Cook( int _ChefStoreID, byte _Index, BuildingData _Data, byte _SlotNum, byte _CookStartType )
	{
		Util.Log("Send_Make_Cook _ChefStoreID: " + _ChefStoreID + ", _Index : " + _Index + ", _CookStartType : " + _CookStartType);
		ChefStore _ChefStore = Get_ChefStore_by_Index( _ChefStoreID );
		Add_Recipe _Recipe = _ChefStore.Get_Recipe( _Index );
		// Start type 0 requires each of the three start materials. The material index is the start
		// ID minus CDefine.Recipe_Material_ID, and the first shortage shows a popup and sends
		// nothing. Other start types skip this check.
		if( _CookStartType == 0 )
		{
			for( int i = 0; i < 3; i++ )
			{
				int object_id = _Recipe.m_Data._Recipe_Start[i].Recipe_Start_ID - CDefine.Recipe_Material_ID;
				if( MyMaterialMgr.Get_by_Index(object_id) < _Recipe.m_Data._Recipe_Start[i].Recipe_Start_Value )
				{
					MsgBox.Popup_Not_Enough_Material();
					return;
				}
			}
		}

		// Kept in a static field so the offline path and the packet use the same slot.
		m_SlotNumber = _SlotNum;
		if ( Global.__IsOnlineMode )
		{
			PK_CM_CHEF_STORE_MAKE_COOKING send  = new PK_CM_CHEF_STORE_MAKE_COOKING();
			send.m_ChefBuild_Key					= _Data.GetUKey();
			send.m_RecipeID							= _Recipe.m_Cook_ID;
			send.m_SlotNumber						= m_SlotNumber;
			send.m_cBaseInfo.SetBy( ref _Data );
			send.m_SelectNumber						= _Index;
			send.m_StartType						= _CookStartType;
			send.Send();
			send									= null;
		}
		else
		{
			Receive_Make_Cook( (_ChefStoreID + CDefine.Recipe_Building_ID) , _Index, m_SlotNumber);
		}
	}
	
	public static void Send_Buy_Recipe( int _ChefStoreID, byte _Index, BuildingData _Data, byte _BuyType )
	{
		ChefStore _ChefStore = Get_ChefStore_by_Index( _ChefStoreID );
		Add_Recipe _Recipe = _ChefStore.Get_Recipe( _Index );
		if ( Global.__IsOnlineMode )
		{
			PK_CM_BUY_CHEF_STORE_RECIPE send  = new PK_CM_BUY_CHEF_STORE_RECIPE();
			send.iChefBuild_ID						= _ChefStoreID + CDefine.Recipe_Building_ID;
			send.iRecipeIdx							= _Index;
			send.iRecipeID							= _Recipe.m_Data.ID;	
			send.byBuyType							= _BuyType;
			send.Send();
		}
		else
		{
			ChefStoreMgr.Receive_Buy_Recipe( _ChefStoreID, _Index);
		}
	}
	public static bool Checking_Buy_ChefStore( int ItemCode )
	{
		// True only for an item whose DB type is a chef building and of which BuildingMgr counts
		// at least one.
		if( csvLoader.m_item_i_attribute.GetData( ItemCode ).DB_Type == (byte)eItemDBType.ChefBuilding )
		{
			int _ChefCount = BuildingMgr.GetCountOf( ItemCode );
			if( _ChefCount == 0 )
			{
				return false;
			}
			return true;
		}
		return false;
	}

	public static void Send_Fast_Finish( int _ChefStoreID, byte _Slot, byte _SelectedIndex, int _Cook_ID, BuildingData _Data, long _CookRemainTime )
	{
		if( !Global.__IsOnlineMode )
		{
			Receive_Fast_Finish( _ChefStoreID, _Slot, _SelectedIndex, _Cook_ID, 0.0f );
		}
		PK_CM_FAST_HARVEST_CHEF_STORE send = new PK_CM_FAST_HARVEST_CHEF_STORE();
		send.m_iChefBuild_Key						= _Data.GetUKey();
		send.m_cBaseInfo.SetBy( ref _Data );
		send.m_Menu_ID								= _Cook_ID;
		send.m_SlotNumber							= _Slot;
		send.m_SelectNumber							= _SelectedIndex;
		// The finish time is the remaining cook time added to the current server time.
		send.m_Harvest_Time							= _CookRemainTime + Global.GetServerTime();
		send.Send();
		send										= null;
	}
	public static void Receive_Fast_Finish( int _ChefStoreID, byte _SlotIndex, byte _SelectedIndex, int _Cook_ID, float _CookRemainTime )
	{
		int _Chef_Building_ID = _ChefStoreID - CDefine.Recipe_Building_ID;
		ChefStore _ChefStore = Get_ChefStore_by_Index( _Chef_Building_ID );
		BuildingType_CfStore _BD = m_pUI_CfStore.GetBuildingType();

		// The remaining time is cast to int, dropping any fraction.
		_BD.Set_Info_CfStore( _ChefStoreID, _Cook_ID, (int)_CookRemainTime, _SlotIndex, eBS_ByServer._2_Producing);
		m_pUI_CfStore.Turn_Off_Exist_Cook();
		m_pUI_CfStore.Refresh_ChefStore_UI( _SelectedIndex );
	}
}
