/*
 * Creates the completion popup from a prefab, fills in its fixed texts and sends its OK button to
 * a method named ui_tutorialPopup_bt_ok on invokeTarget. SetLabel writes the body text, and Clear
 * hides the popup and drops the references.
 */
using UnityEngine;

public class UI_TutorialPopup
{
    GameObject m_Root;
    UILabel m_LB;

    public void Open(Transform parent, Transform invokeTarget)
    {
        m_Root = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_tutorialPopup", parent, false);

        m_LB = Util.FindChild(m_Root, "ui_tutorialPopup_txt_data").GetComponent<UILabel>();
        Util.Initialize_text(m_Root, "ui_tutorialPopup_txt_ok", 70000463);        
        Util.Initialize_text(m_Root, "ui_tutorialPopup_txt_title", 70000682);

        ObjLoader.SetInvoke(m_Root.transform, invokeTarget, "ui_tutorialPopup_bt_ok");
    }

    public void SetLabel(string _desc)
    {
        // Does nothing before Open or after Clear, because m_LB is null then.
        if (m_LB != null)
        {
            m_LB.text = _desc;
        }
    }

    public void Clear()
    {        
        // The popup is hidden, not destroyed. Each Open creates a new instance.
        ObjLoader.SetLayer_Not_Render(m_Root);
        m_Root = null;
        m_LB = null;
    }
}
