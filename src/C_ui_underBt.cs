using UnityEngine;

/// <summary>
/// Button bar under a tapped building (ui_underBt). Refresh empties it; the building then adds
/// the buttons it offers (AddButton, AddAdColony) and Refresh_Animation lays them out. A tap
/// closes the bar and calls the building's handler.
/// </summary>
public class C_ui_underBt : UiBase
{
	public delegate void OnButton();

	#region MEMBER_VARIABLES
	GameObject[] m_btList = new GameObject[(int)eUnderBt.Max];
	OnButton[] m_OnButton = new OnButton[(int)eUnderBt.Max];

	GameObject m_Bt_AdColony;
	OnButton m_OnAdColony;

	UILabel m_LB_Candy;
	UIGrid m_Grid;
	Animation m_pAni;

	BuildingType m_pBuildingType;
	#endregion

	#region BASIC_FUNCTION
	public override void Initialize(eUI _ui)
	{
		base.Initialize(_ui);

		// One button per eUnderBt, named after it: ui_underBt_bt_inven, ui_underBt_bt_candy ...
		for (int i = 0; i < (int)eUnderBt.Max; i++)
		{
			m_btList[i] = Util.FindChild(m_pGO, "ui_underBt_bt_" + (eUnderBt)i);
		}
		m_Bt_AdColony = Util.FindChild(m_pGO, "ui_underBt_bt_adColony");

		m_LB_Candy = Util.FindChild(m_pGO, "ui_underBt_txt_candy").GetComponent<UILabel>();
		m_Grid = Util.FindChild(m_pGO, "ui_underBt_grid").GetComponent<UIGrid>();
		m_pAni = m_pGO.animation;

		ObjLoader.SetInvoke(m_pGO.transform);
	}

	/// <summary>
	/// Every button off, no building; the caller adds its buttons after this.
	/// </summary>
	public override void Refresh()
	{
		for (int i = 0; i < (int)eUnderBt.Max; i++)
		{
			m_OnButton[i] = null;
		}
		m_OnAdColony = null;
		m_pBuildingType = null;
	}

	/// <summary>
	/// A closed bar keeps no handlers, so a later Refresh_Animation without Refresh shows nothing
	/// of the last building.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		Refresh();
	}
	#endregion

	#region USER_DEFINE
	public void AddButton(eUnderBt _Type, OnButton _Func)
	{
		m_OnButton[(int)_Type] = _Func;
	}

	public void AddAdColony(OnButton _Func)
	{
		m_OnAdColony = _Func;
	}

	/// <summary>
	/// The video button is not offered for this building after all.
	/// </summary>
	public void NotUseColony()
	{
		m_OnAdColony = null;
	}

	/// <summary>
	/// The building whose buttons are shown; the candy button shows its finish-now price.
	/// </summary>
	public void SetBuildingType(BuildingType _pBuildingType)
	{
		m_pBuildingType = _pBuildingType;
	}

	/// <summary>
	/// Shows the added buttons only, side by side, and plays the bar's opening.
	/// </summary>
	public void Refresh_Animation()
	{
		for (int i = 0; i < (int)eUnderBt.Max; i++)
		{
			ObjLoader.Show_UI(m_btList[i], m_OnButton[i] != null);
		}
		ObjLoader.Show_UI(m_Bt_AdColony, m_OnAdColony != null);

		if (m_OnButton[(int)eUnderBt.candy] != null && m_pBuildingType != null)
			m_LB_Candy.text = FIcon._CandyIcon() + m_pBuildingType.Get_Fast_Producing_Cost();
		else
			m_LB_Candy.text = string.Empty;

		m_Grid.Reposition();
		m_pAni.Play("ui_underBt");
	}

	public void VisitToFriend_byUKey(long _MoveUserKey)
	{
		base.VisitToFriend_byUKey((int)_MoveUserKey);
	}

	void Press(eUnderBt _Type)
	{
		OnButton _Func = m_OnButton[(int)_Type];

		// The bar closes first; the handler may open another window or the bar again.
		UiMain.Show(eUI.UnderBt, false);

		if (_Func != null)
			_Func();
	}
	#endregion

	#region OTHER_FUNCTION
	public void ui_underBt_bt_inven()
	{
		Press(eUnderBt.inven);
	}

	public void ui_underBt_bt_candy()
	{
		Press(eUnderBt.candy);
	}

	public void ui_underBt_bt_info()
	{
		Press(eUnderBt.info);
	}

	public void ui_underBt_bt_edit()
	{
		Press(eUnderBt.edit);
	}

	public void ui_underBt_bt_sell()
	{
		Press(eUnderBt.sell);
	}

	public void ui_underBt_bt_photo()
	{
		Press(eUnderBt.photo);
	}

	public void ui_underBt_bt_scale()
	{
		Press(eUnderBt.scale);
	}

	public void ui_underBt_bt_recipe()
	{
		Press(eUnderBt.recipe);
	}

	public void ui_underBt_bt_adColony()
	{
		OnButton _Func = m_OnAdColony;

		UiMain.Show(eUI.UnderBt, false);

		if (_Func != null)
			_Func();
	}
	#endregion
}
