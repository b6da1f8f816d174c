/*
 * A daily check-in popup with one slot per reward day; it marks the days reached by
 * DailyEventMgr's connect count and shows a special bonus icon for the current day. Open fills the
 * slots and the bonus, and clicking a slot opens a detail popup for that day. Popups and the lock
 * notice are shown and hidden by switching layers: 8 shows and 9 hides, as OpenItemPopup and
 * CloseItemPopup do. Hide grants the pending reward through DailyEventMgr, shows the reward popup,
 * restores camera controls and may continue the tutorial.
 */
using UnityEngine;

// C_ui_dailyEvent
public class C_ui_dailyEvent : UiBase
{
	/// <summary>
	/// Holds the check, counter and background widgets of one day slot, found by names that end in
	/// the slot index.
	/// </summary>
	public class _ui_Set
	{
		#region = Member Variable - Singleton DailyEventMgr
		UISprite			m_Sprite_RewardItem;
		UISprite			m_Sprite_Receive;
		UISprite			m_Sprite_Check;
		UILabel				m_Label_RewardCount;
		UISprite			m_Sprite_Back;
		#endregion

		public _ui_Set( GameObject pGO, int _index )
		{
			m_Sprite_Check			= Util.FindChild( pGO, "ui_dailyEvent_img_check" + _index ).GetComponent<UISprite>();
			m_Label_RewardCount		= Util.FindChild( pGO, "ui_dailyEvent_txt_counter" + _index ).GetComponent<UILabel>();
			m_Sprite_Back			= Util.FindChild( pGO, "ui_dailyEvent_img_bg" + _index ).GetComponent<UISprite>();
		}
		/// <summary>
		/// The slot index starts at zero, but the table is read at _index + 1, so slot 0 shows day
		/// 1. A day counts as reached when its Acc_Day is at or below the connect count. With a
		/// count of 3, days 1 to 3 get the check sprite and the others show their reward-type icon.
		/// </summary>
		public void Set( int _index )
		{
			D_event_dailycheck_attribute._Data _data = csvLoader.m_event_dailycheck_attribute.GetData( _index + 1 );
			bool _achieve = ( _data.Acc_Day <= DailyEventMgr.m_byDailyConect_Count );
			if( _achieve )
			{
				m_Sprite_Check.spriteName = "nickname_bt_check";
			}
			else
			{
				switch( _data.Reward_Type_01 )
				{
				case 0: 
					break;
				case 1: 
					m_Sprite_Check.spriteName		= "userInfo_icon_coin";
					break;
				case 2: 
					m_Sprite_Check.spriteName		= "userInfo_icon_cash";
					break;
				case 3: 
					m_Sprite_Check.spriteName		= "userInfo_icon_sp";
					break;
				case 4: 
					m_Sprite_Check.spriteName		= "ui_mainBt_bt_gift";
					break;
				}
			}
			// Reached days and item rewards (type 4) show no number; other types show
			// Reward_Value_01.
			if( _data.Reward_Type_01 == 4 || _achieve )
			{
				m_Label_RewardCount.text			= string.Empty;
			}
			else
			{
				m_Label_RewardCount.text			= _data.Reward_Value_01.ToString();
			}
			// Only the day whose Acc_Day equals the connect count gets the today background.
			if( _data.Acc_Day == DailyEventMgr.m_byDailyConect_Count )
			{
				m_Sprite_Back.Set( "dailyEvent_img_today" );
			}
		}

	}

	// C_ui_dailyEvent Member Variable
	#region = Member Variable
	_ui_Set[]			m_ui_Set;

	UISprite			m_Sprite_SpecialBonus;
	Transform			m_Parent_SpecialBonus;

	UILabel				m_Label_Desc;


	UISprite			m_Sprite_Lock;
	UILabel				m_Label_Lock;


	GameObject			m_Popup;
	UILabel				m_Label_Popup_Title;
	UILabel				m_Label_Popup_Item;
	GameObject			m_Parent_PopupObj;
	UISprite			m_Sprite_Popup;
	#endregion

	public bool			m_TutorialStart;

