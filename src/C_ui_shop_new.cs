/*
 * Runs the shop screen: Initialize binds scene objects by name, then creates one list entry for
 * each row of the shop table, placed into grids grouped by main tab and sub-tab. OpenTest and
 * EditMode_ShopOpen refresh the currency labels and the sort order, then call ShowTab to redraw
 * the tab bar, hide every list and start a one-second loading timer. Process waits for that timer
 * and then calls ShowScrollList, which shows the chosen list, reassigns its entries by position
 * from the current table order and sets mShowDetail. On the next Process call, the list scrolls to
 * the item passed to Open. State is shared through Global.m_MyInfo's A/B selection and the pCsv
 * lists, and the event balloons on the main buttons follow Global.m_EventType.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shop screen. The chosen main tab and sub-tab live in Global.m_MyInfo.m_BackupShopSelectA and
/// m_BackupShopSelectB, so the last selection is restored when the shop opens again. Each main tab
/// A has its own set of per-sub-tab arrays, and B must stay below that tab's array length.
/// </summary>
public class C_ui_shop_new : UiBase
{
    /// <summary>
    /// The entry whose message Shop_EventBuff_Tab refreshes after balloons change. It is set from
    /// outside through Set_Selected_Item and set back to null by Hide.
    /// </summary>
    ShopItemUiData m_Selected_Item = null;

    /// <summary>
    /// Only stores the reference. Passing null is allowed and makes Shop_EventBuff_Tab skip its
    /// message refresh.
    /// </summary>
    public void Set_Selected_Item(ShopItemUiData _Selected_Item)
    {
        m_Selected_Item = _Selected_Item;
    }

    /// <summary>
    /// Values stored in m_ShopSortFlag. None is the starting value, and RefreshSort compares the
    /// flag only against LevelSort to decide whether to go back to the basic order.
    /// </summary>
    public enum ShopSortFlagEnum
    {
        None = 0,
        NormalSort,
        LevelSort,
        Max_Count
    }

    /// <summary>
    /// These hold the table references read at construction. pCsv is the table that every list and
    /// lookup in this class reads.
    /// </summary>
    D_shop_renewal_attribute pCsv = csvLoader.m_shop_renewal_attribute;
    D_item_sg_attribute pSgCsv = csvLoader.m_item_sg_attribute;
    D_item_c_attribute pcCsv = csvLoader.m_item_c_attribute;

    //*Title
    //Level
    protected UILabel m_ui_shop_txt_lv = null;   
    //Candy (Cash) 
    protected UILabel m_ui_shop_txt_userCash = null;
    //Coin
    protected UILabel m_ui_shop_txt_userCoin = null;
    //LightningBolt(Destiny)
    protected UILabel m_ui_shop_txt_userDp = null;
    //Miffy (Energy)
    protected UILabel m_ui_shop_txt_userMp = null;
    //Miffy
    protected UILabel m_ui_shop_txt_userRMp = null;
    //*Main Scroll List Preview*********************************

    //Preview Popup
    public GameObject m_ui_shop_img_popup = null;

    //Main Scroll Type B
    protected float m_Time;
    /// <summary>
    /// The item to jump to. 0 means no jump.
    /// </summary>
    protected int m_DirectGoShopCode;
    /// <summary>
    /// Set by ShowTab and cleared by Process once m_Time passes one second. While it is true,
    /// Process adds each frame's delta to m_Time.
    /// </summary>
    protected bool m_IsLoading;

    ShopItemUiData m_ShopItemUiData = null;
    UILabel m_LB_Desc = null;
    float _ColorV;

    /// <summary>
    /// Arrays grouped by main tab: Miffy 0, Interior 1, Exterior 2, Snowglove 3, Cash 4, Heart 5.
    /// Their lengths match the sub-tab counts below and the loop bounds throughout the class.
    /// </summary>
    protected UIDraggablePanel[] m_TypeBMiffyScrollList_UIDraggablePanel = new UIDraggablePanel[5];
    /// <summary>
    /// Within each of these arrays the index is the sub-tab B. For example,
    /// m_TypeBInteriorScrollList_UIDraggablePanel[2] belongs to main tab 1, sub-tab 2. The Exterior
    /// arrays are filled from pCsv.m_ShopRenewalDecorationList and belong to main tab 2.
    /// </summary>
    protected UIDraggablePanel[] m_TypeBInteriorScrollList_UIDraggablePanel = new UIDraggablePanel[3];
    protected UIDraggablePanel[] m_TypeBExteriorScrollList_UIDraggablePanel = new UIDraggablePanel[5];
    protected UIDraggablePanel[] m_TypeBSnowgloveScrollList_UIDraggablePanel = new UIDraggablePanel[4];
    protected UIDraggablePanel[] m_TypeBCashScrollList_UIDraggablePanel = new UIDraggablePanel[4];
    protected UIDraggablePanel[] m_TypeBHeartScrollList_UIDraggablePanel = new UIDraggablePanel[2];

    /// <summary>
    /// ShowTab and ShowScrollList show or hide these panels' game objects. After ShowScrollList
    /// runs, only the panel at the current A/B is left visible.
    /// </summary>
    protected UIPanel[] m_TypeBMiffyScrollList_UIPanel = new UIPanel[5];
    protected UIPanel[] m_TypeBInteriorScrollList_UIPanel = new UIPanel[3];
    protected UIPanel[] m_TypeBExteriorScrollList_UIPanel = new UIPanel[5];
    protected UIPanel[] m_TypeBSnowgloveScrollList_UIPanel = new UIPanel[4];
    protected UIPanel[] m_TypeBCashScrollList_UIPanel = new UIPanel[4];
    protected UIPanel[] m_TypeBHeartScrollList_UIPanel = new UIPanel[2];

    /// <summary>
    /// Parents of the entries created by AddItem. Their child count is what ShowTab checks for tab
    /// 0 and what ShowScrollList and UpdateAnsUpdate loop over.
    /// </summary>
    protected UIGrid[] m_TypeBMiffyScrollList_UIGrid = new UIGrid[5];
    protected UIGrid[] m_TypeBInteriorScrollList_UIGrid = new UIGrid[3];
    protected UIGrid[] m_TypeBExteriorScrollList_UIGrid = new UIGrid[5];
    protected UIGrid[] m_TypeBSnowgloveScrollList_UIGrid = new UIGrid[4];
    protected UIGrid[] m_TypeBCashScrollList_UIGrid = new UIGrid[4];
    protected UIGrid[] m_TypeBHeartScrollList_UIGrid = new UIGrid[2];

    protected List<ShopItemUiData>[] m_TypeBMiffyScroll_ShopItemUiData_List = new List<ShopItemUiData>[5];
    protected List<ShopItemUiData>[] m_TypeBInterior_ShopItemUiData_List = new List<ShopItemUiData>[3];
    protected List<ShopItemUiData>[] m_TypeBExterior_ShopItemUiData_List = new List<ShopItemUiData>[5];
    protected List<ShopItemUiData>[] m_TypeBSnowglove_ShopItemUiData_List = new List<ShopItemUiData>[4];
    protected List<ShopItemUiData>[] m_TypeBCashScroll_ShopItemUiData_List = new List<ShopItemUiData>[4];
    protected List<ShopItemUiData>[] m_TypeBHeartScroll_ShopItemUiData_List = new List<ShopItemUiData>[2];

    //Menu Tab
    protected UICheckbox[] m_ui_shop_bt_mainBt_CheckBox = new UICheckbox[6];
    protected GameObject[] m_ui_shop_bt_mainBt_GameObject = new GameObject[6];

    /// <summary>
    /// Init fills the checkbox and the game object at the same index from one scene object, so
    /// index i of both arrays is the same button. The sizes 5, 3, 5, 4, 4 and 2 match the sub-list
    /// counts of main tabs 0 to 5 and the loop bounds in ClearCheckTab and ShowTab.
    /// </summary>
    protected UICheckbox[] m_ui_shop_bt_subBt0_CheckBox = new UICheckbox[5];
    protected GameObject[] m_ui_shop_bt_subBt0_GameObject = new GameObject[5];

    protected UICheckbox[] m_ui_shop_bt_subBt1_CheckBox = new UICheckbox[3];
    protected GameObject[] m_ui_shop_bt_subBt1_GameObject = new GameObject[3];

    protected UICheckbox[] m_ui_shop_bt_subBt2_CheckBox = new UICheckbox[5];
    protected GameObject[] m_ui_shop_bt_subBt2_GameObject = new GameObject[5];

    protected UICheckbox[] m_ui_shop_bt_subBt3_CheckBox = new UICheckbox[4];
    protected GameObject[] m_ui_shop_bt_subBt3_GameObject = new GameObject[4];

    protected UICheckbox[] m_ui_shop_bt_subBt4_CheckBox = new UICheckbox[4];
    protected GameObject[] m_ui_shop_bt_subBt4_GameObject = new GameObject[4];

    protected UICheckbox[] m_ui_shop_bt_subBt5_CheckBox = new UICheckbox[2];
    protected GameObject[] m_ui_shop_bt_subBt5_GameObject = new GameObject[2];

    //Event Balloon
    protected UISprite[] m_SP_BalloonUI = new UISprite[6];
    /// <summary>
    /// Label index equals main tab index. The balloon methods write Global.m_EventRate into a label
    /// only when that balloon is being shown.
    /// </summary>
    protected UILabel[] m_LB_BalloonUI = new UILabel[6];
    /// <summary>
    /// The six main buttons, found under m_pGO. They serve as the parents for finding each balloon.
    /// </summary>
    protected GameObject[] m_ui_Shop_GamObject = new GameObject[6];
    /// <summary>
    /// The balloon roots. Their layer is switched between the UI layer and the non-rendered layer
    /// to show or hide them.
    /// </summary>
    protected GameObject[] m_ui_BalloonUI_GameObject = new GameObject[6];

    Color m_DP_Color = new Color(0f, 0f, 0f);
    bool _IsUp = true;

    /// <summary>
    /// Init runs before the text setup, and Init ends by building every list entry, so by the time
    /// Initialize returns all grids are filled and bound.
    /// </summary>
    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);
        Init();

        // GetComponent is called on the FindChild result without a check, so this child must exist
        // under m_pGO.
        m_LB_Desc = Util.FindChild(m_pGO, "ui_shop_txt_event0_1").GetComponent<UILabel>();
        
        //***** Preview
        Initialize_text(m_pGO, "ui_shop_txt_buy", 70000609);
        // Each call pairs the name of a label under m_pGO with a numeric text id. The ids are
        // passed through unchanged.
        Initialize_text(m_pGO, "ui_shop_txt_cancel", 70000236);
        Initialize_text(m_pGO, "ui_shop_txt_previewTitle", 70000610);

        //***** Main Tab
        Initialize_text(m_pGO, "ui_shop_txt_subBt0_0", 70000612);
        Initialize_text(m_pGO, "ui_shop_txt_subBt0_1", 70000701);
        Initialize_text(m_pGO, "ui_shop_txt_subBt0_2", 70000702);
        Initialize_text(m_pGO, "ui_shop_txt_mainBt0", 70000594);

        Initialize_text(m_pGO, "ui_shop_txt_subBt1_0", 70000613);
        Initialize_text(m_pGO, "ui_shop_txt_subBt1_1", 70000614);
        Initialize_text(m_pGO, "ui_shop_txt_subBt1_2", 70000855);
        Initialize_text(m_pGO, "ui_shop_txt_mainBt1", 70000584);

        Initialize_text(m_pGO, "ui_shop_txt_subBt2_0", 70000615);
        Initialize_text(m_pGO, "ui_shop_txt_subBt2_1", 70000616);
        Initialize_text(m_pGO, "ui_shop_txt_subBt2_2", 70000617);
        Initialize_text(m_pGO, "ui_shop_txt_subBt2_3", 70000618);
        Initialize_text(m_pGO, "ui_shop_txt_subBt2_4", 70000619);
        Initialize_text(m_pGO, "ui_shop_txt_mainBt2", 70000585);

        Initialize_text(m_pGO, "ui_shop_txt_subBt3_0", 70000620);
        Initialize_text(m_pGO, "ui_shop_txt_subBt3_1", 70000586);
        Initialize_text(m_pGO, "ui_shop_txt_subBt3_2", 70000590);
        Initialize_text(m_pGO, "ui_shop_txt_subBt3_3", 70000589);
        Initialize_text(m_pGO, "ui_shop_txt_mainBt3", 70000586);

        Initialize_text(m_pGO, "ui_shop_txt_subBt4_0", 73000086);
        Initialize_text(m_pGO, "ui_shop_txt_subBt4_1", 73000085);
        Initialize_text(m_pGO, "ui_shop_txt_subBt4_3", 73000087);
        Initialize_text(m_pGO, "ui_shop_txt_mainBt4", 70000611);

        Initialize_text(m_pGO, "ui_shop_txt_subBt5_0", 70000621);
        Initialize_text(m_pGO, "ui_shop_txt_subBt5_1", 70000885);
        Initialize_text(m_pGO, "ui_shop_txt_mainBt5", 70000894);

        Initialize_text(m_pGO, "ui_shop_txt_shopTitle", 70000596);
    }
    /// <summary>
    /// Opens the shop and jumps to ItemCode. Passing 0 opens the last selected tab without jumping.
    /// </summary>
    public void Open(int ItemCode)
    {
        // Stored before OpenTest runs, because OpenTest reads it to replace the saved tab, and
        // ShowDetailScrollList reads it later to scroll to the item.
        m_DirectGoShopCode = ItemCode;
        OpenTest();
    }

    //***** Event
    
    public void Shop_EventBuff_Tab()
    {
        // Clears all balloons first, so a code that matches no branch still leaves them hidden.
        Off_EventBuff_All_Tab();
        
        // The codes 10 to 15 each mark one tab (10→0, 11→1, 12→2, 13→3, 14→5, 15→4), and 16 marks
        // all six. A four-digit code joins two of those codes. For example, 1314 is 13 and 14, so
        // tabs 3 and 5 get a balloon, and 1415 gives tabs 5 and 4. Code 0 and any unlisted code
        // both end in Off_EventBuff_All_Tab, which leaves the same hidden state as the clear at
        // the top.
        if (Global.m_EventType == 16)
            On_EventBuff_All_Tab();


        else if (Global.m_EventType == 10)//Special Item                      
            On_EventBuff_Tab(0);



        else if (Global.m_EventType == 11)//Interior
            On_EventBuff_Tab(1);        
        else if (Global.m_EventType == 13)// 5th Deco
            On_EventBuff_Tab(3);
        else if (Global.m_EventType == 14)
            On_EventBuff_Tab(5);




        else if (Global.m_EventType == 12)//deco
            On_EventBuff_Tab(2);

        else if (Global.m_EventType == 15)//Material
            On_EventBuff_Tab(4);


        //combination

        else if (Global.m_EventType == 1011)
            On_EventBuff_Tab(0, 1);

        else if (Global.m_EventType == 1012)
            On_EventBuff_Tab(0, 2);

        else if (Global.m_EventType == 1013)
            On_EventBuff_Tab(0, 3);

        else if (Global.m_EventType == 1014)
            On_EventBuff_Tab(0, 5);

        else if (Global.m_EventType == 1015)
            On_EventBuff_Tab(0, 4);

        else if (Global.m_EventType == 1114)
            On_EventBuff_Tab(1, 5);

        else if (Global.m_EventType == 1115)
            On_EventBuff_Tab(1, 4);

        else if (Global.m_EventType == 1112)
            On_EventBuff_Tab(1, 2);

        else if (Global.m_EventType == 1113)
            On_EventBuff_Tab(1, 3);        

        else if (Global.m_EventType == 1213)
            On_EventBuff_Tab(2, 3);

        else if (Global.m_EventType == 1214)
            On_EventBuff_Tab(2, 5);

        else if (Global.m_EventType == 1215)
            On_EventBuff_Tab(2, 4);

        else if (Global.m_EventType == 1314)
            On_EventBuff_Tab(3, 5);

        else if (Global.m_EventType == 1315)
            On_EventBuff_Tab(3, 4);

        else if (Global.m_EventType == 1415)
            On_EventBuff_Tab(5, 4);



        else if (Global.m_EventType == 0)
            Off_EventBuff_All_Tab();

        else
            Off_EventBuff_All_Tab();

        // The selected item's message is refreshed after the balloons change, so what it shows
        // follows the current event.
        if (m_Selected_Item != null)
            m_Selected_Item.Refresh_PowderMessage();

    }
    /// <summary>
    /// Every balloon shows the same Global.m_EventRate. The event code only decides which tabs get
    /// one.
    /// </summary>
    void On_EventBuff_All_Tab()
    {
        // Shows all six balloons by moving them to the UI layer.
        ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[0]);
        ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[1]);
        ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[2]);
        ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[3]);
        ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[4]);
        ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[5]);
        // Adding an empty string turns the rate into its text form. The same text goes into all
        // six labels.
        m_LB_BalloonUI[0].text = Global.m_EventRate + "";
        m_LB_BalloonUI[1].text = Global.m_EventRate + "";
        m_LB_BalloonUI[2].text = Global.m_EventRate + "";
        m_LB_BalloonUI[3].text = Global.m_EventRate + "";
        m_LB_BalloonUI[4].text = Global.m_EventRate + "";
        m_LB_BalloonUI[5].text = Global.m_EventRate + "";
    }
    /// <summary>
    /// Hides all six balloons but leaves their labels as they are. The labels get fresh text the
    /// next time a balloon is shown.
    /// </summary>
    void Off_EventBuff_All_Tab()
    {
        ObjLoader.SetLayer_Not_Render(m_ui_BalloonUI_GameObject[0]);
        ObjLoader.SetLayer_Not_Render(m_ui_BalloonUI_GameObject[1]);
        ObjLoader.SetLayer_Not_Render(m_ui_BalloonUI_GameObject[2]);
        ObjLoader.SetLayer_Not_Render(m_ui_BalloonUI_GameObject[3]);
        ObjLoader.SetLayer_Not_Render(m_ui_BalloonUI_GameObject[4]);
        ObjLoader.SetLayer_Not_Render(m_ui_BalloonUI_GameObject[5]);
    }
    /// <summary>
    /// Shows the balloon of one tab and hides the other five. An index outside 0..5 hides all six.
    /// </summary>
    void On_EventBuff_Tab(int eventType)
    {
        // Hides every index other than eventType inside the same loop, so this method gives the
        // right result even without an Off call first. With eventType 3, i = 3 is shown and 0, 1,
        // 2, 4 and 5 are hidden.
        for (int i = 0; i < 6; i++)
		{
			if (eventType == i)
			{
				// Only the balloon being shown has its label updated.
				m_LB_BalloonUI[eventType].text = Global.m_EventRate + "";				
				ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[eventType]);
			}
			else
			{
				ObjLoader.SetLayer_Not_Render(m_ui_BalloonUI_GameObject[i]);
			}
		}
    }

    /// <summary>
    /// Same as the one-tab form but with two tabs. The order of the two arguments does not matter.
    /// </summary>
    void On_EventBuff_Tab(int eventType1, int eventType2)
    {
        // Works like the one-tab loop with two matches. For On_EventBuff_Tab(5, 4), i = 4 matches
        // eventType2, i = 5 matches eventType1, and 0 to 3 are hidden. If both arguments are
        // equal, only one balloon is shown.
        for (int i = 0; i < 6; i++)
		{
			if (eventType1 == i)
			{
				m_LB_BalloonUI[eventType1].text = Global.m_EventRate + "";
				ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[eventType1]);
			}
			else if (eventType2 == i)
			{
				m_LB_BalloonUI[eventType2].text = Global.m_EventRate + "";
				ObjLoader.SetLayer_UI(m_ui_BalloonUI_GameObject[eventType2]);
			}
			else
			{
				ObjLoader.SetLayer_Not_Render(m_ui_BalloonUI_GameObject[i]);
			}
		}
    }


    /// <summary>
    /// Entry point when the shop opens. It moves the tutorial forward first, so the step check
    /// below sees the new step.
    /// </summary>
    public void OpenTest()
    {
        // This has to run before the IsSameStep check below, so opening the shop itself moves the
        // tutorial on.
        TutorialMgr.NextTutorialStep();
        // During this tutorial step, only the interior tab's list can be seen and nothing can be
        // pressed: the other main tabs, the interior sub-tabs, the close button and dragging of
        // the first interior list are all turned off.
        if (TutorialMgr.IsSameStep(eTutorialStep.eStep_5_2))
        {
            // Main button 1 is not in this list, so during the step the interior tab is the only
            // main button left enabled.
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt0", false);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt2", false);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt3", false);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt4", false);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt5", false);


            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_subBt1_0", false);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_subBt1_1", false);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_subBt1_2", false);

            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_end", false);
            // Only interior list 0 loses its drag component. Lists 1 and 2 keep theirs, but their
            // sub-buttons are turned off above.
            m_TypeBInteriorScrollList_UIDraggablePanel[0].enabled = false;

        }
        else
        {
            // Outside that step, everything is turned back on, since the same screen object is
            // reused on every open.
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt0", true);
            // This branch turns on exactly the same objects that the tutorial branch turns off. A
            // button added to one list must also be added to the other, or it stays disabled after
            // the tutorial step.
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt2", true);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt3", true);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt4", true);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_mainBt5", true);


            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_subBt1_0", true);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_subBt1_1", true);
            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_subBt1_2", true);

            UiMain.Enable(eUI.Shop_Renewal, "ui_shop_bt_end", true);
            m_TypeBInteriorScrollList_UIDraggablePanel[0].enabled = true;
        }


        // Switches the UI camera setup before the loading indicator and the camera locks below are
        // changed.
        Global.SetUICam_To_Ui_and_Popup();

        // Clears any loading indicator here. ShowTab, at the end of this method, turns it on
        // again, and Process turns it off when the list appears.
        UiMain.Show_Loading(false);

        // Scroll and zoom stay off while the shop is open. Hide and Edit turn them back on.
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);
        // Guests and the building guide are hidden for as long as the shop is open. Hide shows the
        // guide again in every state, and shows guests again only when the game state is Playing.
        GuestMgr.Hide_All();
        BuildingMgr.GuideShow(false);

        // A direct item code overrides the saved tab with that item's own Type1/Type2, so ShowTab
        // opens the tab that holds it.
        if (m_DirectGoShopCode != 0)
        {
            // GetData is used without a null check, so the code must exist in the shop table.
            D_shop_renewal_attribute._Data pData = pCsv.GetData(m_DirectGoShopCode);
            // Type1 and Type2 from the item's row become the saved A and B. These are the same
            // fields AddItem uses to pick the main tab, and ShowTab and ShowScrollList use them as
            // their indexes, so they must be in range for those arrays.
            Global.m_MyInfo.m_BackupShopSelectA = pData.Type1;
            Global.m_MyInfo.m_BackupShopSelectB = pData.Type2;
        }

        // The preview is closed before sorting and tab display, so an earlier preview does not
        // stay over the list.
        ShowPreview(false, 0);//Additional Buy Flag
        // Sorting happens before ShowTab, so when Process later calls ShowScrollList the entries
        // are reassigned in the new order.
        RefreshSort();
        // ShowTab does not show any list itself. It starts the loading timer that Process waits
        // on.
        ShowTab();
    }
    /// <summary>
    /// Passes a bought item to building placement. The shop is hidden and the camera controls are
    /// turned back on before the building is created, so placement starts with a working camera.
    /// </summary>
    public void Edit(int _productCode)
    {
        // Cleans up resources before the shop is hidden for placement.
        Global.CleanResource();
        Util.Log("Edit : " + _productCode);
        // The same background-music call as in Hide.
        BG_EtcMgr.Play_BGM(true);

        // Calls the base Hide, not the override. Because of this, the selected item is not cleared
        // and the default UI, guests, guide and main camera are not shown again here. Only the
        // camera scroll and zoom below are restored.
        base.Hide();

        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);

        // The last two arguments tell the building manager that the entry comes from the shop.
        m_GameMain.Create_Building_From(_productCode, eEnterType.Shop, 3);
    }
    /// <summary>
    /// Clears the selected item before hiding, so event refreshes no longer reach an item from a
    /// closed shop.
    /// </summary>
    public override void Hide()
    {
        // Cleared first, so a later Shop_EventBuff_Tab finds no item to refresh.
        Set_Selected_Item(null);
        Global.CleanResource();
        base.Hide();
        // Music is restarted after the base hide.
        BG_EtcMgr.Play_BGM(true);

        Global.Set_EnableCamScroll(true);
        Global.Set_EnableCamZoom(true);
        // The default UI, building balloons and guests are shown again only when the game is in
        // the Playing state. The guide and main camera are shown again in every state.
        if (GameStateMgr.State == eGameState.Playing)
        {
            // Brings back the default screen, every building balloon and the guests, whose
            // visibility Show_All_By_Zoom chooses.
            UiMain.Show_DefaultUI(true);
            BuildingMgr.Show_BalloonUI_All(true);
            GuestMgr.Show_All_By_Zoom();
        }
        // These two run outside the state check, so the guide and main camera come back whatever
        // the game state is.
        BuildingMgr.GuideShow(true);
        Global.Show_MainCamera(true);
    }
    /// <summary>
    /// Close-button handler. It takes the same path as Hide, including clearing the selected item.
    /// </summary>
    void ui_shop_bt_end()
    {
        Hide();
    }
    /// <summary>
    /// Reopens the shop from edit mode. Unlike OpenTest, it skips the tutorial, loading, guest and
    /// direct-item steps.
    /// </summary>
    public void EditMode_ShopOpen()
    {
        // Writes an entry to the log when edit mode opens the shop.
        Util.Log("EditMode_ShopOpen()");

        // The same camera setup as OpenTest, without the tutorial handling, guest hiding or
        // direct-item override. The saved A/B is used as it is.
        Global.SetUICam_To_Ui_and_Popup();
        Global.Set_EnableCamScroll(false);
        Global.Set_EnableCamZoom(false);



        // Closes any preview left open, then re-sorts and redraws, as OpenTest does.
        ShowPreview(false, 0);//Additional Buy Flag
        RefreshSort();
        ShowTab();
    }




    /// <summary>
    /// Sorting changes the shared table in place. The grids are not rebuilt, so the new order shows
    /// only through the reassign-by-index in ShowScrollList.
    /// </summary>
    void LevelUpSort()
    {
        // The flag is set before the sort so that the next RefreshSort without a level-up knows to
        // go back to the basic order.
        m_ShopSortFlag = ShopSortFlagEnum.LevelSort;
        // Sorts by the player's current level through csvLoader's field. pCsv points to the same
        // table object, as long as that field has not been reassigned since construction, so
        // ShowScrollList reads the sorted lists.
        csvLoader.m_shop_renewal_attribute.LevelUpSort(Global.m_MyInfo.GetLevel());

    }
    void NormalSorting()
    {
        m_ShopSortFlag = ShopSortFlagEnum.NormalSort;
        // Puts the shared lists back in their basic order and marks it as NormalSort, so the next
        // RefreshSort without a level-up does nothing.
        csvLoader.m_shop_renewal_attribute.BasicSort();
    }

    /// <summary>
    /// Tracks which sort was last applied, so a level sort can be undone on the next open.
    /// </summary>
    ShopSortFlagEnum m_ShopSortFlag = ShopSortFlagEnum.None;


    //*SortFlag Inspect
    bool RefreshSort()
    {
        // The level and currency labels are refreshed on every open, whether or not the sort
        // changes.
        ShowMyInfo();


        // On the first open after a level-up, the level sort runs and the method returns true. On
        // the next open, the flag is clear and m_ShopSortFlag is LevelSort, so the basic sort runs
        // and true is returned. On a third open, nothing changes and false is returned.
        if (Global.m_MyShopInfo.GetIsLevelUpFlag())
        {
            LevelUpSort();
            // Cleared right after use, so the level sort is applied only once per level-up.
            Global.m_MyShopInfo.ClearIsLevelUpFlag();
            return true;
        }
        else
        {
            // Only a level sort is undone. A NormalSort or None state is left as it is.
            if (m_ShopSortFlag == ShopSortFlagEnum.LevelSort)
            {
                NormalSorting();
                return true;
            }
        }
        // Reached when no sort ran on this call.
        return false;
    }

    /// <summary>
    /// Looks up every list by scene-object name. Each lookup throws if that object is missing from
    /// the loaded screen.
    /// </summary>
    void ScrollListInit()
    {
        //Main Scroll List ****************************************
        m_TypeBMiffyScrollList_UIDraggablePanel[0] = GameObject.Find("ui_shop_scroll_noaml0_0").GetComponent<UIDraggablePanel>();
        // The draggable panel and the panel both come from the same scroll object. The grid comes
        // from a separate grid object. The digits in each name are A then B, matching the array
        // slot.
        m_TypeBMiffyScrollList_UIPanel[0] = GameObject.Find("ui_shop_scroll_noaml0_0").GetComponent<UIPanel>();
        m_TypeBMiffyScrollList_UIGrid[0] = GameObject.Find("ui_shop_grid_noaml0_0").GetComponent<UIGrid>();
        m_TypeBMiffyScrollList_UIDraggablePanel[1] = GameObject.Find("ui_shop_scroll_noaml0_1").GetComponent<UIDraggablePanel>();
        m_TypeBMiffyScrollList_UIPanel[1] = GameObject.Find("ui_shop_scroll_noaml0_1").GetComponent<UIPanel>();
        m_TypeBMiffyScrollList_UIGrid[1] = GameObject.Find("ui_shop_grid_noaml0_1").GetComponent<UIGrid>();
        m_TypeBMiffyScrollList_UIDraggablePanel[2] = GameObject.Find("ui_shop_scroll_noaml0_2").GetComponent<UIDraggablePanel>();
        m_TypeBMiffyScrollList_UIPanel[2] = GameObject.Find("ui_shop_scroll_noaml0_2").GetComponent<UIPanel>();
        m_TypeBMiffyScrollList_UIGrid[2] = GameObject.Find("ui_shop_grid_noaml0_2").GetComponent<UIGrid>();
        m_TypeBMiffyScrollList_UIDraggablePanel[3] = GameObject.Find("ui_shop_scroll_noaml0_3").GetComponent<UIDraggablePanel>();
        m_TypeBMiffyScrollList_UIPanel[3] = GameObject.Find("ui_shop_scroll_noaml0_3").GetComponent<UIPanel>();
        m_TypeBMiffyScrollList_UIGrid[3] = GameObject.Find("ui_shop_grid_noaml0_3").GetComponent<UIGrid>();
        m_TypeBMiffyScrollList_UIDraggablePanel[4] = GameObject.Find("ui_shop_scroll_noaml0_4").GetComponent<UIDraggablePanel>();
        m_TypeBMiffyScrollList_UIPanel[4] = GameObject.Find("ui_shop_scroll_noaml0_4").GetComponent<UIPanel>();
        m_TypeBMiffyScrollList_UIGrid[4] = GameObject.Find("ui_shop_grid_noaml0_4").GetComponent<UIGrid>();

        // Main tab 1, three sub-lists. OpenTest reaches into slot 0 of the draggable panel array
        // during the tutorial step.
        m_TypeBInteriorScrollList_UIDraggablePanel[0] = GameObject.Find("ui_shop_scroll_noaml1_0").GetComponent<UIDraggablePanel>();
        m_TypeBInteriorScrollList_UIPanel[0] = GameObject.Find("ui_shop_scroll_noaml1_0").GetComponent<UIPanel>();
        m_TypeBInteriorScrollList_UIGrid[0] = GameObject.Find("ui_shop_grid_noaml1_0").GetComponent<UIGrid>();
        m_TypeBInteriorScrollList_UIDraggablePanel[1] = GameObject.Find("ui_shop_scroll_noaml1_1").GetComponent<UIDraggablePanel>();
        m_TypeBInteriorScrollList_UIPanel[1] = GameObject.Find("ui_shop_scroll_noaml1_1").GetComponent<UIPanel>();
        m_TypeBInteriorScrollList_UIGrid[1] = GameObject.Find("ui_shop_grid_noaml1_1").GetComponent<UIGrid>();
        m_TypeBInteriorScrollList_UIDraggablePanel[2] = GameObject.Find("ui_shop_scroll_noaml1_2").GetComponent<UIDraggablePanel>();
        m_TypeBInteriorScrollList_UIPanel[2] = GameObject.Find("ui_shop_scroll_noaml1_2").GetComponent<UIPanel>();
        m_TypeBInteriorScrollList_UIGrid[2] = GameObject.Find("ui_shop_grid_noaml1_2").GetComponent<UIGrid>();

        // Main tab 2, five sub-lists. ShowScrollList fills these from
        // pCsv.m_ShopRenewalDecorationList.
        m_TypeBExteriorScrollList_UIDraggablePanel[0] = GameObject.Find("ui_shop_scroll_noaml2_0").GetComponent<UIDraggablePanel>();
        m_TypeBExteriorScrollList_UIPanel[0] = GameObject.Find("ui_shop_scroll_noaml2_0").GetComponent<UIPanel>();
        m_TypeBExteriorScrollList_UIGrid[0] = GameObject.Find("ui_shop_grid_noaml2_0").GetComponent<UIGrid>();
        m_TypeBExteriorScrollList_UIDraggablePanel[1] = GameObject.Find("ui_shop_scroll_noaml2_1").GetComponent<UIDraggablePanel>();
        m_TypeBExteriorScrollList_UIPanel[1] = GameObject.Find("ui_shop_scroll_noaml2_1").GetComponent<UIPanel>();
        m_TypeBExteriorScrollList_UIGrid[1] = GameObject.Find("ui_shop_grid_noaml2_1").GetComponent<UIGrid>();
        m_TypeBExteriorScrollList_UIDraggablePanel[2] = GameObject.Find("ui_shop_scroll_noaml2_2").GetComponent<UIDraggablePanel>();
        m_TypeBExteriorScrollList_UIPanel[2] = GameObject.Find("ui_shop_scroll_noaml2_2").GetComponent<UIPanel>();
        m_TypeBExteriorScrollList_UIGrid[2] = GameObject.Find("ui_shop_grid_noaml2_2").GetComponent<UIGrid>();
        m_TypeBExteriorScrollList_UIDraggablePanel[3] = GameObject.Find("ui_shop_scroll_noaml2_3").GetComponent<UIDraggablePanel>();
        m_TypeBExteriorScrollList_UIPanel[3] = GameObject.Find("ui_shop_scroll_noaml2_3").GetComponent<UIPanel>();
        m_TypeBExteriorScrollList_UIGrid[3] = GameObject.Find("ui_shop_grid_noaml2_3").GetComponent<UIGrid>();
        m_TypeBExteriorScrollList_UIDraggablePanel[4] = GameObject.Find("ui_shop_scroll_noaml2_4").GetComponent<UIDraggablePanel>();
        m_TypeBExteriorScrollList_UIPanel[4] = GameObject.Find("ui_shop_scroll_noaml2_4").GetComponent<UIPanel>();
        m_TypeBExteriorScrollList_UIGrid[4] = GameObject.Find("ui_shop_grid_noaml2_4").GetComponent<UIGrid>();

        // Main tab 3, four sub-lists.
        m_TypeBSnowgloveScrollList_UIDraggablePanel[0] = GameObject.Find("ui_shop_scroll_noaml3_0").GetComponent<UIDraggablePanel>();
        m_TypeBSnowgloveScrollList_UIPanel[0] = GameObject.Find("ui_shop_scroll_noaml3_0").GetComponent<UIPanel>();
        m_TypeBSnowgloveScrollList_UIGrid[0] = GameObject.Find("ui_shop_grid_noaml3_0").GetComponent<UIGrid>();
        m_TypeBSnowgloveScrollList_UIDraggablePanel[1] = GameObject.Find("ui_shop_scroll_noaml3_1").GetComponent<UIDraggablePanel>();
        m_TypeBSnowgloveScrollList_UIPanel[1] = GameObject.Find("ui_shop_scroll_noaml3_1").GetComponent<UIPanel>();
        m_TypeBSnowgloveScrollList_UIGrid[1] = GameObject.Find("ui_shop_grid_noaml3_1").GetComponent<UIGrid>();
        m_TypeBSnowgloveScrollList_UIDraggablePanel[2] = GameObject.Find("ui_shop_scroll_noaml3_2").GetComponent<UIDraggablePanel>();
        m_TypeBSnowgloveScrollList_UIPanel[2] = GameObject.Find("ui_shop_scroll_noaml3_2").GetComponent<UIPanel>();
        m_TypeBSnowgloveScrollList_UIGrid[2] = GameObject.Find("ui_shop_grid_noaml3_2").GetComponent<UIGrid>();
        m_TypeBSnowgloveScrollList_UIDraggablePanel[3] = GameObject.Find("ui_shop_scroll_noaml3_3").GetComponent<UIDraggablePanel>();
        m_TypeBSnowgloveScrollList_UIPanel[3] = GameObject.Find("ui_shop_scroll_noaml3_3").GetComponent<UIPanel>();
        m_TypeBSnowgloveScrollList_UIGrid[3] = GameObject.Find("ui_shop_grid_noaml3_3").GetComponent<UIGrid>();

        // Main tab 4, four sub-lists.
        m_TypeBCashScrollList_UIDraggablePanel[0] = GameObject.Find("ui_shop_scroll_noaml4_0").GetComponent<UIDraggablePanel>();
        m_TypeBCashScrollList_UIPanel[0] = GameObject.Find("ui_shop_scroll_noaml4_0").GetComponent<UIPanel>();
        m_TypeBCashScrollList_UIGrid[0] = GameObject.Find("ui_shop_grid_noaml4_0").GetComponent<UIGrid>();
        m_TypeBCashScrollList_UIDraggablePanel[1] = GameObject.Find("ui_shop_scroll_noaml4_1").GetComponent<UIDraggablePanel>();
        m_TypeBCashScrollList_UIPanel[1] = GameObject.Find("ui_shop_scroll_noaml4_1").GetComponent<UIPanel>();
        m_TypeBCashScrollList_UIGrid[1] = GameObject.Find("ui_shop_grid_noaml4_1").GetComponent<UIGrid>();
        m_TypeBCashScrollList_UIDraggablePanel[2] = GameObject.Find("ui_shop_scroll_noaml4_2").GetComponent<UIDraggablePanel>();
        m_TypeBCashScrollList_UIPanel[2] = GameObject.Find("ui_shop_scroll_noaml4_2").GetComponent<UIPanel>();
        m_TypeBCashScrollList_UIGrid[2] = GameObject.Find("ui_shop_grid_noaml4_2").GetComponent<UIGrid>();
        m_TypeBCashScrollList_UIDraggablePanel[3] = GameObject.Find("ui_shop_scroll_noaml4_3").GetComponent<UIDraggablePanel>();
        m_TypeBCashScrollList_UIPanel[3] = GameObject.Find("ui_shop_scroll_noaml4_3").GetComponent<UIPanel>();
        m_TypeBCashScrollList_UIGrid[3] = GameObject.Find("ui_shop_grid_noaml4_3").GetComponent<UIGrid>();

        // Main tab 5, two sub-lists.
        m_TypeBHeartScrollList_UIDraggablePanel[0] = GameObject.Find("ui_shop_scroll_noaml5_0").GetComponent<UIDraggablePanel>();
        m_TypeBHeartScrollList_UIPanel[0] = GameObject.Find("ui_shop_scroll_noaml5_0").GetComponent<UIPanel>();
        m_TypeBHeartScrollList_UIGrid[0] = GameObject.Find("ui_shop_grid_noaml5_0").GetComponent<UIGrid>();
        m_TypeBHeartScrollList_UIDraggablePanel[1] = GameObject.Find("ui_shop_scroll_noaml5_1").GetComponent<UIDraggablePanel>();
        m_TypeBHeartScrollList_UIPanel[1] = GameObject.Find("ui_shop_scroll_noaml5_1").GetComponent<UIPanel>();
        m_TypeBHeartScrollList_UIGrid[1] = GameObject.Find("ui_shop_grid_noaml5_1").GetComponent<UIGrid>();
    }
    void ShowMyInfo()
    {
        // Shows six values from Global.m_MyInfo. All but the powder value are numbers turned into
        // text here.
        m_ui_shop_txt_lv.text = Global.m_MyInfo.GetLevel().ToString();
        m_ui_shop_txt_userCoin.text = Global.m_MyInfo.GetCoin().ToString();
        m_ui_shop_txt_userCash.text = Global.m_MyInfo.GetCandy().ToString();
        m_ui_shop_txt_userDp.text = Global.m_MyInfo.GetHeartPoint().ToString();
        // The powder value comes already formatted as text from its own display getter, so no
        // ToString is needed.
        m_ui_shop_txt_userMp.text = Global.m_MyInfo.GetPowderPoint_forDisplay();
        m_ui_shop_txt_userRMp.text = Global.m_MyInfo.Get_NewMepa().ToString();
    }

    
    /// <summary>
    /// Order matters here. The lists must exist before AddScrolList fills them, and the balloon
    /// objects are found under the main buttons, so those buttons come first.
    /// </summary>
    private void Init()
    {
        // This must come first, because AddScrolList at the end of Init and OpenTest's tutorial
        // branch both use the arrays it fills.
        ScrollListInit();

        //***** UI Setting ********************************

        m_ui_shop_txt_lv = GameObject.Find("ui_shop_txt_lv").GetComponent<UILabel>();
        // GameObject.Find searches the whole scene by name, and its result is used directly, so
        // each of these labels must be present and active.
        m_ui_shop_txt_userCash = GameObject.Find("ui_shop_txt_userCash").GetComponent<UILabel>();
        m_ui_shop_txt_userCoin = GameObject.Find("ui_shop_txt_userCoin").GetComponent<UILabel>();
        m_ui_shop_txt_userDp = GameObject.Find("ui_shop_txt_userDp").GetComponent<UILabel>();
        m_ui_shop_txt_userMp = GameObject.Find("ui_shop_txt_userMp").GetComponent<UILabel>();
        // The scene object name is used exactly as written, with a lowercase m.
        m_ui_shop_txt_userRMp = GameObject.Find("ui_shop_txt_userRmp").GetComponent<UILabel>();

        //*Preview ******************************************
        m_ui_shop_img_popup = ObjLoader.Create("UI_data/0_prefab/0_panel/", "ui_shop_img_popup", GameObject.Find("ui_shop_list").transform);

        //**************************************Menu Tab Con
        m_ui_shop_bt_mainBt_CheckBox[0] = GameObject.Find("ui_shop_bt_mainBt0").GetComponent<UICheckbox>();
        // Main tab checkboxes are taken straight from the found objects. Their game objects are
        // not kept.
        m_ui_shop_bt_mainBt_CheckBox[1] = GameObject.Find("ui_shop_bt_mainBt1").GetComponent<UICheckbox>();
        m_ui_shop_bt_mainBt_CheckBox[2] = GameObject.Find("ui_shop_bt_mainBt2").GetComponent<UICheckbox>();
        m_ui_shop_bt_mainBt_CheckBox[3] = GameObject.Find("ui_shop_bt_mainBt3").GetComponent<UICheckbox>();
        m_ui_shop_bt_mainBt_CheckBox[4] = GameObject.Find("ui_shop_bt_mainBt4").GetComponent<UICheckbox>();
        m_ui_shop_bt_mainBt_CheckBox[5] = GameObject.Find("ui_shop_bt_mainBt5").GetComponent<UICheckbox>();

        // The checkbox is read from the stored game object, which ClearCheckTab and ShowTab also
        // use to show or hide the button.
        m_ui_shop_bt_subBt0_GameObject[0] = GameObject.Find("ui_shop_bt_subBt0_0");
        m_ui_shop_bt_subBt0_CheckBox[0] = m_ui_shop_bt_subBt0_GameObject[0].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt0_GameObject[1] = GameObject.Find("ui_shop_bt_subBt0_1");
        m_ui_shop_bt_subBt0_CheckBox[1] = m_ui_shop_bt_subBt0_GameObject[1].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt0_GameObject[2] = GameObject.Find("ui_shop_bt_subBt0_2");
        m_ui_shop_bt_subBt0_CheckBox[2] = m_ui_shop_bt_subBt0_GameObject[2].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt0_GameObject[3] = GameObject.Find("ui_shop_bt_subBt0_3");
        m_ui_shop_bt_subBt0_CheckBox[3] = m_ui_shop_bt_subBt0_GameObject[3].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt0_GameObject[4] = GameObject.Find("ui_shop_bt_subBt0_4");
        m_ui_shop_bt_subBt0_CheckBox[4] = m_ui_shop_bt_subBt0_GameObject[4].GetComponent<UICheckbox>();
       
        m_ui_shop_bt_subBt1_GameObject[0] = GameObject.Find("ui_shop_bt_subBt1_0");
        m_ui_shop_bt_subBt1_CheckBox[0] = m_ui_shop_bt_subBt1_GameObject[0].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt1_GameObject[1] = GameObject.Find("ui_shop_bt_subBt1_1");
        m_ui_shop_bt_subBt1_CheckBox[1] = m_ui_shop_bt_subBt1_GameObject[1].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt1_GameObject[2] = GameObject.Find("ui_shop_bt_subBt1_2");
        m_ui_shop_bt_subBt1_CheckBox[2] = m_ui_shop_bt_subBt1_GameObject[2].GetComponent<UICheckbox>();
        
        m_ui_shop_bt_subBt2_GameObject[0] = GameObject.Find("ui_shop_bt_subBt2_0");
        m_ui_shop_bt_subBt2_CheckBox[0] = m_ui_shop_bt_subBt2_GameObject[0].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt2_GameObject[1] = GameObject.Find("ui_shop_bt_subBt2_1");
        m_ui_shop_bt_subBt2_CheckBox[1] = m_ui_shop_bt_subBt2_GameObject[1].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt2_GameObject[2] = GameObject.Find("ui_shop_bt_subBt2_2");
        m_ui_shop_bt_subBt2_CheckBox[2] = m_ui_shop_bt_subBt2_GameObject[2].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt2_GameObject[3] = GameObject.Find("ui_shop_bt_subBt2_3");
        m_ui_shop_bt_subBt2_CheckBox[3] = m_ui_shop_bt_subBt2_GameObject[3].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt2_GameObject[4] = GameObject.Find("ui_shop_bt_subBt2_4");
        m_ui_shop_bt_subBt2_CheckBox[4] = m_ui_shop_bt_subBt2_GameObject[4].GetComponent<UICheckbox>();
        
        m_ui_shop_bt_subBt3_GameObject[0] = GameObject.Find("ui_shop_bt_subBt3_0");
        m_ui_shop_bt_subBt3_CheckBox[0] = m_ui_shop_bt_subBt3_GameObject[0].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt3_GameObject[1] = GameObject.Find("ui_shop_bt_subBt3_1");
        m_ui_shop_bt_subBt3_CheckBox[1] = m_ui_shop_bt_subBt3_GameObject[1].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt3_GameObject[2] = GameObject.Find("ui_shop_bt_subBt3_2");
        m_ui_shop_bt_subBt3_CheckBox[2] = m_ui_shop_bt_subBt3_GameObject[2].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt3_GameObject[3] = GameObject.Find("ui_shop_bt_subBt3_3");
        m_ui_shop_bt_subBt3_CheckBox[3] = m_ui_shop_bt_subBt3_GameObject[3].GetComponent<UICheckbox>();
        
        m_ui_shop_bt_subBt4_GameObject[0] = GameObject.Find("ui_shop_bt_subBt4_0");
        m_ui_shop_bt_subBt4_CheckBox[0] = m_ui_shop_bt_subBt4_GameObject[0].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt4_GameObject[1] = GameObject.Find("ui_shop_bt_subBt4_1");
        m_ui_shop_bt_subBt4_CheckBox[1] = m_ui_shop_bt_subBt4_GameObject[1].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt4_GameObject[2] = GameObject.Find("ui_shop_bt_subBt4_2");
        m_ui_shop_bt_subBt4_CheckBox[2] = m_ui_shop_bt_subBt4_GameObject[2].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt4_GameObject[3] = GameObject.Find("ui_shop_bt_subBt4_3");
        m_ui_shop_bt_subBt4_CheckBox[3] = m_ui_shop_bt_subBt4_GameObject[3].GetComponent<UICheckbox>();
        
        
        m_ui_shop_bt_subBt5_GameObject[0] = GameObject.Find("ui_shop_bt_subBt5_0");
        m_ui_shop_bt_subBt5_CheckBox[0] = m_ui_shop_bt_subBt5_GameObject[0].GetComponent<UICheckbox>();
        m_ui_shop_bt_subBt5_GameObject[1] = GameObject.Find("ui_shop_bt_subBt5_1");
        m_ui_shop_bt_subBt5_CheckBox[1] = m_ui_shop_bt_subBt5_GameObject[1].GetComponent<UICheckbox>();

        //*******
        Shop_Preview_popup Shop_Preview_popup = m_ui_shop_img_popup.AddComponent<Shop_Preview_popup>();
        // The preview component is added to the new panel at runtime. ShowPreview finds it again
        // with GetComponent, so it must exist before OpenTest's first ShowPreview call.
        Shop_Preview_popup.Set(m_ui_shop_img_popup);
        // Runs the popup's own setup right after Set, before the shop is first opened.
        Shop_Preview_popup.SetInvoke();

        // GameMain is found by name only when it was not already set. Edit needs it.
        if (m_GameMain == null)
        {
            // If no object named GameMain is found, m_GameMain stays null.
            GameObject _GameMainObect = GameObject.Find("GameMain");
            if (_GameMainObect != null)
            {
                // Edit calls Create_Building_From on this reference.
                m_GameMain = _GameMainObect.GetComponent<GameMain>();
            }
        }

        // These are found under m_pGO with Util.FindChild, not GameObject.Find, because each one
        // is then used as the root for its own balloon lookup.
        m_ui_Shop_GamObject[0] = Util.FindChild(m_pGO, "ui_shop_bt_mainBt0");
        m_ui_Shop_GamObject[1] = Util.FindChild(m_pGO, "ui_shop_bt_mainBt1");
        m_ui_Shop_GamObject[2] = Util.FindChild(m_pGO, "ui_shop_bt_mainBt2");
        m_ui_Shop_GamObject[3] = Util.FindChild(m_pGO, "ui_shop_bt_mainBt3");
        m_ui_Shop_GamObject[4] = Util.FindChild(m_pGO, "ui_shop_bt_mainBt4");
        m_ui_Shop_GamObject[5] = Util.FindChild(m_pGO, "ui_shop_bt_mainBt5");


        // Each button has a child with the same name, so the lookup must start from that button to
        // get the right balloon.
        m_ui_BalloonUI_GameObject[0] = Util.FindChild(m_ui_Shop_GamObject[0], "ui_shop_balloon");
        m_ui_BalloonUI_GameObject[1] = Util.FindChild(m_ui_Shop_GamObject[1], "ui_shop_balloon");
        m_ui_BalloonUI_GameObject[2] = Util.FindChild(m_ui_Shop_GamObject[2], "ui_shop_balloon");
        m_ui_BalloonUI_GameObject[3] = Util.FindChild(m_ui_Shop_GamObject[3], "ui_shop_balloon");
        m_ui_BalloonUI_GameObject[4] = Util.FindChild(m_ui_Shop_GamObject[4], "ui_shop_balloon");
        m_ui_BalloonUI_GameObject[5] = Util.FindChild(m_ui_Shop_GamObject[5], "ui_shop_balloon");

        // The balloon sprites are bound here. The methods in this class change only the balloons'
        // labels and layers.
        m_SP_BalloonUI[0] = Util.FindChild(m_ui_BalloonUI_GameObject[0], "ui_shop_img_balloon").GetComponent<UISprite>();
        m_SP_BalloonUI[1] = Util.FindChild(m_ui_BalloonUI_GameObject[1], "ui_shop_img_balloon").GetComponent<UISprite>();
        m_SP_BalloonUI[2] = Util.FindChild(m_ui_BalloonUI_GameObject[2], "ui_shop_img_balloon").GetComponent<UISprite>();
        m_SP_BalloonUI[3] = Util.FindChild(m_ui_BalloonUI_GameObject[3], "ui_shop_img_balloon").GetComponent<UISprite>();
        m_SP_BalloonUI[4] = Util.FindChild(m_ui_BalloonUI_GameObject[4], "ui_shop_img_balloon").GetComponent<UISprite>();
        m_SP_BalloonUI[5] = Util.FindChild(m_ui_BalloonUI_GameObject[5], "ui_shop_img_balloon").GetComponent<UISprite>();

        // Each label is found under its own balloon. On_EventBuff_Tab and On_EventBuff_All_Tab
        // write the event rate into it.
        m_LB_BalloonUI[0] = Util.FindChild(m_ui_BalloonUI_GameObject[0], "ui_shop_txt_balloon").GetComponent<UILabel>();
        m_LB_BalloonUI[1] = Util.FindChild(m_ui_BalloonUI_GameObject[1], "ui_shop_txt_balloon").GetComponent<UILabel>();
        m_LB_BalloonUI[2] = Util.FindChild(m_ui_BalloonUI_GameObject[2], "ui_shop_txt_balloon").GetComponent<UILabel>();
        m_LB_BalloonUI[3] = Util.FindChild(m_ui_BalloonUI_GameObject[3], "ui_shop_txt_balloon").GetComponent<UILabel>();
        m_LB_BalloonUI[4] = Util.FindChild(m_ui_BalloonUI_GameObject[4], "ui_shop_txt_balloon").GetComponent<UILabel>();
        m_LB_BalloonUI[5] = Util.FindChild(m_ui_BalloonUI_GameObject[5], "ui_shop_txt_balloon").GetComponent<UILabel>();



        // Filling the lists is the last step, after the grids and the rest of the UI are bound.
        AddScrolList();
    }


    #region Preview Popup

    /// <summary>
    /// true runs the popup's buy-type check for _ShopCode. false only hides the popup, and the code
    /// is then unused.
    /// </summary>
    public void ShowPreview(bool IsShowFlag, int _ShopCode)
    {
        // Looks up the component added in Init on each call.
        Shop_Preview_popup Shop_Preview_popup = m_ui_shop_img_popup.GetComponent<Shop_Preview_popup>();
        if (IsShowFlag)
            Shop_Preview_popup.Show_Buy_Popup_After_Inspect_Type(_ShopCode);
        else
        {
            // In this branch IsShowFlag is false, so this call only hides the popup.
            Shop_Preview_popup.Show(IsShowFlag, _ShopCode);
        }


    }
    #endregion 

    #region Main Tab Control
    /// <summary>
    /// Unchecks every tab and hides every sub-button. ShowTab then shows only the sub-buttons of
    /// the chosen main tab.
    /// </summary>
    void ClearCheckTab()
    {
        // Writes an entry to the log each time the tab bar is cleared.
        Util.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&ClearCheckTab() ");

        // Six main tabs. The bound matches the checkbox array size.
        for (int i = 0; i < 6; i++)
        { m_ui_shop_bt_mainBt_CheckBox[i].isChecked = false; }

        // Every sub-button is both unchecked and hidden, so ShowTab can show just the sub-buttons
        // of the chosen tab.
        for (int i = 0; i < 5; i++)
        {
            m_ui_shop_bt_subBt0_CheckBox[i].isChecked = false;
            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt0_GameObject[i]);
        }
        for (int i = 0; i < 3; i++)
        {
            m_ui_shop_bt_subBt1_CheckBox[i].isChecked = false;
            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt1_GameObject[i]);
        }

        for (int i = 0; i < 5; i++)
        {
            m_ui_shop_bt_subBt2_CheckBox[i].isChecked = false;
            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt2_GameObject[i]);
        }

        for (int i = 0; i < 4; i++)
        {
            m_ui_shop_bt_subBt3_CheckBox[i].isChecked = false;
            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt3_GameObject[i]);
        }

        for (int i = 0; i < 4; i++)
        {
            m_ui_shop_bt_subBt4_CheckBox[i].isChecked = false;
            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt4_GameObject[i]);
        }

        for (int i = 0; i < 2; i++)
        {
            m_ui_shop_bt_subBt5_CheckBox[i].isChecked = false;
            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt5_GameObject[i]);
        }
    }
    /// <summary>
    /// Redraws the tab bar for the current A/B. It then hides every list and starts the loading
    /// timer; Process shows the chosen list when the timer runs out.
    /// </summary>
    void ShowTab()
    {
        // Clearing first ensures the sub-buttons of the previous tab do not stay visible or
        // checked.
        ClearCheckTab();
        // Throws if A is outside 0..5, and each case below likewise needs B to be inside that
        // tab's sub-button count.
        m_ui_shop_bt_mainBt_CheckBox[Global.m_MyInfo.m_BackupShopSelectA].isChecked = true;

        switch (Global.m_MyInfo.m_BackupShopSelectA)
        {
            case 0:
                {            
                    // Example: if grid 3 of tab 0 has no children, sub-button 0_3 is hidden while
                    // 0_0 to 0_2 and 0_4 stay visible, as long as their grids have entries.
                    for (int i = 0; i < 5; i++)
                    {
                        // On main tab 0 only, a sub-tab whose grid has no items is hidden. The
                        // other tabs always show all of their sub-buttons.
                        if (m_TypeBMiffyScrollList_UIGrid[i].transform.GetChildCount() == 0)
                            ObjLoader.SetLayer_Not_Render(m_ui_shop_bt_subBt0_GameObject[i]);
                        else
                            ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt0_GameObject[i]);
                    }
                    // B is checked even if its button was just hidden for having no entries.
                    m_ui_shop_bt_subBt0_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;                    
                }
                break;
            case 1:
                {
                    // Tabs 1 to 5 show every sub-button whatever their grids hold.
                    for (int i = 0; i < 3; i++)
                    {
                        ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt1_GameObject[i]);
                    }
                    m_ui_shop_bt_subBt1_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
                }
                break;
            case 2:
                {
                    for (int i = 0; i < 5; i++)
                    {
                        ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt2_GameObject[i]);
                    }
                    m_ui_shop_bt_subBt2_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
                }
                break;

            case 3:
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt3_GameObject[i]);
                    }
                    m_ui_shop_bt_subBt3_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
                }
                break;

            case 4:
                {
                    for (int i = 0; i < 4; i++)
                    {
                        ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt4_GameObject[i]);
                    }
                    m_ui_shop_bt_subBt4_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
                }
                break;

            case 5:
                {
                    for (int i = 0; i < 2; i++)
                    {
                        ObjLoader.SetLayer_UI(m_ui_shop_bt_subBt5_GameObject[i]);
                    }
                    m_ui_shop_bt_subBt5_CheckBox[Global.m_MyInfo.m_BackupShopSelectB].isChecked = true;
                }
                break;

        }

        //*looks1
        for (int i = 0; i < 5; i++)
        {
            // Every list is hidden here. None becomes visible until Process calls ShowScrollList
            // after the loading delay.
            ObjLoader.SetLayer_Not_Render(m_TypeBMiffyScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 3; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBInteriorScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 2; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBHeartScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 5; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBExteriorScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 4; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBSnowgloveScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 4; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBCashScrollList_UIPanel[i].gameObject);
        }


        //***** Shop_EventBuff_Tab
        Shop_EventBuff_Tab();





        // Restarting from 0 gives the full one-second wait even if a previous load was still in
        // progress.
        m_Time = 0.0f;
        m_IsLoading = true;
        // The indicator stays on until Process ends the wait.
        UiMain.Show_Loading(true);

    }

    /// <summary>
    /// Hides every list and then shows only the one at A/B. Its items are reassigned from the
    /// current table order, and the scroll jump is queued.
    /// </summary>
    public void ShowScrollList()
    {
        // The hide loops are repeated here because sub-tab presses call this method directly,
        // without ShowTab. Without them, the previous sub-list would stay visible next to the new
        // one.
        for (int i = 0; i < 5; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBMiffyScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 3; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBInteriorScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 2; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBHeartScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 5; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBExteriorScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 4; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBSnowgloveScrollList_UIPanel[i].gameObject);
        }
        for (int i = 0; i < 4; i++)
        {
            ObjLoader.SetLayer_Not_Render(m_TypeBCashScrollList_UIPanel[i].gameObject);
        }

        switch (Global.m_MyInfo.m_BackupShopSelectA)
        {
            case 0:
                {
                    // Only one panel is shown: the one at slot B of main tab A's array.
                    ObjLoader.SetLayer_UI(m_TypeBMiffyScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
                }
                break;
            case 1:
                {
                    ObjLoader.SetLayer_UI(m_TypeBInteriorScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
                }
                break;
            case 2:
                {
                    ObjLoader.SetLayer_UI(m_TypeBExteriorScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
                }
                break;

            case 3:
                {
                    ObjLoader.SetLayer_UI(m_TypeBSnowgloveScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
                }
                break;

            case 4:
                {
                    ObjLoader.SetLayer_UI(m_TypeBCashScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
                }
                break;
            case 5:
                {
                    ObjLoader.SetLayer_UI(m_TypeBHeartScrollList_UIPanel[Global.m_MyInfo.m_BackupShopSelectB].gameObject);
                }
                break;
        }

        //* UI Copy
        Transform mGrid = null;
        // The entry count comes from the grid's children, not from the csv list, so it covers only
        // entries actually created.
        int GenerateListCount = 0;
        ShopItemUiData mShopItemUiData = null;

        switch (Global.m_MyInfo.m_BackupShopSelectA)
        {
            case 0:
                mGrid = m_TypeBMiffyScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBMiffyScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

            case 1:
                mGrid = m_TypeBInteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBInteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

            case 2:
                mGrid = m_TypeBExteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBExteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

            case 3:
                mGrid = m_TypeBSnowgloveScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBSnowgloveScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

            case 4:
                mGrid = m_TypeBCashScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBCashScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;
            case 5:
                mGrid = m_TypeBHeartScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBHeartScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

        }

        // An empty grid leaves mShowDetail false, so no jump-to-item scrolling happens for it.
        if (GenerateListCount <= 0) return;

        //Check Shop Code

        for (int i = 0; i < GenerateListCount; i++)
        {
            // Child i is matched to csv row i by position only. If a grid gets more children than
            // its list has rows, the lookup below goes out of range.
            Transform mGridChild = mGrid.GetChild(i);
            // Children that cannot be read are skipped, but i still moves on, so later children
            // still line up with their rows by index.
            if (mGridChild == null || mGridChild.gameObject == null)
            {
                continue;
            }

            // Entries made by AddItem carry this component, because AddItem adds it.
            mShopItemUiData = mGridChild.gameObject.GetComponent<ShopItemUiData>();
            switch (Global.m_MyInfo.m_BackupShopSelectA)
            {
                case 0:
                    // These two log lines run for tab 0 only, once for each child.
                    Util.Log("m_ShopRenewalMiffyList count : " + pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB].Count);
                    Util.Log("ID : " + pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
                    // Reassigning by ID lets a list re-sorted by RefreshSort show its new order
                    // without rebuilding the items.
                    mShopItemUiData.Reassign(pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
                    break;

                case 1:
                    // Main tab 1 reads the interior lists.
                    mShopItemUiData.Reassign(pCsv.m_ShopRenewalInteriorList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
                    break;

                case 2:
                    // Main tab 2 reads the decoration lists, while its grids and panels are the
                    // Exterior arrays.
                    mShopItemUiData.Reassign(pCsv.m_ShopRenewalDecorationList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
                    break;

                case 3:
                    mShopItemUiData.Reassign(pCsv.m_ShopRenewalSnowgloveList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
                    break;

                case 4:
                    mShopItemUiData.Reassign(pCsv.m_ShopRenewalCashList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
                    break;
                case 5:
                    mShopItemUiData.Reassign(pCsv.m_ShopRenewalHeartList[Global.m_MyInfo.m_BackupShopSelectB][i].ID);
                    break;
            }
        }

        //*Check State
        mShowDetail = true;
    }
    /// <summary>
    /// Set by ShowScrollList and cleared at the start of the next Process call before the jump
    /// runs. When ShowScrollList runs inside Process's loading branch, the jump happens on the
    /// following Process call.
    /// </summary>
    bool mShowDetail = false;

    /// <summary>
    /// Scrolls the current sub-list to the item given to Open. The drag amount is index / (count -
    /// 1); for example, item 3 of 7 gives 3/6 = 0.5. A one-item list uses 0 to avoid dividing by
    /// zero. If the code is not found, the scroll position is left as is.
    /// </summary>
    void ShowDetailScrollList()
    {
        // m_DirectGoShopCode is never cleared in this class, so every later sub-list display tries
        // to scroll to that same code again.
        if (m_DirectGoShopCode != 0)
        {
            // SetCount is the csv list length, not the grid child count. The drag ratio is
            // therefore based on the row position.
            int SetCount = 0;
            float LoopIndexPercent = 0;
            // The cases are independent, so their order here does not matter. An A outside 0 to 5
            // falls through with no scroll.
            switch (Global.m_MyInfo.m_BackupShopSelectA)
            {
                case 0:
                    SetCount = pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB].Count;

                    for (int i = 0; i < SetCount; i++)
                    {
                        // Stops at the first row whose ID matches, so if a code appears twice, its
                        // earlier row decides the scroll.
                        if (pCsv.m_ShopRenewalMiffyList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
                        {
                            // The float casts keep the ratio from being truncated to 0 by integer
                            // division.
                            LoopIndexPercent = SetCount > 1 ? ((float)i / (float)(SetCount - 1)) : 0f;
                            // The third argument false is passed unchanged to NGUI's
                            // SetDragAmount.
                            m_TypeBMiffyScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount(LoopIndexPercent, 0, false);
                            break;

                        }
                    }
                    break;

                case 5:
                    // Main tab 5 uses the heart list and the heart draggable panels.
                    SetCount = pCsv.m_ShopRenewalHeartList[Global.m_MyInfo.m_BackupShopSelectB].Count;

                    for (int i = 0; i < SetCount; i++)
                    {
                        if (pCsv.m_ShopRenewalHeartList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
                        {
                            LoopIndexPercent = SetCount > 1 ? ((float)i / (float)(SetCount - 1)) : 0f;
                            m_TypeBHeartScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount(LoopIndexPercent, 0, false);
                            break;

                        }
                    }
                    break;

                case 1:
                    // Main tab 1 uses the interior list and the interior draggable panels.
                    SetCount = pCsv.m_ShopRenewalInteriorList[Global.m_MyInfo.m_BackupShopSelectB].Count;

                    for (int i = 0; i < SetCount; i++)
                    {
                        if (pCsv.m_ShopRenewalInteriorList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
                        {
                            LoopIndexPercent = SetCount > 1 ? ((float)i / (float)(SetCount - 1)) : 0f;
                            m_TypeBInteriorScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount(LoopIndexPercent, 0, false);
                            break;

                        }
                    }

                    break;

                case 2:
                    // Main tab 2 searches the decoration list but scrolls the Exterior draggable
                    // panel at the same B.
                    SetCount = pCsv.m_ShopRenewalDecorationList[Global.m_MyInfo.m_BackupShopSelectB].Count;

                    for (int i = 0; i < SetCount; i++)
                    {
                        if (pCsv.m_ShopRenewalDecorationList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
                        {
                            LoopIndexPercent = SetCount > 1 ? ((float)i / (float)(SetCount - 1)) : 0f;
                            m_TypeBExteriorScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount(LoopIndexPercent, 0, false);
                            break;

                        }
                    }
                    break;

                case 3:
                    // Main tab 3 uses the snowglove list and the snowglove draggable panels.
                    SetCount = pCsv.m_ShopRenewalSnowgloveList[Global.m_MyInfo.m_BackupShopSelectB].Count;

                    for (int i = 0; i < SetCount; i++)
                    {
                        if (pCsv.m_ShopRenewalSnowgloveList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
                        {
                            LoopIndexPercent = SetCount > 1 ? ((float)i / (float)(SetCount - 1)) : 0f;
                            m_TypeBSnowgloveScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount(LoopIndexPercent, 0, false);
                            break;

                        }
                    }
                    break;

                case 4:

                    // Main tab 4 uses the cash list and the cash draggable panels.
                    SetCount = pCsv.m_ShopRenewalCashList[Global.m_MyInfo.m_BackupShopSelectB].Count;



                    for (int i = 0; i < SetCount; i++)
                    {
                        if (pCsv.m_ShopRenewalCashList[Global.m_MyInfo.m_BackupShopSelectB][i].ID == m_DirectGoShopCode)
                        {
                            LoopIndexPercent = SetCount > 1 ? ((float)i / (float)(SetCount - 1)) : 0f;
                            m_TypeBCashScrollList_UIDraggablePanel[Global.m_MyInfo.m_BackupShopSelectB].SetDragAmount(LoopIndexPercent, 0, false);
                            break;

                        }
                    }
                    break;
            }

        }
    }



    /// <summary>
    /// Refreshes the items of the current list in place, without new IDs, then refreshes the
    /// currency labels, for use after a purchase changes what the items show.
    /// </summary>
    public void UpdateAnsUpdate()
    {
        //* UI Copy
        Transform mGrid = null;
        int GenerateListCount = 0;
        ShopItemUiData mShopItemUiData = null;


        // Picks the current grid the same way ShowScrollList does, but it neither changes
        // visibility nor sets mShowDetail.
        switch (Global.m_MyInfo.m_BackupShopSelectA)
        {
            case 0:
                mGrid = m_TypeBMiffyScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBMiffyScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

            case 1:
                mGrid = m_TypeBInteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBInteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

            case 2:
                mGrid = m_TypeBExteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBExteriorScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

            case 3:
                mGrid = m_TypeBSnowgloveScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBSnowgloveScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

            case 4:
                mGrid = m_TypeBCashScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBCashScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;
            case 5:
                mGrid = m_TypeBHeartScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform;
                GenerateListCount = m_TypeBHeartScrollList_UIGrid[Global.m_MyInfo.m_BackupShopSelectB].transform.GetChildCount();
                break;

        }
        // With no entries the method returns before ShowMyInfo, so the currency labels are not
        // refreshed in that case.
        if (GenerateListCount <= 0) return;

        // Same positional walk as ShowScrollList, with no csv lookup. Each entry refreshes with
        // the ID it already holds.
        for (int i = 0; i < GenerateListCount; i++)
        {
            Transform mGridChild = mGrid.GetChild(i);
            if (mGridChild == null || mGridChild.gameObject == null)
            {
                continue;
            }


            mShopItemUiData = mGridChild.gameObject.GetComponent<ShopItemUiData>();
            // All six cases make the same parameterless call. The switch only limits the refresh
            // to A values 0 to 5.
            switch (Global.m_MyInfo.m_BackupShopSelectA)
            {
                case 0:
                    mShopItemUiData.Reassign();
                    break;

                case 1:
                    mShopItemUiData.Reassign();
                    break;

                case 2:
                    mShopItemUiData.Reassign();
                    break;

                case 3:
                    mShopItemUiData.Reassign();
                    break;

                case 4:
                    mShopItemUiData.Reassign();
                    break;
                case 5:
                    mShopItemUiData.Reassign();
                    break;
            }
        }

        // The currency labels are refreshed after the entries, for the case where a purchase
        // changed the player's totals.
        ShowMyInfo();

    }
    /// <summary>
    /// Builds every entry for every tab once, at Init. Later refreshes only reassign existing
    /// children, so the child order of each grid must keep matching the order of its csv list.
    /// </summary>
    void AddScrolList()
    {
        // Sub-list counts per tab are 5, 2, 3, 5, 4 and 4, matching the array sizes. The tabs are
        // built in the order 0, 5, 1, 2, 3, 4, and since each has its own grids, that order does
        // not change the result.
        for (int i = 0; i < 5; i++)
        {
            // Rows are added in list order, so the children of each grid follow the csv order at
            // build time.
            for (int j = 0; j < pCsv.m_ShopRenewalMiffyList[i].Count; j++)
            {
                // Only the Miffy rows pass their m_EventType, which spreads them across grids as
                // AddItem describes.
                AddItem(pCsv.m_ShopRenewalMiffyList[i][j].ID, pCsv.m_ShopRenewalMiffyList[i][j].Type1, pCsv.m_ShopRenewalMiffyList[i][j].Type2, pCsv.m_ShopRenewalMiffyList[i][j].m_EventType);
            }



            // Reposition, panel refresh and bounds restriction run after all of a grid's children
            // exist, so the layout sees the final count.
            m_TypeBMiffyScrollList_UIGrid[i].Reposition();
            // After the layout, the panel is refreshed and the drag content is kept within bounds,
            // so an empty or short list does not start scrolled off.
            m_TypeBMiffyScrollList_UIPanel[i].Refresh();
            m_TypeBMiffyScrollList_UIDraggablePanel[i].RestrictWithinBounds(false);
        }
        for (int i = 0; i < 2; i++)
        {
            // Heart rows go to grid Type2 of main tab 5.
            for (int j = 0; j < pCsv.m_ShopRenewalHeartList[i].Count; j++)
            {
                AddItem(pCsv.m_ShopRenewalHeartList[i][j].ID, pCsv.m_ShopRenewalHeartList[i][j].Type1, pCsv.m_ShopRenewalHeartList[i][j].Type2);
            }



            m_TypeBHeartScrollList_UIGrid[i].Reposition();
            m_TypeBHeartScrollList_UIPanel[i].Refresh();
            m_TypeBHeartScrollList_UIDraggablePanel[i].RestrictWithinBounds(false);
        }

        for (int i = 0; i < 3; i++)
        {
            // Interior rows go to grid Type2 of main tab 1.
            for (int j = 0; j < pCsv.m_ShopRenewalInteriorList[i].Count; j++)
            {
                AddItem(pCsv.m_ShopRenewalInteriorList[i][j].ID, pCsv.m_ShopRenewalInteriorList[i][j].Type1, pCsv.m_ShopRenewalInteriorList[i][j].Type2);
            }


            m_TypeBInteriorScrollList_UIGrid[i].Reposition();
            m_TypeBInteriorScrollList_UIPanel[i].Refresh();
            m_TypeBInteriorScrollList_UIDraggablePanel[i].RestrictWithinBounds(false);
        }

        for (int i = 0; i < 5; i++)
        {
            // Decoration rows go into the Exterior grids of main tab 2.
            for (int j = 0; j < pCsv.m_ShopRenewalDecorationList[i].Count; j++)
            {
                AddItem(pCsv.m_ShopRenewalDecorationList[i][j].ID, pCsv.m_ShopRenewalDecorationList[i][j].Type1, pCsv.m_ShopRenewalDecorationList[i][j].Type2);
            }


            m_TypeBExteriorScrollList_UIGrid[i].Reposition();
            m_TypeBExteriorScrollList_UIPanel[i].Refresh();
            m_TypeBExteriorScrollList_UIDraggablePanel[i].RestrictWithinBounds(false);
        }

        for (int i = 0; i < 4; i++)
        {
            // Snowglove rows go to grid Type2 of main tab 3.
            for (int j = 0; j < pCsv.m_ShopRenewalSnowgloveList[i].Count; j++)
            {
                AddItem(pCsv.m_ShopRenewalSnowgloveList[i][j].ID, pCsv.m_ShopRenewalSnowgloveList[i][j].Type1, pCsv.m_ShopRenewalSnowgloveList[i][j].Type2);
            }


            m_TypeBSnowgloveScrollList_UIGrid[i].Reposition();
            m_TypeBSnowgloveScrollList_UIPanel[i].Refresh();
            m_TypeBSnowgloveScrollList_UIDraggablePanel[i].RestrictWithinBounds(false);
        }

        for (int i = 0; i < 4; i++)
        {
            // Cash rows go to grid Type2 of main tab 4.
            for (int j = 0; j < pCsv.m_ShopRenewalCashList[i].Count; j++)
            {
                AddItem(pCsv.m_ShopRenewalCashList[i][j].ID, pCsv.m_ShopRenewalCashList[i][j].Type1, pCsv.m_ShopRenewalCashList[i][j].Type2);
            }


            m_TypeBCashScrollList_UIGrid[i].Reposition();
            m_TypeBCashScrollList_UIPanel[i].Refresh();
            m_TypeBCashScrollList_UIDraggablePanel[i].RestrictWithinBounds(false);
        }


    }

    /// <summary>
    /// Creates one list entry under the grid picked by _Type1 and _Type2. For main tab 0 only, the
    /// grid index is _Type2 + EventType; for example, _Type2 0 with EventType 2 lands in grid 2.
    /// The other tabs ignore EventType, which is why their callers leave it at the default.
    /// </summary>
    void AddItem(int ShopCode, int _Type1, int _Type2, byte EventType = 0x63)
    {
        // Stays null unless one of the branches below creates an entry.
        GameObject item = null;


        // _Type1 picks the main tab's grid array, and _Type2 is used as the index into it.
        switch (_Type1)
        {
            case 0:
                // For tab 0, EventType 0 to 4 add 0 to 4 to _Type2. For example, _Type2 1 with
                // EventType 3 goes into grid 4. The grid array has five slots, so _Type2 +
                // EventType must stay at 4 or below.
                if (EventType == 0)
                    item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBMiffyScrollList_UIGrid[_Type2].transform);
                else if (EventType == 1)
                    item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBMiffyScrollList_UIGrid[_Type2 + 1].transform);
                else if (EventType == 2)
                    item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBMiffyScrollList_UIGrid[_Type2 + 2].transform);
                else if (EventType == 3)
                    item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBMiffyScrollList_UIGrid[_Type2 + 3].transform);
                else if (EventType == 4)
                    item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBMiffyScrollList_UIGrid[_Type2 + 4].transform);
                break;

            case 1:
                // Every tab uses the same prefab and path. Only the parent grid differs.
                item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBInteriorScrollList_UIGrid[_Type2].transform);
                break;

            case 2:
                item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBExteriorScrollList_UIGrid[_Type2].transform);
                break;

            case 3:
                item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBSnowgloveScrollList_UIGrid[_Type2].transform);
                break;

            case 4:
                item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBCashScrollList_UIGrid[_Type2].transform);
                break;
            case 5:
                item = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_shop_scroll_bt_nomal", m_TypeBHeartScrollList_UIGrid[_Type2].transform);
                break;
        }


        // The ShopItemUiData component is added here rather than taken from the prefab, so every
        // entry is built only through this method.
        ShopItemUiData mShopItemUiData = item.AddComponent<ShopItemUiData>();
        // Setup links the component to its game object and shop code. After that, SetInvoke takes
        // the entry's transform.
        mShopItemUiData.Setup(item, ShopCode);
        mShopItemUiData.SetInvoke(item.transform);
    }

    /// <summary>
    /// Changing the main tab always resets the sub-tab to 0, so the new tab never gets a sub-index
    /// that is out of range.
    /// </summary>
    void ui_shop_bt_mainBt0()
    {
        // Writes an entry to the log for the tab 0 press only.
        Util.Log("**********ui_shop_bt_mainBt0");
        // The casts show the saved A and B are byte fields. Both are written before ShowTab reads
        // them.
        Global.m_MyInfo.m_BackupShopSelectA = (byte)0;
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowTab();
    }

    void ui_shop_bt_mainBt1()
    {
        // Tab 1 press. Sub-tab resets to 0, and the full redraw with the loading delay follows.
        Global.m_MyInfo.m_BackupShopSelectA = (byte)1;
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowTab();
    }

    void ui_shop_bt_mainBt2()
    {
        // Tab 2 press. It shows the Exterior lists, filled from the decoration table.
        Global.m_MyInfo.m_BackupShopSelectA = (byte)2;
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowTab();
    }

    void ui_shop_bt_mainBt3()
    {
        // Tab 3 press, with the same reset and redraw as the others.
        Global.m_MyInfo.m_BackupShopSelectA = (byte)3;
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowTab();
    }

    void ui_shop_bt_mainBt4()
    {
        // Tab 4 press, with the same reset and redraw as the others.
        Global.m_MyInfo.m_BackupShopSelectA = (byte)4;
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowTab();
    }
    void ui_shop_bt_mainBt5()
    {
        // Tab 5 press, with the same reset and redraw as the others.
        Global.m_MyInfo.m_BackupShopSelectA = (byte)5;
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowTab();
    }

    /// <summary>
    /// A sub-tab press changes only B and redraws the list, with no loading delay.
    /// </summary>
    void ui_shop_bt_subBt0_0()
    {
        // A stays as it is, so ShowScrollList shows slot 0 of whichever main tab is current.
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowScrollList();

    }

    void ui_shop_bt_subBt0_1()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)1;
        ShowScrollList();
    }

    void ui_shop_bt_subBt0_2()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)2;
        ShowScrollList();
    }

    void ui_shop_bt_subBt0_3()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)3;
        ShowScrollList();
    }

    void ui_shop_bt_subBt0_4()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)4;
        ShowScrollList();
    }

    void ui_shop_bt_subBt1_0()
    {
        // Interior sub-tab presses. B must stay below 3 for main tab 1's arrays.
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowScrollList();
    }

    void ui_shop_bt_subBt1_1()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)1;
        ShowScrollList();
    }

    void ui_shop_bt_subBt1_2()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)2;
        ShowScrollList();
    }

    void ui_shop_bt_subBt1_3()
    {

    }

    void ui_shop_bt_subBt2_0()
    {
        // Exterior sub-tab presses cover B 0 to 4, matching the five Exterior lists.
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowScrollList();
    }

    void ui_shop_bt_subBt2_1()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)1;
        ShowScrollList();
    }

    void ui_shop_bt_subBt2_2()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)2;
        ShowScrollList();
    }

    void ui_shop_bt_subBt2_3()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)3;
        ShowScrollList();
    }

    void ui_shop_bt_subBt2_4()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)4;
        ShowScrollList();
    }

    void ui_shop_bt_subBt3_0()
    {
        // Snowglove sub-tab presses cover B 0 to 3.
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowScrollList();
    }

    void ui_shop_bt_subBt3_1()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)1;
        ShowScrollList();
    }

    void ui_shop_bt_subBt3_2()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)2;
        ShowScrollList();
    }

    void ui_shop_bt_subBt3_3()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)3;
        ShowScrollList();
    }

    void ui_shop_bt_subBt4_0()
    {
        // Cash sub-tab presses. This one and ui_shop_bt_subBt4_1 and ui_shop_bt_subBt4_3 set B to
        // 0, 1 and 3.
        Global.m_MyInfo.m_BackupShopSelectB = (byte)0;
        ShowScrollList();
    }

    void ui_shop_bt_subBt4_1()
    {
        Global.m_MyInfo.m_BackupShopSelectB = (byte)1;
        ShowScrollList();
    }

    void ui_shop_bt_subBt4_3()
    {
        // Sets B to 3, the last of the four cash lists.
        Global.m_MyInfo.m_BackupShopSelectB = (byte)3;
        ShowScrollList();
    }

    void ui_shop_bt_subBt5_0()
    {
        // Plain int literals need no cast, because a constant that fits converts to byte
        // implicitly.
        Global.m_MyInfo.m_BackupShopSelectB = 0;
        ShowScrollList();
    }

    void ui_shop_bt_subBt5_1()
    {
        Global.m_MyInfo.m_BackupShopSelectB = 1;
        ShowScrollList();
    }


    #endregion

    #region EventHnadler
    void ui_shop_bt_cancel()
    {
        // Only writes its name to the error log.
        Util.LogError("ui_shop_bt_cancel");
    }

    void ui_shop_bt_buy()
    {
        // Only writes its name to the error log.
        Util.LogError("ui_shop_bt_buy");
    }
    #endregion

    #region Process()
    /// <summary>
    /// Runs two deferred steps. The pending scroll jump runs first. Then, after more than one
    /// second of loading, the selected sub-list is shown.
    /// </summary>
    public override void Process(float _deltaTime)
    {

        // The jump is checked before the loading timer. When the timer fires on this call and sets
        // mShowDetail, the jump waits for the next call.
        if (mShowDetail)
        {
            mShowDetail = false;
            ShowDetailScrollList();
        }


        if (m_IsLoading)
        {
            // Example: with 0.3-second frames, m_Time goes 0.3, 0.6, 0.9, 1.2, so the list appears
            // on the fourth frame. Exactly 1.0 is not enough because the test is strictly greater.
            m_Time += _deltaTime;
            // ShowTab starts this timer with m_Time at 0, so the list appears on the first frame
            // after more than 1.0 second has built up.
            if (m_Time > 1.0f)
            {
                m_IsLoading = false;
                // The sub-list becomes visible only here, after the loading delay, and not
                // directly in ShowTab.
                ShowScrollList();
                // Turns off the indicator that ShowTab turned on.
                UiMain.Show_Loading(false);
                // Reset so the next ShowTab starts counting from zero, even though ShowTab also
                // sets it.
                m_Time = 0.0f;
            }
        }
    }
    #endregion

    #region Return From Preview
    /// <summary>
    /// Restores the scene after leaving the preview, one second later. Invoke finds the method by
    /// its name as text, so that name must match the method exactly.
    /// </summary>
    public void Return_From_Preview()
    {
        // The one-second delay runs through Invoke, so the restore happens on a later frame, not
        // inside this call.
        Invoke("Recovery_From_Preview_Setting2", 1.0f);
    }

    /// <summary>
    /// The globe and background come from the saved player info, and the zoom goes back to the
    /// value stored before the preview.
    /// </summary>
    void Recovery_From_Preview_Setting2()
    {
        // The globe is reloaded from the saved globe ID.
        int _ItemCode = Global.m_MyInfo.GetGlobeID();
        BG_EtcMgr.Load_Globe(_ItemCode);

        // The same local is reused for the background image ID.
        _ItemCode = Global.m_MyInfo.GetBackImage();
        BG_EtcMgr.Load_BGI(_ItemCode);

        // The zoom goes back by rate to the value in Global.m_Prev_ZoomRate.
        Global.Get_RpCam().Zoom_byRate(Global.m_Prev_ZoomRate);
    }
    #endregion 
}
