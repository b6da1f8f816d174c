/*
 * Holds a prefab of pointer images, one per eTuto_Arrow_Type, stored at the enum's int value.
 * OnArrow makes one image visible and can also move it; AllOffArrow hides them all. Because each
 * image is shown by switching its layer, several can be visible at once until AllOffArrow runs.
 */
using UnityEngine;

public class UI_Tutorial_Arrow
{
    GameObject m_Root;
    GameObject[] m_Childs;
    int m_childsCnt;

    public void Init(Transform parent)
    {
        // Only the first call creates the prefab.
        if (m_Root != null) return;

        m_Root = ObjLoader.Create("UI_data/0_prefab/1_common/", "ui_tutorialArrow", parent, false);
        // The array has 13 slots, so every eTuto_Arrow_Type used as an index must be below 13. A
        // slot whose child isn't found by name keeps whatever Util.FindChild returned.
        m_childsCnt = 13;
        m_Childs = new GameObject[m_childsCnt];

        m_Childs[(int)eTuto_Arrow_Type.table] = Util.FindChild(m_Root, "ui_tutorialText_img_table");
        m_Childs[(int)eTuto_Arrow_Type.food] = Util.FindChild(m_Root, "ui_tutorialText_img_food");
        m_Childs[(int)eTuto_Arrow_Type.foodEnd] = Util.FindChild(m_Root, "ui_tutorialText_img_foodEnd");
        m_Childs[(int)eTuto_Arrow_Type.magicGuide] = Util.FindChild(m_Root, "ui_tutorialText_img_magicGuide");
        m_Childs[(int)eTuto_Arrow_Type.coinGuide] = Util.FindChild(m_Root, "ui_tutorialText_img_coinGuide");
        m_Childs[(int)eTuto_Arrow_Type.cashGuide] = Util.FindChild(m_Root, "ui_tutorialText_img_cashGuide");
        m_Childs[(int)eTuto_Arrow_Type.heartGuide] = Util.FindChild(m_Root, "ui_tutorialText_img_heartGuide");
        m_Childs[(int)eTuto_Arrow_Type.shop] = Util.FindChild(m_Root, "ui_tutorialText_img_shop");
        m_Childs[(int)eTuto_Arrow_Type.shopBuy] = Util.FindChild(m_Root, "ui_tutorialText_img_shopBuy");
        m_Childs[(int)eTuto_Arrow_Type.ok] = Util.FindChild(m_Root, "ui_tutorialText_img_ok");
        m_Childs[(int)eTuto_Arrow_Type.candy] = Util.FindChild(m_Root, "ui_tutorialText_img_candy");
        m_Childs[(int)eTuto_Arrow_Type.candyOk] = Util.FindChild(m_Root, "ui_tutorialText_img_candyOk");
        m_Childs[(int)eTuto_Arrow_Type.interior] = Util.FindChild(m_Root, "ui_tutorialText_img_inter");
    }

    public void Clear()
    {
        // Drops the references without hiding or destroying the prefab. Because m_Root becomes
        // null, a later Init creates a new copy.
        m_Root = null;

        for (int i = 0; i < m_childsCnt; ++i)
        {
            m_Childs[i] = null;
        }
        m_Childs = null;
    }

    public void OnArrow(eTuto_Arrow_Type arrowType)
    {
        ObjLoader.SetLayer_UI(m_Childs[(int)arrowType]);
    }

    public void OnArrow(eTuto_Arrow_Type arrowType, Vector3 _Pos)
    {
        Util.Log("_Pos " + _Pos);
        ObjLoader.SetLayer_UI(m_Childs[(int)arrowType]);
        // Sets the world position, so _Pos must be in world space.
        m_Childs[(int)arrowType].transform.position = _Pos;
    }

    public void AllOffArrow()
    {
        // Goes through all 13 slots.
        foreach (GameObject _Obj in m_Childs)
        {
            ObjLoader.SetLayer_Not_Render(_Obj);
        }        
    }
}
