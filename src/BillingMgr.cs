using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Real-money purchase. Billing asks the server for an authentication code
/// (PK_CM_REQUEST_AUTHENTICODE); its reply calls PurchaseAndroid, which asks the platform store.
/// Only a paid answer from the store goes on: the store's receipt is sent to the server for
/// verification (PK_CM_REQUEST_RECEIPT), and its reply consumes the purchase (ConsumePurchase).
/// A verified purchase is logged (PK_CM_LOG_PAYMENT; a gift's window logs its own) and handed on to
/// the purchase callbacks of the window that started it (SetCallBack), which send the purchase itself
/// (PK_CM_BUY_DOLLAR_ITEM).
/// Purchases the store still holds unconsumed (the game stopped half-way) are verified again at
/// each opening (CheckingBilling).
/// </summary>
public static class BillingMgr
{
	public delegate void OnPurchaseAndroid_CallBack( bool bRet, PurchaseInfo pInfo );
	public delegate void OnPurchaseIOS_CallBack( bool bRet, string strItemOrErrorMessage, string strReceipt );

	/// <summary>
	/// Store order id of the last paid purchase; PK_CM_LOG_PAYMENT sends it.
	/// </summary>
	public static string mSaveOrderId = string.Empty;

	static OnPurchaseAndroid_CallBack		m_OnPurchaseAndroid = null;
	static OnPurchaseIOS_CallBack			m_OnPurchaseIOS = null;

	static string							m_AuthCode = string.Empty;
	static Dictionary<int, PurchaseInfo>	m_Paid = new Dictionary<int, PurchaseInfo>();	// shop code → paid, not yet consumed
	static bool								m_IsVerified = false;
	static bool								m_IsGift = false;
	static int								m_BonusCandy = 0;
	static int								m_BonusItemID = 0;

	/// <summary>
	/// Set by the window starting a purchase, for that purchase only.
	/// </summary>
	public static void SetCallBack( OnPurchaseAndroid_CallBack _Android, OnPurchaseIOS_CallBack _IOS )
	{
		m_OnPurchaseAndroid = _Android;
		m_OnPurchaseIOS = _IOS;
	}

	public static void Billing( int _ShopCode )
	{
		UiMain.ShowLoadingBuy( true );
		m_IsGift = false;
		PacketSendMgr.Send_PK_CM_REQUEST_AUTHENTICODE( _ShopCode );
	}

	/// <summary>
	/// A gift for a friend, with a message.
	/// </summary>
	public static void Billing( int _ShopCode, int _FriendUKey, string _Msg )
	{
		UiMain.ShowLoadingBuy( true );
		m_IsGift = true;
		PacketSendMgr.Send_PK_CM_REQUEST_AUTHENTICODE( _ShopCode, _FriendUKey, _Msg );
	}

