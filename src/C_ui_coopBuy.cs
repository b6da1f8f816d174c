/*
 * A purchase panel that lists every row of the item_ab attribute table as a scroll button. Each
 * button shows the amount, the price with a currency icon, the name and the description. Clicking
 * a button stores its index, checks the player's balance in the row's currency, and asks for
 * confirmation. On yes, the buy request goes to CoMgr and a loading indicator shows for one
 * second. Show turns off camera scroll and zoom and hides guests and the building guide; Hide
 * turns them back on.
 */
using UnityEngine;

public class C_ui_coopBuy : UiBase
{
	UILabel			m_LB_Desc_On_Top;
	UIGrid			m_Grid;
	byte			m_Selected_Index;

	public override void Initialize( eUI _ui )
	{
		base.Initialize( _ui );
		
		m_Grid = Util.FindChild( m_pGO, "ui_coopBuy_scroll_grid" ).GetComponent<UIGrid>();
		m_LB_Desc_On_Top = Util.FindChild( m_pGO, "ui_coopBuy_txt_data" ).GetComponent<UILabel>();
		m_LB_Desc_On_Top.text = csvLoader.m_string_common.GetName( (int)eDefineUi_Text.UI_COOP_BUY_Desc00 );

		for( int i = 0, end = csvLoader.m_item_ab_attribute.GetCount(); i < end; i++ )
		{
			Add_Menu( i );
		}
		ObjLoader.SetInvoke( m_pGO.transform );
	}
	public override void Hide()
	{
		base.Hide();
		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);
		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow( true );
		UiMain.Hide_UnderBt();
	}
	public override void Show()
	{
		base.Show();
		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);
		GuestMgr.Hide_All();
		BuildingMgr.GuideShow( false );
		UiMain.Hide_FriendList();
	}
	void ui_coopBuy_bt_end()
	{
		Hide();
	}
	/// <summary>
	/// Returns false and shows a shortfall popup when the balance in the row's currency is below
	/// the price. For example, a price of 150 with 100 coins asks for 50 more. Any other Buy_Type
	/// passes without a check.
	/// </summary>
	bool Check_Price( ref D_item_ab_attribute._Data pData )
	{
		int iPrice = pData.Price;
		byte Buy_Type = pData.Buy_Type;

		if( (byte)eRewardsType.Coin == Buy_Type )
		{
			if( Global.m_MyInfo.GetCoin() < iPrice )
			{
				MsgBox.Popup_NotEnough_Coin( iPrice - Global.m_MyInfo.GetCoin() );
				return false;
			}
		}
		else if( (byte)eRewardsType.Candy == Buy_Type )
		{
			if( Global.m_MyInfo.GetCandy() < iPrice )
			{
				MsgBox.Popup_NotEnough_Candy( iPrice - Global.m_MyInfo.GetCandy() );
				return false;
			}
		}
		else if( (byte)eRewardsType.Heart == Buy_Type )
		{
			if( Global.m_MyInfo.GetHeartPoint() < iPrice )
			{
				MsgBox.Popup_NotEnough_Heart( iPrice - Global.m_MyInfo.GetHeartPoint() );
				return false;
			}
		}
		return true;
	}
	void ui_coopBuy_scroll_bt( string str_index )
	{
		// byte.Parse throws on text that is not a number from 0 to 255. The index is kept because
		// the confirmation callback runs later and reads the row again.
		m_Selected_Index = byte.Parse( str_index );
		D_item_ab_attribute._Data pData = GetAttr( m_Selected_Index );
		if( !Check_Price( ref pData ) )
		{
			return;
		}

		MsgBox.Popup( (int)eDefineMsgBox._Deco_0_PopMsg, ePopupStyle.YesNo, __CallBack_Buy );
	}
	void __CallBack_Buy( bool _Is )
	{
		if( !_Is ) { return; }

		D_item_ab_attribute._Data pData = GetAttr( m_Selected_Index );
		if( pData == null ) { return; }
		CoMgr.Send_Buy( pData.ID );
		Reserve_Loading_On_Off();
	}
	/// <summary>
	/// A timer clears the indicator after one second; the purchase reply does not. Invoke finds
	/// Loading_Off by its name string, so renaming that method stops the hide.
	/// </summary>
	void Reserve_Loading_On_Off()
	{
		UiMain.Show_Loading_Ranking( true );
		Invoke( "Loading_Off", 1.0f );
	}
	void Loading_Off()
	{
		UiMain.Show_Loading_Ranking( false );
	}
	D_item_ab_attribute._Data GetAttr( int _index )
	{
		return csvLoader.m_item_ab_attribute.GetByIndex( _index );
	}

	void Add_Menu( int _index )
	{
		D_item_ab_attribute._Data pData = GetAttr( _index );
		if( pData == null ) { return; }

		GameObject Obj = ObjLoader.Create( "UI_data/0_prefab/3_scroll/", "ui_coopBuy_scroll_bt" );

		m_Grid.AddItem( Obj.transform, _index );

		UILabel uiLBlabel			= Util.FindChild( Obj, "ui_coopBuy_scroll_txt_coop" ).GetComponent<UILabel>();
		uiLBlabel.text				= pData.Value.ToString();

		UILabel uiLBCoinlabel		= Util.FindChild( Obj, "ui_coopBuy_scroll_txt_coin" ).GetComponent<UILabel>();
		int iPrice					= pData.Price;
		byte Buy_Type				= pData.Buy_Type;
		
		string st_Type				= string.Empty;

		// An unlisted Buy_Type leaves the prefix empty, so the label shows only the number.
		switch( Buy_Type )
		{
		case (byte)eRewardsType.Coin:	st_Type = FIcon._CoinIcon();		break;
		case (byte)eRewardsType.Candy:	st_Type = FIcon._CandyIcon();		break;
		case (byte)eRewardsType.Heart:		st_Type = FIcon._HeartPoint();		break;
		}
		
		uiLBCoinlabel.text			= st_Type + iPrice;

		UILabel uiLBlabel_Title		= Util.FindChild( Obj, "ui_coopBuy_scroll_txt_title" ).GetComponent<UILabel>();
		uiLBlabel_Title.text		= csvLoader.m_string_item.GetName( pData.ID );

		UILabel uiLBlabel_Data		= Util.FindChild( Obj, "ui_coopBuy_scroll_txt_data" ).GetComponent<UILabel>();
		uiLBlabel_Data.text			= csvLoader.m_string_item.GetDesc( pData.ID );
	}
}
