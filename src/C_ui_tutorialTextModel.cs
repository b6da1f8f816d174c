/*
	튜토리얼 음성 메시지
*/
using UnityEngine;
using System.IO;

/// <summary>
/// Tutorial overlay with a speech bubble, a next button and a separately created arrow prefab whose
/// children point at tutorial targets. Parts are shown and hidden by switching their render layer
/// rather than by deactivating them.
/// </summary>
public class C_ui_tutorialTextModel : UiBase {
	
	public override void Initialize(eUI _ui) {
		base.Initialize(_ui);

		m_Button_Next	= Util.FindChild(m_pGO, "ui_tutorialTextModel_bt_next");
		m_TalkUI		= Util.FindChild(m_pGO, "ui_tutorialTextModel_obj");

		// The top and under anchors are read once from marker objects. Set_TalkUI_Pos moves the
		// bubble between these stored positions.
		m_vPos_Top		= Util.FindChild(m_pGO, "ui_tutorialTextModel_top").transform.localPosition;
		m_vPos_Under	= Util.FindChild(m_pGO, "ui_tutorialTextModel_under").transform.localPosition;

		m_Label			= Util.FindChild(m_pGO, "ui_tutorialTextModel_txt_data").GetComponent<UILabel>();
		m_Label.text	= string.Empty;

		//화살표
		m_ArrorwUI		= ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_tutorialArrowModel", Global.GetUICamera().transform, false);
		ObjLoader.SetInvoke(m_ArrorwUI.transform, m_pGO.transform, "ui_tutorialTextModel_bt_next");

		//튜토리얼 화살표 이펙트들.
		m_GO_List[(int)eSTA_Type._friend]			= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_friend");
		m_GO_List[(int)eSTA_Type._friendState]		= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_friendState");
		m_GO_List[(int)eSTA_Type._coopGuide]		= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_coopGuide");
		m_GO_List[(int)eSTA_Type._goHome]			= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_goHome");
		m_GO_List[(int)eSTA_Type._coopPopup]		= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_coopPopup");
		m_GO_List[(int)eSTA_Type._ssGuide]			= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_swGuide");
		m_GO_List[(int)eSTA_Type._model]			= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_model");
		m_GO_List[(int)eSTA_Type._ssPopup]			= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_swPopup");
		m_GO_List[(int)eSTA_Type._table]			= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_table");
		
		m_GO_List[(int)eSTA_Type._coop]				= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_coop");	
		// This component is what Set_BuildingData and Show_SocialPopup later fetch from the coop
		// arrow, so it must be added before either is called.
		m_GO_List[(int)eSTA_Type._coop].AddComponent("UI_L_Req_Coop");
		
		m_GO_List[(int)eSTA_Type._ss_Photo]			= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_table_photo");
		m_GO_List[(int)eSTA_Type._coop_Photo]		= Util.FindChild(m_ArrorwUI, "ui_tutorialArrowModel_img_coop_photo");	
	}
	//=========================================================
	public override void	Show()	{
		base.Show();

		// Only the arrow root becomes renderable here. Individual arrows stay hidden until
		// Show_Arrow turns them on.
		ObjLoader.SetLayer_UI(m_ArrorwUI);
	}
	//=========================================================
	public override void	Hide()	{
		base.Hide();
			
		// Hide clears every arrow and the bubble, so the next Show starts with nothing
		// highlighted.
		Hide_Arrow_All();

		Show_TalkUI(false);

		ObjLoader.SetLayer_Not_Render(m_ArrorwUI);
	}
	//=========================================================
	public void Hide_Arrow_All()	{
		for ( int i =0; i<(int)eSTA_Type.Max; i++){
			Show_Arrow((eSTA_Type)i, false);
		}
	}
	//---------------------------------------------------------
	public void Show_Arrow(eSTA_Type _e, bool _Is)	{

		if ( _Is)	{
			ObjLoader.SetLayer_UI(m_GO_List[(int)_e]);


			
			// The two photo arrows also load the player's own picture by user key each time they
			// are shown. Every other type only changes layer.
			switch( _e)	{
			case eSTA_Type._coop_Photo:
				{
					WebImageLoader _obj	= Util.FindChild(m_ArrorwUI, "coop_photo").GetComponent<WebImageLoader>();

					_obj.SetImagePath( Global.m_MyUserIndex.m_UKey);
				}
				break;
			case eSTA_Type._ss_Photo:
				{
					WebImageLoader _obj	= Util.FindChild(m_ArrorwUI, "table_photo").GetComponent<WebImageLoader>();

					_obj.SetImagePath( Global.m_MyUserIndex.m_UKey);
				}
				break;
			}
		}
		else	{
			ObjLoader.SetLayer_Not_Render(m_GO_List[(int)_e]);
		}
	}
	//=========================================================
	public void Set_TalkUI_Pos(eTalkUI_Pos _PosType)	{

		switch(_PosType)	{
		case eTalkUI_Pos.Top:
			m_TalkUI.transform.localPosition	=m_vPos_Top;
			break;
		case eTalkUI_Pos.Under:
			m_TalkUI.transform.localPosition	=m_vPos_Under;
			break;
		}
	}
	//---------------------------------------------------------
	public void Show_TalkUI(bool _Is)	{

		if ( _Is)	{
			// The animation replays and the position resets to Top on each show, so a caller
			// wanting Under must call Set_TalkUI_Pos afterwards.
			m_pGO.animation.Play("ui_tutorialTextModel");

			ObjLoader.SetLayer_UI(m_TalkUI);
			

			Set_TalkUI_Pos(eTalkUI_Pos.Top);
		}
		else	{
			ObjLoader.SetLayer_Not_Render(m_TalkUI);
		}
	}
	//---------------------------------------------------------
	public void Show_NextButton(bool _Is)	{
		if ( _Is)	{
			ObjLoader.SetLayer_UI(m_Button_Next);
		}
		else	{
			ObjLoader.SetLayer_Not_Render(m_Button_Next);
		}
	}
	//---------------------------------------------------------
	public void Set_Text( string _str)	{
		m_Label.text	= _str;
	}


