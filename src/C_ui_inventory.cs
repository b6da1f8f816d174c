using UnityEngine;

/// <summary>
/// Warehouse window (ui_inventory) over InventoryMgr, one inventory type per tab (the tab number
/// is the type: 0 production buildings, 1 the other buildings, 2 globes, 3 music, 4 backgrounds). A
/// slot is an item, an empty open slot (key -1) or the slot that opens one more (key -2,
/// PK_CM_INVEN_SIZEUP). A tapped item can be used (globe, music and background are
/// equipped with PK_CM_EQUIP_INVENITEM, a building is placed again) or sold back
/// (PK_CM_DELETE_INVENITEM).
/// </summary>
public class C_ui_inventory : UiBase
{
	#region MEMBER_VARIABLES
	UIGrid m_Grid;
	UILabel m_LB_Title;
	GameObject m_Bt_Use;
	GameObject m_Bt_Del;

	byte m_InvenType;
	int m_Selected = -1;
	#endregion

	#region BASIC_FUNCTION
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Grid = Util.FindChild(m_pGO, "ui_inventory_scroll_grid").GetComponent<UIGrid>();
		m_LB_Title = Util.FindChild(m_pGO, "ui_inventory_txt_title").GetComponent<UILabel>();
		m_Bt_Use = Util.FindChild(m_pGO, "ui_inventory_bt_use");
		m_Bt_Del = Util.FindChild(m_pGO, "ui_inventory_bt_del");

