using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One chef in the recipe book: hire state, two missions that can be passed with candy, up to five
/// normal recipes and one secret recipe.
/// </summary>
public class ChefData
{
	public bool m_Is_Master_Recipe_Normal;		// 요리사가 가진 일반 요리가 전부 3단계가 되면 브금이 바뀜
	public bool m_Is_Master_Recipe_Secret;		// 요리가가 비밀 요리가 전부 3단계가 되면 연출만 따로 보여준다.
	public byte m_ID;
	public string m_Name = string.Empty;
	public string m_Desc = string.Empty;
	public D_chef_attribute._Data m_Attr;
	public bool m_IsLock = true;	// 요리사 고용 여부
	public bool [] m_Is_Pass_Mission = new bool [2];
	private List <RecipeData>	m_List = new List <RecipeData>();
	private List <RecipeData>	m_List_Secret = new List <RecipeData>();
	
	public ChefData()
	{
		m_Is_Master_Recipe_Normal = false;
		m_Is_Master_Recipe_Secret = false;
		m_Is_Pass_Mission[0] = false;
		m_Is_Pass_Mission[1] = false;
	}

	public void Add_Recipe ( int _ID, int _Exp)
	{
		RecipeData pData = new RecipeData(_ID);
		pData.Set_Exp(_Exp);
		m_List.Add (pData);
	}

	public void Add_Recipe_Secret (int _ID, int _Exp)
	{
		RecipeData pData = new RecipeData(_ID);
		pData.Set_Exp(_Exp);
		m_List_Secret.Add(pData);
	}

	/// <summary>
	/// Returns null for an out-of-range index, which Set_Cook_Exp relies on to skip empty recipe
	/// slots.
	/// </summary>
	public RecipeData Get_Recipe ( int _index )
	{
		if ( m_List.Count == 0 ){ return null; }
		if ( _index >= m_List.Count ) { return null; }
		return m_List[_index];
	}

	public RecipeData Get_Recipe_Secret ()
	{
		if ( m_List_Secret.Count == 0 )	{ return null; }
		return m_List_Secret[0];
	}

	public bool Get_Is_Clear_Mission (int _Index)
	{
		// 고용단계. (렙 체크)
		if ( 0 == _Index )
		{
			if ( Global.m_MyInfo.GetLevel() >= m_Attr.Require_Level )
				return true;
			else
				return false;
		}
		
		// Index 0 is the hiring level check; indices 1 and 2 map to mission slots 0 and 1 and to
		// the candy-pass flags.
		int _Index_by_Pass = _Index -1;
		D_chef_attribute._Mission pMission = m_Attr.Missions[_Index_by_Pass];
		
		// 캔디로 패스 했는가?
		if ( m_Is_Pass_Mission[_Index_by_Pass] )
		{
			Util.Log ("-------------------" + _Index + "]" + (eChef_Mission)pMission.Type + "] Clear By Candy" );
			return true;
		}
		
		bool isOk = false;
		switch ( (eChef_Mission) pMission.Type)
		{
		case eChef_Mission.None: //의뢰 없는 경우.
			isOk =  true;
			break;
		case eChef_Mission.Count_Of_Friend:
			if ( Global.Get_FriendCount() >= pMission.Value)
				isOk = true;
			break;
		case eChef_Mission.Exist_Building:
			int Count = BuildingMgr.GetCountOf(pMission.ID);
			if ( Count >= pMission.Value)
				isOk = true;
			break;
		case eChef_Mission.Expand_Size_Of_Globe:
			if ( Global.Get_Limit_Floor_ByBoughtGlobe() >= pMission.Value)
				isOk = true;
			break;
		case eChef_Mission.Max_Powder_Point:
			if ( Global.m_MyInfo.GetPowderPoint_Max() >= pMission.Value)
				isOk = true;
			break;
		default:
			Util.Log ("Mission Type Error Chef ID =" + m_ID + ", Mission Index=" + _Index_by_Pass);
			break;
		}
		return isOk;
	}