	public override void Initialize( eUI _ui )
	{
		base.Initialize( _ui );

		// m_ui_Set Setting.
		m_ui_Set						= new C_ui_dailyEvent._ui_Set[ (int)D_event_dailycheck_attribute._Max_Daily_Event_UI_Count ];
		// Builds one slot object per UI day, each found under a child named ui_dailyEvent_ plus
		// its index.
		for( int i = 0; i < m_ui_Set.Length; i++ )
		{
			GameObject _pGO				= Util.FindChild( m_pGO, "ui_dailyEvent_" + i );
			m_ui_Set[i]					= new _ui_Set( _pGO, i );
		}

		m_Label_Desc					= Util.FindChild( m_pGO, "ui_dailyEvent_txt_notice" ).GetComponent<UILabel>();
		m_Sprite_Lock					= Util.FindChild( m_pGO, "ui_dailyEvent_img_lock" ).GetComponent<UISprite>();
		m_Label_Lock					= Util.FindChild( m_pGO, "ui_dailyEvent_txt_lock" ).GetComponent<UILabel>();

		m_Popup							= Util.FindChild( m_pGO, "ui_dailyEvent_popup" );
		m_Label_Popup_Title				= Util.FindChild( m_pGO, "ui_dailyEvent_txt_popupTitle" ).GetComponent<UILabel>();
		m_Label_Popup_Item				= Util.FindChild( m_pGO, "ui_dailyEvent_txt_popupData" ).GetComponent<UILabel>();
		m_Parent_PopupObj				= Util.FindChild( m_pGO, "ui_dailyEvent_img_obj" );
		m_Parent_SpecialBonus			= Util.FindChild( m_pGO, "ui_dailyEvent_img_ooobj" ).transform;

		Initialize_text( m_pGO,		"ui_dailyEvent_txt_ok",				(int)eDefineUi_Text.UI_DAILY_EVENT_TXT_OK );
		Initialize_text( m_pGO,		"ui_dailyEvent_txt_rewardTitle",	(int)eDefineUi_Text.UI_DAILY_EVENT_TXT_REWARDTITLE );
		Initialize_text( m_pGO,		"ui_dailyEvent_txt_title",			(int)eDefineUi_Text.UI_DAILY_EVENT_TXT_TITLE );
		Initialize_text( m_pGO,		"ui_dailyEvent_txt_reward",			(int)eDefineUi_Text.UI_DAILY_EVENT_TXT_REWARD );
		Initialize_text( m_pGO,		"ui_dailyEvent_txt_data",			(int)eDefineUi_Text.UI_DAILY_EVENT_TXT_DATA );
	}
	public override void Hide()
	{
		base.Hide();
		// Reads the table row for the current connect count, before SetMyReward resets that count.
		D_event_dailycheck_attribute._Data _data = csvLoader.m_event_dailycheck_attribute.GetData( DailyEventMgr.m_byDailyConect_Count );

		eRewardsType rewardType = eRewardsType.Free;
		int rewardValue = 0;

		// The reward type is the first positive amount in the order coin, candy, powder, item.
		// These must be read before SetMyReward, which clears every counter through Init.
		if( DailyEventMgr.m_iGetCoin > 0 )
		{
			rewardType	= eRewardsType.Coin;
			rewardValue	= DailyEventMgr.m_iGetCoin;
		}
		else if( DailyEventMgr.m_iGetCandy > 0 )
		{
			rewardType	= eRewardsType.Candy;
			rewardValue	= DailyEventMgr.m_iGetCandy;
		}
		else if( DailyEventMgr.m_iGetPowder > 0 )
		{
			rewardType	= eRewardsType.Mepa;
			rewardValue	= DailyEventMgr.m_iGetPowder;
		}
		else if( DailyEventMgr.m_iItemID > 0 )
		{
			rewardType	= eRewardsType.Building;
			rewardValue	= DailyEventMgr.m_iItemID;
		}
		DailyEventMgr.SetMyReward();

		// Only a building reward passes true as the third argument. The popup amount comes from
		// the table row, not from the counters.
		if( rewardType == eRewardsType.Building )
		{
			UiMain.Show_PopUp_Reward( rewardType, _data.Reward_Value_01, true );
		}
		else
		{
			UiMain.Show_PopUp_Reward( rewardType, _data.Reward_Value_01, false );
		}

		Global.Set_EnableCamScroll( true );
		Global.Set_EnableCamZoom( true );

		// Flag 2 resets the flag and advances the tutorial, and flag 1 only resets it. Other
		// values are left as they are.
		if( Global.m_OpenPopupFlag == 2 )
		{
			Global.m_OpenPopupFlag = 0;
			TutorialMgr.ProcessingStep_9_1();
		}
		else if( Global.m_OpenPopupFlag == 1)
		{
			Global.m_OpenPopupFlag = 0;
		}
	}

