/*
 * Drives the chef store window: a scrolling list of up to ten recipe rows, a detail panel for the
 * selected recipe, and three cooking queue slots. Initialize finds the widgets and builds the rows
 * once. SetBuildingData must run before Open, which reads the building's cook slots, fills the
 * list from the store's recipes and selects the first one. Selecting a row redraws the detail
 * panel, which decides whether buying or cooking is paid with owned tools and materials or with
 * candy. The buy, cook and fast-finish buttons confirm through popups whose callbacks send
 * requests through ChefStoreMgr, each Process tick refreshes the slot timers, and Hide gives
 * camera scroll and zoom back.
 */
using UnityEngine;
using System;

public class C_ui_ChefStore : UiBase
{
	//========================================================
	// ** // Recipe 
	//--------------------------------------------------------
	public class _ui_ChefRecipe
	{
        public GameObject m_GO;
        public GameObject m_GO_State; 
		public UILabel m_Title;
		public UILabel m_LB_State;
		public  UISprite m_Spr_lock;
		public  UISprite m_Spr_Cook;
		public Add_Recipe m_Add_Recipe;
		public  UICheckbox m_Check;
		public UISprite[] m_Spr_Material;

         /// <summary>
         /// Each lookup expects the named child to exist under the row; one material sprite is
         /// fetched per index, from material_0 up to CDefine._Max_Need_Material minus one.
         /// </summary>
         public _ui_ChefRecipe(GameObject _pGO)
		{
			m_GO                    = _pGO;
            m_GO_State              = Util.FindChild(_pGO                   , "ui_ChefStore_recipe_bt_state");
            m_Title                 = Util.FindChild(_pGO                   , "ui_ChefStore_recipe_bt_txt_title")           .GetComponent<UILabel>();
            m_LB_State              = Util.FindChild(_pGO                   , "ui_ChefStore_recipe_bt_txt_state")           .GetComponent<UILabel>();
            m_Spr_Cook              = Util.FindChild(_pGO                   , "ui_ChefStore_recipe_bt_icon_cook")           .GetComponent<UISprite>();
            m_Spr_lock              = Util.FindChild(_pGO                   , "ui_ChefStore_recipe_bt_lock")                .GetComponent<UISprite>();
            m_Check                 = _pGO                                                                                  .GetComponent<UICheckbox>();
            m_Spr_Material          = new UISprite[CDefine._Max_Need_Material];
            for (int i=0; i<CDefine._Max_Need_Material; i++)
            {
                m_Spr_Material[i]   = Util.FindChild(_pGO, "material_" + i ).GetComponent<UISprite>();
            }
		}

		/// <summary>
		/// Keeps the recipe for Clear_Lock, then fills the icon, the title and a state line
		/// formatted from the common string table with Harvest_Get_Red, the harvest time string and
		/// Harvest_Get_Exp. The material sprites show the start ingredients once the recipe is
		/// bought and the buy requirements before that, so Set must run again after a purchase to
		/// swap them.
		/// </summary>
		public void Set(Add_Recipe _Add_Recipe)
		{
			m_Add_Recipe = _Add_Recipe;
			m_Spr_Cook.Set(_Add_Recipe.m_Cook_ID.ToString());
            string pTime = Global.Get_RemainTimeString_ByPercent((float)_Add_Recipe.m_Data.Harvest_Time, true);
            m_LB_State.text = string.Format(csvLoader.m_string_common.GetName(70000846),
                                            _Add_Recipe.m_Data.Harvest_Get_Red, 
                                            pTime, 
                                            _Add_Recipe.m_Data.Harvest_Get_Exp);

            m_Title.text = csvLoader.m_string_item.GetName(_Add_Recipe.m_Cook_ID);
            for(int i=0 ; i< CDefine._Max_Need_Material; i++)
            {
                if (m_Add_Recipe.Get_IsBuy())
                {
                    m_Spr_Material[i].Set(_Add_Recipe.m_Data._Recipe_Start[i].Recipe_Start_ID.ToString());
                }
                else
                {
                    m_Spr_Material[i].Set(_Add_Recipe.m_Data._Recipe_Buy[i].Recipe_Buy_ID.ToString());
                }
            }
		}

        /// <summary>
        /// Reads m_Add_Recipe, so Set must have run first; the lock sprite goes to a non-rendered
        /// layer for a bought recipe and back to the UI layer otherwise.
        /// </summary>
        public void Clear_Lock()
        {
            if (m_Add_Recipe.Get_IsBuy())
            {
                ObjLoader.SetLayer_Not_Render(m_Spr_lock.gameObject);
            }
            else
            {
                ObjLoader.SetLayer_UI(m_Spr_lock.gameObject);
            }
        }

        public void Show(bool _Is)
        {
            ObjLoader.Show_UI(m_GO, _Is);
        }
	}

	//========================================================
	// ** // variable

