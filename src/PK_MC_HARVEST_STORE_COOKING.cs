/*
 * Processes the result of harvesting a cooked dish from a Mepa store. An invalid-harvest code
 * triggers a popup that quits the application. Any code other than the four accepted ones goes to
 * Popup_FAIL. For the accepted codes, the method turns the server's totals into differences
 * against Global.m_MyInfo, overwrites the local totals and updates the chef's menu experience. If
 * the building exists locally, it also plays gain effects and refreshes material and tool stock. A
 * quest check follows, and partial or failed outcomes end with their own popup.
 */
using UnityEngine;
using System;

// 메파팔 요리 수확
public class PK_MC_HARVEST_STORE_COOKING : PACKET
{
	public byte				byResult;
	public int				iMePaObject_Key;
	public BaseTileInfo	cBaseInfo;
	public int				iMenu_ID;
	public byte				byHarvestType;
	public int				iExp;
	public int				iCoin;
	public int				iCandy;
	public int				iPowderPoint;
	public Int64			i64Harvest_Time;
	public int				iBonusGetCoin;				// 지금까지 획득한 코인
	public byte				byChefID;				// 수확한 요리사 ID
	public byte				byMenuIndex;				// 수확한 요리사의 수확한 요리 index
	public int				iMenuExp;
	public byte				byMenuGrade;
	public int				iMaterialID;
	public int				iTotalMaterialCount;
	public int				iToolID;
	public int				iTotalToolCount;
	public PK_MC_HARVEST_STORE_COOKING(ref PACKET data)
	{
		Initialize_ANS(ref data);
		GetData(out byResult);
		GetData(out iMePaObject_Key);
		GetData(out cBaseInfo);
		GetData(out iMenu_ID);
		GetData(out byHarvestType);
		GetData(out iExp);
		GetData(out iCoin);
		GetData(out iCandy);
		GetData(out iPowderPoint);
		GetData(out i64Harvest_Time);
		GetData(out iBonusGetCoin);
		GetData(out byChefID);
		GetData(out byMenuIndex);
		GetData(out iMenuExp);
		GetData(out byMenuGrade);
		GetData(out iMaterialID);
		GetData(out iTotalMaterialCount);
		GetData(out iToolID);
		GetData(out iTotalToolCount);
	
		Release_ANS();
	}
	#region Internal Operation
	public override void Process()
	{
		// Hiding the loading indicator happens before any branch, including the quit popup.
		UiMain.Show_Loading( false ) ;
		NetworkCheckingMgr.SetReceveInfo( ptcl );
		if( Util.IsLoging == true ) {
			string _String = base.GetType().ToString();
			Util.Log( _String + " Process() AnsCode: " + (eAnsCode)byResult
			+"\n Coin : " + iCoin
				+ "\n iBonusGetCoin: " + iBonusGetCoin
				+"\n m_Candy : " + iCandy
				+ "\n Exp : " + iExp
				+ "\n m_PowderPoint: " + iPowderPoint
				+ "\n m_HarvestType : " + byHarvestType
				+ "\n MenuID : " + iMenu_ID
				+ "\n byChefID : " + byChefID
				+ "\n byMenuIndex : " + byMenuIndex
				+ "\n iMenuExp : " + iMenuExp
				+ "\n byMenuGrade : " + byMenuGrade
				+ "\n iMaterialID : " + iMaterialID
				+ "\n iTotalMaterialCount : " + iTotalMaterialCount
				+ "\n iToolID : " + iToolID
				+ "\n sToolCount : " + iTotalToolCount
				) ;
		}

		// An invalid harvest shows a popup whose only callback quits the application.
		if( byResult == (byte)eAnsCode.eFAIL_NOT_VALID_HARVEST ) {
			MsgBox.Popup( 70000900, ePopupStyle.Close, _CallBack_Quit) ; 		//저장된 데이터가 서버에 이미 존재합니다.
			return ;
		}
		else if( byResult != (byte)eAnsCode.eSUCCESS &&
			byResult != (byte)eAnsCode.eMATERIAL_REMOVE_FAIL &&
			byResult != (byte)eAnsCode.eTOOL_REMOVE_FAIL &&
			byResult != (byte)eAnsCode.eSUCCESS_BUT_NEED_ADD_MATERIAL ) {
			// Success, material-removal failure, tool-removal failure and partial success all
			// continue, so currency and experience are applied even when the harvest fell short.
			MsgBox.Popup_FAIL( ptcl, byResult ) ;
			return ;
		}

		// Each difference has to be read before the Set calls below overwrite the local value. For
		// example, local coin 100 and server coin 130 gives _DiffCoin 30.
		int _DiffExp = iExp - Global.m_MyInfo.GetExp() ;
		int _DiffCoin = iCoin - Global.m_MyInfo.GetCoin() ;
		int _DiffCandy = iCandy - Global.m_MyInfo.GetCandy() ;
		int _DiffPowder = iPowderPoint - Global.m_MyInfo.GetPowderPoint();
		// The powder difference goes to Remove_SavingMepa while the old powder total is still in
		// place.
		Global.m_MyInfo.Remove_SavingMepa( _DiffPowder );  

		Global.m_MyInfo.SetCoin(iCoin);
		Global.m_MyInfo.SetCandy(iCandy);
		Global.m_MyInfo.SetExp(iExp);
		Global.m_MyInfo.SetPowderPoint(iPowderPoint);
		
		//음식을 해금한사람 나타나도록.. 
		ChefData _Chef = RecipeMgr.Get_Chef_by_ID( byChefID ) ;
		// Menu indexes 5 and above store the chef's secret experience, and indexes 0 to 4 store
		// per-menu experience.
		if( byMenuIndex >= 5 )
			RecipeMgr.Set_Cook_Secret_Exp( byChefID, iMenuExp ) ;
		else
			RecipeMgr.Set_Cook_Exp( byChefID, byMenuIndex, iMenuExp ) ;

		// When the store is not found locally, the effects and stock updates are skipped, but the
		// quest check and the closing popups still run.
		BuildingData _Game = BuildingMgr.IsExist( iMePaObject_Key, eDbType.Mepa ) ;
		if( _Game != null ) {
			// The cooperation flag is captured before the state is reset to Normal, so it reflects
			// the state at harvest time.
			bool _IsCooperation = (_Game.GetCoopState() == eCoopState.Accept) ? true : false;
			
			_Game.Set_CoopState( eCoopState.Normal ) ;
			_Game.Initialize_FriendInfo() ;

			// Effect
			if( iBonusGetCoin > 0)
			{
				// A positive bonus passes the extra true flag to the coin effect.
				GetEffectMgr.Create_1( _Game.GetPos(), iMePaObject_Key, eDbType.Mepa, eGetEffectType.Coin, true ) ;
			} else {
				GetEffectMgr.Create_1( _Game.GetPos(), iMePaObject_Key, eDbType.Mepa, eGetEffectType.Coin) ;
			}

			// Materials are indexed by their offset from Recipe_Material_ID, and tools by their
			// offset from Recipe_Tool_ID plus 100, so both share MyMaterialMgr. For example, a
			// tool id of Recipe_Tool_ID + 3 maps to index 103.
			int _Got_Material_Count = MyMaterialMgr.Get_by_Index( iMaterialID - CDefine.Recipe_Material_ID ) ;
			int _Got_Tool_Count = MyMaterialMgr.Get_by_Index( iToolID - CDefine.Recipe_Tool_ID + 100 ) ; //수확하기 직전의 툴의 보유개수
			// Each change is the server's new total minus the count held before the harvest. For
			// example, holding 5 with a server total of 7 gives 2.
			int _Tool_Use_Count = iTotalToolCount - _Got_Tool_Count; // 수확해서 실제 변경된 툴의 개수
			int _Material_Use_Count = iTotalMaterialCount - _Got_Material_Count ;
			// An id of 0 means no item of that kind, so its change is forced to 0.
			if( iMaterialID == 0 ) _Material_Use_Count = 0 ;
			if( iToolID == 0 ) _Tool_Use_Count = 0 ;

			// The first Receive_Harvest gets the currency differences and flags; the shorter
			// overload at the end runs after Fill has updated the stock.
			_Game.Receive_Harvest( 0, _DiffCoin, _DiffExp, _DiffCandy, _DiffPowder, iBonusGetCoin, _IsCooperation, _Tool_Use_Count, _Material_Use_Count  );
			
			// Stock is only overwritten, and the effect only shown, when the count rose and the id
			// is at or above its base id, which keeps the index non-negative.
			if( _Material_Use_Count > 0 && iMaterialID >= CDefine.Recipe_Material_ID ) {
				GetEffectMgr.Create_1( iMaterialID , _Game.GetPos(), iMePaObject_Key, eDbType.CfStore, eGetEffectType.Ingredient ) ;
				MyMaterialMgr.Fill( iMaterialID - CDefine.Recipe_Material_ID, iTotalMaterialCount, true ) ;
			}
			
			if( _Tool_Use_Count > 0 && iToolID >= CDefine.Recipe_Tool_ID ) {
				GetEffectMgr.Create_1( iToolID, _Game.GetPos(), iMePaObject_Key, eDbType.CfStore, eGetEffectType.Tool ) ;
				MyMaterialMgr.Fill( iToolID - CDefine.Recipe_Tool_ID + 100, iTotalToolCount, true ) ;
			}

			_Game.Receive_Harvest( 0, _Tool_Use_Count, _Material_Use_Count ) ;
		}

		// The quest check runs for all four accepted codes, whether or not the building was found.
		QuestMgr.Checking_HarvestCook( iMenu_ID  ) ;
		if( byResult == (byte)eAnsCode.eSUCCESS_BUT_NEED_ADD_MATERIAL ) {
			// These popups come after all state has been applied, so they only inform the player.
			MsgBox.Popup( 70000892 ) ; // 선택한 요리법의 재료 개수가 부족하여 일부만 수확이 가능합니다.
			return;
		}
		else if( byResult == (byte)eAnsCode.eMATERIAL_REMOVE_FAIL ) { 
			MsgBox.Popup( 70000854 ) ; // 재료가 없어서 수확에 실패했습니다.
			return;
		}
		else if( byResult == (byte)eAnsCode.eTOOL_REMOVE_FAIL ) {
			MsgBox.Popup( 70000853 ) ;  // 도구가 없어서 수확에 실패했습니다.
			return;
		}
		
	}
	/// <summary>
	/// The _IsOk argument is ignored, and closing the popup always quits.
	/// </summary>
	private void _CallBack_Quit( bool _IsOk )
	{
		UnityEngine.Application.Quit();
	}
	#endregion
}
