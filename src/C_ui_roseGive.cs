/*
 * Lists the rose items that cost a currency, so the player can give roses to the visited user,
 * then asks for confirmation and checks the balance before sending. Initialize adds one button per
 * non-free item and stores its item id as the button's string parameter. shop_data_event parses
 * that id into mSelId and opens a yes/no popup. OnClosePopup looks mSelId up again to check the
 * matching currency and send. Show and Hide freeze and restore camera input and the surrounding
 * scene UI.
 */
using UnityEngine;

public class C_ui_roseGive : UiBase
{
	UIGrid	mGrid;
	/// <summary>
	/// Item id last passed to RoseMgr.Send_Rose; RoseSend sends whatever id is stored here.
	/// </summary>
	int		mBackUpID;
	/// <summary>
	/// Item id picked in shop_data_event and read back in OnClosePopup.
	/// </summary>
	int		mSelId;

	public override void Initialize( eUI _ui )
	{
		base.Initialize( _ui );
		mGrid = Util.FindChild( gameObject, "ui_roseGive_scroll_grid" ).GetComponent<UIGrid>();

		for( int i = 0; i < csvLoader.m_rose_item_attribute.GetCount();++i)
		{
			D_rose_item_attribute._Data data = csvLoader.m_rose_item_attribute.GetByIndex(i);
			// Free items get no row; this list only holds items bought with a currency.
			if( data.mBuyType == D_rose_item_attribute.BuyType.Free )
				continue;

			GameObject tmpObj = ObjLoader.Create( "UI_data/0_prefab/3_scroll/", "ui_roseGive_scroll_bt" );
			
			mGrid.AddItem( tmpObj.transform );
			ObjLoader.SetInvoke( tmpObj.transform, transform );
			// The id is carried as a string and parsed back to an int by shop_data_event.
			tmpObj.GetComponent<UIButtonMessage>().functionParam = data.mId.ToString();

			Util.FindChild( tmpObj, "ui_roseGive_scroll_txt_title" ).GetComponent<UILabel>().text = csvLoader.m_string_item.GetData( data.mId ).Name;

			UILabel tmpPrice = Util.FindChild( tmpObj, "ui_roseGive_scroll_txt_coin" ).GetComponent<UILabel>();
			switch( data.mBuyType )
			{
			case D_rose_item_attribute.BuyType.Free:   tmpPrice.text = csvLoader.m_string_common.GetName( 70000160 );     break;
			case D_rose_item_attribute.BuyType.Coin:   tmpPrice.text = string.Format( csvLoader.m_string_common.GetName( 70000251 ), data.mPrice );    break;
			case D_rose_item_attribute.BuyType.Candy:  tmpPrice.text = string.Format( csvLoader.m_string_common.GetName( 70000253 ), data.mPrice );   break;
			case D_rose_item_attribute.BuyType.Cash:   tmpPrice.text = FIcon._Cash() + data.mPrice;             break;
			case D_rose_item_attribute.BuyType.Heart:  tmpPrice.text = string.Format( csvLoader.m_string_common.GetName( 70000255 ), data.mPrice );   break;
			}

			Util.FindChild( tmpObj, "ui_roseGive_scroll_txt_data" ).GetComponent<UILabel>().text = csvLoader.m_string_item.GetData( data.mId ).Desc;
			// 오브젝트
			UISprite tmpSpr = Util.FindChild( tmpObj, "ui_roseGive_scroll_img_obj" ).GetComponent< UISprite >();
			// Sprite names equal item ids, so each row shows the icon named after its id.
			tmpSpr.spriteName = data.mId.ToString();
			tmpSpr.MakePixelPerfect();
		}

		Util.FindChild( gameObject, "ui_roseGive_txt_data" ).GetComponent<UILabel>().text = csvLoader.m_string_common.GetName( 70000509 );
	}
	public override void Show()
	{
		Util.Log ("Rose Give Show");
		
		base.Show();

		// Camera scroll and zoom, guests, building guides and the friend list are switched off
		// while this window is open; Hide switches them back.
		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		GuestMgr.Hide_All();
		BuildingMgr.GuideShow( false );
		UiMain.Hide_FriendList();
	}
	public override void Hide()
	{
		Util.Log ("Rose Give Hide");
		
		base.Hide();

		Global.Set_EnableCamScroll( true );
		Global.Set_EnableCamZoom( true );

		GuestMgr.Show_All_By_Zoom();
		BuildingMgr.GuideShow( true );
		UiMain.Hide_UnderBt();
	}