	// Creare Panel
	UILabel m_RecipeTitle;
	/// <summary>
	/// Queue arrays are indexed by cook slot, 0 to _Max_Cook_Made minus one, matching the per-slot
	/// arrays on BuildingType_CfStore.
	/// </summary>
	UISprite[] m_Spr_Queue      = new UISprite[_Max_Cook_Made];
	public const int _Max_Cook_Made = 3;
	UILabel m_LB_Store_Title;
	UISprite m_Spr_Icon;
	TweenColor m_TC_Icon;
    GameObject m_pGO_Queue;
    UILabel m_LB_Material_Title;
    UILabel m_LB_Tool_Title;
    UIButton m_Btn_Cook;
    UIButton m_Btn_Buy;

	GameObject m_pGO_Material;
	/// <summary>
	/// The detail arrays share one index per ingredient row; Initialize fills them from children
	/// named with that index appended.
	/// </summary>
	GameObject[] m_GO_Material_Detail   = new GameObject[CDefine._Max_Need_Material];
	UISprite[] m_Spr_Material_Icon      = new UISprite[CDefine._Max_Need_Material];
	UILabel[] m_LB_Material_Name        = new UILabel[CDefine._Max_Need_Material];

	GameObject m_pGO_Tool;
	GameObject[] m_GO_Tool_Detail       = new GameObject[CDefine._Max_Need_Material];
	UISprite[] m_Spr_Tool_Icon          = new UISprite[CDefine._Max_Need_Material];
	UILabel[] m_LB_Tool_Name            = new UILabel[CDefine._Max_Need_Material];

	GameObject[] m_GO_Material_OnOff    = new GameObject[CDefine._Max_Need_Material];
	GameObject[] m_GO_Tool_OnOff        = new GameObject[CDefine._Max_Need_Material];

	/// <summary>
	/// Set by Refresh_ChefStore_UI: m_IsTool turns false when an unbought recipe lacks any tool,
	/// m_IsCook when a bought recipe lacks any material. The buy and cook buttons then take the
	/// candy path.
	/// </summary>
	bool m_IsTool = true;
	bool m_IsCook = true;

	UILabel[] m_LB_Time                 = new UILabel[_Max_Cook_Made];
	UIButton[] m_Btn_Fast_Finish        = new UIButton[_Max_Cook_Made];
	/// <summary>
	/// Divisor in Get_Fast_Producing_Cost: the fast-finish cost is the remaining time divided by
	/// this value, plus one.
	/// </summary>
	int m_BasicSec = 1200; // 기본초가 1200 //초당 얼마의 캔디                

    // 구입
	UIDraggablePanel m_pDraggablePanel;
	UIPanel m_pPanel;
	UIGrid m_pGrid_CfStore;
    
    GameObject m_LB_BuyPopUp;       // 요리법을 구입 해야 한다고 알려주는 팝업 


    /// <summary>
    /// Initialize allocates 20 entries but creates rows only for the first 10, so the later entries
    /// stay null.
    /// </summary>
    _ui_ChefRecipe[]  m_UI_ChefRecipe;                 // 작게 열리는 스크롤 안에 버튼 
    /// <summary>
    /// Also sent as the recipe index with the buy and cook requests.
    /// </summary>
    int m_selected_Index;  // 현재 선택된 레시피용 

	BuildingData m_pBuildingData;
	BuildingType_CfStore m_pSelectedBuildingType;
	/// <summary>
	/// Slot of the last fast-finish button press; _CallBack_Fast_Producing reads it after the popup
	/// closes, so it must be stored before Button_Buy_Fast_Building runs.
	/// </summary>
	int m_Slot_Made_Fast=0;

    UILabel m_LB_Buy;
    UILabel m_LB_Cook;

    /// <summary>
    /// Both types are 0 when owned items cover the requirement and 1 when candy pays for it; the
    /// buy and cook buttons set them just before sending or confirming.
    /// </summary>
    public byte m_RecipeBuyType     = 0;
    public byte m_CookStartType     = 0;

    /// <summary>
    /// Building ID of the open store; subtracting CDefine.Recipe_Building_ID gives the index used
    /// with ChefStoreMgr and the recipe table.
    /// </summary>
    int m_ChefStoreID = 0;

	/// <summary>
	/// The empty slot that __CallBack_Make_Cook picked for the last cook request.
	/// </summary>
	public byte m_SlotNum;


