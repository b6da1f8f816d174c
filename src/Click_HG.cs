/*
 * Both handlers forward a click to the assigned m_HG, so they behave identically.
 */
using UnityEngine;
using System.Collections.Generic;     // 리스트쓰려고.

public class Click_HG : MonoBehaviour
{
    public HG m_HG;

    public void ui_icon_heart()
    {
        m_HG.Click();
    }

    public void ui_icon_heart_friend()
    {
        m_HG.Click();
    }
}
