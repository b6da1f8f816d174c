/*
 * A UiBase window that only runs the base initialization and whose Refresh does nothing, so it
 * holds no state or behavior of its own.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////
//  Tap Class : Taps in Social Window
/////////////////////////////////////////////////////////////

public class C_ui_socialBoard : UiBase
{
    //==================================================
    //  Main Process
    //==================================================

    public override void Initialize(eUI _ui)
    {
        base.Initialize(_ui);
    }

    public override void Refresh()
    {
        
    }
}
