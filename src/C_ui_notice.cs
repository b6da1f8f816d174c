using UnityEngine;

/// <summary>
/// Notice popup (ui_notice): a title, which for a notice sent to all users is the sender's
/// nickname, and the message, closed with OK.
/// </summary>
public class C_ui_notice : UiBase
{
	UILabel m_LB_Title;
	UILabel m_LB_Data;

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_Title = Util.FindChild(m_pGO, "ui_notice_txt_title").GetComponent<UILabel>();
		m_LB_Data = Util.FindChild(m_pGO, "ui_notice_txt_data").GetComponent<UILabel>();
		m_LB_Title.text = string.Empty;
		m_LB_Data.text = string.Empty;

		Initialize_text(m_pGO, "ui_notice_txt_ok", 70000235);

		ObjLoader.SetInvoke(m_pGO.transform);
	}

	/// <summary>
	/// Drawn over the other panels, like the sliding alarm.
	/// </summary>
	public override void Just_Show(bool _IsShow)
	{
		IsShowing = _IsShow;

		if (_IsShow)
			ObjLoader.SetLayer_UI_PopUp(m_pGO);
		else
			ObjLoader.SetLayer_Not_Render(m_pGO);
	}

	public void SetText(string _strTitle, string _strMessage)
	{
		m_LB_Title.text = _strTitle;
		m_LB_Data.text = _strMessage;
	}

	public void ui_notice_bt_ok()
	{
		Hide();
	}
}