	/////////////////////////////////////////////////////////////////////////////////////////
	//============================================================
	// ** // Initialize
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);
		#region 찾아오기
        m_pGrid_CfStore             = Util.FindChild(m_pGO, "grid")                 .GetComponent<UIGrid>();
        m_pDraggablePanel           = Util.FindChild(m_pGO, "ui_ChefStore_listPanel").GetComponent<UIDraggablePanel>();
        m_pPanel                    = Util.FindChild(m_pGO, "ui_ChefStore_listPanel").GetComponent<UIPanel>();

		m_pGO_Queue = Util.FindChild(m_pGO, "ui_ChefStore_queue");
		for(int i=0 ; i<_Max_Cook_Made ; i++)
		{
            m_Spr_Queue[i]          = Util.FindChild(m_pGO_Queue, "ui_ChefStore_queue_icon_cook" + i).GetComponent<UISprite>();
            m_LB_Time[i]            = Util.FindChild(m_pGO_Queue, "ui_ChefStore_queue_time" + i)     .GetComponent<UILabel>();
            m_Btn_Fast_Finish[i]    = Util.FindChild(m_pGO      , "ui_ChefStore_queue_bt_candy" + i).GetComponent<UIButton>();

            // 파라미터 넣기 
            UIButtonMessage btnMsg  = m_Btn_Fast_Finish[i].GetComponent<UIButtonMessage>();
            // The slot index goes into the button's message parameter, so the candy button handler
            // receives it as a string and parses it back.
            btnMsg.functionParam = i.ToString();
		}

		// 메테리얼 툴 보여주기
        m_pGO_Material              = Util.FindChild(m_pGO , "ui_ChefStore_detail_material");
        m_pGO_Tool                  = Util.FindChild(m_pGO , "ui_ChefStore_detail_tool");

        m_RecipeTitle               = Util.FindChild(m_pGO , "ui_ChefStore_recipe_bt_txt_storeTitle").GetComponent<UILabel>();
        m_Spr_Icon                  = Util.FindChild(m_pGO , "ui_recipeNew_scroll_icon_cook")        .GetComponent<UISprite>();
        m_TC_Icon                   = Util.FindChild(m_pGO , "ui_recipeNew_scroll_icon_cook")        .GetComponent<TweenColor>();
        m_pGO_Material              = Util.FindChild(m_pGO , "ui_ChefStore_detail_material");
        m_pGO_Tool                  = Util.FindChild(m_pGO , "ui_ChefStore_detail_tool");
        m_LB_Store_Title            = Util.FindChild(m_pGO , "ui_ChefStore_detail_recipeTitle")          .GetComponent<UILabel>();

        m_LB_Material_Title         = Util.FindChild(m_pGO_Material, "ui_ChefStore_detail_material_title").GetComponent<UILabel>();

		for(int i=0 ; i<CDefine._Max_Need_Material ; i++)
		{
            m_GO_Material_Detail[i]    = Util.FindChild(m_pGO_Material, "ui_ChefStore_detail_material" + i);
            m_Spr_Material_Icon[i]     = Util.FindChild(m_GO_Material_Detail[i], "ui_ChefStore_detail_material_icon").GetComponent<UISprite>();
            m_LB_Material_Name[i]      = Util.FindChild(m_GO_Material_Detail[i], "ui_ChefStore_detail_material_name").GetComponent<UILabel>();
            m_GO_Material_OnOff[i]     = Util.FindChild(m_GO_Material_Detail[i], "ui_ChefStore_detail_material_on");

            m_GO_Tool_Detail[i]        = Util.FindChild(m_pGO_Tool, "ui_ChefStore_detail_tool" + i);
            m_Spr_Tool_Icon[i]         = Util.FindChild(m_GO_Tool_Detail[i], "ui_ChefStore_detail_tool_icon").GetComponent<UISprite>();
            m_LB_Tool_Name[i]          = Util.FindChild(m_GO_Tool_Detail[i], "ui_ChefStore_detail_tool_name").GetComponent<UILabel>();
            m_GO_Tool_OnOff[i]         = Util.FindChild(m_GO_Tool_Detail[i], "ui_ChefStore_detail_tool_on");
		}

        m_LB_BuyPopUp               = Util.FindChild(m_pGO, "ui_ChefStore_detail_txt_0");
        m_Btn_Buy                   = Util.FindChild(m_pGO, "ui_ChefStore_detail_bt_buy") .GetComponent<UIButton>();
        m_Btn_Cook                  = Util.FindChild(m_pGO, "ui_ChefStore_detail_bt_cook").GetComponent<UIButton>();


		#endregion

		#region 서치 인스턴스 srcoll
		// There is room for 20 rows, but only ten are created here; Refresh_ChefStore shows at
		// most these ten.
		m_UI_ChefRecipe                     = new _ui_ChefRecipe[20];
        for (byte i = 0; i < 10; ++i)
        {
			// Rows are added to the grid in index order, which Set_ChefStore_function relies on
			// when it finds a row by child position.
			Add_ChefStore(i);
        }
        #endregion
        #region ObjLoader
        //---- 오브젝트로더 우리가 쓰는 설정값을 적용 시켜준다. 
        ObjLoader.SetInvoke(m_pGO.transform, m_pGO.transform);
        #endregion

        #region text

        // 버튼쪽
        m_LB_Buy                        = Util.FindChild(m_pGO, "ui_ChefStore_detail_bt_buy_txt").GetComponent<UILabel>();
        m_LB_Cook                       = Util.FindChild(m_pGO, "ui_ChefStore_detail_bt_cook_txt").GetComponent<UILabel>();
        
        // Static labels are filled once by string ID; the buy and cook labels are kept as fields
        // because Refresh_ChefStore_UI rewrites them for each recipe.
        Initialize_text(m_pGO, "ui_ChefStore_detail_txt_0"                  , 70000863);
        Initialize_text(m_pGO, "ui_ChefStore_detail_material_title"         , 70000865);
        Initialize_text(m_pGO, "ui_ChefStore_detail_tool_title"             , 70000867);
        Initialize_text(m_pGO, "ui_ChefStore_queueTitle"                    , 70000868);
        Initialize_text(m_pGO, "ui_ChefStore_queue_bt_candy_txt0", 70000245);
        Initialize_text(m_pGO, "ui_ChefStore_queue_bt_candy_txt1", 70000245);
        Initialize_text(m_pGO, "ui_ChefStore_queue_bt_candy_txt2", 70000245);
        #endregion 
	}

	
	/////////////////////////////////////////////////////////////////////////////////////////
	//============================================================
	// ** // function 
	public void Open(int _ChefStoreID, int _ChefStoreUKey)
	{
        Util.Log("ChefStore book Open ::" + _ChefStoreID);
		// m_pBuildingData comes from SetBuildingData, so that call has to come before Open; the
		// cast assumes the building is a chef store.
		m_pSelectedBuildingType = (BuildingType_CfStore)m_pBuildingData.m_BuildingType;
		
        // Camera scroll and zoom stay off while the window is open; Hide turns them back on.
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);
		// Redraws the list and selects recipe 0 before the queue slots are updated.
		Refresh_ChefStore(_ChefStoreID);

		// 슬롯 확인하고 OnOff
		Turn_Off_Exist_Cook();
	}

	/// <summary>
	/// Syncs the three queue slots with the building: an empty slot (cook ID 0) hides its icon and
	/// fast button, and an occupied slot shows the cook's icon and the button.
	/// </summary>
	public void Turn_Off_Exist_Cook()
	{
        
		for(int i=0 ; i<_Max_Cook_Made ; i++)
		{
			if(m_pSelectedBuildingType.m_CfStore_Cook_ID[i]==0)
			{
				ObjLoader.Show_UI(m_Spr_Queue[i].gameObject, false);
                ObjLoader.SetLayer_Not_Render(m_Btn_Fast_Finish[i].gameObject);
			}
			else
			{
				ObjLoader.Show_UI(m_Spr_Queue[i].gameObject, true);
				m_Spr_Queue[i].Set(m_pSelectedBuildingType.m_CfStore_Cook_ID[i].ToString());
                ObjLoader.SetLayer_UI(m_Btn_Fast_Finish[i].gameObject);
			}

            // This check runs after the occupied check, so a slot with no time left hides its fast
            // button even while a cook ID is still present. The button stays visible only for an
            // occupied slot with time remaining.
            if (m_pSelectedBuildingType.m_CfStore_Cook_remainTime[i] <= 0.0f)
            {
                ObjLoader.SetLayer_Not_Render(m_Btn_Fast_Finish[i].gameObject);
            }
		}
	}

    /// <summary>
    /// Popup callback for fast finishing. It uses m_Slot_Made_Fast rather than a parameter and
    /// sends that slot's cook ID and stored cook time along with the selected recipe index.
    /// </summary>
    public void _CallBack_Fast_Producing(bool _IsOk)
    {
        if(_IsOk)
            ChefStoreMgr.Send_Fast_Finish(m_ChefStoreID, (byte)m_Slot_Made_Fast,(byte)m_selected_Index,
            m_pSelectedBuildingType.m_CfStore_Cook_ID[m_Slot_Made_Fast],
            m_pBuildingData,
            m_pSelectedBuildingType.m_CfStore_Cook_Time[m_Slot_Made_Fast]);
    }

	/// <summary>
	/// The cost comes from Get_Fast_Producing_Cost; zero means the slot has no time left, so
	/// nothing happens. With enough candy, a yes/no popup quotes the cost and confirms through
	/// _CallBack_Fast_Producing; otherwise the shortfall is shown, e.g. a cost of 3 with 1 candy
	/// reports 2.
	/// </summary>
	public void Button_Buy_Fast_Building(int _Index) //생산 시간 넘김. 
	{
		//------------------------------------------------------------
		// ** // 캔디 계산 
		int sec   = Get_Fast_Producing_Cost(_Index );
        if( sec <= 0)
        {
            // 아직 해당 요리가 완료상태임 / 하드코딩으로 해당되지 못하는 에러처리 
            return;
        }
		if(Global.m_MyInfo.GetCandy() >= sec  )
		{
			string pStr = string.Format(csvLoader.m_string_common.GetName(70000060), sec);
			MsgBox.Popup(pStr, ePopupStyle.YesNo, _CallBack_Fast_Producing);	
		}
		else
		{
			int candy_lack = sec - Global.m_MyInfo.GetCandy();
			MsgBox.Popup_NotEnough_Candy(candy_lack);
		}	
	}