	public void ui_roseGive_bt_end()
	{
		Hide();
	}

	void shop_data_event( string strParam )
	{
		mSelId = int.Parse( strParam );
		D_rose_item_attribute._Data data = csvLoader.m_rose_item_attribute.mDic[ mSelId ];

		// Format 70000510 gets the visited user's nickname, the give rose count and the get rose
		// count, in that order.
		string str = string.Format( csvLoader.m_string_common.GetName( 70000510 ), Global.m_VisitUser.NickName, data.mGiveRoseCount, data.mGetRoseCount );
		MsgBox.Popup(str, ePopupStyle.YesNo, new PopupInfo.OnCloseCallBack(OnClosePopup) );
	}

	void OnClosePopup( bool bRet )
	{
        Util.Log("*************************************************************####***************");
		if ( bRet )
		{
			// mSelId still holds the id chosen in shop_data_event when this popup was opened.
			D_rose_item_attribute._Data data = csvLoader.m_rose_item_attribute.mDic[ mSelId ];
			
			// 돈 있는지 검사.
			if(data.mBuyType == D_rose_item_attribute.BuyType.Candy)
			{
				int nHaveCandy = Global.m_MyInfo.GetCandy();
				if( nHaveCandy < data.mPrice )
				{
					// Shortfall example: price 30 with 12 candy gives _nNeed 18 for the not-enough
					// popup; with enough candy the rose is sent and the window closes.
					int _nNeed = (int)data.mPrice - nHaveCandy;
					
					MsgBox.Popup_NotEnough_Candy( _nNeed );
				}
				else
				{
                    mBackUpID = data.mId;
					RoseMgr.Send_Rose( mBackUpID );
					Hide();
				}
				// Each currency branch returns once handled, so only one balance check runs per
				// confirmation.
				return;
			}
			else if(data.mBuyType == D_rose_item_attribute.BuyType.Coin)
			{
				int nHaveCoin = Global.m_MyInfo.GetCoin();
				if(nHaveCoin < data.mPrice)
				{
					int _nNeed = (int)data.mPrice - nHaveCoin;
					
					MsgBox.Popup_NotEnough_Coin( _nNeed );
				}
				else
				{
					mBackUpID = data.mId;
					RoseMgr.Send_Rose( mBackUpID );
					Hide();
				}
				return;
			}
			else if(data.mBuyType == D_rose_item_attribute.BuyType.Cash)
			{
			}
			else if(data.mBuyType == D_rose_item_attribute.BuyType.Heart)
			{
				int nHaveHeart = Global.m_MyInfo.GetHeartPoint();
				if(nHaveHeart < data.mPrice)
				{
					int nNeed = (int)data.mPrice - nHaveHeart;
					
					MsgBox.Popup_NotEnough_Heart(nNeed);
				}
				else
				{
					mBackUpID = data.mId;
					RoseMgr.Send_Rose( mBackUpID );
					Hide();
				}
				return;
			}
		}
		else
		{
		}
	}

	void RoseSend( bool _IsOk )
	{
		// On confirmation it sends the stored mBackUpID and closes; on decline nothing happens.
		if( _IsOk )
		{
			RoseMgr.Send_Rose( mBackUpID );
			Hide();
		}
		else
		{
		}
	}
}
