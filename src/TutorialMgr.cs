/*
 * Runs a step-by-step tutorial by locking camera scroll, camera zoom and the main UI panels, then
 * turning back on only the controls a step needs. Setting sends a step value to its ProcessingStep
 * handler. NextTutorialStep moves the player's stored step along fixed transitions, applies
 * Setting for the new step and opens that step's tutorial window. The Is* predicates allow or
 * block buying, recipe choice and cooking for the current step, and some of them also advance the
 * step. Static fields carry the tutorial building between steps: ProcessingStep_5_4 stores the
 * placement point, Make_Building creates the building, and Change_Building later changes its
 * state.
 */
using UnityEngine;

public static class TutorialMgr
{
	/// <summary>
	/// Building created by Make_Building, which also sets its position in m_Pos. It holds null
	/// until then, and Change_Building, ProcessingStep_6_1 and ProcessingStep_7_5 all use it.
	/// </summary>
	public static BuildingData	m_BuildingData;
	public static Vector3	m_Pos = new Vector3();

	/// <summary>
	/// Grid index captured from the building preview in ProcessingStep_5_4. Make_Building passes it
	/// by ref to BuildingMgr.Add as the placement point.
	/// </summary>
	static Point		m_pt;

	public static int	InitCoin = 0;
	public static int	InitCandy = 0;
	public static int	InitAddExp = 0;
	public static int	InitPowder = 0;

	public static bool	CheckQuestFlag = false;

	/// <summary>
	/// Set true by Make_Building once the tutorial building exists. Nothing in this class sets it
	/// back to false.
	/// </summary>
	public static bool	IsmakeBuiling = false;

	/// <summary>
	/// Handles only eStep_5_3. Flag decides whether ProcessingStep_5_3 also opens the step's
	/// tutorial window. Every other step does nothing here.
	/// </summary>
	static public void		Setting( eTutorialStep InsertStep, bool Flag )
	{
		if( Util.IsLoging ) Util.Log("TutorialMgr : Setting ==> " + InsertStep );

		switch( InsertStep )
		{
		case eTutorialStep.eStep_5_3:	ProcessingStep_5_3( Flag ); break;
		default: break;
		}
	}


	/// <summary>
	/// Maps each listed step to its handler. eStep_5_3 passes true, so its window opens. eStep_9_1
	/// is matched but does nothing, so ProcessingStep_9_1 is not reached from here. Steps with no
	/// case, such as eStep_6_3, apply no setup at all.
	/// </summary>
	static public void		Setting( eTutorialStep InsertStep )
	{
		if( Util.IsLoging ) Util.Log("TutorialMgr : Setting ==> " + InsertStep );

		switch( InsertStep )
		{
		case eTutorialStep.eStep_1_1:	ProcessingStep_1_1(); break;

		case eTutorialStep.eStep_2_1:	ProcessingStep_2_1(); break;
		case eTutorialStep.eStep_2_2:	ProcessingStep_2_2(); break;
		case eTutorialStep.eStep_2_3:	ProcessingStep_2_3(); break;
		case eTutorialStep.eStep_2_4:	ProcessingStep_2_4(); break;

		case eTutorialStep.eStep_3_1:	ProcessingStep_3_1(); break;
		case eTutorialStep.eStep_3_2:	ProcessingStep_3_2(); break;


		case eTutorialStep.eStep_4_1:	ProcessingStep_4_1(); break;
		case eTutorialStep.eStep_4_2:	ProcessingStep_4_2(); break;
		case eTutorialStep.eStep_4_3:	ProcessingStep_4_3(); break;
		case eTutorialStep.eStep_4_4:	ProcessingStep_4_4(); break;

		case eTutorialStep.eStep_4_5:	ProcessingStep_4_5(); break;
		case eTutorialStep.eStep_4_6:	ProcessingStep_4_6(); break;

		case eTutorialStep.eStep_4_7:	ProcessingStep_4_7(); break;
		case eTutorialStep.eStep_4_8:	ProcessingStep_4_8(); break;

		case eTutorialStep.eStep_5_1:	ProcessingStep_5_1(); break;

		case eTutorialStep.eStep_5_2:	ProcessingStep_5_2(); break;

		case eTutorialStep.eStep_5_3:	ProcessingStep_5_3(true); break;

		case eTutorialStep.eStep_5_4:	ProcessingStep_5_4(); break;

		case eTutorialStep.eStep_6_1:	ProcessingStep_6_1(); break;

		case eTutorialStep.eStep_7_5:	ProcessingStep_7_5(); break;

		case eTutorialStep.eStep_7_7:	ProcessingStep_7_7(); break;

		case eTutorialStep.eStep_8_1:	ProcessingStep_8_1(); break;

		case eTutorialStep.eStep_9_1:	break;

		}
	}