	//---------------------------------------------------------
	public void ui_tutorialTextModel_bt_next()	{

		// The button only notifies SocialTutorialMgr, which drives the next tutorial step.
		SocialTutorialMgr.Click_Button_Next();
	}
	//=========================================================
	public void Set_BuildingData(BuildingData _BuildingData)	{

		// Relies on Initialize having added UI_L_Req_Coop to the coop arrow.
		UI_L_Req_Coop		_Coop =m_GO_List[(int)eSTA_Type._coop].GetComponent<UI_L_Req_Coop>();

		_Coop.m_BuildingData	= _BuildingData;
	}
	//---------------------------------------------------------
	public void Show_SocialPopup()	{

		UI_L_Req_Coop		_Coop =m_GO_List[(int)eSTA_Type._coop].GetComponent<UI_L_Req_Coop>();

		_Coop.Show_SocialPopup();
	}

	//==========================================
	public void		ui_tutorialTextModel_bt_skip()	{

		// Skipping sends one tutorial-update packet filled with fixed values and then hides the
		// overlay.
		PK_CM_UPDATE_TUTORIAL _pakTutorial = new PK_CM_UPDATE_TUTORIAL();
		_pakTutorial.byTutorialFlag	= 0; 
		_pakTutorial.iAddCoin		= -32;
		_pakTutorial.iAddCandy		= 10;
		_pakTutorial.iAddExp		= 2;
		_pakTutorial.iAddPowder		= 4;
		
		// The item id is the same in both branches. Only the position differs: the index of the
		// building made during the tutorial, or a fixed 78,72 when there is none.
		if ( TutorialMgr.IsmakeBuiling) {
			_pakTutorial.cBaseInfo.m_byDir		= 0;
			_pakTutorial.cBaseInfo.m_Item_ID	= 30000009;
			// The grid index is narrowed to short to fit the packet field.
			_pakTutorial.cBaseInfo.m_sPosX		= (short)TutorialMgr.m_BuildingData.GetIndex().x;
			_pakTutorial.cBaseInfo.m_sPosY		= (short)TutorialMgr.m_BuildingData.GetIndex().y;
		}
		else {
			_pakTutorial.cBaseInfo.m_byDir		= 0;
			_pakTutorial.cBaseInfo.m_Item_ID	= 30000009;
			_pakTutorial.cBaseInfo.m_sPosX		= 78;
			_pakTutorial.cBaseInfo.m_sPosY		= 72;
		}
		
		_pakTutorial.Send();		
		_pakTutorial	=null;

		Hide();
	}

	//===============================================>>
	public enum eTalkUI_Pos	: int {
		Under =0,
		Top,
	};


	//===============================================>>
	private GameObject		m_Button_Next;
	private UILabel			m_Label;


	private GameObject		m_TalkUI;

	private GameObject		m_ArrorwUI;


	/// <summary>
	/// Indexed by eSTA_Type and filled in Initialize.
	/// </summary>
	GameObject[] 			m_GO_List		= new GameObject[(int)eSTA_Type.Max];


	private Vector3			m_vPos_Top;
	private Vector3			m_vPos_Under;
}