	/// <summary>
	/// Checks the level requirement plus both missions, so indices 0 to 2 are all visited.
	/// </summary>
	public bool Get_Is_Clear_Mission_All ()
	{
		bool isALL = true;
		
		// 렙 체크 포함
		for (int i =0; i < 3; i ++)
		{
			if ( Get_Is_Clear_Mission(i) == false )
			{
				isALL = false;
			}
		}

		return isALL;
	}
}
/// <summary>
/// A recipe's exp and grade (0 to 3), with grade derived from cumulative tier requirements in the
/// cook table.
/// </summary>
public class RecipeData
{
	public int m_ID;
	public byte m_Grade;
	public int m_Exp;
	public int m_Exp_Total;	// (총 경험치)
	public D_cook_attribute._Data	m_Attr;
	public bool  m_IsSecret;
	public bool m_Is_Max_Grade;

	/// <summary>
	/// m_Exp_Total is the sum of the three tier requirements, the exp needed for grade 3.
	/// </summary>
	public RecipeData  ( int _ID )
	{
		m_ID = _ID;
		m_Exp = 0;
		m_Grade = 0;
		m_Attr = csvLoader.m_cook_attribute.GetData (_ID);
		if ( m_Attr.Cook_Type == 1 )
			m_IsSecret = true;
		else
			m_IsSecret = false;

		m_Exp_Total = 0;

		for (int i=0; i < 3; i++ )
		{
			m_Exp_Total+= m_Attr._Grade[i].Upgrade_Count;
		}
	}

	public void __Log ( string _desc  )
	{
		Util.Log (
			"== RecipeData +" + _desc +"\n ID =" + m_ID
			+ ", Title =" + m_Attr.Title
			+ ",Grade=" + m_Grade
			+ "\n Exp/Total = " + m_Exp + "/" + m_Exp_Total   );
	}

	// Watch out. this function return bool.
	public bool Set_Exp ( int _Exp)
	{
		// Once a recipe reaches grade 3 it ignores further exp, so later server values never lower
		// the grade.
		if ( m_Is_Max_Grade == true ) {return false;}

		// Grade is the first tier whose cumulative requirement m_Exp has not reached; it stays 3
		// when all three are reached. Example with counts 10,20,30: exp 25 gives grade 1, exp 60
		// gives grade 3.
		m_Exp = _Exp;
		bool isPass = false;
		int Total = 0;
		byte Grade = 3;
		for (byte i = 0 ; i < 3; i++)
		{
			Total += m_Attr._Grade[i].Upgrade_Count;
			// 3단계 넘어간 요리는 없으니 점수가 3단계요구량 거리에 있다면 브레이크 
			if ( m_Exp < Total)	
			{
				Grade = i;
				break;
			}
		}
		// Returns true only when the grade rose, so callers can react to a fresh tier-up and not
		// to repeated sets at the same grade.
		if ( m_Grade < Grade )
			isPass = true;

		m_Grade = Grade;

		if ( m_Grade >= 3 )
			m_Is_Max_Grade = true;
		else
			m_Is_Max_Grade = false;
	
		return isPass;
	}
}







/// <summary>
/// Static registry of every shop chef, built once at start-up; list position is the chef index the
/// UI uses, which can differ from the chef ID when some chefs are skipped.
/// </summary>
public static class RecipeMgr 
{
	// 고용된 요리사를 갖고 있다...
	static private List <ChefData>	m_ChefList = new List <ChefData>();
	static C_ui_recipeNew	m_pUI = null;
	static public bool		m_IsBuying = false;		// 레시피 북 업고 했는가. (튜토리얼 에서 사용)

	// 레시피 매니저 초기화. ( 모든 요리사(20명)를 갖다가 만든다. NPC중 요리사 20명 이지만, 레시피 북에선 고용 전에도
	//표시 해줌.
	public static void Initialize ( C_ui_recipeNew _pRecipe_UI)
	{
		m_pUI = _pRecipe_UI;

		for (byte i = 0 ; i < D_chef_attribute._Chef_Total_Count ; i ++ )
		{
			Add_Chef (i);
		}
	}

