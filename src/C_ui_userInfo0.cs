/*
 * Keeps the player's own status bar in sync with Global.m_MyInfo. Initialize caches every label,
 * slider, button and image under m_pGO and blanks the texts. Refresh then fills them with coin,
 * candy, heart, powder, level, name, rose count, new Mepa and an experience percentage. Smaller
 * refreshers update only the photo, the rose count, the money panel's depth or the fly-to
 * positions in m_vDest. The other public methods are button handlers that open a money guide, the
 * social profile or a shop page through UiMain, and four of the money-guide handlers also advance
 * the tutorial.
 */
using UnityEngine;

public class C_ui_userInfo0 : UiBase
{
	public enum eBt
	{
		_info,				//	프로필
		Max
	};
	public enum eLB
	{
		txt_userCoin,		//	골드
		txt_userGold,		//	캔디
		txt_userHeart,		//	마음
		txt_userMp,			//	마법가루
		txt_lv,				//	레벨
		txt_name,			//	이름
		txt_roseNum,		//	장미 수
		_exp_text_Percent,	//	Exp퍼센트수치
		txt_new_Mepa,		//	New Mepa
		max
	};
	public enum eProgress_ui_userInfo0
	{
		prog_userExp,
		Max
	};

	private WebImageLoader m_Photo;
	private GameObject m_GuideObj;

	private GameObject m_Go_MoneyInfo;
	/// <summary>
	/// Starting local position of the money panel, captured once in Initialize. Refresh_InfoPos
	/// changes only its z and writes it back, so x and y always return to the starting layout.
	/// </summary>
	private Vector3 m_vMoneyInfo;



	
	#region [Get object] ===========================================================================================
	private GameObject
	m_GO_Coin,	//	MoneyGuide 이동용
	m_GO_Candy,
	m_GO_MP,
	m_GO_Heart;
	/// <summary>
	/// Buttons in ui_userInfo0
	/// </summary>
	private UIButton[] m_btn = new UIButton[ (int)eBt.Max ];
	private UILabel[] m_textList = new UILabel[0+(int)eLB.max];
	private UISlider[]	m_Progress = new UISlider[(int)eProgress_ui_userInfo0.Max];

	/// <summary>
	/// World-space targets filled by Refresh_DestinationPos; they stay Vector3.zero until that
	/// method has run at least once.
	/// </summary>
	public Vector3[] m_vDest = new Vector3[6];	//	[0]:coin , [1]:candy , [2]:heart , [3]:mepa , [4]:levelUp , [5]:Rmepa
	#endregion


	/// <summary>
	/// Initialize
	/// </summary>
	public override void Initialize(eUI _ui)
	{
		// Runs before the lookups below, which all search under m_pGO.
		base.Initialize(_ui);

		#region [Get object - Bt] ---------------------------------------------------------------------------------------------
		m_Go_MoneyInfo = Util.FindChild(m_pGO, "ui_userInfo0_money");
		m_vMoneyInfo = m_Go_MoneyInfo.transform.localPosition;

		m_btn[(int)eBt._info] = Util.FindChild(m_pGO, "ui_userInfo0_bt_info").GetComponent<UIButton>();
		#endregion
		#region [Get object - Text] ---------------------------------------------------------------------------------------------
		m_textList[(int)eLB.txt_userCoin]		= Util.FindChild(m_pGO, "ui_userInfo0_txt_userCoin").GetComponent<UILabel>();
		// The candy label lives under the child named ui_userInfo0_txt_userCash and the heart
		// label under ui_userInfo0_txt_userDp, so the enum names and the hierarchy names differ.
		m_textList[(int)eLB.txt_userGold]		= Util.FindChild(m_pGO, "ui_userInfo0_txt_userCash").GetComponent<UILabel>();
		m_textList[(int)eLB.txt_userHeart]		= Util.FindChild(m_pGO, "ui_userInfo0_txt_userDp").GetComponent<UILabel>();
		m_textList[(int)eLB.txt_userMp]			= Util.FindChild(m_pGO, "ui_userInfo0_txt_userMp").GetComponent<UILabel>();
		m_textList[(int)eLB.txt_lv]				= Util.FindChild(m_pGO, "ui_userInfo0_txt_lv").GetComponent<UILabel>();
		m_textList[(int)eLB.txt_name]			= Util.FindChild(m_pGO, "ui_userInfo0_txt_name").GetComponent<UILabel>();
		m_textList[(int)eLB.txt_roseNum]		= Util.FindChild(m_pGO, "ui_userInfo0_txt_roseNum").GetComponent<UILabel>();
		m_textList[(int)eLB._exp_text_Percent]	= Util.FindChild(m_pGO, "ui_userInfo0_txt_expNum").GetComponent<UILabel>();
		m_textList[(int)eLB.txt_new_Mepa]		= Util.FindChild(m_pGO, "ui_userInfo0_txt_userRMp").GetComponent<UILabel>();
		#endregion
		#region [Get object - EtcImage] ---------------------------------------------------------------------------------------------
		m_GO_Coin		= Util.FindChild(m_pGO, "ui_userInfo0_img_userCoin");
		m_GO_Candy		= Util.FindChild(m_pGO, "ui_userInfo0_img_userCash");
		m_GO_MP			= Util.FindChild(m_pGO, "ui_userInfo0_img_userMp");
		m_GO_Heart		= Util.FindChild(m_pGO, "ui_userInfo0_img_userHeart");
		#endregion

		// Labels start blank and stay blank until the first Refresh call.
		m_textList[(int)eLB.txt_userCoin].text			= string.Empty;
		m_textList[(int)eLB.txt_userGold].text			= string.Empty;
		m_textList[(int)eLB.txt_userHeart].text		= string.Empty;
		m_textList[(int)eLB.txt_userMp].text			= string.Empty;
		m_textList[(int)eLB.txt_lv].text				= string.Empty;
		m_textList[(int)eLB.txt_name].text				= string.Empty;
		m_textList[(int)eLB.txt_roseNum].text			= string.Empty;
		m_textList[(int)eLB._exp_text_Percent].text	= string.Empty;
		m_textList[(int)eLB.txt_new_Mepa].text			= string.Empty;

			m_Progress[ (int)eProgress_ui_userInfo0.prog_userExp ]		= Util.FindChild(m_pGO, "ui_userInfo0_prog_userExp").GetComponent<UISlider>();

			//	Except
			m_Photo = Util.FindChild(m_pGO, "ui_userInfo0_img_photo").GetComponent<WebImageLoader>();
		
		GetEffectMgr.Initialize();
	}


