/*
 * Level-up popup that shows the new level, a message taken from the level-up table, a scrolling
 * list of rewards and a level-up effect. Open rebuilds the reward grid on each call: candy and
 * Mepa rows first, then one row for each nonzero item code in that level's row. Just_Show switches
 * the popup between the UI layer and a non-rendered layer, and locks or unlocks camera scroll and
 * zoom to match. Closing destroys the effect, opens the star popup for the current level, saves,
 * and at certain levels opens the account screen.
 */
using UnityEngine;

public class C_ui_lvUpPopup : UiBase
{
	/// <summary>
	/// Indexes into m_textList; Max is its length.
	/// </summary>
	public enum eLB
	{
		_ment,
		_level,
		
		Max,
	}
    UIGrid              m_pUiGrid;
    UIDraggablePanel    m_pDraggablePanel;

	UILabel[]	m_textList		= new UILabel[(int)eLB.Max];
    UIPanel             m_pPanel;
    GameObject  m_pEffect;

    /// <summary>
    /// The byte value of each member picks the row prefab: Candy loads
    /// "ui_lvUpPopup_scroll_con_obj0", Mepa loads "...con_obj1" and Item loads "...con_obj2".
    /// </summary>
    private enum eSort
    {
        Candy,
        Mepa,
        Item,
    }

	public override void Initialize (eUI _ui)
	{
		base.Initialize (_ui);

        m_textList[(int)eLB._ment] = Util.FindChild(m_pGO, "ui_lvUpPopup_txt_data").GetComponent<UILabel>();
        m_textList[(int)eLB._level] = Util.FindChild(m_pGO, "ui_lvUpPopup_txt_lvNum").GetComponent<UILabel>();

        m_textList[(int)eLB._ment].text = string.Empty;
        m_textList[(int)eLB._level].text = string.Empty;

        m_pUiGrid = Util.FindChild(m_pGO, "ui_lvUpPopup_scroll_grid").GetComponent<UIGrid>();
        m_pDraggablePanel = Util.FindChild(m_pGO, "ui_lvUpPopup_scroll_panel").GetComponent<UIDraggablePanel>();
        m_pPanel = Util.FindChild(m_pGO, "ui_lvUpPopup_scroll_panel").GetComponent<UIPanel>();

		Initialize_text( m_pGO , "ui_lvUpPopup_txt_close" , 70000235 );
		Initialize_text( m_pGO , "ui_lvUpPopup_txt_data" , 70000706 );
    }

    public override void Just_Show(bool _IsShow)
    {
        Util.Log("Ui_view ====  Just_Show +" + m_Identity + ", IsShow :" + _IsShow);

        IsShowing = _IsShow;

        if ( _IsShow )
        {
			ObjLoader.SetLayer_UI( this.gameObject);
			Global.Set_EnableCamScroll( false);
			Global.Set_EnableCamZoom( false);
        }
        else
		{
			ObjLoader.SetLayer_Not_Render( this.gameObject);

			Global.Set_EnableCamScroll( true);
			Global.Set_EnableCamZoom( true);
        }

        // Runs for both show and hide, so the circle grid and all guests are hidden either way.
        CircleGrid.Show(false);
        GuestMgr.Hide_All();
    }

    /// <summary>
    /// Creates one row from the prefab chosen by _sort and adds it to the grid. For Candy and Mepa,
    /// _value is an amount inserted into a format string. For Item, _value is an item code used
    /// both for the row's name and to look up its icon prefab and sprite. An item code with no
    /// attribute row still gets a named row, but no icon.
    /// </summary>
    void Add_Item_To_List(eSort _sort , int _value)
    {
        //ui_lvUpPopup_scroll_img_candy 캔디
        //ui_lvUpPopup_scroll_txt_candy 획득 캔디 숫자 

        //ui_lvUpPopup_scroll_img_obj 아이템 
        //ui_lvUpPopup_scroll_img_bonus
        //ui_lvUpPopup_scroll_img_candy

        GameObject row_go = ObjLoader.Create("UI_data/0_prefab/3_scroll/", "ui_lvUpPopup_scroll_con_obj" + (byte)_sort);
        UILabel text = Util.FindChild(row_go, "ui_lvUpPopup_scroll_txt_data").GetComponent<UILabel>();
        
        m_pUiGrid.AddItem(row_go.transform);

        switch (_sort)
        {
            case eSort.Candy:
                text.text = string.Format( csvLoader.m_string_common.GetName(70000324) , _value);
                // ~~を獲得した!
				Initialize_text( row_go , "ui_lvUpPopup_scroll_txt_bonus" , 70000684 );
                break;
            case eSort.Mepa:
                text.text = string.Format(csvLoader.m_string_common.GetName(70000325), _value);
				// ~~を獲得した!
				Initialize_text( row_go , "ui_lvUpPopup_scroll_txt_bonus" , 70000684 );
                break;
            case eSort.Item:
                text.text = csvLoader.m_string_item.GetName(_value);

                GameObject icon_go = Util.FindChild(row_go , "ui_lvUpPopup_scroll_img_obj");
                
                D_item_i_attribute._Data Row_Data = csvLoader.m_item_i_attribute.GetData(_value);
			    
                if (Row_Data != null)
                {
                    GameObject icon_ = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/" , Row_Data.UI_Route , icon_go.transform);

                    UISprite _Sprite = icon_.GetComponent<UISprite>();
                    
				    _Sprite.Set(Row_Data.UI_Icon_Name);
                }
			    else
			        Util.Log("@@@@ Refresh_ByBuildingData error , itemCode :" + _value);
                break;
            default:
                break;
        }
    }


