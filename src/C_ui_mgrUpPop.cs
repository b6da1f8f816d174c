/*
 * Bare popup: Initialize only calls the base, Refresh and Open do nothing, and the close button
 * hides it.
 */
using UnityEngine;

public class C_ui_mgrUpPop : UiBase
{
	#region MemberVariable
	UnityEngine.GameObject m_Text;
	UIButton m_Close;
	#endregion

	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);
	}

	public override void Refresh()
	{
	}

	public void ui_mgrUpPop_bt_close()
	{
		base.Hide();
	}

	public void Open(int iManagerID)
	{
	}
}
