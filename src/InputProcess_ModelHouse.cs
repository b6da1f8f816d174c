/*
 * Input handling for the model house: press and hold are ignored, and a release only wakes the UI
 * when the blind is showing.
 */
using UnityEngine;
using GarmeDex.Define;

public class InputProcess_ModelHouse : InputProcess
{
    public InputProcess_ModelHouse()
    {
    }

    public override void Playing_MouseDown_L()
    {
        if (m_IsLog && Util.IsLoging) Util.Log("ModelHouse ---------- Playing_MouseDown_L");
    }

    public override void Playing_Mouse_L(float _deltaTime)
    {

    }
    public override void Playing_MouseUp_L()
    {
        if (m_IsLog && Util.IsLoging) Util.Log("ModelHouse ---- Playing_MouseUp_L");

        C_ui_blind blind_ui = (C_ui_blind)UiMain.Get(eUI.Blind);
        if (blind_ui != null /* UI가 살아 있음 */
             && blind_ui.IsShowing == true)// 숨겨져 있지 않는다면?
        {
            ResetTime_ForViewMode();
            return;
        }
    }
}
