using UnityEngine;

/// <summary>
/// Recipe book (ui_recipeNew) over RecipeMgr: one tab per shop chef (Add_Chef while RecipeMgr is
/// set up), the chef's recipes with their grade and exp, and for a chef not hired yet the level
/// and missions, mission passes for candy and the hire button. Picking a recipe of a hired chef
/// opens the dish chooser (C_ui_food); the next empty table tapped cooks it
/// (BuildingType_Mepa, BuildingMgr.Send_Buy_Recipe).
/// </summary>
public class C_ui_recipeNew : UiBase
{
	// Slots 0 to 4 hold the normal recipes, the last one the secret recipe (cook index 5).
	const int MAX_SLOT = D_chef_attribute._Max_Cook + D_chef_attribute._Max_Cook_Secret;
	// Level check plus the two missions (ChefData.Get_Is_Clear_Mission).
	const int MAX_MISSION = 3;

	#region MEMBER_VARIABLES
	public bool m_Is_MasterCook;		// 일반 요리가 전부 3단계 (RecipeMgr.Set_Cook_Exp)

	UIGrid m_Grid_Tab;
	UIGrid m_Grid_Recipe;
	UIDraggablePanel m_DragPanel;

	UILabel m_LB_Name;
	UILabel m_LB_Desc;

	GameObject[] m_Slot = new GameObject[MAX_SLOT];

	GameObject m_GO_Lock;
	UILabel[] m_LB_Mission = new UILabel[MAX_MISSION];
	GameObject[] m_GO_Clear = new GameObject[MAX_MISSION];
	GameObject[] m_Bt_Pass = new GameObject[MAX_MISSION];
	GameObject m_Bt_Buy;
	UILabel m_LB_Price;

	byte m_SelectedChefID;
	bool m_IsSelected;
	#endregion

	#region BASIC_FUNCTION
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Grid_Tab = Util.FindChild(m_pGO, "ui_recipeNew_grid_tab").GetComponent<UIGrid>();
		m_Grid_Recipe = Util.FindChild(m_pGO, "ui_recipeNew_grid_recipe").GetComponent<UIGrid>();
		m_DragPanel = Util.FindChild(m_pGO, "ui_recipeNew_scroll").GetComponent<UIDraggablePanel>();

		m_LB_Name = Util.FindChild(m_pGO, "ui_recipeNew_txt_name").GetComponent<UILabel>();
		m_LB_Desc = Util.FindChild(m_pGO, "ui_recipeNew_txt_desc").GetComponent<UILabel>();

		m_GO_Lock = Util.FindChild(m_pGO, "ui_recipeNew_lock");
		for (int i = 0; i < MAX_MISSION; i++)
		{
			m_LB_Mission[i] = Util.FindChild(m_pGO, "ui_recipeNew_txt_mission" + i).GetComponent<UILabel>();
			m_GO_Clear[i] = Util.FindChild(m_pGO, "ui_recipeNew_img_clear" + i);
		}
		// The level (0) cannot be passed; the two missions can.
		m_Bt_Pass[1] = Util.FindChild(m_pGO, "ui_recipeNew_bt_pass1");
		m_Bt_Pass[2] = Util.FindChild(m_pGO, "ui_recipeNew_bt_pass2");
		m_Bt_Buy = Util.FindChild(m_pGO, "ui_recipeNew_bt_buy");
		m_LB_Price = Util.FindChild(m_pGO, "ui_recipeNew_txt_price").GetComponent<UILabel>();

		for (int i = 0; i < MAX_SLOT; i++)
		{
			GameObject Obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_recipeNew_scroll_bt");
			m_Grid_Recipe.AddItem(Obj.transform);

			Obj.GetComponent<UIButtonMessage>().functionParam = i.ToString();
			Util.FindChild(Obj, "ui_recipeNew_scroll_bt_info").GetComponent<UIButtonMessage>().functionParam = i.ToString();
			m_Slot[i] = Obj;
		}

