/*
 * Drives the status bar shown while visiting another user. Initialize caches the labels, two
 * button objects and the photo loader under m_pGO. Refresh fills them from Global.m_VisitUser, the
 * remaining Mepa count and CoMgr's coop state. Refresh_Coop_Opportunity and RefreshRoseCount
 * update single fields between full refreshes, and the button handlers open guides, the profile or
 * the coop purchase through UiMain.
 */
using UnityEngine;

public class C_ui_userInfo1 : UiBase
{
	#region [Variable] -----------------------------------------------------------------------------
	private UILabel	[]m_LB = new UILabel[(int)eLB.Max];
	private GameObject[] m_GO = new GameObject[(int)eBtn.Max];
	/// <summary>
	/// World position of the rose child, set by Refresh_DestinationPos and Vector3.zero until then.
	/// </summary>
	public Vector3 	m_vDestinationPos = Vector3.zero;
	#endregion
	#region Enum
	public enum eBtn
	{
		_info,
		_Buy_Coop,
		Max
	};
	public enum eLB
	{
		_Mepa,
		_Coop,
		_Level,
		_Name,
		_RoseNum,
		_CoopTime,
		Max
	};
	#endregion
	#region [Get Object] -----------------------------------------------------------------------------
	private WebImageLoader m_Photo;
	#endregion

	#region [만들어놓은 메소드들] -----------------------------------------------------------------------------
	/// <summary>
	/// Initialize
	/// </summary>
	public override void Initialize(eUI _ui)
	{
		#region Label
		base.Initialize(_ui);
		m_LB[(int)eLB._Mepa]		=	Util.FindChild(m_pGO, "ui_userInfo1_txt_magic").GetComponent<UILabel>();
		m_LB[(int)eLB._Coop]		=	Util.FindChild(m_pGO, "ui_userInfo1_txt_coop").GetComponent<UILabel>();
		m_LB[(int)eLB._Level]		=	Util.FindChild(m_pGO, "ui_userInfo1_txt_lv").GetComponent<UILabel>();
		m_LB[(int)eLB._Name]		=	Util.FindChild(m_pGO, "ui_userInfo1_txt_name").GetComponent<UILabel>();
		m_LB[(int)eLB._RoseNum]		=	Util.FindChild(m_pGO, "ui_userInfo1_txt_roseNum").GetComponent<UILabel>();
		m_LB[(int)eLB._CoopTime]	=	Util.FindChild(m_pGO, "ui_userInfo1_txt_coopTime").GetComponent<UILabel>();
		m_LB[(int)eLB._Mepa].text	=	string.Empty;
		m_LB[(int)eLB._Coop].text	=	string.Empty;
		m_LB[(int)eLB._Level].text	=	string.Empty;
		m_LB[(int)eLB._Name].text	=	string.Empty;
		m_LB[(int)eLB._RoseNum].text	=	string.Empty;
		#endregion
		#region Btn
		m_GO[(int)eBtn._info]			=	Util.FindChild(m_pGO, "ui_userInfo1_bt_info");
		m_GO[(int)eBtn._Buy_Coop]		=	Util.FindChild(m_pGO, "ui_userInfo1_bt_coopAdd");
		#endregion
		#region Else
		m_Photo = Util.FindChild(m_pGO, "ui_userInfo1_img_photo").GetComponent<WebImageLoader>();
		// Title labels are set once from string table ids and are not touched by Refresh.
		Initialize_text(m_pGO, "ui_userInfo1_txt_coopTitle", 70000622);	//	Coop
		Initialize_text(m_pGO, "ui_userInfo1_txt_magicTitle", 70000623);	//	MP
		#endregion
	}


	public void RefreshRoseCount()
	{
		m_LB[(int)eLB._RoseNum].text = Global.m_MyInfo.mRoseCount.ToString();
	}


	public void Refresh_DestinationPos()
	{
		m_vDestinationPos = Util.FindChild(m_pGO, "rose").transform.position;
	}



	/// <summary>
	/// Refresh
	/// </summary>
	public override void Refresh()
	{
		#region Visit user
		// Remaining Mepa for this visit is the per-user maximum minus the count already used, so a
		// maximum of 10 with 3 used shows 7. The magic guide button passes the same difference.
		int nTemp = Global.Get_MepaCount_Max_per_1User() - Global.Get_MepaCount();
	   m_LB[(int)eLB._Mepa].text		=	nTemp.ToString();
	   m_LB[(int)eLB._Coop].text		=	CoMgr.get_State_for_DP();
		m_LB[(int)eLB._Level].text		=	Global.m_VisitUser.Level.ToString();
		m_LB[(int)eLB._Name].text		=	Global.m_VisitUser.NickName;
		
		// Unlike the other labels, the rose count comes from the player's own info, not the
		// visited user's.
		m_LB[(int)eLB._RoseNum].text	=	Global.m_MyInfo.mRoseCount.ToString();

		//	Thyme , Sage
		if( (Global.m_VisitUser.UKey == 1) || (Global.m_VisitUser.UKey == 2) )
		{
			// For visited user keys 1 and 2, the profile button is hidden and a fixed photo path
			// is used instead of the user's key.
			ObjLoader.SetEnable(m_GO[(int)eBtn._info].transform, false);	//	프로필 입장버튼 숨기기
			m_Photo.SetImagePath(Global.Get_PhotoUrl("thyme"));
		}
		else
		{
			ObjLoader.SetEnable(m_GO[(int)eBtn._info].transform, true);
			m_Photo.SetImagePath(Global.m_VisitUser.UKey);
			// The coop purchase button appears only while CoMgr reports not full.
			if(CoMgr.isFull())
				ObjLoader.Show_UI(m_GO[(int)eBtn._Buy_Coop], false);	//	Extension Coop 
			else
				ObjLoader.Show_UI(m_GO[(int)eBtn._Buy_Coop], true);	//	Extension Coop 
		}
		
		#endregion
	}
	#endregion


	public void ui_userInfo1_bt_info()
	{
		UiMain.OpenSocial(eTaps.UserInfo, Global.Get_VisitedUserKey());
	}

	public void ui_userInfo1_bt_coopGuide()
	{
		// Both guide buttons also advance the social tutorial when it is running, after the guide
		// is opened.
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.Coop_GuideType, CoMgr.get_Current());
		if(SocialTutorialMgr.m_IsIng)
		{
			SocialTutorialMgr.Click_Button_Next();
		}
	}
	public void ui_userInfo1_bt_coopAdd()
	{
		UiMain.Open_Coop_Buy();
	}

	public void ui_userInfo1_bt_magicGuide()
	{
		UiMain.OpenMoneyGuide(CDefine.MoneyGuideTypeEnum.SweatSuger_GuideType, Global.Get_MepaCount_Max_per_1User() - Global.Get_MepaCount());
		if(SocialTutorialMgr.m_IsIng)
		{
			SocialTutorialMgr.Click_Button_Next();
		}
	}

	public override void Process(float _delta)
	{
	}


	/// <summary>
	/// Writes the state and time strings supplied by the caller and re-evaluates the purchase
	/// button with the same full check Refresh uses.
	/// </summary>
	public void Refresh_Coop_Opportunity(string _state, string _time)
	{
		m_LB[(int)eLB._Coop].text	= _state;
		m_LB[(int)eLB._CoopTime].text	= _time;
		if(CoMgr.isFull())
			ObjLoader.Show_UI(m_GO[(int)eBtn._Buy_Coop], false);	//	Extension Coop 
		else
			ObjLoader.Show_UI(m_GO[(int)eBtn._Buy_Coop], true);	//	Extension Coop 
	}
}