	public static void Release ()
	{
		for( int i =0 ; i < m_ChefList.Count; i ++ )
		{
			m_ChefList[i] = null;
		}
		m_ChefList.Clear ();
	}

	/// <summary>
	/// Returns true for non-chef items and for a chef shop whose chef is still locked;
	/// cash-building IDs use their own base to get the chef index.
	/// </summary>
	public static bool Checking_Hold_Chef ( int _ChefStore_ID )
	{
		if ( _ChefStore_ID < CDefine.Recipe_Building_ID )
			return false;

		if ( csvLoader.m_item_i_attribute.GetData (_ChefStore_ID).DB_Type == 10 )
		{
			int _Index = _ChefStore_ID - ( CDefine.Recipe_Building_ID );

			if (_ChefStore_ID >= CDefine.Recipe_CashBuilding_ID)
				_Index = _ChefStore_ID - ( CDefine.Recipe_CashBuilding_ID );

			ChefData _data = Get_Chef_by_Index (_Index);
			if ( _data == null ) { Util.Log ("Checking Hold Chef 0");
				return false; }

			if ( _data.m_IsLock ) 
				return true;
			else
				return false;
		}
		return true;
	}

	// 서버에서 받은 패스 미션.... 
	public static void Receive_Pass_Mission ( byte _Chef_ID, byte _index )
	{
		Util.Log (
			"Receive_Pass_Mission \n _Chef_ID=" + _Chef_ID
			+ "\n _index=" + _index );

		ChefData _pData = Get_Chef_by_ID (_Chef_ID);
		// Chef ID and index come from the server here and are not checked before use.
		_pData.m_Is_Pass_Mission [_index]  = true;

		// 이클래스 에 있는 미션 관련들은 Get_Is_Clear_Mission() 에서 고려해서 ... 알아서 그것도 처리해준다. 
		m_pUI.Select_Chef_Tap (_Chef_ID);

		UiMain.Show_Loading (false);
	}

	// 서버에서 받은 결제 요리사.... 
	public static void Receive_Buy_Chef ( byte _Chef_ID, bool _IsBuying )
	{
		ChefData _pData = Get_Chef_by_ID (_Chef_ID);
		if ( _pData == null ) { return;}

		// 2. PassLevel 보내기로 고용 패킷 보내기 전까진 false;
		_pData.m_IsLock = false;
		m_IsBuying = _IsBuying;

		// 고용 처리....
		if ( true == _IsBuying )
		{
			// 리워드. PopUp() 에서 이 요리사 레시피 +. 얻어오고 셋팅하고 했다.
			UiMain.Show_PopUp_Reward (eRewardsType.Chef, _Chef_ID);

			// 리워드. 요리사 고용사 기본 레시피 들 보여줌.
			for ( int i = 0 ; i < 5; i++ )
			{
				if ( 0 == _pData.m_Attr.Cook_ID[i] ) { continue; }
				UiMain.Show_PopUp_Reward (eRewardsType.Cook, _pData.m_Attr.Cook_ID[i]);
			}

			// 레시피북
			m_pUI.Select_Chef_Tap (_Chef_ID);
			UiMain.Show_Loading (false);
		}
	}

	// 서버에서 받은 미션 패스 상태 셋팅.
	public static void Receive_Load_Mission ( byte _Chef_ID,byte _Mission_0, byte _Mission_1 )
	{
		ChefData _pData = Get_Chef_by_ID (_Chef_ID);
		_pData.m_Is_Pass_Mission[0] = _Mission_0 == 1? true:false;
		_pData.m_Is_Pass_Mission[1] = _Mission_1 == 1? true:false;
	}