	/// <summary>
	/// Reads world positions rather than local ones, so it needs calling again after the panel or
	/// its parents move; the index order matches the note on m_vDest.
	/// </summary>
	public void Refresh_DestinationPos()
	{
		m_vDest[0] = Util.FindChild(m_pGO, "ui_userInfo0_coin").transform.position;
		m_vDest[1] = Util.FindChild(m_pGO, "ui_userInfo0_cash").transform.position;
		m_vDest[2] = Util.FindChild(m_pGO, "ui_userInfo0_dp").transform.position;
		m_vDest[3] = Util.FindChild(m_pGO, "ui_userInfo0_mp").transform.position;
		m_vDest[4] = Util.FindChild(m_pGO, "ui_userInfo0_lv").transform.position;
		m_vDest[5] = Util.FindChild(m_pGO, "ui_userInfo0_Rmp").transform.position;
	}


	public void Refresh_PhotoForce()
	{		
		m_Photo.SetImagePath_Froce(Global.m_MyUserIndex.m_UKey);
	}

	/// <summary>
	/// Pushes the money panel to z = -101 while the recipe view is active and back to z = 0
	/// otherwise. Initialize must have run first, since it sets the panel reference and the stored
	/// x and y.
	/// </summary>
	public void Refresh_InfoPos(bool _IsRecipe)
	{		
		if(_IsRecipe)		
		{
			m_vMoneyInfo.z= -101.0f;
		}
		else		
		{
			m_vMoneyInfo.z = 0.0f;
		}

		m_Go_MoneyInfo.transform.localPosition = m_vMoneyInfo;
	}
	/// <summary>
	/// Refresh
	/// </summary>
	public override void Refresh()
	{
		// Uses the plain photo setter; the forcing variant is called from Refresh_PhotoForce.
		m_Photo.SetImagePath(Global.m_MyUserIndex.m_UKey);
		m_textList[(int)eLB.txt_userCoin].text			= Global.m_MyInfo.GetCoin().ToString();
		m_textList[(int)eLB.txt_userGold].text			= Global.m_MyInfo.GetCandy().ToString();
		m_textList[(int)eLB.txt_userHeart].text		= Global.m_MyInfo.GetHeartPoint().ToString();			//	마음
		m_textList[(int)eLB.txt_userMp].text			= Global.m_MyInfo.GetPowderPoint_forDisplay();
		int nLevel = Global.m_MyInfo.GetLevel();
		m_textList[(int)eLB.txt_lv].text			= nLevel.ToString();
		// The bar runs from the previous level's level-up total to the current level's total. For
		// example, at level 5 with thresholds 100 and 200 and 150 experience, the fill is
		// (150-100)/(200-100) = 0.5.
		int nMinExp = csvLoader.m_maxGrade.GetExp_forLevelUp(nLevel - 1);
		float fExp = Global.m_MyInfo.GetExp();
		float fMaxExp = csvLoader.m_maxGrade.GetExp_forLevelUp(nLevel);
		float fPercent = 1.0f;
		if( fExp <=  fMaxExp)
			fPercent = (fExp - nMinExp) / (fMaxExp - nMinExp);


		// Experience beyond the current threshold shows an empty bar rather than an overfilled
		// one; the earlier guard keeps the division from running in that case.
		if(fExp > fMaxExp)
			fPercent = 0;

		m_Progress[ (int)eProgress_ui_userInfo0.prog_userExp ].sliderValue = fPercent;



		m_textList[(int)eLB.txt_name].text = Global.m_MyNickName;
		m_textList[(int)eLB.txt_roseNum].text = Global.m_MyInfo.mRoseCount.ToString();

		// Truncates toward zero, so 0.499 shows 49%. A negative fill, which occurs when experience
		// is below the previous threshold, is shown as 0%, although the slider still receives the
		// raw value.
		int nPercentText = (int)(fPercent * 100);
		if(nPercentText < 0)
			nPercentText = 0;

		m_textList[(int)eLB._exp_text_Percent].text = string.Format("{0}%", nPercentText);

		m_textList[(int)eLB.txt_new_Mepa].text = Global.m_MyInfo.m_NewMepa.ToString();	//	신규 Mepa
	}