		Initialize_text(m_pGO, "ui_recipeNew_txt_buy", 70000609);

		ObjLoader.SetInvoke(m_pGO.transform);
	}
	#endregion

	#region USER_DEFINE
	/// <summary>
	/// Opened from a table's buttons, the table's recipe button or the dish chooser (null); the
	/// chef shown last stays selected.
	/// </summary>
	public void Open(BuildingType _SelectedBuildingType)
	{
		UiMain.Hide_FriendList();

		if (!m_IsSelected)
		{
			ChefData pChef = RecipeMgr.Get_Chef_by_Index(0);
			if (pChef == null)
				return;
			m_SelectedChefID = pChef.m_ID;
			m_IsSelected = true;
		}

		Select_Chef_Tap(m_SelectedChefID);

		// The tutorial's "tap the cooking table" step goes on to picking the dish.
		if (TutorialMgr.IsSameStep(eTutorialStep.eStep_2_1))
			TutorialMgr.NextTutorialStep();
	}

	/// <summary>
	/// A tab for one more shop chef; the tab's parameter is the chef's place in RecipeMgr.
	/// </summary>
	public void Add_Chef(byte _Chef_ID)
	{
		ChefData pChef = RecipeMgr.Get_Chef_by_ID(_Chef_ID);
		if (pChef == null)
			return;

		GameObject Obj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_recipeNew_tab_bt");
		m_Grid_Tab.AddItem(Obj.transform);

		Obj.GetComponent<UIButtonMessage>().functionParam = RecipeMgr.Get_Chef_Index_by_ID(_Chef_ID).ToString();
		Util.FindChild(Obj, "ui_recipeNew_tab_txt_name").GetComponent<UILabel>().text = pChef.m_Name;

		ObjLoader.SetInvoke(Obj.transform, m_pGO.transform);
	}

	public void Select_Chef_Tap(byte _Chef_ID)
	{
		ChefData pChef = RecipeMgr.Get_Chef_by_ID(_Chef_ID);
		if (pChef == null)
			return;

		m_SelectedChefID = _Chef_ID;
		m_IsSelected = true;

		m_LB_Name.text = pChef.m_Name;
		m_LB_Desc.text = pChef.m_Desc;

		Refresh_Lock(pChef);
		Refresh_Slots(pChef);
	}

	/// <summary>
	/// A recipe's exp changed; redrawn when its chef is the one shown.
	/// </summary>
	public void Set_Recipe_Exp(int _Chef, byte _Cook_Index, RecipeData _pRecipeData)
	{
		ChefData pChef = Get_SelectedChef();
		if (pChef == null)
			return;

		for (int i = 0; i < MAX_SLOT; i++)
		{
			if (Get_Recipe(pChef, i) == _pRecipeData)
			{
				Refresh_Slot(pChef, i);
				return;
			}
		}
	}

	public void Refresh_Recipe(ChefData _pChef)
	{
		if (_pChef == Get_SelectedChef())
			Refresh_Slots(_pChef);
	}

	public void Refresh_Recipe_Secret(ChefData _pChef)
	{
		if (_pChef == Get_SelectedChef())
			Refresh_Slot(_pChef, MAX_SLOT - 1);
	}

	/// <summary>
	/// Shows the chef who has this recipe.
	/// </summary>
	public void Reserve_Direct_Diplay(int _Recipe_Code)
	{
		for (int c = 0; c < RecipeMgr.Get_Count_Of_Chef(); c++)
		{
			ChefData pChef = RecipeMgr.Get_Chef_by_Index(c);
			for (int i = 0; i < MAX_SLOT; i++)
			{
				RecipeData pRecipe = Get_Recipe(pChef, i);
				if (pRecipe != null && pRecipe.m_ID == _Recipe_Code)
				{
					Select_Chef_Tap(pChef.m_ID);
					return;
				}
			}
		}
	}

	/// <summary>
	/// The tutorial holds the list still while one recipe must be picked.
	/// </summary>
	public void EnableRecipeDragpanel(bool _IsEnable)
	{
		m_DragPanel.enabled = _IsEnable;
	}

	ChefData Get_SelectedChef()
	{
		if (!m_IsSelected)
			return null;
		return RecipeMgr.Get_Chef_by_ID(m_SelectedChefID);
	}

	static RecipeData Get_Recipe(ChefData _pChef, int _Slot)
	{
		if (_Slot == MAX_SLOT - 1)
			return _pChef.Get_Recipe_Secret();
		return _pChef.Get_Recipe(_Slot);
	}

	void Refresh_Slots(ChefData _pChef)
	{
		for (int i = 0; i < MAX_SLOT; i++)
		{
			Refresh_Slot(_pChef, i);
		}
		m_Grid_Recipe.Reposition();
	}

	void Refresh_Slot(ChefData _pChef, int _Slot)
	{
		GameObject Obj = m_Slot[_Slot];
		RecipeData pRecipe = Get_Recipe(_pChef, _Slot);

		ObjLoader.Show_UI(Obj, pRecipe != null);
		if (pRecipe == null)
			return;

		Util.FindChild(Obj, "ui_recipeNew_scroll_icon_cook").GetComponent<UISprite>().Set(pRecipe.m_ID.ToString());
		Util.FindChild(Obj, "ui_recipeNew_scroll_txt_title").GetComponent<UILabel>().text = pRecipe.m_Attr.Title;
		Util.FindChild(Obj, "ui_recipeNew_scroll_txt_coin").GetComponent<UILabel>().text = FIcon._CoinIcon() + pRecipe.m_Attr.Buy_Value;
		Util.FindChild(Obj, "ui_recipeNew_scroll_txt_grade").GetComponent<UILabel>().text = pRecipe.m_Grade.ToString();

		// Exp inside the current grade, as in the recipe info: e.g. exp 25 with counts 10 and 20
		// at grade 1 fills 15/20.
		float _Progress = 1.0f;
		if (!pRecipe.m_Is_Max_Grade)
		{
			float _Cur = pRecipe.m_Exp;
			for (int i = 0; i < pRecipe.m_Grade; i++)
			{
				_Cur -= pRecipe.m_Attr._Grade[i].Upgrade_Count;
			}
			float _Max = pRecipe.m_Attr._Grade[pRecipe.m_Grade].Upgrade_Count;
			_Progress = _Max > 0 ? _Cur / _Max : 0.0f;
		}
		Util.FindChild(Obj, "ui_recipeNew_scroll_prog_exp").GetComponent<UISlider>().sliderValue = _Progress;

		ObjLoader.Show_UI(Util.FindChild(Obj, "ui_recipeNew_scroll_img_lock"), _pChef.m_IsLock);
	}

	/// <summary>
	/// For a chef not hired yet: the level and the two missions, each cleared or passable for
	/// candy, and the hire button once all three are cleared.
	/// </summary>
	void Refresh_Lock(ChefData _pChef)
	{
		ObjLoader.Show_UI(m_GO_Lock, _pChef.m_IsLock);
		if (!_pChef.m_IsLock)
			return;

		m_LB_Mission[0].text = _pChef.m_Attr.Require_Level.ToString();
		for (int i = 1; i < MAX_MISSION; i++)
		{
			m_LB_Mission[i].text = _pChef.m_Attr.Missions[i - 1].Value.ToString();
		}

		for (int i = 0; i < MAX_MISSION; i++)
		{
			bool _IsClear = _pChef.Get_Is_Clear_Mission(i);
			ObjLoader.Show_UI(m_GO_Clear[i], _IsClear);
			ObjLoader.Show_UI(m_Bt_Pass[i], !_IsClear);
		}

		ObjLoader.Show_UI(m_Bt_Buy, _pChef.Get_Is_Clear_Mission_All());

		string _Icon = string.Empty;
		switch (_pChef.m_Attr.PayType)
		{
			case (byte)eRewardsType.Coin:	_Icon = FIcon._CoinIcon();		break;
			case (byte)eRewardsType.Candy:	_Icon = FIcon._CandyIcon();		break;
		}
		m_LB_Price.text = _Icon + _pChef.m_Attr.Price;
	}

	/// <summary>
	/// Mission _Index (1 or 2) passed for its candy.
	/// </summary>
	void Pass_Mission(int _Index)
	{
		ChefData pChef = Get_SelectedChef();
		if (pChef == null || !pChef.m_IsLock || pChef.Get_Is_Clear_Mission(_Index))
			return;

		int _Gap = pChef.m_Attr.Missions[_Index - 1].Pass_Value - Global.m_MyInfo.GetCandy();
		if (_Gap > 0)
		{
			MsgBox.Popup_NotEnough_Candy(_Gap);
			return;
		}

		RecipeMgr.Send_Pass_Mission(pChef.m_ID, (byte)(_Index - 1));
	}
	#endregion

	#region OTHER_FUNCTION
	public void ui_recipeNew_tab_bt(string _strIndex)
	{
		ChefData pChef = RecipeMgr.Get_Chef_by_Index(int.Parse(_strIndex));
		if (pChef == null)
			return;

		Select_Chef_Tap(pChef.m_ID);
	}

	/// <summary>
	/// A recipe of a hired chef that may be cooked now goes to the dish chooser.
	/// </summary>
	public void ui_recipeNew_scroll_bt(string _strIndex)
	{
		ChefData pChef = Get_SelectedChef();
		if (pChef == null || pChef.m_IsLock)
			return;

		int _Slot = int.Parse(_strIndex);
		RecipeData pRecipe = Get_Recipe(pChef, _Slot);
		// The recipe must be one the player may cook now (the tutorial's dish, enough coin).
		if (pRecipe == null || !RecipeMgr.Inspect_Buy_Recipe(pRecipe))
			return;

		Hide();
		UiMain.Hide_UnderBt();

		C_ui_food pFood = (C_ui_food)UiMain.Show(eUI.Choice_Recipe, true);
		pFood.Open(pRecipe, (byte)_Slot);
	}

	public void ui_recipeNew_scroll_bt_info(string _strIndex)
	{
		ChefData pChef = Get_SelectedChef();
		if (pChef == null)
			return;

		int _Slot = int.Parse(_strIndex);
		RecipeData pRecipe = Get_Recipe(pChef, _Slot);
		if (pRecipe == null)
			return;

		UiMain.Show_PopUp_Info_Recipe(pRecipe, pChef.m_ID, (byte)_Slot);
	}

	public void ui_recipeNew_bt_pass1()
	{
		Pass_Mission(1);
	}

	public void ui_recipeNew_bt_pass2()
	{
		Pass_Mission(2);
	}

	/// <summary>
	/// Hires the chef once the level and missions are cleared and the price can be paid.
	/// </summary>
	public void ui_recipeNew_bt_buy()
	{
		ChefData pChef = Get_SelectedChef();
		if (pChef == null || !pChef.m_IsLock || !pChef.Get_Is_Clear_Mission_All())
			return;

		int _Price = pChef.m_Attr.Price;
		if (pChef.m_Attr.PayType == (byte)eRewardsType.Coin && Global.m_MyInfo.GetCoin() < _Price)
		{
			MsgBox.Popup_NotEnough_Coin(_Price - Global.m_MyInfo.GetCoin());
			return;
		}
		if (pChef.m_Attr.PayType == (byte)eRewardsType.Candy && Global.m_MyInfo.GetCandy() < _Price)
		{
			MsgBox.Popup_NotEnough_Candy(_Price - Global.m_MyInfo.GetCandy());
			return;
		}

		RecipeMgr.Send_Buy_Chef(pChef.m_ID);
	}

	public void ui_recipeNew_bt_end()
	{
		Hide();
		UiMain.Show_DefaultUI(true);
	}
	#endregion
}