	public static void Receive_Pass_Recipe_Grade ( byte _Chef_ID, byte _cook_Index,int _Exp )
	{
		Util.Log (
			"Receive_Pass_Recipe_Grade \n _Chef_ID=" + _Chef_ID
			+ "\n _cook_Index=" + _cook_Index
			+ "\n _Exp=" + _Exp );

		// 여기서 경험치 셋팅.  팝업창에 정보 뿌려주는거(유일하게 케이크만 3단계.)
		// 여기서 저장 여부 확인.
		ChefData _pData = Get_Chef_by_ID ( _Chef_ID );
		RecipeData _pRData;
		// Cook indices 5 and up address the secret recipe, 0 to 4 the normal ones.
		if ( _cook_Index >= 5 )
		{
			Set_Cook_Secret_Exp ( _Chef_ID , _Exp);
			_pRData = _pData.Get_Recipe_Secret ();
		} else {
			Set_Cook_Exp ( _Chef_ID, _cook_Index , _Exp);
			_pRData = _pData.Get_Recipe ( _cook_Index );
		}

		// 패킷으로 받는건 온라인 모드. 오프라인은 내가 직접 연출
		if ( Global.__IsOnlineMode == false )
			UiMain.Show_PopUp_Info_Recipe_Pass ( _pRData,  _Chef_ID, _cook_Index );

		// 미션 다 된건지 또 체크.
		if ( _pData.Get_Is_Clear_Mission_All () )
		{
			// 다됫다. 리스트 업, 뱃지, 이미지 변경.. 하고 숨김..
			m_pUI.Select_Chef_Tap (_Chef_ID);
		}

		UiMain.Show_Loading (false);
	}

	// 요리사 미션 상태 요청.
	public static void Send_Load_Mission ()
	{
		for ( byte i = 0 ; i < D_chef_attribute._Chef_Total_Count ; i++ )
		{
			ChefData _pData = Get_Chef_by_Index (i);
			if ( _pData == null ) { continue; }

			// 고용 x 은 미션자체가 무의미함.
			if ( _pData.m_IsLock == false ) { continue; }

			// 통신
			if ( Global.__IsOnlineMode )
			{
				PK_CM_LOAD_CHEF_MISSION_STATE _pPK = new PK_CM_LOAD_CHEF_MISSION_STATE();
				_pPK.byChefID = _pData.m_ID;
				_pPK.Send();
				_pPK = null;
			
			} else { 
				// 오프라인 처리 
				Receive_Load_Mission (_pData.m_ID, 0, 0);
			}
		}
	}

	

	// 요리사 미션을 수행하고 결과물을 보내준다. 서버에 냠..
	public static void Send_Pass_Mission (byte _Chef_ID, byte _index )
	{
		UiMain.Show_Loading (true);
		
		if ( Global.__IsOnlineMode )
		{
			PK_CM_PASS_CHEF_MISSION _pPK = new PK_CM_PASS_CHEF_MISSION();
			_pPK.byChefID = _Chef_ID;
			_pPK.byMissionIndex = _index;
			_pPK.Send();
			_pPK = null;
		
		} else { Receive_Pass_Mission ( _Chef_ID, _index ); }
	}


	// 요리 랭크 업그레이드 패스 한다. 서버에 냠..
	public static void Send_Pass_Recipe_Grade (byte _Chef_ID, byte _cook_index, byte _cook_Grade )
	{
		UiMain.Show_Loading (true);
		
		// 통신
		if ( Global.__IsOnlineMode )
		{
			PK_CM_MENU_PASS_LEVEL _pPK = new PK_CM_MENU_PASS_LEVEL();
			_pPK.byChefID = _Chef_ID;
			_pPK.byMenuIndex = _cook_index;
			_pPK.byMenuGrade = _cook_Grade;
			_pPK.Send();
			_pPK = null;
			
			Util.Log (
				"PK_CM_MENU_PASS_LEVEL \n _Chef_ID=" + _Chef_ID
				+ "\n _cook_Index=" + _cook_index
				+ "\n _cook_Grade=" + _cook_Grade );
			
		} else {
			
			// 오프라인 처리 
			ChefData _pData = Get_Chef_by_ID (_Chef_ID);		
			RecipeData _pRData = ( _cook_index >= 5 ) ? _pData.Get_Recipe_Secret () : _pData.Get_Recipe( _cook_index );
			// Offline, adding the current tier's requirement to the exp lands exactly on the next
			// tier boundary, which simulates one grade pass.
			int _Exp = _pRData.m_Exp + _pRData.m_Attr._Grade[_pRData.m_Grade].Upgrade_Count; 

			Receive_Pass_Recipe_Grade (_Chef_ID, _cook_index ,_Exp );
		
		}
	}

