/*
 * Runs a building with no production: owner balloons never show, and a click opens the bottom bar
 * with edit, sell from Sale_Lv, and info plus inventory from Touch_Lv.
 */
using UnityEngine;

public class BuildingType_Exterior : BuildingType
{
    public BuildingType_Exterior(BuildingData _parent)
        : base(_parent, false)
    {

    }

    protected override bool IsPopUp_BalloonUI_Mine(eBUI_Type _Type)
    {
        return false;
    }

	protected override void Click_When_Playing()
	{
		UiMain.Hide_FriendList();
		UiMain.Show(eUI.UnderBt, true);
		UiMain.Refresh(eUI.UnderBt);
		
		C_ui_underBt _ui = (C_ui_underBt)UiMain.Get(eUI.UnderBt);


        Add_Button_Edit_After_Check(_ui);

        if (m_Current_Level() >= m_pLimited.Sale_Lv)
            _ui.AddButton(eUnderBt.sell, Button_Sell);

        if (m_Current_Level() >= m_pLimited.Touch_Lv)
        {
            _ui.AddButton(eUnderBt.info, Button_Info);
            Add_Inven(_ui);

            Reserve_Ani(eAniState.Producing_Click, eAniState.Producing_Select);
        }
        else
        {
            // Below Touch_Lv the bar just opened is closed again and the method returns without
            // refreshing the animation.
            UiMain.Show(eUI.UnderBt, false);
            UiMain.Show_DefaultUI(true);
            return;
        }

		_ui.Refresh_Animation();
	}

	/// <summary>
	/// UI layer changes are ignored for this type.
	/// </summary>
	public override void Set_UI_Layer(int _UI_Layer)
	{
		//None-Pass
	}
}