		ObjLoader.SetInvoke(m_pGO.transform);
	}
	#endregion

	#region USER_DEFINE
	/// <summary>
	/// Shows one inventory type, asked for afresh (buildings go in and out of the warehouse outside
	/// this window, INVEN_INTERIOR_INPUT/OUTPUT); the last page of the answer fills the window and
	/// clears the new marks (PK_MC_INVEN_LOAD).
	/// </summary>
	public void Open(int _InvenType)
	{
		m_InvenType = (byte)_InvenType;
		Global.m_MyInfo.backupInvenIndex = _InvenType;

		Clear();

		PacketSendMgr.Send_PK_CM_INVEN_LOAD(m_InvenType, 1);
	}

	public void Clear()
	{
		m_Grid.ClearItems();
		Select(-1);
	}

	/// <summary>
	/// One slot per entry of the current type, in InventoryMgr's order.
	/// </summary>
	public void Setting()
	{
		for (int i = 0, end = InventoryMgr.GetDataCount(m_InvenType); i < end; i++)
		{
			Add_Slot(i, InventoryMgr.GetData(m_InvenType, i));
		}
		m_Grid.Reposition();

		ObjLoader.SetInvoke(m_pGO.transform);
	}

	void Add_Slot(int _Index, InventoryItem _Item)
	{
		GameObject Obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_inventory_scroll_bt");
		m_Grid.AddItem(Obj.transform);

		Obj.GetComponent<UIButtonMessage>().functionParam = _Index.ToString();

		UISprite _Icon = Util.FindChild(Obj, "ui_inventory_scroll_icon_obj").GetComponent<UISprite>();
		GameObject _Plus = Util.FindChild(Obj, "ui_inventory_scroll_img_plus");
		GameObject _Equip = Util.FindChild(Obj, "ui_inventory_scroll_img_equip");
		GameObject _New = Util.FindChild(Obj, "ui_inventory_scroll_img_new");

		ObjLoader.Show_UI(_Icon.gameObject, _Item.IsItem());
		ObjLoader.Show_UI(_Plus, _Item.m_iInvenKey == -2);
		ObjLoader.Show_UI(_Equip, _Item.IsItem() && _Item.m_byEquipFlag == 1);
		ObjLoader.Show_UI(_New, _Item.IsItem() && _Item.m_byNewFlag == 1);

		if (_Item.IsItem())
			_Icon.Set(_Item.m_iItemID.ToString());
	}

	void Select(int _Index)
	{
		m_Selected = _Index;

		InventoryItem _Item = InventoryMgr.GetData(m_InvenType, _Index);
		bool _IsItem = _Item != null && _Item.IsItem();

		string _Name = string.Empty;
		if (_IsItem)
		{
			D_string_item._Data pString = csvLoader.m_string_item.GetData(_Item.m_iItemID);
			if (pString != null)
				_Name = pString.Name;
		}
		m_LB_Title.text = _Name;

		// What is in use can neither be used again nor sold.
		bool _IsFree = _IsItem && _Item.m_byEquipFlag == 0;
		ObjLoader.Show_UI(m_Bt_Use, _IsFree);
		ObjLoader.Show_UI(m_Bt_Del, _IsFree);
	}

	bool IsEquipType()
	{
		return m_InvenType == (byte)eInvenType.Globe
			|| m_InvenType == (byte)eInvenType.BGM
			|| m_InvenType == (byte)eInvenType.BGI;
	}

	/// <summary>
	/// A sale answered without a reload: the slot becomes empty and the coin total is the
	/// server's.
	/// </summary>
	public void DelInvenRecvData(byte _InvenType, int _InvenKey, int _ItemID, int _TotalCoin)
	{
		for (int i = 0, end = InventoryMgr.GetDataCount(_InvenType); i < end; i++)
		{
			InventoryItem _Item = InventoryMgr.GetData(_InvenType, i);
			if (_Item.m_iInvenKey == _InvenKey && _Item.m_iItemID == _ItemID)
			{
				InventoryMgr.SetData(_InvenType, i, -1, -1, 0, 0);
				break;
			}
		}
		InventoryMgr.Sort((eInvenType)_InvenType);

		Global.m_MyInfo.SetCoin(_TotalCoin);

		if (IsShowing && _InvenType == m_InvenType)
		{
			Clear();
			Setting();
		}
	}

	void __CallBack_Del(bool _IsOk)
	{
		if (!_IsOk)
			return;

		InventoryItem _Item = InventoryMgr.GetData(m_InvenType, m_Selected);
		if (_Item == null || !_Item.IsItem())
			return;

		PacketSendMgr.Send_PK_CM_DELETE_INVENITEM(m_InvenType, _Item.m_iInvenKey, _Item.m_iItemID);
		Select(-1);
	}
	#endregion

	#region OTHER_FUNCTION
	public void ui_inventory_scroll_bt(string _strIndex)
	{
		int _Index = int.Parse(_strIndex);
		InventoryItem _Item = InventoryMgr.GetData(m_InvenType, _Index);
		if (_Item == null)
			return;

		if (_Item.m_iInvenKey == -2)
		{
			// The server charges the candy and answers the new open count.
			PacketSendMgr.Send_PK_CM_INVEN_SIZEUP(m_InvenType);
			return;
		}

		Select(_Index);
	}

	public void ui_inventory_bt_use()
	{
		InventoryItem _Item = InventoryMgr.GetData(m_InvenType, m_Selected);
		if (_Item == null || !_Item.IsItem() || _Item.m_byEquipFlag == 1)
			return;

		if (IsEquipType())
		{
			PacketSendMgr.Send_PK_CM_EQUIP_INVENITEM(m_InvenType, _Item.m_iInvenKey, _Item.m_iItemID);
			return;
		}

		// A building goes back into the house through the edit mode; placing it sends
		// PK_CM_INVEN_INTERIOR_OUTPUT with this key and reopens this tab.
		Global.m_MyInfo.SendInvenKey = _Item.m_iInvenKey;
		m_GameMain.Create_Building_From(_Item.m_iItemID, eEnterType.Inventory, _Item.m_byScale);
	}

	public void ui_inventory_bt_del()
	{
		InventoryItem _Item = InventoryMgr.GetData(m_InvenType, m_Selected);
		if (_Item == null || !_Item.IsItem() || _Item.m_byEquipFlag == 1)
			return;

		// Globes, music and backgrounds have their sale price in their own table.
		int _Coin = 0;
		if (IsEquipType())
		{
			D_item_sg_attribute._Data pSg = csvLoader.m_item_sg_attribute.GetData(_Item.m_iItemID);
			if (pSg != null)
				_Coin = pSg.Sale_Coin_Value;
		}
		else
		{
			D_item_i_attribute._Data pData = csvLoader.m_item_i_attribute.GetData(_Item.m_iItemID);
			if (pData != null)
				_Coin = pData.Sale_Coin_Value;
		}

		string Msg = string.Format(csvLoader.m_string_common.GetName(70000085), _Coin);
		MsgBox.Popup(Msg, ePopupStyle.YesNo, __CallBack_Del);
	}

	public void ui_inventory_bt_tab0()
	{
		Open(0);
	}

	public void ui_inventory_bt_tab1()
	{
		Open(1);
	}

	public void ui_inventory_bt_tab2()
	{
		Open(2);
	}

	public void ui_inventory_bt_tab3()
	{
		Open(3);
	}

	public void ui_inventory_bt_tab4()
	{
		Open(4);
	}

	public void ui_inventory_bt_end()
	{
		Hide();
		UiMain.Show_DefaultUI(true);
	}
	#endregion
}
