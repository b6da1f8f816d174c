/*
 * Runs a purchase popup with two modes. Table mode shows three cash table products chosen by
 * checkbox handlers. Interior mode shows the shop product listed for today's weekday, picked by
 * market type. Opening resets the selected product code, turns off camera scroll and zoom, plays
 * the open animation, then fills labels and icons. Buying hides the popup and passes the selected
 * code to billing. Check_Open_Table and Check_Open_Interior are separate once-per-day gates that
 * store today's date in Global and save it.
 */
using UnityEngine;

public class C_ui_bigchance : UiBase
{
	bool m_IsLog = false;
	//-
	bool	m_IsTable;
	float	m_Price;
	/// <summary>
	/// The shop code the buy button bills; 0 means nothing is selected. It is set by Click_Table in
	/// table mode or by the market lookup in interior mode.
	/// </summary>
	int		m_Buying_Product_Code;
	//-
	Animation m_Ani;

	GameObject m_GO_Interior;
	GameObject m_GO_Table;
	
	Transform m_Trans_Interior_1_pos;
	Transform m_Trans_Interior_2_pos;

	GameObject m_GO_Interior_1_DP;
	GameObject m_GO_Interior_2_DP;

	//
	UILabel[] m_LB_SubTitle		= new UILabel[2];
	UILabel[] m_LB_Interior_DP_Name = new UILabel[2];
	UILabel m_LB_Cost;

	UICheckbox m_CB_1st_Table;

	public override void Initialize( eUI _ui )
	{
		base.Initialize ( _ui );

		m_Ani = m_pGO.GetComponent<Animation>( );

		m_GO_Interior	= Util.FindChild ( m_pGO, "ui_bigchance_2" );
		m_GO_Table		= Util.FindChild ( m_pGO, "ui_bigchance_3" );

		m_Trans_Interior_1_pos = Util.FindChild( m_pGO, "ui_bigchance_2_img_obj0" ).transform;
		m_Trans_Interior_2_pos = Util.FindChild( m_pGO, "ui_bigchance_2_img_obj1" ).transform;

		// 인테리어 이멤 정보
		m_LB_SubTitle[0] = Util.FindChild( m_pGO, "ui_bigchance_txt_mainTxt" ).GetComponent<UILabel>() ;
		m_LB_SubTitle[1] = Util.FindChild( m_pGO, "ui_bigchance_txt_subTxt" ).GetComponent<UILabel>() ;

		for(int i= 0 ; i < 2 ; ++i )
		{
			string node = "ui_bigchance_2_txt_title" + i;
			m_LB_Interior_DP_Name[i] = Util.FindChild( m_pGO, node  ).GetComponent<UILabel>() ;
		}

		// 냥바니 이멤 정보
		m_LB_Cost = Util.FindChild( m_pGO, "ui_bigchance_txt_buy" ).GetComponent<UILabel>() ;
		m_CB_1st_Table =Util.FindChild( m_pGO, "ui_bigchance_3_obj0" ).GetComponent<UICheckbox>();
	}

	void Open_Table()
	{
		// Moves the interior panel to a non-rendered layer so only the table panel shows.
		ObjLoader.SetLayer_Not_Render( m_GO_Interior );

		m_LB_SubTitle[0].text	= csvLoader.m_string_common.GetName( 70000480 );
		m_LB_SubTitle[1].text	= csvLoader.m_string_common.GetName( 70000481 );
		
		// 3개중 첫번째것만 아이콘 보여준다. 
		m_CB_1st_Table.isChecked = true;
		ui_bigchance_3_obj0();
	}



	void Open_Interior( )
	{
		ObjLoader.SetLayer_Not_Render( m_GO_Table );
		// The code comes from Get_ShopCode_Interior_By_MarketType and can be 0 when no weekday row
		// exists; if it has no shop row, this returns after hiding the table panel but before any
		// label or icon is filled.
		D_shop_renewal_attribute._Data __Data = csvLoader.m_shop_renewal_attribute.GetData( m_Buying_Product_Code );
		if( __Data == null )
		{
			return ;
		}
		
		m_LB_SubTitle[0].text	= csvLoader.m_string_common.GetName( 70000478 );
		m_LB_SubTitle[1].text	= csvLoader.m_string_common.GetName( 70000479 );
		
		// Removes icons from the previous opening before new ones are created, so reopening does
		// not stack icons under the anchors.
		ObjLoader.Destroy( m_GO_Interior_1_DP );
		ObjLoader.Destroy( m_GO_Interior_2_DP );
		
		m_GO_Interior_1_DP	= ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", __Data.UI_Route, m_Trans_Interior_1_pos );
		
		UISprite __US	= m_GO_Interior_1_DP.GetComponent<UISprite>();
		__US.Set( __Data.UI_Icon_Name );
		m_LB_Interior_DP_Name[0].text	= __Data.ItemName;
		
		// The second slot depends on Event_Type: 2 shows a coin icon labelled with Event_ID, 5
		// repeats the item's own icon and name, and any other value only sets the label to "-".
		switch( __Data.Event_Type )
		{
		case 2 :// 고양이 마약 상품 
			m_GO_Interior_2_DP	= ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", "ui_icon_coin0", m_Trans_Interior_2_pos );
			
			__US	= m_GO_Interior_2_DP.GetComponent<UISprite>();
			__US.Set( "icon_coin0_6" );
			
			m_LB_Interior_DP_Name[1].text	= __Data.Event_ID.ToString( );
			break;
			
		case 5 :// 인테리어
			m_GO_Interior_2_DP	= ObjLoader.Create( "UI_data/0_prefab/2_icon/shop/", __Data.UI_Route, m_Trans_Interior_2_pos );
			
			__US	= m_GO_Interior_2_DP.GetComponent<UISprite>();
			__US.Set( __Data.UI_Icon_Name );
			
			m_LB_Interior_DP_Name[1].text	= __Data.ItemName;
			break;
			
		default :
			m_LB_Interior_DP_Name[1].text	= "-";
			break;
		}
		
		Set_Cost( m_Buying_Product_Code );

	}

