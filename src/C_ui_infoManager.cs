/*
 * Manager info popup. Open hides the guests and the building guide and fills the name and
 * description from the item string table for the current manager ID. The ok button closes all UI,
 * brings back the default UI and shows the guests and guide again.
 */
using UnityEngine;

public class C_ui_infoManager : UiBase
{
	UILabel m_infoManager_txt_state;
	UILabel m_infoManager_txt_name;

	D_string_item._Data m_ItempString;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);
	
		Initialize_text(m_pGO, "ui_infoManager_txt_ok", 70000235);	

		// GameObject.Find searches active objects across the whole scene by name, not only this
		// popup's children.
		m_infoManager_txt_state = GameObject.Find("ui_infoManager_txt_data").GetComponent<UILabel>();
		m_infoManager_txt_name = GameObject.Find("ui_infoManager_txt_title").GetComponent<UILabel>();
	}

	public void Open()
	{
		GuestMgr.Hide_All();	
		BuildingMgr.GuideShow(false);
	
		switch(Global.m_MyManagerInfo.GetManager_ID())
		{
		// Only manager IDs 10000000 to 10000009 refresh the labels; any other ID leaves the
		// previous text.
		case 10000000:
		case 10000001:
		case 10000002:
		case 10000003:
		case 10000004:
		case 10000005:
		case 10000006:
		case 10000007:
		case 10000008:
		case 10000009:
			m_ItempString = csvLoader.m_string_item.GetData(Global.m_MyManagerInfo.GetManager_ID());
			m_infoManager_txt_name.text = m_ItempString.Name;
			m_infoManager_txt_state.text = m_ItempString.Desc;
			break;
		}

	}

	#region BASIC_FUNCTION
	
	public override void Refresh()
	{
	}
	#endregion
		
	#region OTHER_FUNCTION
	public void ui_infoManager_bt_ok0()
	{
	}
	
	public void ui_infoManager_bt_ok()
	{
		UiMain.HideAll();
		UiMain.Show_DefaultUI(true);
	
		GuestMgr.Show_All_By_Zoom();	
		BuildingMgr.GuideShow(true);
	}	
		
	public void ui_infoManager_bt_upgrade()
	{
	}
	#endregion
}
