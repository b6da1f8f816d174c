/*
 * General info popup with a title, a message and an optional preview icon. It has a single ok
 * style or a yes/no style with buy and cancel buttons. Set_YesNo_PopupStyle picks the style and
 * stores the callback: ok and buy call it with true, cancel calls it with false, and each then
 * hides the popup. Showing turns off camera scroll, zoom and guest display, and Hide turns them
 * back on. Refresh resets the popup to the ok style with no callback.
 */
using UnityEngine;

public class C_ui_infoNormal : UiBase
{
	#region MEMBER_VARIABLES
	public enum eST { txt_data = 0, txt_title , Max}
	public enum eUIBtn { bt_ok = 0, bt_buy, bt_cancel,  Max}
	
	UILabel[] m_textList = new UILabel[(int)eST.Max];
	GameObject[] m_btn = new GameObject[(int)eUIBtn.Max];
	GameObject m_pPreviewUI;
	
	UISprite m_PreviewIcon;
	
	/// <summary>
	/// Set only through Set_YesNo_PopupStyle; when it is null the buttons just close the popup.
	/// </summary>
	PopupInfo.OnCloseCallBack m_OnCloseCallBack;
	#endregion
	
	#region BASIC_FUNCTION
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);
	
		m_btn[(int)eUIBtn.bt_ok] = GameObject.Find("ui_infoNormal_bt_ok");
		m_btn[(int)eUIBtn.bt_buy] = GameObject.Find("ui_infoNormal_bt_buy");
		m_btn[(int)eUIBtn.bt_cancel] = GameObject.Find("ui_infoNormal_bt_cancel");
		
		m_textList[(int)eST.txt_data] = GameObject.Find("ui_infoNormal_txt_data").GetComponent<UILabel>();
		m_textList[(int)eST.txt_title] = GameObject.Find("ui_infoNormal_txt_title").GetComponent<UILabel>();
		m_textList[(int)eST.txt_data].text = string.Empty;
		m_textList[(int)eST.txt_title].text = string.Empty;

		Initialize_text(m_pGO, "ui_infoNormal_txt_ok", 	   70000235);
		Initialize_text(m_pGO, "ui_infoNormal_txt_buy", 	   70000609);
		Initialize_text(m_pGO, "ui_infoNormal_txt_cancel", 70000236);
		
		m_pPreviewUI = GameObject.Find ("ui_infoNormal_icon_obj");
	}

	public override void Refresh()
	{
		Set_YesNo_PopupStyle(false, null);
	}

	/// <summary>
	/// Visibility is switched by layer. Camera scroll, zoom and guest display are turned off
	/// whether _IsShow is true or false; only Hide turns them back on.
	/// </summary>
	public override void Just_Show(bool _IsShow)
	{
		IsShowing =  _IsShow;

		if(_IsShow)
		{
			ObjLoader.SetLayer_UI(base.gameObject);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(base.gameObject);
		}

		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);
		GuestMgr.Hide_All();
	}

	public override void Hide()
	{
		base.Hide();
		
		GuestMgr.Show_All_By_Zoom();
		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);
	}
	#endregion
	
	#region USER_DEFINE
	public void Refresh_Icon_By_BuildingCode(int _ItemCode)
	{
		// Any earlier icon is destroyed first, so only one preview icon sits under m_pPreviewUI.
		if(m_PreviewIcon != null)
		{
			ObjLoader.Destroy(m_PreviewIcon.gameObject);
		}
		
		D_item_i_attribute._Data _Data = csvLoader.m_item_i_attribute.GetData( _ItemCode);
		
		// With no table entry the method returns after the old icon is destroyed, so no preview
		// icon is shown.
		if(_Data == null)
		{
			Util.Log("@@@@ Refresh_ByBuildingData error , itemCode :" + _ItemCode);
			return;
		}
		
		// The prefab name comes from the attribute row's UI_Route and the sprite name from its
		// UI_Icon_Name.
		GameObject _go = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", _Data.UI_Route , m_pPreviewUI.transform);
				
		m_PreviewIcon = _go.GetComponent<UISprite>();		
		m_PreviewIcon.spriteName = _Data.UI_Icon_Name.ToString();
		m_PreviewIcon.MakePixelPerfect();
		ObjLoader.SetLayer_UI(_go);		
	}
	
	public void Refresh_Icon_By_CookID(int _CodeID)
	{
		if(m_PreviewIcon != null)
		{
			ObjLoader.Destroy(m_PreviewIcon.gameObject);
		}
		
		// Cook icons all use one fixed prefab, and the cook code is used as the sprite name.
		GameObject _go = ObjLoader.Create("UI_data/0_prefab/2_icon/", "ui_icon_cook0" , m_pPreviewUI.transform);
		
		m_PreviewIcon = _go.GetComponent<UISprite>();		
		m_PreviewIcon.spriteName = _CodeID.ToString();
		m_PreviewIcon.MakePixelPerfect();
		ObjLoader.SetLayer_UI(_go);		
	}
	
	public void Refresh_Icon_By_ShopItem(int _ItemCode)
	{
		if(m_PreviewIcon != null)
		{
			ObjLoader.Destroy(m_PreviewIcon.gameObject);
		}
		
		// Same steps as Refresh_Icon_By_BuildingCode, but the data comes from the c_attribute
		// table instead of i_attribute.
		D_item_c_attribute._Data _Data = csvLoader.m_item_c_attribute.GetData( _ItemCode);
		
		if(_Data == null)
		{
			Util.Log("@@@@ Refresh_ByBuildingData error , itemCode :" + _ItemCode);
			return;
		}
		
		GameObject _go = ObjLoader.Create("UI_data/0_prefab/2_icon/shop/", _Data.UI_Route , m_pPreviewUI.transform);
				
		m_PreviewIcon = _go.GetComponent<UISprite>();		
		m_PreviewIcon.spriteName = _Data.UI_Icon_Name.ToString();
		m_PreviewIcon.MakePixelPerfect();
		ObjLoader.SetLayer_UI(_go);		
	}
	
	public void SetText_Title(string _str)
	{
		m_textList[(int)eST.txt_title].text = _str;
	}

	public void SetText_Middle(string _str)
	{
		Util.Log ("InfoNormal SetText_Middle : " + _str);
		m_textList[(int)eST.txt_data].text = _str;
	}
	#endregion
	
	#region OTHER_FUNCTION
	public void ui_infoNormal_black()
	{
	}
	
	public void ui_infoNormal_bt_ok()
	{
		// The callback runs before Hide, so it is called while the popup is still showing.
		if(m_OnCloseCallBack != null)
		{
			m_OnCloseCallBack(true);
		}
		
		Hide();
	}

	public void ui_infoNormal_bt_buy()
	{
		// Buy confirms in exactly the same way as ok.
		ui_infoNormal_bt_ok();
	}

	public void ui_infoNormal_bt_cancel()
	{
		if(m_OnCloseCallBack != null)
		{
			m_OnCloseCallBack(false);
		}

		Hide();
	}
	
	public void Set_YesNo_PopupStyle(bool _IsYesno, PopupInfo.OnCloseCallBack _OnCloseCallBack)
	{
		// The yes/no style shows buy and cancel and hides ok; the other style shows only ok. The
		// stored callback is replaced in both cases.
		if(_IsYesno)
		{
			ObjLoader.SetLayer_UI(m_btn[(int)eUIBtn.bt_buy].gameObject);
			ObjLoader.SetLayer_UI(m_btn[(int)eUIBtn.bt_cancel].gameObject);
			ObjLoader.SetLayer_Not_Render(m_btn[(int)eUIBtn.bt_ok].gameObject);
		}
		else
		{
			ObjLoader.SetLayer_Not_Render(m_btn[(int)eUIBtn.bt_buy].gameObject);
			ObjLoader.SetLayer_Not_Render(m_btn[(int)eUIBtn.bt_cancel].gameObject);
			ObjLoader.SetLayer_UI(m_btn[(int)eUIBtn.bt_ok].gameObject);
		}

		m_OnCloseCallBack = _OnCloseCallBack;
	}
	#endregion
}
