/*
 * Runs a material-trade popup with nine quest slots. Each slot asks for two materials and gives
 * one reward; the selected slot is shown in a detail panel, and buttons there trade or delete.
 * Quest IDs per slot arrive through Set_Material_All_Info or Set_Material_Info into m_CookQuests.
 * Open selects slot 0 and calls Refresh_UI, which fills the detail panel, enables trading when
 * stock covers both costs, and redraws all nine list entries through _ui_MaterialTrade_Bt. Trade
 * and delete confirmations end in callbacks that build a packet from m_selectIndex as it stands
 * when the callback runs.
 */
using System;
using UnityEngine;

public class C_ui_materialTrade : UiBase
{
	UILabel m_ui_shop_txt_lv;
	UILabel m_ui_shop_txt_userCash;
	UILabel m_ui_shop_txt_userCoin;
	UILabel m_ui_shop_txt_userDp;
	UILabel m_ui_shop_txt_userMp;
	UILabel m_ui_shop_txt_userRmp;
	UILabel m_ui_shop_txt_shopTitle;
	GameObject m_GO;
	UILabel m_LB_Icon;
	UIButton m_Btn_Trade;
	UIButton m_Btn_Del;
	UILabel m_LB_Trade;
	UILabel m_LB_Del;
	UIGrid m_Grid;
	/// <summary>
	/// Slot currently shown in the detail panel. Open and the list buttons set it, and both packet
	/// callbacks read it.
	/// </summary>
	byte m_selectIndex = 0;
	UISprite[] m_Spr = new UISprite[2];
	UILabel[] m_LB_Detail = new UILabel[2];
	/// <summary>
	/// Both arrays have ten places, but Initialize fills only indices 0 to 8, so index 9 stays
	/// null.
	/// </summary>
	_ui_MaterialTrade_Bt[] m_UI_MaterialTrade_Bt = new _ui_MaterialTrade_Bt[10];
	UIButton[] m_Bt_MaterialTrade = new UIButton[10];
	GameObject[] m_GO_Check = new GameObject[2];
	/// <summary>
	/// Quest ID per slot, where 0 marks an empty slot. Set_Material_All_Info swaps in the caller's
	/// array, so that array must have at least nine elements, because the loops read indices 0 to
	/// 8.
	/// </summary>
	int[] m_CookQuests = new int[9];
	/// <summary>
	/// Stock indices into MyMaterialMgr for the two materials of the selected quest, derived from
	/// Sell_ID in Refresh_UI.
	/// </summary>
	int[] m_Division = new int[2];

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);
		// Init_MyInfo uses GameObject.Find, which searches the whole scene rather than only under
		// m_pGO.
		Init_MyInfo();
		m_GO = m_pGO;

		m_ui_shop_txt_shopTitle = Util.FindChild(m_pGO, "ui_shop_txt_shopTitle").GetComponent<UILabel>();

		m_Spr[0] = Util.FindChild(m_pGO, "ui_materialTrade_detail_img_obj1").GetComponent<UISprite>();
		m_Spr[1] = Util.FindChild(m_pGO, "ui_materialTrade_detail_img_obj2").GetComponent<UISprite>();
		m_LB_Detail[0] = Util.FindChild(m_pGO, "ui_materialTrade_detail_txt_name1").GetComponent<UILabel>();
		m_LB_Detail[1] = Util.FindChild(m_pGO, "ui_materialTrade_detail_txt_name2").GetComponent<UILabel>();
		m_Btn_Trade = Util.FindChild(m_pGO, "ui_materialTrade_detail_bt_trade").GetComponent<UIButton>();
		m_Btn_Del = Util.FindChild(m_pGO, "ui_materialTrade_detail_bt_del").GetComponent<UIButton>();
		m_Grid = Util.FindChild(m_pGO, "ui_materialTrade_grid").GetComponent<UIGrid>();
		m_LB_Trade = Util.FindChild(m_pGO, "ui_materialTrade_bt_trade_txt").GetComponent<UILabel>();
		m_LB_Del = Util.FindChild(m_pGO, "ui_materialTrade_bt_del_txt").GetComponent<UILabel>();
		m_LB_Icon = Util.FindChild(m_pGO, "ui_materialTrade_detail_txt_icon").GetComponent<UILabel>();

		// Each pass expects a child named ui_materialTrade_scroll_bt0 through
		// ui_materialTrade_scroll_bt8 to exist.
		for (int Index = 0; Index < 9; ++Index)
		{
			Add_MaterialTrade(Index);
		}
		m_LB_Trade.text = csvLoader.m_string_common.GetName(70000857);
		m_LB_Del.text = csvLoader.m_string_common.GetName(70000858);

		m_ui_shop_txt_shopTitle.text = csvLoader.m_string_common.GetName(70000862);
		m_GO_Check[0] = Util.FindChild(m_pGO, "ui_materialTrade_detail_bg1_on");
		m_GO_Check[1] = Util.FindChild(m_pGO, "ui_materialTrade_detail_bg2_on");
	}
	public void Add_MaterialTrade(int _Index)
	{
		m_Bt_MaterialTrade[_Index] = Util.FindChild(m_pGO, "ui_materialTrade_scroll_bt" + _Index).GetComponent<UIButton>();
		// Routes each click to ui_materialTrade_scroll_bt and carries the slot number as its text
		// parameter.
		m_Bt_MaterialTrade[_Index].GetComponent<UIButtonMessage>().functionName = "ui_materialTrade_scroll_bt";
		m_Bt_MaterialTrade[_Index].GetComponent<UIButtonMessage>().functionParam = _Index.ToString();
		m_UI_MaterialTrade_Bt[_Index] = new _ui_MaterialTrade_Bt(m_Bt_MaterialTrade[_Index].gameObject);
		// The highlight starts inactive. After that, Refresh_CheckBox shows or hides it by moving
		// it between layers rather than by SetActive.
		m_UI_MaterialTrade_Bt[_Index].m_GO_Select.SetActive(false);
	}
	public void ui_materialTrade_scroll_bt(string _selectIndex)
	{
		// byte.Parse throws on text that is not a number from 0 to 255. Add_MaterialTrade supplies
		// only "0" to "8".
		byte _ID = byte.Parse(_selectIndex);
		m_selectIndex = _ID;
		Refresh_UI(_ID);
		Refresh_CheckBox(_ID);
	}
	public void ui_shop_bt_end()
	{
		Hide();
	}
	void Init_MyInfo()
	{
		m_ui_shop_txt_lv = GameObject.Find("ui_shop_txt_lv").GetComponent<UILabel>();
		m_ui_shop_txt_userCash = GameObject.Find("ui_shop_txt_userCash").GetComponent<UILabel>();
		m_ui_shop_txt_userCoin = GameObject.Find("ui_shop_txt_userCoin").GetComponent<UILabel>();
		m_ui_shop_txt_userDp = GameObject.Find("ui_shop_txt_userDp").GetComponent<UILabel>();
		m_ui_shop_txt_userMp = GameObject.Find("ui_shop_txt_userMp").GetComponent<UILabel>();
		m_ui_shop_txt_userRmp = GameObject.Find("ui_shop_txt_userRmp").GetComponent<UILabel>();
	}
	void ShowMyInfo()
	{
		m_ui_shop_txt_lv.text = Global.m_MyInfo.GetLevel().ToString();
		m_ui_shop_txt_userCoin.text = Global.m_MyInfo.GetCoin().ToString();
		m_ui_shop_txt_userCash.text = Global.m_MyInfo.GetCandy().ToString();
		m_ui_shop_txt_userDp.text = Global.m_MyInfo.GetHeartPoint().ToString();
		// Powder is taken as an already formatted display string, unlike the other counters.
		m_ui_shop_txt_userMp.text = Global.m_MyInfo.GetPowderPoint_forDisplay();
		m_ui_shop_txt_userRmp.text = Global.m_MyInfo.Get_NewMepa().ToString();
	}
	public void Open()
	{
		UiMain.Show_Loading(false);
		// If slot 0 is empty, Refresh_UI hides the popup at once.
		m_selectIndex = 0;
		Refresh_UI(0);
		Refresh_CheckBox(0);

		// Hide turns camera scroll and zoom back on.
		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);
		GuestMgr.Hide_All();
	}
	public void Refresh_UI(byte _Index)
	{
		ShowMyInfo();
		// An empty selected slot closes the popup instead of drawing it.
		if (m_CookQuests[_Index] == 0)
		{
			Hide();
			return;
		}
		D_quest_sell_attribute._Data _Data = csvLoader.m_quest_sell_attribute.GetData(m_CookQuests[_Index]);
		// For an unknown quest ID only the currency labels are refreshed. The detail panel keeps
		// its old contents and the list is not redrawn.
		if (_Data == null)
		{
			return;
		}


		// Offsets from Recipe_Material_ID become the stock index. An offset of 1000 or more is
		// taken as a tool and re-based on Recipe_Tool_ID plus 100. For example, Sell_ID equal to
		// Recipe_Material_ID + 5 gives index 5, and Recipe_Tool_ID + 3 gives 103. Offsets that are
		// negative or from 100 to 999 pass through unchanged.
		m_Division[0] = _Data.Sell_ID[0] - CDefine.Recipe_Material_ID;
		if (m_Division[0] >= 0 && m_Division[0] <= 99)
		{
			m_Division[0] = _Data.Sell_ID[0] - CDefine.Recipe_Material_ID;
		}
		if (m_Division[0] >= 1000)
		{
			m_Division[0] = _Data.Sell_ID[0] - CDefine.Recipe_Tool_ID + 100;
		}

		m_Division[1] = _Data.Sell_ID[1] - CDefine.Recipe_Material_ID;
		if (m_Division[1] >= 0 && m_Division[1] <= 99)
		{
			m_Division[1] = _Data.Sell_ID[1] - CDefine.Recipe_Material_ID;
		}
		if (m_Division[1] >= 1000)
		{
			m_Division[1] = _Data.Sell_ID[1] - CDefine.Recipe_Tool_ID + 100;
		}

		m_Spr[0].Set(_Data.Sell_ID[0].ToString());
		m_Spr[1].Set(_Data.Sell_ID[1].ToString());

		// Trading is allowed only when the owned count of both materials is at least the required
		// Sell_Value.
		if (MyMaterialMgr.Get_by_Index(m_Division[0]) >= _Data.Sell_Value[0] && MyMaterialMgr.Get_by_Index(m_Division[1]) >= _Data.Sell_Value[1])
		{
			m_Btn_Trade.isEnabled = true;
		}
		else
		{
			m_Btn_Trade.isEnabled = false;
		}

		// The format string gets the item name, the owned count and the required count as its
		// three arguments.
		m_LB_Detail[0].text = string.Format(csvLoader.m_string_common.GetName(70000859), csvLoader.m_string_item.GetName(_Data.Sell_ID[0]), MyMaterialMgr.Get_by_Index(m_Division[0]), _Data.Sell_Value[0]);
		m_LB_Detail[1].text = string.Format(csvLoader.m_string_common.GetName(70000859), csvLoader.m_string_item.GetName(_Data.Sell_ID[1]), MyMaterialMgr.Get_by_Index(m_Division[1]), _Data.Sell_Value[1]);
		RewardItem(_Data.Reward_Type, _Data);

		// Each material gets its own marker, so one can show as met while the other is not.
		if (MyMaterialMgr.Get_by_Index(m_Division[0]) >= _Data.Sell_Value[0])
		{
			m_GO_Check[0].SetActive(true);
		}
		else
		{
			m_GO_Check[0].SetActive(false);
		}

		if (MyMaterialMgr.Get_by_Index(m_Division[1]) >= _Data.Sell_Value[1])
		{
			m_GO_Check[1].SetActive(true);
		}
		else
		{
			m_GO_Check[1].SetActive(false);
		}
		// Redraws every list entry so its check mark matches current stock, including slots other
		// than the selected one.
		for (byte i = 0; i < 9; ++i)
		{
			m_UI_MaterialTrade_Bt[i].Set(m_CookQuests[i], i);
		}
	}
	/// <summary>
	/// Reward_Type 1 to 6 chooses the icon. Type 5 shows the item name looked up by Reward_Value
	/// instead of an amount. Any other type leaves the label as it was.
	/// </summary>
	public void RewardItem(byte _RewardItemID, D_quest_sell_attribute._Data _Data)
	{
		switch (_RewardItemID)
		{
			case 1:
				{
					m_LB_Icon.text = FIcon._CoinIcon() + _Data.Reward_Value.ToString();
					break;
				}
			case 2:
				{
					m_LB_Icon.text = FIcon._CandyIcon() + _Data.Reward_Value.ToString();
					break;
				}
			case 3:
				{
					m_LB_Icon.text = FIcon._HeartPoint() + _Data.Reward_Value.ToString();
					break;
				}
			case 4:
				{
					m_LB_Icon.text = FIcon._MagicPowder() + _Data.Reward_Value.ToString();
					break;
				}
			case 5:
				{
					m_LB_Icon.text = FIcon._Item() + csvLoader.m_string_item.GetData(_Data.Reward_Value).Name;
					break;
				}
			case 6:
				{
					m_LB_Icon.text = FIcon._Rose() + _Data.Reward_Value.ToString();
					break;
				}
		}
	}
	/// <summary>
	/// Only the selected slot's highlight stays on the UI layer; the other eight move to the
	/// non-rendered layer.
	/// </summary>
	public void Refresh_CheckBox(byte _selectIndex)
	{
		for (int i = 0; i < 9; ++i)
		{
			if (i == _selectIndex)
			{
				ObjLoader.SetLayer_UI(m_UI_MaterialTrade_Bt[i].m_GO_Select);
			}
			else
			{
				ObjLoader.SetLayer_Not_Render(m_UI_MaterialTrade_Bt[i].m_GO_Select);
			}
		}
	}
	/// <summary>
	/// Refreshes using _Slot rather than m_selectIndex, so the detail panel switches to that slot
	/// without changing the selection. Passing 0 hides the popup.
	/// </summary>
	public void Set_Material_Info(int _CookQuest, byte _Slot)
	{
		m_CookQuests[_Slot] = _CookQuest;
		Refresh_UI(_Slot);
	}
	/// <summary>
	/// No refresh happens here, so the new IDs appear on the next Open or Refresh_UI.
	/// </summary>
	public void Set_Material_All_Info(int[] _CookQuests)
	{
		m_CookQuests = _CookQuests;
	}
        /// <summary>
        /// Returns true when myPP + GetPP is over myMaxPP, and gives the room left, never below 0,
        /// as _GetAbleValue. For example, 90 + 30 against a max of 100 returns true with 10. A myPP
        /// of 110 gives -10, which is clamped to 0.
        /// </summary>
        private bool Check_Over_Max_PowderPoint(int myPP, int myMaxPP, int GetPP, out int _GetAbleValue)
        {
            bool bResult =  false;
            _GetAbleValue = 0;

            int iFinalPP = myPP + GetPP;
            if(iFinalPP > myMaxPP)
            {
                _GetAbleValue = myMaxPP - myPP;
                if (_GetAbleValue < 0)
                {
                    _GetAbleValue = 0;
                }
                bResult = true;
            }
            if(Util.IsLoging)
            {
                Util.Log(bResult + " <-- ] try MaterialTrade!!! Check_PowderPoint ( my/ max /Get / GetAble " + myPP + "/" + myMaxPP + "/" + GetPP + "/" + _GetAbleValue );
            }
            return bResult;
        }


	public void ui_materialTrade_detail_bt_trade()
	{
		// The quest data is used without a null check, so the selected slot must hold a known
		// quest ID.
		D_quest_sell_attribute._Data _Data = csvLoader.m_quest_sell_attribute.GetData(m_CookQuests[m_selectIndex]);
		if (_Data.Reward_Type == 4)
		{
			// Saved powder is counted with current powder when checking against the cap.
			int iMyPP = Global.m_MyInfo.GetPowderPoint() + Global.m_MyInfo.Get_SavingMepa();
			int iMyMaxPP = Global.m_MyInfo.GetPowderPoint_Max();
			int getValue = _Data.Reward_Value;
			int iGetAbleValue;
			bool bIsOver = Check_Over_Max_PowderPoint(iMyPP, iMyMaxPP, getValue, out iGetAbleValue);
			if (bIsOver == true)
			{
				// The message receives the full reward and the amount that still fits.
				string strMessage = string.Format(csvLoader.m_string_common.GetName(70000141), getValue, iGetAbleValue);
				MsgBox.Popup(strMessage, ePopupStyle.YesNo, _CallBack_MaterialTrade);
				//return to MaterialTrade if user press "No Button"
				return;
			}
		}
		// Rewards other than powder, and powder rewards that fit under the cap, are sent without a
		// prompt.
		_CallBack_MaterialTrade(true);
	}
	void _CallBack_MaterialTrade(bool _IsOk)
	{
		if (_IsOk == false)
		{
			return;
		}
		// Only the request is sent here; slots and labels are not changed locally.
		PK_CM_SELL_COOK_QUEST _Packet = new PK_CM_SELL_COOK_QUEST();
		_Packet.m_CookQuestID = m_CookQuests[m_selectIndex];
		_Packet.m_SlotNumber = m_selectIndex;
		_Packet.Send();
	}
	public void ui_materialTrade_detail_bt_del()
	{
		// Offline, the slot is first filled locally with quest 54000010 and redrawn, and the
		// confirmation popup then still opens.
		if (Global.__IsOnlineMode == false)
		{
			Set_Material_Info(54000010, m_selectIndex);
			Refresh_UI(m_selectIndex);
			Refresh_CheckBox(m_selectIndex);
		}
		string strDeleteMention = csvLoader.m_string_common.GetName(70000873);
		MsgBox.Popup(strDeleteMention, ePopupStyle.YesNo, _CallBack_MaterialSell);
	}
	public void _CallBack_MaterialSell(bool _IsOk)
	{
		if (_IsOk == false)
		{
			return;
		}
		PK_CM_DELETE_COOK_QUEST _Packet = new PK_CM_DELETE_COOK_QUEST();
		_Packet.m_CookQuestID = m_CookQuests[m_selectIndex];
		_Packet.m_SlotNumber = m_selectIndex;
		// The delete request carries the fixed cost from CDefine._MaterialTrade_SellValue.
		_Packet.m_UseValue = CDefine._MaterialTrade_SellValue;
		_Packet.Send();
	}

	/// <summary>
	/// Undoes what Open changed: camera scroll and zoom, the default UI and the guests.
	/// </summary>
	public override void Hide()
	{
		Util.Log("Material Trade Hide");

		base.Hide();
		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);

		UiMain.Show_DefaultUI(true);
		GuestMgr.Show_All_By_Zoom();
	}
	/// <summary>
	/// One list entry, wrapping the children of one scroll button.
	/// </summary>
	public class _ui_MaterialTrade_Bt
	{
		GameObject m_GO;
		UILabel m_LB_Icon;
		public GameObject m_GO_Select;
		GameObject m_GO_Check;
		UISprite[] m_Spr = new UISprite[2];
		UILabel[] m_LB_Name = new UILabel[2];
		int[] m_Division = new int[2];
		public _ui_MaterialTrade_Bt(GameObject _pGO)
		{
			m_GO = _pGO;
			m_Spr[0] = Util.FindChild(_pGO, "ui_materialTrade_scroll_img_obj1").GetComponent<UISprite>();
			m_Spr[1] = Util.FindChild(_pGO, "ui_materialTrade_scroll_img_obj2").GetComponent<UISprite>();

			m_GO_Select = Util.FindChild(_pGO, "ui_materialTrade_scroll_select");
			m_LB_Icon = Util.FindChild(_pGO, "ui_materialTrade_scroll_txt_icon").GetComponent<UILabel>();
			m_LB_Name[0] = Util.FindChild(_pGO, "ui_materialTrade_scroll_txt_name1").GetComponent<UILabel>();
			m_LB_Name[1] = Util.FindChild(_pGO, "ui_materialTrade_scroll_txt_name2").GetComponent<UILabel>();
			m_GO_Check = Util.FindChild(_pGO, "ui_materialTrade_scroll_img_check");
		}
		/// <summary>
		/// Fills the entry with the same material indexing as Refresh_UI. The check mark shows only
		/// when both materials are covered.
		/// </summary>
		public void Set(int _Quest_ID, byte _Slot)
		{
			// Empty slots with ID 0 are also passed here by Refresh_UI and are left as they are.
			D_quest_sell_attribute._Data _Data = csvLoader.m_quest_sell_attribute.GetData(_Quest_ID);
			if (_Data == null)
			{
				return;
			}

			m_Spr[0].Set(_Data.Sell_ID[0].ToString());
			m_Spr[1].Set(_Data.Sell_ID[1].ToString());

			// Unlike the detail panel, the format string here gets only the name and the required
			// count.
			m_LB_Name[0].text = string.Format(csvLoader.m_string_common.GetName(70000856), csvLoader.m_string_item.GetName(_Data.Sell_ID[0]), _Data.Sell_Value[0]);
			m_LB_Name[1].text = string.Format(csvLoader.m_string_common.GetName(70000856), csvLoader.m_string_item.GetName(_Data.Sell_ID[1]), _Data.Sell_Value[1]);


			m_Division[0] = _Data.Sell_ID[0] - CDefine.Recipe_Material_ID;
			if (m_Division[0] >= 0 && m_Division[0] <= 99)
			{
				m_Division[0] = _Data.Sell_ID[0] - CDefine.Recipe_Material_ID;
			}
			if (m_Division[0] >= 1000)
			{
				m_Division[0] = _Data.Sell_ID[0] - CDefine.Recipe_Tool_ID + 100;
			}

			m_Division[1] = _Data.Sell_ID[1] - CDefine.Recipe_Material_ID;
			if (m_Division[1] >= 0 && m_Division[1] <= 99)
			{
				m_Division[1] = _Data.Sell_ID[1] - CDefine.Recipe_Material_ID;
			}
			if (m_Division[1] >= 1000)
			{
				m_Division[1] = _Data.Sell_ID[1] - CDefine.Recipe_Tool_ID + 100;
			}

			if (MyMaterialMgr.Get_by_Index(m_Division[0]) >= _Data.Sell_Value[0] && MyMaterialMgr.Get_by_Index(m_Division[1]) >= _Data.Sell_Value[1])
			{
				m_GO_Check.SetActive(true);
			}
			else
			{
				m_GO_Check.SetActive(false);
			}
			RewardItem(_Data.Reward_Type, _Data);

		}
		/// <summary>
		/// Same Reward_Type mapping as the outer RewardItem, but it writes this entry's own label.
		/// </summary>
		public void RewardItem(byte _RewardItemID, D_quest_sell_attribute._Data _Data)
		{
			switch (_RewardItemID)
			{
				case 1:
					{
						m_LB_Icon.text = FIcon._CoinIcon() + _Data.Reward_Value.ToString();
						break;
					}
				case 2:
					{
						m_LB_Icon.text = FIcon._CandyIcon() + _Data.Reward_Value.ToString();
						break;
					}
				case 3:
					{
						m_LB_Icon.text = FIcon._HeartPoint() + _Data.Reward_Value.ToString();
						break;
					}
				case 4:
					{
						m_LB_Icon.text = FIcon._MagicPowder() + _Data.Reward_Value.ToString();
						break;
					}
				case 5:
					{
						m_LB_Icon.text = FIcon._Item() + csvLoader.m_string_item.GetData(_Data.Reward_Value).Name;
						break;
					}
				case 6:
					{
						m_LB_Icon.text = FIcon._Rose() + _Data.Reward_Value.ToString();
						break;
					}
			}
		}

	}
}
