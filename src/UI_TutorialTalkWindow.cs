/*
 * Wraps the talk window already in the scene. Init finds the root and its parts by name and
 * records the local positions of two marker children; SetPos later moves the text block to one of
 * those positions. The window and its next button are shown and hidden by switching layers, not by
 * activating objects.
 */
using UnityEngine;

public class UI_TutorialTalkWindow
{
    public enum ePos
    {
        eTop,
        eBottom
    }
    
    public Transform m_Root;   
    Transform m_TextObj;
    UILabel m_LabelDesc;
    GameObject m_NextBtn;

    Vector3 m_vTopPos;
    Vector3 m_vBottomPos;

    public void Init()
    {
        m_Root = GameObject.Find("ui_tutorialText").transform;        
        m_TextObj = Util.FindChild(m_Root, "ui_tutorialText_obj");        
        // m_LabelDesc is the first label found under the root, so the talk text must be the first
        // label in the window's hierarchy.
        m_LabelDesc = m_Root.GetComponentInChildren<UILabel>();

        m_vTopPos = Util.FindChild(m_Root, "ui_tutorialText_top").transform.localPosition;
        m_vBottomPos = Util.FindChild(m_Root, "ui_tutorialText_under").transform.localPosition;

        m_NextBtn = Util.FindChild(m_Root.gameObject, "ui_tutorialText_bt_next");
    }

    public void Clear()
    {
        m_Root = null;
        m_TextObj = null;
        m_LabelDesc = null;
        m_NextBtn = null;
    }

    public void SetPos(ePos _pos)
    {
        // Any other value leaves the position unchanged.
        switch (_pos)
        {
            case ePos.eTop:
                m_TextObj.localPosition = m_vTopPos;
                break;
            case ePos.eBottom:
                m_TextObj.localPosition = m_vBottomPos;
                break;
        }
    }

    public void SetTalkMessage(string _message)
    {
        m_LabelDesc.text = _message;
    }

    public void ShowTalkLabel(bool _IsShow)
    {
        // Every show restarts the window's intro animation. Hiding only changes the layer.
        if (_IsShow)
        {
            ObjLoader.SetLayer_UI(m_Root.gameObject);
            m_Root.animation.Play("ui_tutorialText");
        }
        else
            ObjLoader.SetLayer_Not_Render(m_Root.gameObject);
    }

    public void ShowNextBtn(bool _IsShow)
    {
        if (_IsShow)
        {
            ObjLoader.SetLayer_UI(m_NextBtn);
        }
        else
            ObjLoader.SetLayer_Not_Render(m_NextBtn);
    }
}
