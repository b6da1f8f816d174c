/*
 * Keeps the player's material and tool counts in a static store and shows them in a two-tab
 * scrolling box. MyMaterialMgr holds parallel count and new-flag lists with one slot per item
 * attribute row: materials start at slot 0 and tools at slot 100. Its Initialize must run before
 * any Fill or Get call, because the lists start empty. C_ui_materialBox builds one button per slot
 * at startup and shows the material tab on Open. Each tab click hides the other grid and shows
 * only slots with a count above zero. Hide restores the camera and clears every new flag.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

public static class MyMaterialMgr
{
    public enum Material_Type
    {
        Material,
        Tool,
    } 
    public static List<int> m_MyMaterial = new List<int>();
    public static List<bool> m_NewFlag = new List<bool>();
    public static byte m_MyMaterialType = 0;
    public static bool m_IsFirstFlag = false;
    public static void Initialize()
    {
        
        // Appends one zero count and one false flag per attribute row, so each call adds another
        // full set instead of resetting.
        for(int i = 0; i < csvLoader.m_item_m_attribute.m_Count; i ++)
        {
            m_MyMaterial.Add(0);
            m_NewFlag.Add(false);
        }
    }
    /// <summary>
    /// Stores the value as given, without the clamp or negative check of the three-argument
    /// overload, and leaves the new flag untouched.
    /// </summary>
    public static void Fill(int _Index, int _value)
    {
        if(_Index < 0)
        {
            return;
        }
        
        m_MyMaterial[_Index] = _value;
    }
    public static void Fill(int _Index, int _value, bool _Icon)
    {
        if(_Index < 0)
        {
            return;
        }
        // Negative counts are ignored and anything above _Max_Material_Num is capped; only then
        // are the count and the new flag written.
        if(_value < 0)
        {
            return;
        }
        if(_value > CDefine._Max_Material_Num)
        {
            _value = CDefine._Max_Material_Num;    
        }
        m_MyMaterial[_Index] = _value;
        m_NewFlag[_Index] = _Icon;
    }

    public static int Get_by_Index(int _Index)
    {
        if(_Index < 0)
        {
            return 0;
        }
        // Negative indexes and zero or negative stored counts both read as 0, so callers can test
        // > 0 to check ownership.
        if(m_MyMaterial[_Index] <= 0)
        {
            return 0;
        }
        return m_MyMaterial[_Index];
    }
    
    public static bool Get_by_Icon(int _Index)
    {
        // No range check here, unlike Get_by_Index.
        return m_NewFlag[_Index];
    }
    public static void Clear()
    {
        // Resets values in place; the list lengths stay as Initialize made them.
        for(int i = 0; i < csvLoader.m_item_m_attribute.m_Count; i ++)
        {
            m_MyMaterial[i] = 0;
            m_NewFlag[i] = false;
        }
    }
    
    public static void Clear_NewFlag()
    {
        for(int i = 0; i < csvLoader.m_item_m_attribute.m_Count; i ++)
        {
            m_NewFlag[i] = false;
        }
    }
    
    public static void Send_Load()
    {
        PK_CM_LOAD_MATERIAL_INFO pkLoadMaterial = new PK_CM_LOAD_MATERIAL_INFO();
        pkLoadMaterial.Send();
    }
}

public class C_ui_materialBox : UiBase
{
    /// <summary>
    /// One scroll entry. m_Index is the offset within its type, and its store slot is that offset
    /// for materials or the offset plus 100 for tools.
    /// </summary>
    public class _ui_MaterialBox_Bt
    {
        public UISprite m_Spr;
        public UISprite m_Spr_Icon;
        public UILabel m_LB_MyNumber;
        public UILabel m_LB_Title;
        public GameObject m_GO;
        public int m_Index;
        public int m_MaterialType;
        public int m_MyMaterial_Num;
        public _ui_MaterialBox_Bt(GameObject _pGO)
        {
            m_GO = _pGO;
            m_Spr = Util.FindChild(_pGO, "ui_materialBox_scroll_img_obj").GetComponent<UISprite>();
            m_Spr_Icon = Util.FindChild(_pGO, "ui_icon_new").GetComponent<UISprite>();
            m_LB_MyNumber = Util.FindChild(_pGO, "ui_materialBox_scroll_txt_count").GetComponent<UILabel>();
            m_LB_Title = Util.FindChild(_pGO, "ui_materialBox_scroll_txt_title").GetComponent<UILabel>();
        }
        
        public void Set(int _Index, byte _MaterialType)
        {
            m_MaterialType = _MaterialType;
            
            m_Index = _Index;
            // Type 0 uses Recipe_Material_ID as the item id base. Any other type uses
            // Recipe_Tool_ID and reads the count from slot _Index + 100. Example: a tool at offset
            // 5 shows item Recipe_Tool_ID + 5 with the count from slot 105.
            if(_MaterialType == 0)
            {
                Util.Log("Material ID :" + (CDefine.Recipe_Material_ID + _Index).ToString());
                // The sprite name is the numeric item id as text.
                m_Spr.Set((CDefine.Recipe_Material_ID + _Index).ToString());
                m_LB_Title.text = csvLoader.m_string_item.GetName(CDefine.Recipe_Material_ID + _Index);
                m_MyMaterial_Num =  MyMaterialMgr.Get_by_Index(_Index);
            }
            else
            {
                Util.Log("Tool ID :" + (CDefine.Recipe_Tool_ID + _Index).ToString());
                m_Spr.Set((CDefine.Recipe_Tool_ID + _Index).ToString());
                m_LB_Title.text = csvLoader.m_string_item.GetName(CDefine.Recipe_Tool_ID + _Index);
                m_MyMaterial_Num =  MyMaterialMgr.Get_by_Index(_Index + 100);
            }
            // Shows the count with an x prefix, e.g. 3 becomes x3.
            m_LB_MyNumber.text = "x" + m_MyMaterial_Num;
        }
        
        public void New_Icon()
        {
            bool IsOn = false;
            // Uses the same 100 offset as Set, so a tool's badge reads that tool's own flag.
            if(m_MaterialType == 0)
            {
                IsOn = MyMaterialMgr.Get_by_Icon(m_Index);
                ObjLoader.Show_UI(m_Spr_Icon.gameObject, IsOn);
            }
            else
            {
                IsOn = MyMaterialMgr.Get_by_Icon(m_Index + 100);
                ObjLoader.Show_UI(m_Spr_Icon.gameObject, IsOn);
            }
        }
        
        public void Off_Icon()
        {   
            ObjLoader.Show_UI(m_Spr_Icon.gameObject, false);
        }
        public void Show(bool _Is)
        {
            ObjLoader.Show_UI(m_GO, _Is);
        }
    }
    
    UILabel m_ui_shop_txt_lv;
    UILabel m_ui_shop_txt_userCash;
    UILabel m_ui_shop_txt_userCoin;
    UILabel m_ui_shop_txt_userDp;
    UILabel m_ui_shop_txt_userMp;
    UILabel m_ui_shop_txt_userRMp;

    UIDraggablePanel m_pMaterialDraggablePanel;
    UIPanel m_pMaterialPanel;
    UIGrid m_pMaterialGrid;
    UIDraggablePanel m_pToolDraggablePanel;
    UIPanel m_pToolPanel;
    UIGrid m_pToolGrid;
    
    _ui_MaterialBox_Bt[] m_UI_MaterialBox_Bt;
    
    GameObject m_GO;
    
    UICheckbox m_UICheck_0;
    UICheckbox m_UICheck_1;
    
    bool Temp = false;

	public override void Initialize(eUI _ui)  
	{
	    base.Initialize(_ui);
	    
	    // Init finds the header labels with GameObject.Find across the whole scene, not under this
	    // window's root. It only finds active objects, so these names must be unique among active
	    // objects.
	    Init();
	    m_GO = m_pGO;
	    m_pMaterialGrid = Util.FindChild(m_pGO, "ui_materialBox_material_grid").GetComponent<UIGrid>();
	    m_pMaterialDraggablePanel = Util.FindChild(m_pGO, "ui_materialBox_scroll_material").GetComponent<UIDraggablePanel>();
	    m_pMaterialPanel = Util.FindChild(m_pGO, "ui_materialBox_scroll_material").GetComponent<UIPanel>();
	    m_pToolGrid = Util.FindChild(m_pGO, "ui_materialBox_tool_grid").GetComponent<UIGrid>();
	    m_pToolDraggablePanel = Util.FindChild(m_pGO, "ui_materialBox_scroll_tool").GetComponent<UIDraggablePanel>();
	    m_pToolPanel = Util.FindChild(m_pGO, "ui_materialBox_scroll_tool").GetComponent<UIPanel>();
	    
	    m_UICheck_0 = Util.FindChild(m_pGO, "ui_materialBox_bt_0").GetComponent<UICheckbox>();
	    m_UICheck_1 = Util.FindChild(m_pGO, "ui_materialBox_bt_1").GetComponent<UICheckbox>();
	    
	    // The array is sized from the attribute count, but only slots 0-98 and 100-129 get
	    // buttons. Slot 99 and any slot above 129 stay null, and the count must be at least 130
	    // for the loops below.
	    m_UI_MaterialBox_Bt = new _ui_MaterialBox_Bt[csvLoader.m_item_m_attribute.m_Count];
	    // Material buttons are added to the material grid in index order, and tool buttons to the
	    // tool grid.
	    for(int i = 0; i < 99; i ++)
	    {
	        Add_MyMaterial(i);
	    }
	    for(int i = 100; i < 130; i ++)
	    {
	        Add_MyTool(i);
	    }
	    
	    ShowMyInfo();
	    
	    Initialize_text(m_pGO, "ui_shop_txt_shopTitle"          , 70000869);
	    Initialize_text(m_pGO, "ui_materialBox_txt_bt_0"          , 70000870);
	    Initialize_text(m_pGO, "ui_materialBox_txt_bt_1"          , 70000871);

	    
	}
	public void Add_MyMaterial(int _Index)
	{
	    // Materials and tools use the same prefab; only the grid each is added to differs.
	    GameObject pObj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_materialBox_scroll_bt");
	    
	    m_UI_MaterialBox_Bt[_Index] = new _ui_MaterialBox_Bt(pObj);
	    
	    m_pMaterialGrid.AddItem(pObj.transform);
	}
	public void Add_MyTool(int _Index)
	{
	    GameObject pObj = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_materialBox_scroll_bt");
	    
	    m_UI_MaterialBox_Bt[_Index] = new _ui_MaterialBox_Bt(pObj);
	    
	    m_pToolGrid.AddItem(pObj.transform);
	}
	public override void Hide()  
	{
		base.Hide();
        // New-item badges are cleared on closing, so each badge shows only until the box is closed
        // once.
        MyMaterialMgr.Clear_NewFlag();
        
        // Undoes what Open changed: camera scroll and zoom come back, along with the default UI
        // and the guests.
        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);

        UiMain.Show_DefaultUI(true);
        GuestMgr.Show_All_By_Zoom();     
	}
	
	void ui_shop_bt_end()
	{
	    Hide();
	}

	void Init()
	{
	    m_ui_shop_txt_lv = GameObject.Find(("ui_shop_txt_lv")).GetComponent<UILabel>();
        m_ui_shop_txt_userCash  = GameObject.Find("ui_shop_txt_userCash").GetComponent<UILabel>();
        m_ui_shop_txt_userCoin  = GameObject.Find("ui_shop_txt_userCoin").GetComponent<UILabel>();
        m_ui_shop_txt_userDp    = GameObject.Find("ui_shop_txt_userDp").GetComponent<UILabel>();
        m_ui_shop_txt_userMp    = GameObject.Find("ui_shop_txt_userMp").GetComponent<UILabel>();
        m_ui_shop_txt_userRMp   = GameObject.Find("ui_shop_txt_userRmp").GetComponent<UILabel>();
	}

    public void ui_materialBox_bt_0()
    {
	    // Hides the tool grid by layer, shows the material grid and refills its entries. It then
	    // lays the grid out again and refreshes the panel and its scroll bounds for the changed
	    // content.
	    ObjLoader.SetLayer_Not_Render(m_pToolGrid.gameObject);
	    ObjLoader.SetLayer_UI(m_pMaterialGrid.gameObject);
	    
	    Refresh_UI(0);
	    
	    m_pMaterialGrid.Reposition();
        m_pMaterialPanel.Refresh();
        m_pMaterialDraggablePanel.RestrictWithinBounds(false);
    }
    
    public void ui_materialBox_bt_1()
    {
	    // Tool tab: mirrors ui_materialBox_bt_0 with the grids swapped.
	    ObjLoader.SetLayer_Not_Render(m_pMaterialGrid.gameObject);
	    ObjLoader.SetLayer_UI(m_pToolGrid.gameObject);
	    
	    Refresh_UI(1);
	    
	    m_pToolGrid.Reposition();
        m_pToolPanel.Refresh();
        m_pToolDraggablePanel.RestrictWithinBounds(false);
    }
    

    public void Open()
    {
        Util.Log("MaterialBox Open ::");
        // Switches the UI camera to popup mode and locks camera scroll and zoom until Hide.
        Global.SetUICam_To_Ui_and_Popup();
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);
        UiMain.Show_Loading(false);
        GuestMgr.Hide_All();


        ShowMyInfo();
         
        // Checks the material tab's checkbox and calls its handler directly, so the box always
        // opens on materials.
        m_UICheck_0.isChecked = true;
        m_UICheck_1.isChecked = false;

        ui_materialBox_bt_0();
    }
    
    public void Refresh_UI( byte _materialType )
    {
        if(_materialType == 0)
        {
            // Slots below _End_Material_Num show when owned, and slots from there to 98 are always
            // hidden. _End_Material_Num must not exceed 99, since only those slots have buttons.
            for(int i = 0; i < CDefine._End_Material_Num; i ++)
            {
                if(MyMaterialMgr.Get_by_Index(i) > 0)
	            {
	                m_UI_MaterialBox_Bt[i].Set(i, _materialType);
	                m_UI_MaterialBox_Bt[i].Show(true);
	                m_UI_MaterialBox_Bt[i].New_Icon();
	            }
	            else
	            {
	                m_UI_MaterialBox_Bt[i].Show(false);
	            }
            }
            for(int i = CDefine._End_Material_Num; i < 99; i ++)
            {
                m_UI_MaterialBox_Bt[i].Show(false);
            }

        }
        else
        {
            // Tool slots from 100 to 100 + _End_Tool_Num - 1 are passed to Set as offsets i - 100,
            // and Set turns them back into slot i for the count. Example: with _End_Tool_Num 10,
            // slots 100-109 are checked and 110-129 are hidden.
            for(int i = 100; i < 100 + CDefine._End_Tool_Num; i ++)
            {
                if(MyMaterialMgr.Get_by_Index(i) > 0)
	            {
	                m_UI_MaterialBox_Bt[i].Set(i - 100, _materialType);
	                m_UI_MaterialBox_Bt[i].Show(true);
	                m_UI_MaterialBox_Bt[i].New_Icon();
	            }
	            else
	            {
	                m_UI_MaterialBox_Bt[i].Show(false);
	            }
            }
            for(int i = CDefine._End_Tool_Num + 100; i < 130; i ++)
            {
                m_UI_MaterialBox_Bt[i].Show(false);
            }
        }
    }

    private void ShowMyInfo()
    {
        m_ui_shop_txt_lv.text = Global.m_MyInfo.GetLevel().ToString();
        m_ui_shop_txt_userCoin.text = Global.m_MyInfo.GetCoin().ToString();
        m_ui_shop_txt_userCash.text = Global.m_MyInfo.GetCandy().ToString();
        m_ui_shop_txt_userDp.text = Global.m_MyInfo.GetHeartPoint().ToString();
        // Powder points come back already formatted as a string; the other values are converted
        // with ToString.
        m_ui_shop_txt_userMp.text = Global.m_MyInfo.GetPowderPoint_forDisplay();
        m_ui_shop_txt_userRMp.text = Global.m_MyInfo.Get_NewMepa().ToString();
    }
}
