using UnityEngine;

public class Recommand_Friend_Info
{
	public int m_key;
	public string m_name;
	public string m_board;
	public long m_i64LastMysteryLetterTime;
	public byte m_byMysteryLetterState;
}

public class MyInfo
{
	public eSex m_Sex;
	public eAge m_Age;

	private int m_SavingMepa;
	private int m_Exp;
	private int m_Level = 1;
	private int m_Candy;
	private int m_Coin;				// 코인
	private int m_PowderPoint;		// 파우더 포인트
	private int m_PowderPoint_Max;	// 파우더 포인트 맥스
	private int m_DecoPoint;		// 꾸미기 포인트
	private int m_HeartPoint;		// 하트 포인트
	private int m_iBackImage;		// 배경 ID ( 01. 쿠키 왕국, 02. 크래커 타운, 03. 라펠리, 04. 마일론 도시, 05. 사과 트리 마을, 06. 미카 외곽 )
	private int m_iBackMusic;		// 배경 음악 ID ( 랜덤 )
	private int m_Globe;			// 장착된 Globe 번호
	private int m_GlobeScaleID = 32000008;// 장착된 지구 확장 아이템 ID[m_nGlobeScaleStep 스탭에 해당되는 '지구 확장 판다펜시 테이블 32000001+' 중 하나]
	private byte m_ScaleStep_Max = 5;// 지구 확장 Step  [지구 확장 판단 펜시 1~5 가능]
	private int m_Limit_Count_Of_Coop;// 한 지구당 최대 가능한 글로브 갯수 [현 지구+ 협력중글로브 총 %d개 까지 사용가능]

	public Recommand_Friend_Info m_Recommand_Friend_Info = new Recommand_Friend_Info();

	public eTutorialStep Tutorial_Step = eTutorialStep.eStep_End;
	public int m_NewMepa;
	
	public int m_BackupShopSelectA;
	public int m_BackupShopSelectB;
	public int SocialQuestKey = -1;
	public int SocialQuestSex;
	public byte ReceiveHeartCount;		// 스스로 받은 하트 상대(스스로 보낸 하트의수)
	public int mRoseCount;		// 장미가 전체 몇개 있는지
	public int mMyRoseCount;	//내가 가진 장미수

	public byte m_RandomFriendCount;

	public byte byGuestBookFlag;
	public byte byRoseBookFlag;
	public bool mFreeRose = true;			// 아이템중 장미가 있으면 true 없으면 false;(게시판은 1일 넘어가면 true로 바뀐다. 방명록은 고정)

	public byte byStarPopUp_Flag;
	public byte byMaxPowder_UpgradeCount;	// 파우더 포인트 맥스를 원격 배송을 몇번 사용해서 증가 시킨 님인지 확인한다. 
	
	// 	첫 번째 비트(2^0)는 글보 확장 판다 펜시, 
	// 	두 번째 비트(2^1)는 플레이어 스타 업 팝업, 
	// 	세 번째 비트(2^2)는 보안 패드, 
	// 	네 번째 비트(2^3)은 배경 설정 Btn에 대한 효과(네 비트 모두 결과가 1이면 설정 Toggle Btn의 Effect 재생 연출)
	//	다섯 번째 비트(2^4)가 플레이어 스타 업 팝업
	// 결과 0 or 1로써 표기합니다.

	public byte byOpening_Flag;	// 오프닝 진행중인지에 대한 플래그
	public int m_DirectGoShop;	// 대상점에서 직접 들어갈 수 있는 곳 순서 체크 0: 마나상점, 1:일반상점, 2: 쿠키퀘스트

	public int SendInvenKey;
	public int backupInvenIndex;

	public bool m_IsFirstLoadInvenFlag;

	public MyInfo()
	{
		m_Age = eAge._10s;
		m_Sex = eSex._female;
		m_BackupShopSelectA = 1;
		m_BackupShopSelectB = 0;
		byStarPopUp_Flag	= 15;
		byMaxPowder_UpgradeCount = 0;
		byOpening_Flag = 0;
		m_DirectGoShop = 0;
		m_Recommand_Friend_Info.m_key = 0;
		m_Recommand_Friend_Info.m_board = string.Empty;
		m_Recommand_Friend_Info.m_name = string.Empty;
	}
	#region 튜토리얼 관련
	public bool IsTutorial()
	{
		if (Tutorial_Step == eTutorialStep.eStep_End)
			return false;
		return true;
	}