    public void Open(byte _Level, int _Candy, int _Mepa)
    {
        Util.Log("Level up Open ====  _Level +" + _Level + ", _Candy :" + _Candy + ", _Mepa :" + _Mepa);
        
        // _Row_Data is dereferenced without a check, so the level must have a row in the level-up
        // table.
        D_levelup_popup._Data _Row_Data = csvLoader.m_levelup_popup.GetData(_Level);
        m_textList[(int)eLB._ment].text = csvLoader.m_string_common.GetName(_Row_Data.String);
        m_textList[(int)eLB._level].text = _Level.ToString();

        #region Reward 추가
        // Clearing first stops repeated opens from stacking rows on top of earlier ones.
        m_pUiGrid.ClearItems();
        Add_Item_To_List(eSort.Candy, _Candy);
        Add_Item_To_List(eSort.Mepa, _Mepa);

        // Exactly eight item slots are read, and 0 marks an empty slot. Example: slots {101, 0,
        // 205, 0, 0, 0, 0, 0} add two item rows after the candy and Mepa rows.
        for (int i = 0; i < 8; i++)
        {
            if (_Row_Data.Buy_Item[i] == 0)
                continue;

            Add_Item_To_List(eSort.Item, _Row_Data.Buy_Item[i]);
        }

        // Lays out the grid, refreshes the panel, then clamps the scroll position to the new
        // content.
        m_pUiGrid.Reposition();
        m_pPanel.Refresh();
        m_pDraggablePanel.RestrictWithinBounds(false);
        #endregion
        
        //eff_LevelUp 추가
        m_pEffect = ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_LevelUp", m_pGO.transform);
        Vector3 _Pos = new Vector3();
        _Pos = m_pEffect.transform.localPosition;
        // Keeps the effect's spawned x and y and sets only its local z to 5 under the popup.
        _Pos.z = 5;
        m_pEffect.transform.localPosition = _Pos;

        ObjLoader.SetLayer_UI_PopUp(m_pGO);

		Global.PlayEffectSound( eSoundEffType.LevelUp );

        // The post image opens only for level 10 and above.
        if (10 <= _Level)
        {
            // levelup画像公开  :: Level 10 ~ 40
            UiMain.Open_Post_Image(eTypeOfPost.Level_Up, _Level, true);
        }
    }



    public void ui_lvUpPopup_bt_close()
    {
        Hide();        
    }


    /// <summary>
    /// Runs in this order: the effect is destroyed, the star popup opens for the level now stored
    /// in Global.m_MyInfo, and the game is saved. Levels 10, 20, 26, 30, 36 and 40 also open the
    /// account screen with the level-up source. Guests are shown again last, according to the
    /// current zoom.
    /// </summary>
    public override void Hide()
    {
        base.Hide ();
        ObjLoader.Destroy(this.m_pEffect);

        int _Level = Global.m_MyInfo.GetLevel();
        StarPopupMgr.Open(_Level);

        SaveMgr.Save();

        switch (_Level)
        {
            case 10:
            case 20:
            case 26:
            case 30:
            case 36:
            case 40:
            UiMain.Open_AccountFrom(eAccountOpenFrom.LevelUp);
            break;
        }

        GuestMgr.Show_All_By_Zoom();
    }

    /// <summary>
    /// Opens the external page only when _Is is true.
    /// </summary>
    public void On_CheckList(bool _Is)
    {
        if (_Is)
        {
            Application.OpenURL("http://crossevent.example/redirect/index.html?seq=260");
        }
    }
}