	// 요리사를 고용 한다. 서버에 냠..
	public static void Send_Buy_Chef ( byte _Chef_ID )
	{
		UiMain.Show_Loading (true);
		
		// 통신
		if ( Global.__IsOnlineMode )
		{
			PK_CM_BUY_CHEF _pPK = new PK_CM_BUY_CHEF();
			_pPK.byChefID = _Chef_ID;
			_pPK.Send();
			_pPK = null;
		} else { // 오프라인 처리 
		
						Receive_Buy_Chef ( _Chef_ID, true );
		}
	}



	// 요리사들을 추가한다.
	private static void Add_Chef ( byte _Chef_ID )
	{
		D_chef_attribute._Data _pData = csvLoader.m_chef_attribute.GetData ( _Chef_ID );
		string _Name = csvLoader.m_string_item.GetName( _Chef_ID );

		// 요리사.
		if ( _pData.Is_Shop == 0 )
		{
			Util.Log ("@@@  This Chef Doesn't Open =" + _Chef_ID + ", name  =" + _Name  );
			return;
		}

		ChefData _Chef = new ChefData();
		_Chef.m_ID = _Chef_ID;
		_Chef.m_Name = _Name;
		_Chef.m_Desc = csvLoader.m_string_item.GetDesc ( _Chef_ID );
		_Chef.m_Attr = _pData;
		_Chef.m_IsLock = true;
		
		// 쿡북 추가
		for ( int i = 0 ; i < 1 ; i++ )
		{
			_Chef.Add_Recipe_Secret ( _pData.Cook_Secret_ID[i] , 0 );
		}
		for ( int i = 0 ; i < 5 ; i++ )
		{
			int _ID = _pData.Cook_ID[i];
			// A zero cook ID marks an empty slot.
			if ( 0 == _ID ) { continue; }
			_Chef.Add_Recipe ( _ID ,0 );
		}
		
		
		m_ChefList.Add (_Chef);
		
		// TYPE2. 비쥬얼에 변경 
		m_pUI.Add_Chef (_Chef_ID);
		
		// 퀘스트에서도 갱신.. 요리사가 몇명 있는가.
		QuestMgr.Checking_Chef_QuestCondition ( _Chef_ID );
	}


	public static void Set_Cook_Exp ( byte _chef_ID, byte _cook_Index, int _Exp  )
	{
		// 불량 체크
		ChefData _pData = Get_Chef_by_ID (_chef_ID) ;
		if ( _pData == null ) { return;}

		// ️️️🔹1. 일반 요리 전부 꽉 채운경우
		if ( true == _pData.m_Is_Master_Recipe_Normal ) { return; }

		// 불량 체크
		RecipeData _pCData = _pData.Get_Recipe ( _cook_Index );
		if ( _pCData == null ) { return;}

		// 경험치 설정
		bool isClearNow_Cook = _pCData.Set_Exp( _Exp );

		// 레시피 북 내용 증가해야됨...
		int _chef_Index = Get_Chef_Index_by_ID (_chef_ID);
		if ( _chef_Index == -1 )
		{
			Util.Log ("!!!!   Error !!!!!! RecipeMgr.Set_Cook_Exp() ChefID=" + _chef_ID );
			return;
		}

		// UI
		m_pUI.Set_Recipe_Exp ( _chef_Index , _cook_Index,_pCData );

		// 일반 요리 완료 여부 판단.
		bool isClearNow_All = true;
		// Empty slots are skipped, so a chef with fewer than five recipes can still be mastered.
		for (int i =0; i < 5; i ++)
		{
			RecipeData pCData = _pData.Get_Recipe(i);
			if ( pCData == null ) { continue; }

			if ( pCData.m_Is_Max_Grade == false )
			{
				isClearNow_All = false;
				break;
			}
		}
		_pData.m_Is_Master_Recipe_Normal = isClearNow_All;

		// ️️️🔹2. UI 새로고침 + 주방장 모드로 갈것인지 sound 변경. 바로 위에서 결국 3단계 됫는지 보고 현재 클리어된 상황이면 레시피 북 새로고침
		if ( isClearNow_Cook && isClearNow_All )
		{
			// UI
			m_pUI.Refresh_Recipe ( _pData );
			m_pUI.Refresh_Recipe_Secret ( _pData );

			// Sound
			m_pUI.m_Is_MasterCook = true;
		}
	}