	public eTutorialStep AddTutorialStep()
	{
		return (eTutorialStep )((int)Tutorial_Step + 1);
	}
	public eTutorialStep GetTutorialStep()
	{
		return Tutorial_Step;
	}
	public void SetTutorialStep(eTutorialStep InsertTutorialStep)
	{
		Tutorial_Step = InsertTutorialStep;
	}
	#endregion

	#region 1. 경험치 ( Exp )

	/// <summary>
	/// 현재 경험치( InfoFlag )
	/// </summary>
	/// <returns></returns>
	public int GetExp()
	{
		return m_Exp;
	}

	/// <summary>
	/// 현재 경험치( InfoFlag )
	/// LoadingScene Only
	/// </summary>
	/// <returns></returns>
	public void SetExp_Init( int _Exp )
	{
		m_Exp = _Exp;

		int level = csvLoader.m_maxGrade.GetLevel_byExp( _Exp );
		SetLevel_Init( level );
	}

	/// <summary>
	/// 경험치 세팅
	/// </summary>
	/// <param name="_value"></param>
	public void SetExp( int _Exp )
	{
		m_Exp = _Exp;

		int level = csvLoader.m_maxGrade.GetLevel_byExp( _Exp );
		SetLevel( level );
	}

	#endregion

	#region 2. 캔디(Candy) 관리

	/// <summary>
	/// 캔디 세팅
	/// </summary>
	/// <param name="_value"></param>
	public void SetCandy( int _value )
	{
		m_Candy = _value;
		
		UiMain.Refresh( eUI.UserInfo0 );
	}
	
	/// <summary>
	/// 캔디 얻기
	/// </summary>
	/// <returns></returns>
	public int GetCandy()
	{
		return m_Candy;
	}

	#endregion

	#region 지구확장에 관한 것
	public int GetNextGlobeExpand( int GlobeScaleID )
	{
		if( Util.IsLoging ) { Util.Log( "GetNextGlobeExpand : " + GlobeScaleID ); }

		D_item_sg_attribute CSV = csvLoader.m_item_sg_attribute;

		int CurrentStep = 0;

		CurrentStep = CSV.GetData( Global.m_MyInfo.GetGlobeScaleID() ).Expand_Scale;

		if( Util.IsLoging ) { Util.Log( "CurrentStep : " + CurrentStep ); }

		int InsertStep = 0;

		InsertStep = CSV.GetData( GlobeScaleID ).Expand_Scale;

		if( Util.IsLoging ) { Util.Log( "InsertStep : " + InsertStep ); }

		if( CurrentStep + 1 == InsertStep )
		{
			if( Util.IsLoging ) { Util.Log( "return true" ); }
			return 1;
		}
		else if( CurrentStep < InsertStep )
		{
			return 2;
		}
		else
		{
			if( Util.IsLoging ) { Util.Log( "return false" ); }
			return 3;
		}
	}
	#endregion

	#region 3. 코인 관리

	public int GetCoin()
	{
		return m_Coin;
	}

	public void SetCoin( int _coin )
	{
		if( Util.IsLoging )
		{
			Util.Log( "SetCoin( " + _coin + " )");
		}

		int iCheck = _coin - m_Coin;
		if( iCheck > 0 )
		{
			QuestMgr.Checking_Coin_QuestCondition( iCheck );
		}

		m_Coin = _coin;
		
		UiMain.Refresh( eUI.UserInfo0 );
	}

	#endregion

	#region 4. 꾸미기 포인트

	/// <summary>
	/// Get Deco Point
	/// </summary>
	/// <returns></returns>
	public int GetDecoPoint()
	{
		return m_DecoPoint;
	}

	/// <summary>
	/// Set Deco Point
	/// </summary>
	/// <param name="TotalDecoPoint"></param>
	public void SetDecoPoint( int TotalDecoPoint )
	{
		m_DecoPoint = TotalDecoPoint;

		QuestMgr.Checking_Total_DecoPoint_QuestCondition( m_DecoPoint );

		if ( Global.Get_IsMyHouse() )
		{
			UiMain.Refresh( eUI.UserInfo0 );
		}
	}

	#endregion

	#region 5. 레벨 관리

	/// <summary>
	/// 레벨 가져오기 ( InfoFlag )
	/// </summary>
	/// <returns></returns>
	public int GetLevel()
	{
		return m_Level;
	}

