/*
 * Guide popup that shows a character sprite and one message from the string table, and holds a
 * callback for the caller. Popup turns off camera scroll and zoom and stores the callback.
 * ui_guideEvent_bt_next calls the callback without hiding, except on the last message. Hide calls
 * the callback and turns the camera back on.
 */
using UnityEngine;

public class C_ui_guideEvent : UiBase
{
	public delegate void OnClose();

	public enum ePS { img_cha = 0, Max}
	public enum eST { txt_data = 0, txt_title , Max}

	#region MEMBER_VARIABLES
	OnClose m_Close_Func;

	UILabel[] m_textList = new UILabel[(int)eST.Max];
	UISprite[] m_SpriteList = new UISprite[(int)ePS.Max];

	GameObject m_Btn_Close;
	UIButton m_Btn_Next;
	bool m_IsLast;
	#endregion
	
	#region BASIC_FUNCTION

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_Btn_Close= Util.FindChild(m_pGO, "ui_guideEvent_bt_close");
		m_Btn_Next = Util.FindChild(m_pGO, "ui_guideEvent_bt_next").GetComponent<UIButton>();

		m_SpriteList[(int)ePS.img_cha] = Util.FindChild(m_pGO, "ui_guideEvent_img_cha").GetComponent<UISprite>();

		m_textList[(int)eST.txt_data] = Util.FindChild(m_pGO, "ui_guideEvent_txt_data").GetComponent<UILabel>();
		m_textList[(int)eST.txt_title] = Util.FindChild(m_pGO, "ui_guideEvent_txt_title").GetComponent<UILabel>();

		m_textList[(int)eST.txt_data].text = string.Empty;
		m_textList[(int)eST.txt_title].text = string.Empty;
	}

	public override void Refresh()
	{
		// Dropping the callback stops a later Hide from calling back into an earlier caller.
		m_Close_Func = null;
	}
	#endregion
		
	#region USER_DEFINE
	public void Popup(int _Char_ID, int _StringNum, bool _IsLast, OnClose _Func)
	{
		Global.Set_EnableCamScroll(false);
		Global.Set_EnableCamZoom(false);

		m_Close_Func = _Func;
		// The character ID is used as the sprite name, and the sprite is then resized to its pixel
		// size.
		m_SpriteList[(int)ePS.img_cha].spriteName= _Char_ID.ToString();
		m_SpriteList[(int)ePS.img_cha].MakePixelPerfect();

		m_textList[(int)eST.txt_data].text = csvLoader.m_string_common.GetName(_StringNum);
			
		m_IsLast = _IsLast;

		// The close button appears only on the last message; earlier messages move on through the
		// next button.
		Show_Button_Close(_IsLast);
	}

	public override void Hide()
	{
		base.Hide();

		if(m_Close_Func!= null)
			m_Close_Func();

		Global.Set_EnableCamScroll(true);
		Global.Set_EnableCamZoom(true);
	}

	public void Show_Button_Close(bool _Is)
	{
		ObjLoader.Show_UI(m_Btn_Close, _Is);
	}
	#endregion
		
	#region OTHER_FUNCTION
	public void ui_guideEvent_bt_next()
	{
		// On the last message the next button does nothing, so close is the only way out.
		if(m_IsLast)
			return;

		if(m_Close_Func != null)
			m_Close_Func();
	}
	
	public void ui_guideEvent_bt_close()
	{
		Hide();
	}
	#endregion
}
