using UnityEngine;

/// <summary>
/// Button bar of the manager NPC (ui_underBtMgr): the coin and exp the manager has earned since
/// the last harvest (ManagerEventMgr keeps them in Global.m_MyManagerInfo), a harvest button
/// (PK_CM_MANAGER_HARVEST) and the manager's info.
/// </summary>
public class C_ui_underBtMgr : UiBase
{
	#region MEMBER_VARIABLES
	UILabel m_LB_Coin;
	UILabel m_LB_Exp;
	GameObject m_Bt_Harvest;
	Animation m_pAni;
	#endregion

	#region BASIC_FUNCTION
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		m_LB_Coin = Util.FindChild(m_pGO, "ui_underBtMgr_txt_coin").GetComponent<UILabel>();
		m_LB_Exp = Util.FindChild(m_pGO, "ui_underBtMgr_txt_exp").GetComponent<UILabel>();
		m_Bt_Harvest = Util.FindChild(m_pGO, "ui_underBtMgr_bt_harvest");
		m_pAni = m_pGO.animation;

		ObjLoader.SetInvoke(m_pGO.transform);
	}
	#endregion

	#region USER_DEFINE
	public void Open()
	{
		UiMain.Hide_FriendList();
		UpdateObtain();
		m_pAni.Play("ui_underBtMgr");
	}

	/// <summary>
	/// Redraws the earned sums; the harvest button is there only when something was earned.
	/// </summary>
	public void UpdateObtain()
	{
		int _Coin = Global.m_MyManagerInfo.GetMiddleSumCoin();
		int _Exp = Global.m_MyManagerInfo.GetMiddleSumExp();

		m_LB_Coin.text = FIcon._CoinIcon() + _Coin;
		m_LB_Exp.text = _Exp.ToString();

		ObjLoader.Show_UI(m_Bt_Harvest, _Coin > 0 || _Exp > 0);
	}
	#endregion

	#region OTHER_FUNCTION
	/// <summary>
	/// Sends the sums earned so far; the answer gives the new totals and starts the next period.
	/// </summary>
	public void ui_underBtMgr_bt_harvest()
	{
		int _Coin = Global.m_MyManagerInfo.GetMiddleSumCoin();
		int _Exp = Global.m_MyManagerInfo.GetMiddleSumExp();

		Hide();
		UiMain.Show_DefaultUI(true);

		if (_Coin <= 0 && _Exp <= 0)
			return;

		PacketSendMgr.Send_PK_CM_MANAGER_HARVEST(_Coin, _Exp);
	}

	public void ui_underBtMgr_bt_info()
	{
		Hide();
		UiMain.Show_ManagerInfo();
	}
	#endregion
}