	/// <summary>
	/// 레벨 세팅 ( InfoFlag )
	/// LoadingScene Only
	/// </summary>
	/// <param name="level"></param>
	private void SetLevel_Init( int level )
	{
		m_Level = level;
		
		UiMain.Refresh( eUI.UserInfo0 );

#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android && Global.Get_IsMyHouse())
		{
			if( level >= 5 )
			{
				GooglePlayManager.Instance.achievement_Novice_Chef();
			}
			if( level >= 10 )
			{
				GooglePlayManager.Instance.achievement_Apprentice_Chef();
			}
			if( level >= 20 )
			{
				GooglePlayManager.Instance.achievement_Regular_Chef();
			}
			if( level >= 30 )
			{
				GooglePlayManager.Instance.achievement_Capable_Chef();
			}
			if( level >= 40 )
			{
				GooglePlayManager.Instance.achievement_Skilled_Chef();
			}
			if( level >= 50 )
			{
				GooglePlayManager.Instance.achievement_Master_Chef();
			}
		}
#endif //UNITY_ANDROID
	}

	/// <summary>
	/// 레벨 세팅 ( InfoFlag )
	/// </summary>
	/// <param name="level"></param>
	public void SetLevel( int level )
	{
		if( m_Level < level )
		{
			Global.m_MyShopInfo.SetIsLevelUpFlag();
		}

		m_Level = level;
		
		UiMain.Refresh( eUI.UserInfo0 );
		

#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android && Global.Get_IsMyHouse())
		{
			if( level >= 5 )
			{
				GooglePlayManager.Instance.achievement_Novice_Chef();
			}
			if( level >= 10 )
			{
				GooglePlayManager.Instance.achievement_Apprentice_Chef();
			}
			if( level >= 20 )
			{
				GooglePlayManager.Instance.achievement_Regular_Chef();
			}
			if( level >= 30 )
			{
				GooglePlayManager.Instance.achievement_Capable_Chef();
			}
			if( level >= 40 )
			{
				GooglePlayManager.Instance.achievement_Skilled_Chef();
			}
			if( level >= 50 )
			{
				GooglePlayManager.Instance.achievement_Master_Chef();
			}
		}
#endif //UNITY_ANDROID
	}

	#endregion

	#region 6. 배경 ID & 음악 ID 관리

	public void SetBackImage( int _iBackImage )
	{
		m_iBackImage = _iBackImage;
	}
	
	public int GetBackImage()
	{
		return m_iBackImage;
	}
	
	public void SetBackMusic( int _iBackMusic )
	{
		m_iBackMusic = _iBackMusic;
	}
	
	public int GetBackMusic()
	{
		return m_iBackMusic;
	}
	
	#endregion
	
	#region 7. 글로브 아이템 ID 관리

	/// <summary>
	/// 현재 장착된 글로브 아이템 GlobeID를 받아온다.
	/// </summary>
	/// <param name="_value"></param>
	public void SetGlobe( int _value )
	{
		m_Globe = _value;
	}
	
	public int GetGlobeID()
	{
		return m_Globe;
	}

	#endregion

	#region 9. 파우더 (마나) 관리

	/// <summary>
	/// 파우더 세팅
	/// </summary>
	/// <param name="_value"></param>
	public void SetPowderPoint( int _value )
	{
		if( _value < 0 )
		{
			return;
		}

		int iCheck = _value - m_PowderPoint;
		if( iCheck > 0 )
		{
			QuestMgr.Checking_MegicPowder_Gain_QuestCondition( iCheck );
		}

		m_PowderPoint = _value;
		
		UiMain.Refresh( eUI.UserInfo0 );
	}

	/// <summary>
	/// 파우더 가져오기
	/// </summary>
	/// <returns></returns>
	public int GetPowderPoint()
	{
		return m_PowderPoint;
	}

	/// <summary>
	/// 파우더 최대 세팅
	/// </summary>
	/// <param name="_value"></param>
	public void SetPowderPoint_Max( int _value )
	{
		m_PowderPoint_Max = _value;

		QuestMgr.Checking_MagicPowderExpanad_QuestCondition( _value );

		UiMain.Refresh( eUI.UserInfo0 );
	}

	/// <summary>
	/// 파우더 최대 가져오기
	/// </summary>
	/// <returns></returns>
	public int GetPowderPoint_Max()
	{
		return m_PowderPoint_Max;
	}