	static bool IsIOS()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}

	/// <summary>
	/// Store product id of a shop code (null when the shop table has none).
	/// </summary>
	static string Get_ProductID( int _ShopCode )
	{
		if( IsIOS() )
		{
			D_item_cash_attribute._Data _Cash = csvLoader.m_item_cash_attribute.GetData( _ShopCode );
			return _Cash == null ? null : _Cash.m_Payment;
		}
		D_shop_renewal_attribute._Data _Shop = csvLoader.m_shop_renewal_attribute.GetData( _ShopCode );
		return _Shop == null ? null : _Shop.CashItemCodeString;
	}

	/// <summary>
	/// The server has issued _AuthCode for this purchase; it goes to the store as the payload.
	/// </summary>
	public static void PurchaseAndroid( int _ShopCode, string _AuthCode )
	{
		string _ProductID = Get_ProductID( _ShopCode );
		m_AuthCode = _AuthCode;

		PlatformStore.Purchase( _ProductID, _AuthCode, ( bool _IsPaid, string _Result ) =>
		{
			PurchaseInfo _Info = _IsPaid ? new PurchaseInfo( _Result ) : null;
			// Only a paid answer for this very product and code goes on to the server.
			if( _Info == null || _Info.mItemId != _ProductID || _Info.mPayload != _AuthCode )
			{
				if( Util.IsLoging ) Util.Log( "BillingMgr ] not paid : " + _ProductID );
				End( false, null );
				return;
			}

			if( Util.IsLoging ) Util.Log( "BillingMgr ] paid : " + _Info.GetLog() );
			m_Paid[_ShopCode] = _Info;
			Send_Receipt( _ShopCode, _Info );
		} );
	}

	static void Send_Receipt( int _ShopCode, PurchaseInfo _Info )
	{
		mSaveOrderId = _Info.mOrderId;
		if( IsIOS() )
			PacketSendMgr.Send_IOS_PK_CM_REQUEST_RECEIPT( _ShopCode, _Info.mToken );
		else
			PacketSendMgr.Send_ANDROID_PK_CM_REQUEST_RECEIPT( _ShopCode, _Info.mToken, _Info.mPayload, _Info.mOrderId );
	}

	/// <summary>
	/// Called by PK_MC_REQUEST_RECEIPT for a verified receipt only.
	/// </summary>
	public static void AddBonusCandy( int _Candy )
	{
		m_IsVerified = true;
		m_BonusCandy += _Candy;
	}

	public static void AddBonusItemID( int _ItemID )
	{
		m_IsVerified = true;
		if( _ItemID != 0 )
			m_BonusItemID = _ItemID;
	}

	/// <summary>
	/// The server has answered the receipt of _ShopCode: the store purchase is used up either way,
	/// so it is not verified again. Only a verified one reaches the purchase callbacks; _Result is
	/// the server's failure code, 0 when none was given.
	/// </summary>
	public static void ConsumePurchase( int _ShopCode, int _Result )
	{
		PurchaseInfo _Info;
		m_Paid.TryGetValue( _ShopCode, out _Info );
		m_Paid.Remove( _ShopCode );
		PlatformStore.Consume( _Info != null ? _Info.mItemId : Get_ProductID( _ShopCode ) );

		bool _IsVerified = m_IsVerified;
		m_IsVerified = false;
		if( _IsVerified )
		{
			if( m_IsGift == false )
				PacketSendMgr.Send_PK_CM_LOG_PAYMENT( _ShopCode );
			if( m_BonusCandy != 0 )
				MsgMgr.AddMsg( eMsgType.RewardMsg, eRewardsType.Candy, m_BonusCandy );
			if( m_BonusItemID != 0 )
				MsgMgr.AddMsg( eMsgType.RewardMsg, eRewardsType.Building, m_BonusItemID, true );
		}
		else if( _Result != 0 )
		{
			if( Util.IsLoging ) Util.Log( "BillingMgr ] receipt refused : " + _ShopCode + " / " + _Result );
		}
		m_BonusCandy = 0;
		m_BonusItemID = 0;

		End( _IsVerified, _Info );
	}

	/// <summary>
	/// Ends the purchase in progress: the callbacks get the result (a failure shows their popup).
	/// </summary>
	static void End( bool _IsOk, PurchaseInfo _Info )
	{
		UiMain.ShowLoadingBuy( false );

		OnPurchaseAndroid_CallBack _Android = m_OnPurchaseAndroid;
		OnPurchaseIOS_CallBack _IOS = m_OnPurchaseIOS;
		m_OnPurchaseAndroid = null;
		m_OnPurchaseIOS = null;

		if( IsIOS() && _IOS != null )
			_IOS( _IsOk, _Info != null ? _Info.mItemId : string.Empty, _Info != null ? _Info.mToken : string.Empty );
		else if( IsIOS() == false && _Android != null )
			_Android( _IsOk, _Info );
		else if( _IsOk == false )
			MsgBox.Popup( 70000182 );
	}

	/// <summary>
	/// At each opening: purchases the store holds paid but unconsumed are sent for verification
	/// again, with the code they were bought with.
	/// </summary>
	public static void CheckingBilling()
	{
		foreach( string _Result in PlatformStore.GetOwned() )
		{
			PurchaseInfo _Info = new PurchaseInfo( _Result );
			int _ShopCode = 0;
			if( IsIOS() )
			{
				D_item_cash_attribute._Data _Cash = csvLoader.m_item_cash_attribute.GetDataPayment( _Info.mItemId );
				if( _Cash != null ) _ShopCode = _Cash.m_ShopCode;
			}
			else
			{
				D_shop_renewal_attribute._Data _Shop = csvLoader.m_shop_renewal_attribute.GetData_byCashItemCode( _Info.mItemId );
				if( _Shop != null ) _ShopCode = _Shop.ID;
			}
			if( _ShopCode == 0 )
				continue;

			if( Util.IsLoging ) Util.Log( "BillingMgr ] unconsumed : " + _Info.GetLog() );
			m_Paid[_ShopCode] = _Info;
			Send_Receipt( _ShopCode, _Info );
		}
	}
}