//==========================================

    public void ui_ChefStore_queue_bt_candy0(string _selectIndex)  //생산 시간 넘김. 
    { // 몇번째 슬롯이 클릭되었는지를 알려줌 
        // The three handlers differ only by name, one per slot button. Each takes its slot index
        // from the parameter set in Initialize and stores it before asking for the cost.
        int index           = int.Parse(_selectIndex);
		m_Slot_Made_Fast    = index;
		Button_Buy_Fast_Building(index);
		
    }
    public void ui_ChefStore_queue_bt_candy1(string _selectIndex) //생산 시간 넘김. 
    {
        int index = int.Parse(_selectIndex);
		m_Slot_Made_Fast = index;
		Button_Buy_Fast_Building(index);
    }
    public void ui_ChefStore_queue_bt_candy2(string _selectIndex) //생산 시간 넘김. 
    {
        int index = int.Parse(_selectIndex);
		m_Slot_Made_Fast = index;
		Button_Buy_Fast_Building(index);
    }

	/// <summary>
	/// Must be called before Open, which casts this data's building type.
	/// </summary>
	public void SetBuildingData(BuildingData _BD)
	{
		m_pBuildingData = _BD;
	}

	public BuildingType_CfStore GetBuildingType()
	{
		return m_pSelectedBuildingType;
	}

	//=========================================================
	//** 남은 시간 갱신하기
	public void Refresh_RemainTime()
	{
		// Called from Process on every tick. Writes each slot's remaining-time label, and once a
		// slot's remaining time is zero or less, clears that slot's m_CfStore_Cook_Time on the
		// shared building type object.
		float[] remainTime = new float[_Max_Cook_Made];
		for(int i=0 ; i<_Max_Cook_Made ;  i++)
		{
			remainTime[i] = m_pSelectedBuildingType.m_CfStore_Cook_remainTime[i];
			m_LB_Time[i].text = Global.Get_RemainTimeString_ByPercent(remainTime[i], false);
			if(remainTime[i] <= 0)
			{
				m_pSelectedBuildingType.m_CfStore_Cook_Time[i] = 0;
			}
		}
	}
	//================================================================
	//** 스크롤 시작
	private void Set_ChefStore_function(int _Index )
	{
		  // Writes the index into the row's button message so ui_ChefStore_recipe_scrollbt learns
		  // which recipe was tapped; it assumes the grid child at this position is the row with
		  // the same index.
		  GameObject c = m_pGrid_CfStore.transform.GetChild(_Index).gameObject;
		  UIButtonMessage b = c.GetComponent< UIButtonMessage >();
          b.functionParam = _Index.ToString();
	}

	//*** 초기화 (이름, 인스턴스 등 갱신) ***

	#region Update Event
	public void Refresh_ChefStore(int _ChefStoreID)
	{  
        m_ChefStoreID   = _ChefStoreID;
        int store_Index = _ChefStoreID - CDefine.Recipe_Building_ID;
        ChefStore pCs   = ChefStoreMgr.Get_ChefStore_by_Index(store_Index);
        
		m_RecipeTitle.text = csvLoader.m_string_item.GetName(_ChefStoreID);

        // Only the first ten rows exist, so a store with more recipes in the table shows ten; rows
        // past the recipe count are hidden.
        for(int i=0 ; i<10; ++i)
        {
            if (i >= 0 && i < csvLoader.m_cook_add_attribute.m_Chef_Recipe[store_Index].Count)
            {
                Add_Recipe pAr      = (Add_Recipe)pCs.Get_Recipe(i);
                pCs.Get_Recipe(i).Get_IsBuy();
                // Show, then Set, then Clear_Lock: Clear_Lock reads the recipe that Set has just
                // stored.
                Set_ChefStore_function(i);
                m_UI_ChefRecipe[i].Show(true);
                m_UI_ChefRecipe[i].Set(pAr);
                m_UI_ChefRecipe[i].Clear_Lock();
            }
            else
            {
                m_UI_ChefRecipe[i].Show(false);
            }
        }

		// Always selects the first recipe, drawing its details and checking its row.
		Refresh_ChefStore_UI(0);
        Refresh_CheckBox(0);
		//라벨 길이 변화에 리포짓 
		m_pGrid_CfStore.Reposition();
		m_pPanel.Refresh();
		//드래거블포인트를 OnDrag로 그냥 가지게 한다. 
		m_pDraggablePanel.RestrictWithinBounds(false);
        
    }

    /// <summary>
    /// Redraws one row and the detail panel after that recipe's state changes; through
    /// Refresh_ChefStore_UI it also makes that recipe the selected one.
    /// </summary>
    public void Refresh_ChefCook(int _ChefStoreID, byte _RecipeIndex)
    { // 버튼 상태 갱신 
        // Indexes past the ten created rows are null and are ignored.
        if (m_UI_ChefRecipe[_RecipeIndex] == null)
        {
            return;
        }

        int store_Index = _ChefStoreID - CDefine.Recipe_Building_ID;
        ChefStore pCs = ChefStoreMgr.Get_ChefStore_by_Index(store_Index);
        
        Add_Recipe pAr = (Add_Recipe)pCs.Get_Recipe(_RecipeIndex);
        m_UI_ChefRecipe[_RecipeIndex].Clear_Lock();
        m_UI_ChefRecipe[_RecipeIndex].Set(pAr);

		Refresh_ChefStore_UI(_RecipeIndex);
    }


    public void ui_ChefStore_detail_bt_cook()
    {
        //------------------------------------------------------------
		// ** // 캔디 계산 
		
		string pStr = string.Empty;
		int candy = 0;
		// A false m_IsCook means materials are short, so the start is paid in candy. For example,
		// a Recipe_Start_Candy of 50 with 30 owned gives a lack of 20 and the shortage popup; with
		// 50 or more owned, a yes/no popup confirms first.
		if(!m_IsCook)
		{   // 새로 하는거
            m_CookStartType = 1;
           
            int store_Index = m_ChefStoreID - CDefine.Recipe_Building_ID;
            ChefStore pCs = ChefStoreMgr.Get_ChefStore_by_Index(store_Index);
            Add_Recipe pAr = (Add_Recipe)pCs.Get_Recipe(m_selected_Index);
            int candy_i = Global.m_MyInfo.GetCandy();
            candy = pAr.m_Data.Recipe_Start_Candy;
            int candy_lack = candy - candy_i;
			
			if( candy_lack >0)
			{
                MsgBox.Popup_NotEnough_Candy(candy_lack);
                return;
			}
			
			pStr = string.Format(csvLoader.m_string_common.GetName(70000877), candy);
			MsgBox.Popup(pStr, ePopupStyle.YesNo, __CallBack_Make_Cook);	
		    return;
		}
		// 그냥 하는거
        m_CookStartType = 0;
		

		// With enough materials there is no confirmation; the callback runs as if Yes had been
		// chosen.
		__CallBack_Make_Cook(true);
    }

    public void ui_ChefStore_detail_bt_buy()
    {
		//------------------------------------------------------------
		// ** // 캔디 계산 
		string pStr = string.Empty;
		int candy = 0;
		// Same pattern as cooking: missing tools are replaced by Recipe_Buy_Candy, after the
		// shortfall check and a yes/no popup.
		if(!m_IsTool) // 툴 개수가 안되면
		{
            m_RecipeBuyType = 1;
			// 개수가 안되면 
            int store_Index = m_ChefStoreID - CDefine.Recipe_Building_ID;
            ChefStore pCs = ChefStoreMgr.Get_ChefStore_by_Index(store_Index);
            Add_Recipe pAr = (Add_Recipe)pCs.Get_Recipe(m_selected_Index);
            int candy_i = Global.m_MyInfo.GetCandy();
            candy = pAr.m_Data.Recipe_Buy_Candy;
            int candy_lack = candy - candy_i;

			if(candy_lack > 0)
			{
				// 캔디가 모자른경우
                MsgBox.Popup_NotEnough_Candy(candy_lack);
                return;
			}

            pStr = string.Format(csvLoader.m_string_common.GetName(70000878), candy);
            MsgBox.Popup(pStr, ePopupStyle.YesNo, __CallBack_Buy_Recipe);
            return;
		}
        
        // Buying with owned tools still asks for confirmation, unlike cooking with owned
        // materials.
        m_RecipeBuyType = 0;
		// 그냥 하는거
        pStr = csvLoader.m_string_common.GetName(70000844);
		MsgBox.Popup(pStr, ePopupStyle.YesNo, __CallBack_Buy_Recipe);
    }

    /// <summary>
    /// Runs on the popup answer, and No does nothing. The request carries the store's m_ID, the
    /// selected recipe index and the type set by the button.
    /// </summary>
    private void __CallBack_Buy_Recipe(bool _Is)
    {
        if(!_Is)
			return;
        
        int store_Index = m_ChefStoreID - CDefine.Recipe_Building_ID;
        ChefStore pCs = ChefStoreMgr.Get_ChefStore_by_Index(store_Index);
        Add_Recipe pAr = (Add_Recipe)pCs.Get_Recipe(m_selected_Index);

        ChefStoreMgr.Send_Buy_Recipe(pCs.m_ID, (byte)m_selected_Index, m_pBuildingData, m_RecipeBuyType);
    }

    private void __CallBack_Make_Cook(bool _Is)
	{
        if(!_Is)
			return;

        int store_Index = m_ChefStoreID - CDefine.Recipe_Building_ID;
        ChefStore pCs = ChefStoreMgr.Get_ChefStore_by_Index(store_Index);

        #region Can_Cook_More?
        // 여기서 _Is로 넘어오지만 가능한지 확인 
        bool bCanStart = false;
		// Scans every slot; the start is allowed when any slot's cook ID is 0, and otherwise the
		// "cannot cook" message is shown.
		for(int i=0 ; i<_Max_Cook_Made ; i++)
		{
			if(m_pSelectedBuildingType.m_CfStore_Cook_ID[i]==0)
			{
				bCanStart = true;
			}
		}

		if(!bCanStart)
		{// 이제 요리 못함
			string pStr = string.Format(csvLoader.m_string_common.GetName(70000850));
			MsgBox.Popup(pStr);
			return ;
		}
        #endregion

		// 반납 리스트를 보낸다. 
		for(byte i=0 ; i<_Max_Cook_Made ; i++)
		{
			// Takes the lowest-numbered empty slot: with cook IDs 5, 0, 0 it sends slot 1.
			if(m_pSelectedBuildingType.m_CfStore_Cook_ID[i]==0)
			{
				m_SlotNum = i;
                ChefStoreMgr.Send_Make_Cook(pCs.m_ID, (byte)m_selected_Index, m_pBuildingData, m_SlotNum, m_CookStartType);
				break;
			}
		}
	}

    /// <summary>
    /// The parameter is the row index written by Set_ChefStore_function; byte.Parse accepts only
    /// numeric text from 0 to 255.
    /// </summary>
    public void ui_ChefStore_recipe_scrollbt(string _selectIndex) //lv 숫자를 가지고 있다. 
    {
		// 선택값이 들어오고 작은 레시피를 보여준다. 
        byte selectCode = byte.Parse(_selectIndex);
        m_selected_Index = selectCode;
        
		Refresh_ChefStore_UI(selectCode);
        Refresh_CheckBox(selectCode);
    }

    //=========================================================
	//** 체크 박스 갱신
    public void Refresh_CheckBox(byte _selectIndex)
    {
		// Stops at the recipe count or at the first null row, whichever comes first; only the
		// selected row is checked and the rest are cleared.
		for(int i=0; i< csvLoader.m_cook_add_attribute.m_Chef_Recipe[m_ChefStoreID - CDefine.Recipe_Building_ID].Count && m_UI_ChefRecipe[i] != null ; ++i)
		{
			if(i == _selectIndex)
			{
				m_UI_ChefRecipe[i].m_Check.isChecked = true;
			}
			else 
				m_UI_ChefRecipe[i].m_Check.isChecked = false;
		}
    }

	#endregion



	#region UI Update
	//=========================================================
	//** [Main] 상점내 렌더링 재료, 툴 이미지 변경 
    public void Refresh_ChefStore_UI(byte _selectIndex)
    {
        // Both flags start true and can only turn false on a shortfall, so they describe just the
        // recipe drawn here.
        m_IsTool = true;
        m_IsCook = true;

        int store_Index = m_ChefStoreID - CDefine.Recipe_Building_ID;
        ChefStore pCs = ChefStoreMgr.Get_ChefStore_by_Index(store_Index);
        Add_Recipe pAr = (Add_Recipe)pCs.Get_Recipe(_selectIndex);
        //선택된 상점 이름 
        m_LB_Store_Title.text = csvLoader.m_string_item.GetName(pAr.m_Cook_ID);
        m_Spr_Icon.Set(pAr.m_Cook_ID.ToString());
        
        m_selected_Index = _selectIndex;
        //기존을 흑백 처리 
        m_TC_Icon.Reset();
        
        // An unbought recipe shows its tool requirements and a tinted icon; a bought one shows its
        // material requirements and a white icon.
        if (!pAr.Get_IsBuy()) // 구입 안했으면 
        {
            m_TC_Icon.enabled = true;
            //구입해야 재료가 표시됩니다 
            m_pGO_Material.SetActive(false);
            m_pGO_Tool.SetActive(true);
            for(int i=0 ; i< 3 ; ++i)
            {
                // Turns the tool's ID into an inventory index by subtracting
                // CDefine.Recipe_Tool_ID and adding 100; materials below use only the subtraction
                // of CDefine.Recipe_Material_ID.
                int tool_Index = pAr.m_Data._Recipe_Buy[i].Recipe_Buy_ID - CDefine.Recipe_Tool_ID + 100;
                
                // 표기 & 개수 체크
                m_LB_Tool_Name[i].text = string.Format(csvLoader.m_string_common.GetName(70000845), 
                    csvLoader.m_string_item.GetName(pAr.m_Data._Recipe_Buy[i].Recipe_Buy_ID),
                    MyMaterialMgr.Get_by_Index(tool_Index),
                    pAr.m_Data._Recipe_Buy[i].Recipe_Buy_Value
                    );
                // The label shows name, owned count and required count; the on marker lights for
                // each tool the player already has enough of.
                if (MyMaterialMgr.Get_by_Index(tool_Index) >= pAr.m_Data._Recipe_Buy[i].Recipe_Buy_Value)
                {
                    m_GO_Tool_OnOff[i].SetActive(true);
                }
                else m_GO_Tool_OnOff[i].SetActive(false);

                // 이미지 정보 
                m_Spr_Tool_Icon[i].Set(pAr.m_Data._Recipe_Buy[i].Recipe_Buy_ID.ToString());

                // 툴 개수가 안되면
                if (MyMaterialMgr.Get_by_Index(tool_Index) < pAr.m_Data._Recipe_Buy[i].Recipe_Buy_Value)
                {
                    m_IsTool = false;
                }
            }
			// A single missing tool switches the buy label to the candy wording.
			if(!m_IsTool)
			{
				m_LB_Buy.text = csvLoader.m_string_common.GetName(70000880);
			}
			else
			{
				m_LB_Buy.text = csvLoader.m_string_common.GetName(70000864);
			}
			ObjLoader.SetLayer_UI(m_LB_BuyPopUp.gameObject);
            

        }
        else
        {
            m_TC_Icon.enabled = false;
            m_TC_Icon.color = Color.white;
            //구입 했다면 
            m_pGO_Material.SetActive(true);
            m_pGO_Tool.SetActive(false);

            for(int i=0 ; i< 3 ; ++i)
            {
                // Material inventory index, looked up the same way as the tool index above but
                // without the offset.
                int mt_index = pAr.m_Data._Recipe_Start[i].Recipe_Start_ID - CDefine.Recipe_Material_ID;
                // 표기 & 개수 체크
                m_LB_Material_Name[i].text = string.Format(csvLoader.m_string_common.GetName(70000845),
                    csvLoader.m_string_item.GetName(pAr.m_Data._Recipe_Start[i].Recipe_Start_ID),
                    MyMaterialMgr.Get_by_Index(mt_index),
                    pAr.m_Data._Recipe_Start[i].Recipe_Start_Value
                );
                if (MyMaterialMgr.Get_by_Index(mt_index) >= pAr.m_Data._Recipe_Start[i].Recipe_Start_Value)
                {
                    m_GO_Material_OnOff[i].SetActive(true);
                }
                else m_GO_Material_OnOff[i].SetActive(false);

                // 이미지 정보 
                m_Spr_Material_Icon[i].Set(pAr.m_Data._Recipe_Start[i].Recipe_Start_ID.ToString());

                if (MyMaterialMgr.Get_by_Index(mt_index) < pAr.m_Data._Recipe_Start[i].Recipe_Start_Value)
                {
                    m_IsCook = false;
                }
				// The label is rewritten on every pass, but since m_IsCook never returns to true,
				// after the loop it shows whether any material was short.
				if(!m_IsCook)
				{
					m_LB_Cook.text = csvLoader.m_string_common.GetName(70000879);
				}
				else
				{
					m_LB_Cook.text = csvLoader.m_string_common.GetName(70000866);
				}
            }
            ObjLoader.SetLayer_Not_Render(m_LB_BuyPopUp.gameObject);
        }
        

    }

    #endregion 

    #region etc function
    /// <summary>
    /// Example: a remaining time of 2500 truncates to 2500, 2500 / 1200 is 2, plus 1 gives 3 candy.
    /// A remaining time of 1200 gives 2, and anything that truncates to 0 or less, such as 0.5,
    /// gives 0, which Button_Buy_Fast_Building treats as nothing to speed up.
    /// </summary>
    public int Get_Fast_Producing_Cost(int _Index)
	{
        int _Sec = (int)m_pSelectedBuildingType.m_CfStore_Cook_remainTime[_Index];
		int total_Sec = 0;
		if(_Sec <= 0) {return 0;}
		else
		{
			total_Sec = _Sec/m_BasicSec;
			total_Sec = total_Sec+1;
		}

		return total_Sec;
	} 
    #endregion

    #region Setting Function  
	/// <summary>
	/// Instantiates one row prefab, wraps it at the given index and adds it to the grid hidden,
	/// until Refresh_ChefStore shows it.
	/// </summary>
	public void Add_ChefStore(int _Index)
	{
        GameObject c = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_ChefStore_recipe_scrollbt");
		m_UI_ChefRecipe[_Index] = new _ui_ChefRecipe(c);

        UICheckbox pCheckBox = m_UI_ChefRecipe[_Index].m_Check.GetComponent<UICheckbox>();
        //----- 체크 박스로 만들기 
        pCheckBox.radioButtonRoot = m_pGrid_CfStore.transform;
        m_UI_ChefRecipe[_Index].m_Check.isChecked = false; // 기본값으로 false

		m_pGrid_CfStore.AddItem(c.transform); // 그릿에 드래그해서 가지런히 정리된다.
        ObjLoader.Show_UI(c,false); // 처음에 끄고 열었닫었닫을떄 켠다.
	}
	#endregion

	#region Scolled Panel
	//======================================================
	// ** // overried

	public override void Process( float _deltaTime )
	{
		// The slot timers are refreshed on every tick while the window runs.
		Refresh_RemainTime();
	}


    /// <summary>
    /// Undoes what Open changed: the camera gets scroll and zoom back, and the bottom buttons are
    /// hidden.
    /// </summary>
    public override void Hide()
    {
		Util.Log("Chef Store Hide");
        base.Hide();
        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);
        UiMain.Hide_UnderBt();
    }

    public void ui_chefStore_bt_close()
    {
        Hide();
    }

    #endregion

    /// <summary>
    /// A second close handler that goes through the same Hide path.
    /// </summary>
    void ui_ChefStore_bt_end()
    {
        ui_chefStore_bt_close();
    }
}