	/// <summary>
	/// Global.m_OpenPopupFlag gates this step. At 1 it moves to 2 and returns; at 2 it returns.
	/// Only other values lock the camera and panels and open the 9_1 window. Example: the first
	/// call with the flag at 1 only sets it to 2, and later calls do nothing until the flag holds
	/// another value.
	/// </summary>
	public static void		ProcessingStep_9_1()
	{
		if( Global.m_OpenPopupFlag == 1 )
		{
			Global.m_OpenPopupFlag = 2;
			return;
		}
		else if( Global.m_OpenPopupFlag == 2 )
		{
			return;
		}


		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_9_1");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );

		UiMain.OpenTutorial( eTutorialStep.eStep_9_1 );
	}



	/// <summary>
	/// Reverses the lock the other handlers apply, turning camera scroll, zoom and the three main
	/// panels back on.
	/// </summary>
	static void		ProcessingStep_8_1()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_8_1");

		Global.Set_EnableCamScroll( true );
		Global.Set_EnableCamZoom( true );

		UiMain.Enable( eUI.MainBt0, true );
		UiMain.Enable( eUI.UserInfo0, true );
		UiMain.Enable( eUI.FriendList, true );
	}




	static void		ProcessingStep_7_7()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_7_7");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}


	static void		ProcessingStep_7_5()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_7_5");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );

		// Moves the tutorial building to ProducingEnd and points the arrow at it. This needs
		// m_BuildingData, which Process_eStep_5_4 creates.
		Change_Building( BuildingType.eState.ProducingEnd, eCoopState.Normal );

		UiMain.Tutorial_OnArrow_SetPos( m_BuildingData.GetPos() );
	}




	static void		ProcessingStep_6_1()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_6_1");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );

		// Puts the tutorial building back to Normal before the arrow is pointed at it.
		Change_Building( BuildingType.eState.Normal, eCoopState.Normal );

		UiMain.Tutorial_OnArrow_SetPos( m_BuildingData.GetPos() );
	}

	static void		ProcessingStep_5_4()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_5_4");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );


		// Stores the preview's grid index, which Process_eStep_5_4 later passes through
		// Make_Building to place the building.
		m_pt = BuildingMgr.m_Preview.GetIndex();

		UiMain.HideEdit();
	}

	static void		ProcessingStep_5_3( bool Flag )
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_5_3");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );


		// With Flag false the locks are still applied, but no window opens.
		if( Flag == true )
		{
			UiMain.OpenTutorial( eTutorialStep.eStep_5_3, false );
		}
	}

	static void		ProcessingStep_5_2()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_5_2");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}


	static void		ProcessingStep_5_1()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_5_1");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );

		// Comes after the panel-wide disable, so the shop button is the only MainBt0 control left
		// enabled.
		UiMain.Enable( eUI.MainBt0, "ui_mainBt0_bt_shop", true );


		UiMain.HideMoneyGuide();
	}



	static void		ProcessingStep_4_8()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_4_8");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}


	static void		ProcessingStep_4_7()
	{
		if( Util.IsLoging ) Util.Log("Call : ProcessingStep_4_7");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );


		// Hides the money guide before turning on the single heart guide button on UserInfo0.
		UiMain.HideMoneyGuide();

		UiMain.Enable( eUI.UserInfo0, "ui_userInfo0_bt_heartGuide", true );
	}





	static void		ProcessingStep_4_6()
	{
		Util.Log("Call : ProcessingStep_4_6");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}

	static void		ProcessingStep_4_5()
	{
		Util.Log("Call : ProcessingStep_4_5");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );


		UiMain.HideMoneyGuide();
		// Steps 4_1, 4_3, 4_5 and 4_7 each leave one guide button on UserInfo0 enabled. The even
		// sub-steps leave nothing on.
		UiMain.Enable( eUI.UserInfo0, "ui_userInfo0_bt_cashGuide", true );
	}



	static void		ProcessingStep_4_4()
	{
		Util.Log("Call : ProcessingStep_4_4");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}


	static void		ProcessingStep_4_3()
	{
		Util.Log("Call : ProcessingStep_4_3");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );


		UiMain.HideMoneyGuide();
		UiMain.Enable( eUI.UserInfo0, "ui_userInfo0_bt_coinGuide", true );
	}



	static void		ProcessingStep_4_2()
	{
		Util.Log("Call : ProcessingStep_4_2");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}

	static void		ProcessingStep_4_1()
	{
		Util.Log("Call : ProcessingStep_4_1");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );

		UiMain.Enable( eUI.UserInfo0, "ui_userInfo0_bt_mpGuide", true );
	}


	static void		ProcessingStep_3_2()
	{
		Util.Log("Call : ProcessingStep_3_2");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}


	static void		ProcessingStep_3_1()
	{
		Util.Log("Call : ProcessingStep_3_1");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );

		// Turns on the recipe choice panel for this step.
		UiMain.Enable( eUI.Choice_Recipe, true );


		// Clears the pause flag on the building BuildingMgr.IsExist returns for 0 and
		// eDbType.Mepa.
		BuildingData pBuildingData = BuildingMgr.IsExist( 0 , eDbType.Mepa );
		pBuildingData.m_BuildingType.m_IsPause = false;
	}

	static void		ProcessingStep_2_4()
	{
		Util.Log("Call : ProcessingStep_2_4");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}

	static void		ProcessingStep_2_3()
	{
		Util.Log("Call : ProcessingStep_2_3");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );

		// Undoes what ProcessingStep_2_2 locked: the drag panel, the four RecipeBook_New controls
		// and the five tab buttons. It also turns Choice_Recipe off.
		UiMain.EnableRecipeDragpanel( true );



		UiMain.Enable( eUI.Choice_Recipe, false );




		UiMain.Enable( eUI.RecipeBook_New, "ui_mainBt0_bt_inven", true );
		UiMain.Enable( eUI.RecipeBook_New, "ui_mainBt0_bt_option", true );
		UiMain.Enable( eUI.RecipeBook_New, "ui_mainBt0_img_unerBt", true );
		UiMain.Enable( eUI.RecipeBook_New, "ui_recipeNew_bt_end", true );

		
		
		// The tab buttons are children 0 to 4 of ui_recipeNew_grid_tab, so the grid needs at least
		// five children.
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 0 ).GetComponent<UIButton>().isEnabled	= true;
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 1 ).GetComponent<UIButton>().isEnabled	= true;
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 2 ).GetComponent<UIButton>().isEnabled	= true;
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 3 ).GetComponent<UIButton>().isEnabled	= true;
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 4 ).GetComponent<UIButton>().isEnabled	= true;
	}

	static void		ProcessingStep_2_2()
	{
		Util.Log("Call : ProcessingStep_2_2");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );



		// While in step 2_2, the recipe book's inventory, option, under-button and end controls
		// are turned off. Together with the tab buttons and the drag panel below, this leaves only
		// the recipe entries usable.
		UiMain.Enable( eUI.RecipeBook_New, "ui_mainBt0_bt_inven", false );
		UiMain.Enable( eUI.RecipeBook_New, "ui_mainBt0_bt_option", false );
		UiMain.Enable( eUI.RecipeBook_New, "ui_mainBt0_img_unerBt", false );
		UiMain.Enable( eUI.RecipeBook_New, "ui_recipeNew_bt_end", false );




		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 0 ).GetComponent<UIButton>().isEnabled	= false;
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 1 ).GetComponent<UIButton>().isEnabled	= false;
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 2 ).GetComponent<UIButton>().isEnabled	= false;
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 3 ).GetComponent<UIButton>().isEnabled	= false;
		Util.FindChild( GameObject.Find("ui_recipeNew_grid_tab").transform, 4 ).GetComponent<UIButton>().isEnabled	= false;



		UiMain.EnableRecipeDragpanel( false );
	}

	static void		ProcessingStep_2_1()
	{
		Util.Log("Call : ProcessingStep_2_1");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );
	}


	static void		ProcessingStep_1_1()
	{
		Util.Log("Call : ProcessingStep_1_1");

		Global.Set_EnableCamScroll( false );
		Global.Set_EnableCamZoom( false );

		UiMain.Enable( eUI.MainBt0, false );
		UiMain.Enable( eUI.UserInfo0, false );
		UiMain.Enable( eUI.FriendList, false );

		// Unlike most handlers, this step opens its own window.
		UiMain.OpenTutorial( eTutorialStep.eStep_1_1, false );
	}



	/// <summary>
	/// Transitions are 2_1→2_2→2_3→2_4, 3_1→4_1, 4_1→4_2, 4_3→4_4, 4_5→4_6, 4_7→4_8,
	/// 5_1→5_2→5_3→5_4, 6_1→6_3 and 7_5→7_7. Any other current step is left unchanged. Example: at
	/// 4_1 the step becomes 4_2, Setting runs ProcessingStep_4_2 to apply the locks, and then the
	/// 4_2 window opens.
	/// </summary>
	static public void		NextTutorialStep()
	{
		switch( Global.m_MyInfo.GetTutorialStep() )
		{
		case eTutorialStep.eStep_2_1:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_2_2 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_2_2, false );
			break;

		case eTutorialStep.eStep_2_2:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_2_3 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_2_3, false );
			break;

		case eTutorialStep.eStep_2_3:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_2_4 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_2_4, false );
			break;

		case eTutorialStep.eStep_3_1:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_4_1 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_4_1, false );
			break;

		case eTutorialStep.eStep_4_1:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_4_2 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_4_2, false );
			break;

		case eTutorialStep.eStep_4_3:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_4_4 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_4_4, false );
			break;

		case eTutorialStep.eStep_4_5:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_4_6 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_4_6, false );
			break;

		case eTutorialStep.eStep_4_7:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_4_8 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_4_8, false );
			break;

		case eTutorialStep.eStep_5_1:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_5_2 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_5_2, false );
			break;

		case eTutorialStep.eStep_5_2:
			// Here Setting reaches ProcessingStep_5_3(true), which already opens the 5_3 window
			// before the OpenTutorial call that follows.
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_5_3 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_5_3, false );
			break;

		case eTutorialStep.eStep_5_3:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_5_4 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_5_4, false );
			break;

		// eStep_6_3 has no case in Setting, so only its window opens.
		case eTutorialStep.eStep_6_1:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_6_3 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_6_3, false );
			break;

		case eTutorialStep.eStep_7_5:
			Global.m_MyInfo.SetTutorialStep( eTutorialStep.eStep_7_7 );
			Setting( Global.m_MyInfo.GetTutorialStep() );
			UiMain.OpenTutorial( eTutorialStep.eStep_7_7, false );
			break;
		}
	}


	/// <summary>
	/// Returns false only when the stored step equals the enum's default value, and true for every
	/// other step.
	/// </summary>
	static public bool		IsMakeGuest()
	{
		switch( Global.m_MyInfo.GetTutorialStep() )
		{
		case default( eTutorialStep ):
			return false;

		default: break;
		}

		return true;
	}



	/// <summary>
	/// Buying is allowed only in step 5_2, and only for code 60000009. Every other step returns
	/// false, eStep_End included.
	/// </summary>
	static public bool		IsBuy( int _Code )
	{
		switch( Global.m_MyInfo.GetTutorialStep() )
		{
		case eTutorialStep.eStep_5_2:
			{
				if( _Code == 60000009 )
				{
					return true;
				}
			}
			return false;
		}

		return false;
	}

	/// <summary>
	/// In step 2_2 only code 40000000 is accepted, and accepting it also advances to 2_3. Example:
	/// code 40000000 at 2_2 runs NextTutorialStep and returns true; any other code at 2_2 returns
	/// false. Every other step accepts every code.
	/// </summary>
	static public bool		IsRecipe( int _Code)
	{
		switch( Global.m_MyInfo.GetTutorialStep() )
		{
		case eTutorialStep.eStep_2_2:
			if( _Code == 40000000 )
			{
				NextTutorialStep();
				return true;
			}

			return false;

		default: return true;
		}
	}



	/// <summary>
	/// The production end equals server time plus elapsed tick plus the item's Harvest_Time.
	/// Example: 1000 + 50 + 300 passes 1350 to Start_Producing. The ref parameter is only read and
	/// never reassigned.
	/// </summary>
	static public void		Process_eStep_6_1( ref BuildingData _data )
	{
		D_item_i_attribute._Data	pData	= csvLoader.m_item_i_attribute.GetData( _data.GetItemCode() );
		long						Ms		= Global.GetServerTime() + (long)Global.GetElpasedTick();
		Ms								+= pData.Harvest_Time;
		_data.m_BuildingType.Start_Producing( Ms );
	}

	/// <summary>
	/// Creates the tutorial building already in the Producing state with coop Normal.
	/// ProcessingStep_5_4 must have stored m_pt before this runs.
	/// </summary>
	static public void		Process_eStep_5_4()
	{
		Make_Building( BuildingType.eState.Producing, eCoopState.Normal );
	}











	/// <summary>
	/// Takes Ms as server time plus elapsed tick, then sets the building for the requested state.
	/// Normal clears the end time to 0. Building uses Ms + 2 and is paused. Producing uses Ms + 3,
	/// is paused and applies the coop state. ProducingEnd keeps server state _2_Producing with end
	/// time 0. Decay changes nothing.
	/// </summary>
	static void		Change_Building( BuildingType.eState _pState, eCoopState _pCoopState )
	{
		Util.Log("Change_Building : _pState : " + _pState );


		long	Ms			= Global.GetServerTime() + (long)Global.GetElpasedTick();


		switch( _pState )
		{
		case BuildingType.eState.Normal:
			m_BuildingData.Set_Info( 0, 0L, eBS_ByServer._0_Normal );
			break;

		case BuildingType.eState.Building:
			m_BuildingData.Set_Info( 0, Ms + 2L, eBS_ByServer._1_Building );

			// The pause flag holds the building in this state even though its end time is only 2
			// past Ms.
			m_BuildingData.m_BuildingType.m_IsPause = true;
			break;

		case BuildingType.eState.Producing:
			m_BuildingData.Set_Info( 0, Ms + 3L, eBS_ByServer._2_Producing );
			m_BuildingData.m_BuildingType.m_IsPause = true;

			m_BuildingData.Set_CoopState( _pCoopState );
			switch( _pCoopState )
			{
			case eCoopState.Normal:
				break;

			case eCoopState.Request:
				// Request and Accept both fill in fixed friend values. Only Request also shows the
				// coop request balloon.
				m_BuildingData.Set_FriendInfo( 1, "_TEST_", 1 );
				m_BuildingData.Show_BalloonUI( eBUI_Type.Req_Coop, true );
				break;

			case eCoopState.Accept:
				m_BuildingData.Set_FriendInfo( 1, "_TEST_", 1 );
				break;
			default: break;
			}

			break;

		case BuildingType.eState.ProducingEnd:
			// An end time of 0 is earlier than any Ms, so the producing state is set with its end
			// already passed.
			m_BuildingData.Set_Info( 0, 0L, eBS_ByServer._2_Producing );
			break;

		case BuildingType.eState.Decay:
			break;
		}
	}




	/// <summary>
	/// Adds building 30000009 at m_pt, records it in m_BuildingData and its position in m_Pos, then
	/// sets its state the same way Change_Building does.
	/// </summary>
	static void		Make_Building( BuildingType.eState _pState, eCoopState _pCoopState )
	{
		Util.Log("Make_Building : m_pt : " + m_pt );

		// m_pt goes by ref, so BuildingMgr.Add can write back to the stored point.
		m_BuildingData	= BuildingMgr.Add( 30000009, ref m_pt, (byte)0, 0, (byte)3 );

		IsmakeBuiling	= true;
		m_Pos			= m_BuildingData.GetPos();


		long	Ms			= Global.GetServerTime() + (long)Global.GetElpasedTick();


		switch( _pState )
		{
		case BuildingType.eState.Normal:
			m_BuildingData.Set_Info( 0, 0L, eBS_ByServer._0_Normal );
			break;

		case BuildingType.eState.Building:
			m_BuildingData.Set_Info( 0, Ms + 2L, eBS_ByServer._1_Building );

			m_BuildingData.m_BuildingType.m_IsPause = true;
			break;

		case BuildingType.eState.Producing:
			m_BuildingData.Set_Info( 0, Ms + 3L, eBS_ByServer._2_Producing );
			m_BuildingData.m_BuildingType.m_IsPause = true;

			m_BuildingData.Set_CoopState( _pCoopState );
			switch( _pCoopState )
			{
			case eCoopState.Normal:
				break;

			case eCoopState.Request:
				m_BuildingData.Set_FriendInfo( 1, "_TEST_", 1 );
				m_BuildingData.Show_BalloonUI( eBUI_Type.Req_Coop, true );
				break;

			case eCoopState.Accept:
				m_BuildingData.Set_FriendInfo( 1, "_TEST_", 1 );
				break;
			default: break;
			}

			break;

		case BuildingType.eState.ProducingEnd:
			m_BuildingData.Set_Info( 0, 0L, eBS_ByServer._2_Producing );
			break;

		case BuildingType.eState.Decay:
			break;
		}
	}







	static public bool		IsSameStep( eTutorialStep CheckingStep )
	{
		if( Global.m_MyInfo.GetTutorialStep() == CheckingStep )
		{
			return true;
		}

		return false;
	}




	/// <summary>
	/// eStep_End allows any key. Steps 2_1, 2_3, 3_1, 3_2, 6_1 and 7_5 allow only key 0, and every
	/// other step returns false. Example: key 0 at 2_3 advances to 2_4 and returns true; key 1 at
	/// 2_3 returns false.
	/// </summary>
	static public bool		IsCook( int _UKey )
	{
		switch( Global.m_MyInfo.GetTutorialStep() )
		{
		case eTutorialStep.eStep_End: return true;

		case eTutorialStep.eStep_2_1:
			{
				if( _UKey == 0 )
				{
					return true;
				}
			}
			return false;




		case eTutorialStep.eStep_2_3:
			{
				if( _UKey == 0 )
				{
					NextTutorialStep();
					return true;
				}
			}
			return false;





		case eTutorialStep.eStep_3_1:
			{
				if( _UKey == 0 )
				{
					return true;
				}
			}
			return false;



		case eTutorialStep.eStep_3_2:
			{
				if( _UKey == 0 )
				{
					return true;
				}
			}
			return false;



		case eTutorialStep.eStep_6_1:
			{
				if( _UKey == 0 )
				{
					return true;
				}
			}
			return false;


		case eTutorialStep.eStep_7_5:
			{
				if( _UKey == 0 )
				{
					return true;
				}
			}
			return false;
		}

		return false;
	}
}