	public static void Set_Cook_Secret_Exp ( byte _chef_ID ,int _Exp  )
	{
		// 불량 체크
		ChefData _pData = Get_Chef_by_ID (_chef_ID) ;
		if ( _pData == null ) { return;}

		RecipeData _pCData = _pData.Get_Recipe_Secret ();

		// 경험치 설정
		bool isClearNow_Cook = _pCData.Set_Exp( _Exp );
		_pData.m_Is_Master_Recipe_Secret = _pCData.m_Is_Max_Grade;

		// 레시피 북 내용 증가
		m_pUI.Set_Recipe_Exp ( Get_Chef_Index_by_ID (_chef_ID) , 0,_pCData );
	}





	public static ChefData	Get_Chef_by_Index ( int _index )
	{
		if ( m_ChefList.Count == 0 ){ return null; }
		if ( m_ChefList.Count <= _index ){ return null; }
		
		return m_ChefList [_index];
	}
	public static ChefData Get_Chef_by_ID ( byte _ID )
	{
		if ( m_ChefList.Count == 0 ){ return null; }
		
		foreach ( ChefData _pData in m_ChefList )
		{
			if ( _pData.m_ID == _ID )
				return _pData;
		}		
		return null; 
	}
	public static int Get_Chef_Index_by_ID ( byte _ID )
	{
		if ( m_ChefList.Count == 0 ){ return -1; }
		
		for ( int i = 0 ; i < m_ChefList.Count ; i ++ )
		{
			if ( m_ChefList[i].m_ID == _ID )
				return i;
		}		
		return -1; 
	}
	public static int	Get_Count_Of_Chef ()
	{
		return m_ChefList.Count;
	}



	// 레시피 - 팔고/ 사기.. 를 관리한다.
	// 보유 코인산 체크
	public static bool Inspect_Buy_Recipe ( RecipeData pRecipeData )
	{
		// ID  찾고  요리사가 갖는 레시피목록을 뒤져서 같은 인덱스인지 확인.. Recipe를 돌려..
		int _Chef_ID = pRecipeData.m_Attr.Chef_ID;
		int _Cook_ID = pRecipeData.m_ID;
		Util.Log (
			"=== Inspect_Buy_Recipe =======\n _Chef_ID = " + _Chef_ID
			  + "\n _Cook_ID = " + _Cook_ID  );

		// Chef_ID from the cook table is looked up by chef ID, not used as a list index.
		ChefData _data= Get_Chef_by_ID ((byte)_Chef_ID);
		
		// 1. 요리사 고용 검사
		if ( _data.m_IsLock )
		{
			Util.Log ("= return == This chef is LOCK =======");			
			return false;
		}
		
		// 2. 레시피를 살 수 있는가: 튜토리얼은 골랐냐 마냐로 판단.
		if ( TutorialMgr.IsRecipe ( _Cook_ID ) == false)
		{
			Util.Log ("= return == TutorialMgr.IsRecipe  FALSE =======");			
			return false;
		}
		
		// 3. 코인쨩 과 비교... 계산
		int _Need_Cost =	pRecipeData.m_Attr.Buy_Value;
		// A positive gap is the coins still missing and is shown to the player; for example cost
		// 500 with 320 coins gives 180.
		int _Gap = _Need_Cost - Global.m_MyInfo.GetCoin();
		Util.Log ("= MyCoin : " + Global.m_MyInfo.GetCoin()  + "\n Cost = " +  _Need_Cost + "\n Gap = " + _Gap);
		if ( _Gap > 0 )
		{
			MsgBox.Popup_NotEnough_Coin (_Gap);
			return false;
		}

		return true;
	}
}
