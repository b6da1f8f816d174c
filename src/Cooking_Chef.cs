/*
 * Holds a chef's scene object; m_GO must be set before CreateEffect or Release.
 */
using UnityEngine;

public class Cooking_Chef {
    public GameObject m_GO;

    public Cooking_Chef()
    {
        m_GO = null;
	}
    public void CreateEffect()
    {
        ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_appear",m_GO.transform.position);
    }

    public void Release()
    {
        ObjLoader.Destroy(m_GO);
    }
}