	public void RefreshRoseCount()
	{
		// Updates just the rose label without touching the other fields Refresh sets.
		m_textList[(int)eLB.txt_roseNum].text = Global.m_MyInfo.mRoseCount.ToString();
	}

	public void GuideCheck()
	{
		// Shows the guide object when any of the five guide checks with argument 10 reports a
		// non-zero value, and hides it otherwise.
		if(
				QuestMgr.Checking_SageGuideType(10) != 0 || 
				QuestMgr.Checking_ThymeGuideType(10)		!= 0 ||
				QuestMgr.Checking_ChamoGuideType(10)	!= 0 ||
				QuestMgr.Checking_DarjeGuideType(10)	!= 0 ||
				QuestMgr.Checking_MateGuideType(10)		!= 0
			)
		{
			ObjLoader.SetLayer_UI( m_GuideObj );
		}
		else
		{
			if( m_GuideObj != null)
				ObjLoader.SetLayer_Not_Render( m_GuideObj );
		}
	}

	public void ui_userInfo0_bt_exp()
	{
		Util.Log("Call ui_userInfo0_bt_exp");
		int nExp = Global.m_MyInfo.GetExp();
		// Compares against the current level's threshold, and once experience passes it, 0 is sent
		// as the second value instead. Example: 250 experience against a threshold of 200 sends
		// 250 and 0.
		int nMinExp = csvLoader.m_maxGrade.GetExp_forLevelUp(Global.m_MyInfo.GetLevel());
		if(nExp > nMinExp)
			nMinExp = 0;
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.Exp_GuideType, nExp, nMinExp);
	}


	public void ui_userInfo0_bt_cashGuide()
	{
		// The candy, gold, heart and powder guide buttons advance the tutorial before opening
		// their guide; the new Mepa guide button does not.
		TutorialMgr.NextTutorialStep();
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.Candy_GuideType);
	}


	public void ui_userInfo0_bt_coinGuide()
	{
		TutorialMgr.NextTutorialStep();
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.Gold_GuideType);
	}


	public void ui_userInfo0_bt_heartGuide()
	{
		TutorialMgr.NextTutorialStep();
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.Heart_GuideType);
	}


	public void ui_userInfo0_bt_mpGuide()
	{
		TutorialMgr.NextTutorialStep();
		// The powder guide receives the current and maximum powder values.
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.MagicPowder_GuideType, Global.m_MyInfo.GetPowderPoint(), Global.m_MyInfo.GetPowderPoint_Max());
	}

	public void ui_userInfo0_bt_RmpGuide()
	{
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.NewMepa_GuideType);
	}
	
	public void ui_userInfo0_bt_info()
	{
		// Does nothing when the distance type is Long.
		if(Global.Get_DistanceType() == eDistanceType.Long)
			return;		

		if(Util.isEditor)
			UiMain.OpenSocial(eTaps.UserInfo, Global.m_MyUserIndex.m_UKey);
		else
			UiMain.OpenSocial(eTaps.UserInfo, Global.m_MyUserIndex.m_UKey);
	}
	
	
	public void ui_userInfo0_bt_mp()
	{
		// These three buttons go straight to the matching shop page through UiMain.
		UiMain.MoveToShop_Mepa();
	}


	public void ui_userInfo0_bt_coin()
	{
		UiMain.MoveToShop_Coin();
	}


	public void ui_userInfo0_bt_cash()
	{
		UiMain.MoveToShop_Candy();
	}
}