	public string GetPowderPoint_forDisplay()
	{
		string szValue = string.Empty;
		if ( m_PowderPoint > m_PowderPoint_Max )
		{
			string FullMsg = csvLoader.m_string_common.GetName(70000315); 
			szValue = string.Format( FullMsg , m_PowderPoint, m_PowderPoint_Max );
		}
		else
		{
			szValue = m_PowderPoint.ToString() + "/" + m_PowderPoint_Max.ToString();
		}
		
		return szValue;
	}
	#endregion
	
	#region 10. 하트 관리

	/// <summary>
	/// 하트 세팅
	/// </summary>
	/// <param name="_value"></param>
	public void SetHeartPoint( int _value )
	{
		if( _value < 0 )
		{
			return;
		}

		m_HeartPoint = _value;
		
		UiMain.Refresh( eUI.UserInfo0 );
	}
	
	/// <summary>
	/// 하트 가져오기
	/// </summary>
	/// <returns></returns>
	public int GetHeartPoint()
	{
		return m_HeartPoint;
	}
	
	#endregion

	public void SetGlobeScaleID( int _value )
	{
		m_GlobeScaleID = _value;
		
		D_item_sg_attribute._Data kSG_AttributeData = csvLoader.m_item_sg_attribute.GetData( m_GlobeScaleID );
		m_ScaleStep_Max = kSG_AttributeData.Expand_Scale;
		m_Limit_Count_Of_Coop = kSG_AttributeData.Coop_Count;

#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android && Global.Get_IsMyHouse())
		{
			if(m_GlobeScaleID == 32000009 || m_GlobeScaleID == 32000010)
			{
				GooglePlayManager.Instance.achievement_A_Spacious_Globe1();
			}
			else if(m_GlobeScaleID == 32000011 || m_GlobeScaleID == 32000012)
			{
				GooglePlayManager.Instance.achievement_A_Spacious_Globe2();
			}
			else if(m_GlobeScaleID == 32000013 || m_GlobeScaleID == 32000014)
			{
				GooglePlayManager.Instance.achievement_A_Spacious_Globe3();
			}
			else if(m_GlobeScaleID == 32000015 || m_GlobeScaleID == 32000016)
			{
				GooglePlayManager.Instance.achievement_A_Spacious_Globe4();
			}
			else if(m_GlobeScaleID == 32000017 || m_GlobeScaleID == 32000018)
			{
				GooglePlayManager.Instance.achievement_A_Spacious_Globe5();
			}
		}
#endif //UNITY_ANDROID
	}

	public int GetGlobeScaleID()
	{
		return m_GlobeScaleID;
	}

	public byte GetScaleStep_Max()
	{
		return m_ScaleStep_Max;
	}

	public int Get_Limit_Count_Of_Coop()
	{
		return m_Limit_Count_Of_Coop;
	}

	public int Get_NewMepa()
	{
		return m_NewMepa;
	}
	
	public void Set_NewMepa( int _Curr_NewMepa )
	{
		m_NewMepa = _Curr_NewMepa;
		
		UiMain.Refresh( eUI.UserInfo0 );
	}

	
	#region 저장된 파우더 관리	(저장된 파우더는 파우더 포인터에 포함되지 않는걸로 수정---)
	/// <summary>
	/// 파우더 저장치 가져오기
	/// </summary>
	/// <returns></returns>
	public int Get_SavingMepa()
	{
		return m_SavingMepa;
	}

	/// <summary>
	/// 파우더 저장치 초기화(초기화 화면 등에서 사용)
	/// </summary>
	public void Init_SavingMepa()
	{
		m_SavingMepa = 0;
	}

	/// <summary>
	/// 파우더 저장치 추가
	/// </summary>
	/// <param name="_value"></param>
	public void Add_SavingMepa( int _value )
	{
		m_SavingMepa += _value;
	}

	/// <summary>
	/// 파우더 저장치 제거
	/// </summary>
	/// <param name="_value"></param>
	public void Remove_SavingMepa( int _value )
	{
		m_SavingMepa -= _value;
	}

	/// <summary>
	/// 파우더 포인트 + 파우더 저장치 + 추가될 입수량이 최대치를 초과하는지 여부를 반환.
	/// </summary>
	/// <param name="_addValue"></param>
	/// <returns></returns>
	public bool Is_Get_More_Mepa( int _addValue )
	{
		int iMaxMepa = m_PowderPoint + m_SavingMepa + _addValue;
		if ( iMaxMepa > m_PowderPoint_Max )
		{

			return false;
		}

		return true;
	}
	#endregion
}
