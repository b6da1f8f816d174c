using UnityEngine;

/// <summary>
/// Sits on an event guest's balloon icon; a tap on the icon goes to that guest's EG.Click.
/// </summary>
public class Click_EG : MonoBehaviour
{
    public EG m_EG;

    public void ui_icon_visitor()
    {
        m_EG.Click();
    }

    public void ui_icon_img_visitor()
    {
        m_EG.Click();
    }
}