	/// <summary>
	/// Must run after Initialize, which builds the slots and finds the widgets used here. Camera
	/// scroll and zoom stay off until Hide turns them back on.
	/// </summary>
	public void Open()
	{
		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );
		m_pGO.animation.Play("ui_popupOpen");

		D_event_dailycheck_attribute._Data _data = csvLoader.m_event_dailycheck_attribute.GetData( DailyEventMgr.m_byDailyConect_Count );

		for( int i = 0; i < m_ui_Set.Length; i++ )
		{
			m_ui_Set[i].Set( i );
		}

		// Keeps the item detail popup hidden each time the main popup opens.
		ObjLoader.SetLayer( m_Popup, 9 );
		m_Label_Desc.text = csvLoader.m_string_common.GetName( (int)eDefineUi_Text.UI_ANNOUNCE );
		
		// Destroys the previous bonus icon first, so repeated opens do not stack icons under the
		// same parent.
		if( m_Sprite_SpecialBonus != null )
		{
			ObjLoader.Destroy( m_Sprite_SpecialBonus.gameObject );
		}
		switch( _data.Reward_Type_01 )
		{
		case 0: 
			break;
		case 1: 
			m_Sprite_SpecialBonus = ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", m_Parent_SpecialBonus ).GetComponent<UISprite>();
			m_Sprite_SpecialBonus.Set( "icon_coin0_11" );
			break;
		case 2: 
			m_Sprite_SpecialBonus = ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", m_Parent_SpecialBonus ).GetComponent<UISprite>();
			m_Sprite_SpecialBonus.Set( "icon_coin0_6" );
			break;
		case 3: 
			m_Sprite_SpecialBonus = ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", m_Parent_SpecialBonus ).GetComponent<UISprite>();
			m_Sprite_SpecialBonus.Set( "icon_coin0_16" );
			break;
		case 4: 
			// Item rewards look up the item row by Reward_Value_01 to get the prefab route and
			// icon name. The other types reuse one coin prefab with different sprites.
			D_item_i_attribute._Data _item_data = csvLoader.m_item_i_attribute.GetData( _data.Reward_Value_01 );
			m_Sprite_SpecialBonus = ObjLoader.Create
				(
					"UI_data/0_prefab/2_icon/shop/",
					_item_data.UI_Route,
					m_Parent_SpecialBonus
				)
				.GetComponent<UISprite>();
			m_Sprite_SpecialBonus.Set( _item_data.UI_Icon_Name );
			break;
		}
		// Up to 20 connections, the lock notice is hidden. Above 20 it is shown with the row's
		// reward; for example, coin type with value 500 fills the format with the coin icon
		// followed by 500. Type 0 and item rewards add no icon.
		if( DailyEventMgr.m_byDailyConect_Count <= 20 )
		{
			ObjLoader.SetLayer( m_Sprite_Lock.gameObject, 9 );
			ObjLoader.SetLayer( m_Label_Lock.gameObject, 9 );
		}
		else
		{
			string _reward_icon_string = string.Empty;
			switch( _data.Reward_Type_01 )
			{
			case 0: 
				break;
			case 1: 
				_reward_icon_string = FIcon._CoinIcon();
				break;
			case 2: 
				_reward_icon_string = FIcon._CandyIcon();
				break;
			case 3: 
				_reward_icon_string = FIcon._MagicPowder();
				break;
			case 4: 
				break;
			}
			ObjLoader.SetLayer( m_Sprite_Lock.gameObject, 8 );
			ObjLoader.SetLayer( m_Label_Lock.gameObject, 8 );
			m_Label_Lock.text = string.Format( csvLoader.m_string_common.GetName( (int)eDefineUi_Text.UI_DAILY_EVENT_TXT_OK_20 ), _reward_icon_string + _data.Reward_Value_01.ToString() );
		}
	}

	/// <summary>
	/// _index is the zero-based slot passed by the button handlers; as in _ui_Set.Set, the row read
	/// is _index + 1.
	/// </summary>
	public void OpenItemPopup( int _index )
	{
		ObjLoader.SetLayer( m_Popup, 8 );
		m_Popup.animation.Play("ui_popupOpen");

		// Destroys the last detail icon before creating the one for this day.
		if( m_Sprite_Popup != null )
		{
			ObjLoader.Destroy( m_Sprite_Popup.gameObject );
		}

		D_event_dailycheck_attribute._Data _data = csvLoader.m_event_dailycheck_attribute.GetData( _index + 1 );
		string _item_name = string.Empty;
		// For currency types the text becomes the amount, a space and the currency name, for
		// example 300 and the candy name. An item reward replaces the whole text with the item's
		// name, dropping the amount.
		_item_name += _data.Reward_Value_01.ToString() + " ";
		switch( _data.Reward_Type_01 )
		{
		case 0: 
			break;
		case 1: 
			m_Sprite_Popup = ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", m_Parent_PopupObj.transform ).GetComponent<UISprite>();
			m_Sprite_Popup.Set( "icon_coin0_11" );
			_item_name += csvLoader.m_string_common.GetName( (int)eDefineUi_Text.POPUP_COIN );
			break;
		case 2: 
			m_Sprite_Popup = ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", m_Parent_PopupObj.transform ).GetComponent<UISprite>();
			m_Sprite_Popup.Set( "icon_coin0_6" );
			_item_name += csvLoader.m_string_common.GetName( (int)eDefineUi_Text.POPUP_CANDY );
			break;
		case 3: 
			m_Sprite_Popup = ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", m_Parent_PopupObj.transform ).GetComponent<UISprite>();
			m_Sprite_Popup.Set( "icon_coin0_16" );
			_item_name += csvLoader.m_string_common.GetName( (int)eDefineUi_Text.POPUP_MEPA );
			break;
		case 4: 
			D_item_i_attribute._Data _item_data = csvLoader.m_item_i_attribute.GetData( _data.Reward_Value_01 );
			m_Sprite_Popup = ObjLoader.Create
				(
					"UI_data/0_prefab/2_icon/shop/",
					_item_data.UI_Route,
					m_Parent_PopupObj.transform
				)
				.GetComponent<UISprite>();
			m_Sprite_Popup.Set( _item_data.UI_Icon_Name );
			_item_name = csvLoader.m_string_item.GetName( _data.Reward_Value_01 );
			break;
		}
		m_Label_Popup_Title.text = csvLoader.m_string_common.GetName( (int)eDefineUi_Text.UI_DAILY_EVENT_ITEM_POPUP_TITLE );
		m_Label_Popup_Item.text = _item_name;
	}
	public void CloseItemPopup()
	{
		ObjLoader.SetLayer( m_Popup, 9 );
	}

	/// <summary>
	/// The main popup's OK button. Closing runs Hide, which grants the pending reward.
	/// </summary>
	public void ui_systemPopup_bt_ok()
	{
		Hide();
	}


	/// <summary>
	/// Button handlers for slots 0 to 19, each opening the detail popup for its own zero-based
	/// slot.
	/// </summary>
	public void ui_dailyEvent_0()	{		OpenItemPopup( 0 );	}
	public void ui_dailyEvent_1()	{		OpenItemPopup( 1 );	}
	public void ui_dailyEvent_2()	{		OpenItemPopup( 2 );	}
	public void ui_dailyEvent_3()	{		OpenItemPopup( 3 );	}
	public void ui_dailyEvent_4()	{		OpenItemPopup( 4 );	}
	public void ui_dailyEvent_5()	{		OpenItemPopup( 5 );	}
	public void ui_dailyEvent_6()	{		OpenItemPopup( 6 );	}
	public void ui_dailyEvent_7()	{		OpenItemPopup( 7 );	}
	public void ui_dailyEvent_8()	{		OpenItemPopup( 8 );	}
	public void ui_dailyEvent_9()	{		OpenItemPopup( 9 );	}
	public void ui_dailyEvent_10()	{		OpenItemPopup( 10 );	}
	public void ui_dailyEvent_11()	{		OpenItemPopup( 11 );	}
	public void ui_dailyEvent_12()	{		OpenItemPopup( 12 );	}
	public void ui_dailyEvent_13()	{		OpenItemPopup( 13 );	}
	public void ui_dailyEvent_14()	{		OpenItemPopup( 14 );	}
	public void ui_dailyEvent_15()	{		OpenItemPopup( 15 );	}
	public void ui_dailyEvent_16()	{		OpenItemPopup( 16 );	}
	public void ui_dailyEvent_17()	{		OpenItemPopup( 17 );	}
	public void ui_dailyEvent_18()	{		OpenItemPopup( 18 );	}
	public void ui_dailyEvent_19()	{		OpenItemPopup( 19 );	}

	/// <summary>
	/// Closes only the item detail popup; the daily popup stays open.
	/// </summary>
	public void ui_dailyEvent_bt_ok()
	{
		CloseItemPopup();
	}
}
