/*
 * Processes the result of harvesting a cooperative cooking store. Besides the harvest totals, the
 * reply carries the helping friend's key, id, push id, option flags and account key. Process
 * rejects invalid or failed codes, applies the exp, coin and candy totals, and plays gain effects
 * when the store exists locally. It then resets the store's cooperation state, runs the harvest
 * quest checks, and may send a reward push to the friend.
 */
using UnityEngine;
using System;

// 협력 요리 수확
public class PK_MC_HARVEST_STORE_COOP : PACKET
{
	public byte			m_AnsCode;
	public int			m_UKey;
	public BaseTileInfo	m_TileInfo;
	public int			m_Exp;
	public int			m_Coin;
	public int			m_Candy;
	public Int64		m_HarvestTime;

	public int				iFriend_UserKey;
	public string			szID;
	public string			szGcm_ID;
	public COptionFlag		cOption;		//	친구 선호설정
	public Int64			i64KakaoKey;
	
	public PK_MC_HARVEST_STORE_COOP(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out m_AnsCode);
		GetData(out m_UKey);
		GetData(out m_TileInfo);
		GetData(out m_Exp);
		GetData(out m_Coin);
		GetData(out m_Candy);
		GetData(out m_HarvestTime);
		
		GetData( out iFriend_UserKey);
		// The two strings are read with fixed widths of 13 and 64, so these lengths are part of
		// the packet layout.
		GetData( out szID, 13 ) ;	
		GetData( out szGcm_ID, 64 ) ;		
		GetData( out cOption ) ;				
		GetData( out i64KakaoKey ) ;				
		Release_ANS();
	}
	#region Access
	#endregion
	#region Internal Operation
	public override void Process()
	{
		UiMain.Show_Loading( false ) ;

		NetworkCheckingMgr.SetReceveInfo( ptcl ) ;
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() AnsCode= " + (eAnsCode)m_AnsCode
				+ "\n Coin = " + m_Coin
				+ "\n Gold = " + m_Candy
				+ "\n Exp = " + m_Exp
				+ "\n i64Friend_UserKey = " + iFriend_UserKey 
				+ "\n szID = " + szID 
				+ "\n szGcm_ID = " + szGcm_ID 
				+ "\n i64KakaoKey=" + i64KakaoKey 
				) ;
				
			cOption.__Log( _String ) ;
		}

		// An invalid harvest quits through the same popup as the cooking harvest; any other
		// non-success code returns without changing anything.
		if( m_AnsCode == (byte)eAnsCode.eFAIL_NOT_VALID_HARVEST ) {
			MsgBox.Popup( 70000900, ePopupStyle.Close, _CallBack_Quit ) ; //저장된 데이터가 서버에 이미 존재합니다.
			return ;
		}
		else if( m_AnsCode != (byte)eAnsCode.eSUCCESS ) {
			MsgBox.Popup_FAIL( ptcl, m_AnsCode ) ;
			return ;
		}

		// Differences are taken before the totals are overwritten; this reply has no powder field.
		int _DiffExp = m_Exp - Global.m_MyInfo.GetExp() ;
		int _DiffCoin = m_Coin - Global.m_MyInfo.GetCoin() ;
		int _DiffCandy = m_Candy - Global.m_MyInfo.GetCandy() ;

		Global.m_MyInfo.SetCoin( m_Coin ) ;
		Global.m_MyInfo.SetCandy( m_Candy ) ;
		Global.m_MyInfo.SetExp( m_Exp ) ;
		
		BuildingData _Coop = BuildingMgr.IsExist( m_UKey, eDbType.Coop ) ;
		
		// The effects below call _Coop.GetPos() only when the building exists locally.
		if( _Coop != null && _DiffCandy > 0 ) { // 원래는 협동 요리 수확 시 캔디는 얻지 않았다. 현재 2014. 1. 2 협력 수입의 공유(자판기 수확하면 캔디 얻음)
			GetEffectMgr.Create_1( _Coop.GetPos(), m_UKey, eDbType.Coop, eGetEffectType.Candy ) ;			
		}
		
		if( _Coop != null && _DiffCoin > 0 ) {
			// When Get_Impossible_Coop is true the plain coin effect is used; otherwise the extra
			// true flag is passed.
			if( _Coop.Get_Impossible_Coop() )
				GetEffectMgr.Create_1( _Coop.GetPos(), m_UKey, eDbType.Coop, eGetEffectType.Coin ) ;
			else
				GetEffectMgr.Create_1( _Coop.GetPos(), m_UKey, eDbType.Coop, eGetEffectType.Coin, true ) ;
		}
		
		if( _Coop != null && _DiffExp > 0 ) {
			GetEffectMgr.Create_1( _Coop.GetPos(), m_UKey, eDbType.Coop, eGetEffectType.Exp ) ;
		}
		
		// The sound plays on every successful reply, even when nothing was gained or the store is
		// missing.
		Global.PlayEffectSound( eSoundEffType.Get_Money_1 );
		
		
		
		if( _Coop != null ) {
			_Coop.Set_CoopState( eCoopState.Normal ) ;
			_Coop.Initialize_FriendInfo() ;
			// The harvest time is passed through, and powder, bonus, cooperation and tool or
			// material values are given as zero or false.
			_Coop.Receive_Harvest( m_HarvestTime, _DiffCoin, _DiffExp, _DiffCandy, 0, 0, false, 0, 0 ) ;
		}
		
		QuestMgr.Checking_ObjectHarvest( m_TileInfo.m_Item_ID ) ;
		QuestMgr.Checking_Functionality_Object_Harves( m_TileInfo.m_Item_ID ) ;
		
		// A push goes out only when a friend key is present and that friend's options show
		// Gbase_Connect with cooperation rewards enabled; the friend's szGcm_ID addresses it.
		if( iFriend_UserKey != 0 ) {
			if( cOption.m_byGameConnect == (byte)eGameConnect.Gbase_Connect && cOption.m_byCoop_Reward == (byte)eCoop_Reward.Enable ) {
				Global.ServerPush( ePushType.S_Coop_Reward, szGcm_ID ) ;
			}
		}
	}
	/// <summary>
	/// The argument is ignored, and closing the popup always quits.
	/// </summary>
	private void _CallBack_Quit( bool _IsOk )
	{
		UnityEngine.Application.Quit();
	}
	#endregion
}