	/// <summary>
	/// Looks up the price without a null check, so the code must have a row in the shop table.
	/// </summary>
	void Set_Cost( int _value )
	{
		m_Price			= csvLoader.m_shop_renewal_attribute.GetData( _value ).Price;
		m_LB_Cost.text	= FIcon._Cash( ) + m_Price;
	}

 
	/// <summary>
	/// Returns false once the cash table count reaches the buyable limit for the player's level.
	/// Otherwise it returns true at most once per calendar day and records that day.
	/// </summary>
	public bool Check_Open_Table()
	{
		int __Curr_Cash			= Global.m_CountOfCashTable;
		int __LocalHoodLevel	= Global.m_MyInfo.GetLevel( );
		D_maxgrade._Data __MaxLevelData 	= csvLoader.m_maxGrade.GetData( __LocalHoodLevel );
		int __Counts_BuyAble	= __MaxLevelData.Buy_Cash_Table_Count;
		if( m_IsLog ) Util.Log ( "1] Check_Open_Table --- \n _level = " + __LocalHoodLevel + "\n _Curr_Cash_Count = " + __Curr_Cash + "\n _BuyAble_Count = " + __Counts_BuyAble );

		if ( __Curr_Cash >= __Counts_BuyAble )
		{
			return false;
		}

		// 현재 프리미엄 보드를 살 수 있는 날짜인지 체크해줍니다.
		System.DateTime dt = System.DateTime.Now;
		// Packs the date as year*10000 + month*100 + day, so later days give larger integers and a
		// plain comparison orders them.
		int __Today_Day = dt.Year * 10000 + dt.Month * 100 + dt.Day;
		if (m_IsLog)
		{
			Util.Log ("2] Check_Open_Table ---\n" + Global.m_OpenDate_Cash_Table + "= b4" + "\n" + __Today_Day + "= _Today");
		}

		// Only a day later than the stored one passes. Storing and saving the new value makes
		// later calls on the same day return false.
		if( Global.m_OpenDate_Cash_Table < __Today_Day )
		{
			Global.m_OpenDate_Cash_Table = __Today_Day;
			SaveMgr.Save();
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Requires a popup row for today's weekday and a player level of at least Open_Level, then
	/// applies its own once-per-day gate with a date kept apart from the table's.
	/// </summary>
	public bool Check_Open_Interior()
	{
		// 오늘 날짜로 보여줄 인테리어 
		System.DateTime dt = System.DateTime.Now;
		if (m_IsLog)
		{
			Util.Log ("1]Check_Open_Interior = " + dt.DayOfWeek + "/  " + (int)dt.DayOfWeek);
		}
		
		int __CSV_IDX	= (int)dt.DayOfWeek;// 0:일요일, 1:월요일, 2:화요일, 3:수요일, 4:목요일, 5:금요일, 6:토요일
		D_cash_event_popup_attribute._Data __Data	= csvLoader.m_cash_event_popup_attribute.GetData( __CSV_IDX );
		if( __Data == null )
		{
			return false;
		}

		if (m_IsLog)
		{
			Util.Log ("2]Check_Open_Interior = " 
						+ "\n lv="	+ Global.m_MyInfo.GetLevel ( ) 
						+ "\n limit="	+ __Data.Open_Level
						+ "\n SKT ="	+ __Data.SKT_Item
						+ "\n ios="	+ __Data.IOS_Item
						+ "\n AD="	+ __Data.AD_Item
						);
		}
		if ( Global.m_MyInfo.GetLevel ( ) < __Data.Open_Level )
		{
			return false;
		}

		
		// 인테리어는 별도 관리
		int __Today_Day = dt.Year * 10000 + dt.Month * 100 + dt.Day;
		if (m_IsLog)
		{
			Util.Log ("3] Check_Open_Table ---");
			Util.Log (Global.m_OpenDate_Cash_Interior + "= b4");
			Util.Log (__Today_Day + "= _Today");
		}

		if( Global.m_OpenDate_Cash_Interior < __Today_Day )
		{
			Global.m_OpenDate_Cash_Interior = __Today_Day;
			SaveMgr.Save();
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns the market-specific shop code for today's weekday row, falling back to the SKT item
	/// for unlisted markets and returning 0 when the row is missing.
	/// </summary>
	int Get_ShopCode_Interior_By_MarketType()
	{
		// 오늘 날짜로 보여줄 인테리어 
		System.DateTime dt = System.DateTime.Now;
		int __CSV_IDX	= (int)dt.DayOfWeek;// 0:일요일, 1:월요일, 2:화요일, 3:수요일, 4:목요일, 5:금요일, 6:토요일
		D_cash_event_popup_attribute._Data __Data	= csvLoader.m_cash_event_popup_attribute.GetData( __CSV_IDX );
		if( __Data == null )
		{
			return 0;
		}

		int __ShopCode = 0 ;
		switch( Global.m_MarketInfo.Get_Type() )
		{
		case MarketInfo.eType.Google	: __ShopCode = __Data.AD_Item 		; break;
		case MarketInfo.eType.Apple		: __ShopCode = __Data.IOS_Item 		; break;
		case MarketInfo.eType.SKT		: __ShopCode = __Data.SKT_Item 		; break;
		default 						: __ShopCode = __Data.SKT_Item 		; break;
		}

		return __ShopCode;
	}
 

	public void __Open( bool _IsTable )
	{
		// Clearing the code first means table mode depends on Open_Table's preselection and
		// interior mode on the market lookup.
		m_Buying_Product_Code = 0;
		m_IsTable = _IsTable;
		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );
		m_Ani.Play( "ui_popupOpen" );
		if ( _IsTable )
		{
			Open_Table ( );
		}
		else
		{	
			m_Buying_Product_Code = Get_ShopCode_Interior_By_MarketType( );
			Open_Interior();
		}
	}

	/// <summary>
	/// Same steps as __Open, plus a log line.
	/// </summary>
	public void Open( bool _IsTable )
	{
		if( m_IsLog ) Util.Log ( "ui_BigChance_Open ====_IsTable=" + _IsTable );
		m_Buying_Product_Code = 0;
		m_IsTable = _IsTable;
		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );
		m_Ani.Play( "ui_popupOpen" );
		if ( _IsTable )
		{
			Open_Table ( );
		}
		else
		{	
			m_Buying_Product_Code = Get_ShopCode_Interior_By_MarketType( );
			Open_Interior();
		}
	}

	public void Before_Hide()
	{
		// Asks a yes/no confirmation first, and the callback hides the popup only on a yes answer.
		MsgMgr.AddCompulsionMsg( 70000475 , ePopupStyle.YesNo , __CallBack_Before_Hide );
	}
	
	void __CallBack_Before_Hide( bool _Is )
	{
		if( _Is )
		{
			Hide();
		}
	}

	public override void Hide()
	{
		if( m_IsLog ) Util.Log ( "ui_BigChance_Hide" );
		base.Hide ( );
		// Restores the camera scroll and zoom that opening turned off.
		Global.Set_EnableCamScroll( true );
		Global.Set_EnableCamZoom( true );
	}

	/// <summary>
	///  X 버튼
	/// </summary>
	public void ui_bigchance_2_bt_end()
	{
		Before_Hide ( );
	}

	public void ui_bigchance_3_bt_end ()
	{
		Before_Hide ( );
	}

	/// <summary>
	///  구매버튼
	/// </summary>
	public void ui_bigchance_bt_buy ()
	{
		if( m_Buying_Product_Code == 0 )
		{
			return ;
		}
		
		// Hiding before billing restores camera control whatever the billing outcome.
		Hide ( );
		BillingMgr.Billing( m_Buying_Product_Code );
	}

	/// <summary>
	/// The index, 0 to 2, comes from the three checkbox handlers. It selects a cash table row,
	/// whose shop code becomes the product to bill, and refreshes the price label.
	/// </summary>
	void Click_Table( byte _index )
	{
		D_item_cash_attribute._Data __data = csvLoader.m_item_cash_attribute.Get_TableData( _index );
		m_Buying_Product_Code = __data.m_ShopCode;
		Util.Log ( "Click Tale Index = " + _index + "  ShopCode = " + m_Buying_Product_Code +"\n Market = " + Global.m_MarketInfo.Get_Type());

		Set_Cost( m_Buying_Product_Code);
	}

	public void ui_bigchance_3_obj0()
	{
		Click_Table( 0 );
	}

	public void ui_bigchance_3_obj1()
	{
		Click_Table( 1 );
	}

	public void ui_bigchance_3_obj2()
	{
		Click_Table( 2 );
	}
}
