/*
 * Loads prefabs and instantiates them with common setup, then applies layer, visibility,
 * button-enable and button-message wiring across GameObject hierarchies. LoadResource chooses
 * between Resources and BundleMgr depending on editor or player. Every Create overload goes
 * through Create_Real, which caches each loaded prefab in m_hash and can finish with SetInvoke.
 * The SetLayer helpers recurse over children and tie visibility to the layer: LAYER_NOT_RENDER
 * deactivates objects and any other layer activates them.
 */
using UnityEngine;
using System.Collections;

public static class ObjLoader
{
    static bool IsInit;
    static PatchLoader mPatch;
    static bool m_IsLog = false;

    /// <summary>
    /// Prefab cache keyed by folder path concatenated with prefab name; created by Initialize and
    /// emptied by Release, which leaves IsInit set so the same table is reused.
    /// </summary>
    static Hashtable m_hash = null;

    static public void Initialize()
    {
        if (IsInit)
        {
            return;
        }

        m_hash = new Hashtable();

        IsInit = true;
    }

    static public void Release()
    {
        m_hash.Clear();
    }

    public static Object LoadResource(string _FolderPath, string _PrefabName)
    {
        return LoadResource(_FolderPath + _PrefabName);
    }

    public static Object LoadResource(string _PrefabFullPath)
    {
        Object _pObj_1 = null;

        // The editor tries Resources first and falls back to asset bundles, while built players
        // try bundles first and fall back to Resources, so a path present in both resolves
        // differently in the two.
        if (Application.isEditor)
        {
            _pObj_1 = Resources.Load(_PrefabFullPath);

            if (_pObj_1 == null)
            {
                _pObj_1 = BundleMgr.LoadRes(_PrefabFullPath);
            }
        }
        else
        {
            _pObj_1 = BundleMgr.LoadRes(_PrefabFullPath);
            if (_pObj_1 == null)
            {
                if (m_IsLog) Util.Log("@@ ObjLoader. LoadResource  LoadRes [ x ] = " + _PrefabFullPath);
                _pObj_1 = Resources.Load(_PrefabFullPath);
            }
            else
            {
                if (m_IsLog) Util.Log("@@ ObjLoader. LoadResource  LoadRes [ o ] = " + _PrefabFullPath);
            }
        }

        return _pObj_1;
    }

    static GameObject Create_Real(string _FolderPath, string _PrefabName, Transform _Parent, bool _Is_Auto_Invoke)
    {
        #region LOG!!! for editor!! 
        if (m_IsLog)
        {
            Util.Log(
                "@@ Create Real:" + _FolderPath + _PrefabName
            + "\nFolder:" + _FolderPath
            + ", FileName :" + _PrefabName
            );
        }
        #endregion

        if (!IsInit)
        {
            Initialize();
        }

        GameObject tempOrg = null;
        // The Hashtable indexer yields null for a missing key, so the first request for a path
        // loads the prefab and later requests reuse the stored one; a failed load is not cached
        // and is tried again on the next call.
        if (m_hash[_FolderPath + _PrefabName] == null)// 해당오브젝트 처음부를땐 핃요함.
        {
            tempOrg = (GameObject)LoadResource(_FolderPath, _PrefabName);

            if (tempOrg == null)
            {
                Util.LogError(
                    "Create LoadResource File Not Found!!  Full:" + _FolderPath + _PrefabName
                    + "\nFolder:" + _FolderPath
                    + ", FileName :" + _PrefabName
                    );
                return null;

            }

            m_hash.Add(_FolderPath + _PrefabName, tempOrg);
        }
        else
        {
            tempOrg = (GameObject)m_hash[_FolderPath + _PrefabName];
        }

        GameObject temp = (GameObject)Object.Instantiate(tempOrg, Vector3.zero, Quaternion.identity);

        if (temp == null)
        {
            Util.LogError(
                "Create Instantiate File Not Found!!  --- strResPath:" + _FolderPath + ",PrefabName : " + _PrefabName
                );
            return null;
        }
         

        // After reparenting, the prefab's own position becomes the local offset under the parent
        // and scale is reset to one. The name is set to the prefab name without Unity's "(Clone)"
        // suffix, so GameObject.Find and the name-based SetInvoke fallback match it.
        temp.transform.parent = _Parent;
         temp.transform.localPosition = tempOrg.transform.position;
        temp.transform.localScale = Vector3.one;
        temp.name = _PrefabName;

        // mute is set from the effect-sound option as it stands when the object is created.
        if (temp.audio)
        {
            temp.audio.mute = Global.m_Option.EffectSoundOn ? false : true;
        }

        if (_Is_Auto_Invoke)
        {
            SetInvoke(temp.transform);
        }



        return temp;
    }

    public static GameObject Create(string _FolderPath, string _PrefabName, bool _Is_Auto_Invoke)
    { return Create_Real(_FolderPath, _PrefabName, null, _Is_Auto_Invoke); }

    public static GameObject Create(string _FolderPath, string _PrefabName)
    { return Create_Real(_FolderPath, _PrefabName, null, true); }

    /// <summary>
    /// localPosition is set after creation, replacing the prefab-derived offset; with no parent
    /// this is a world position.
    /// </summary>
    public static GameObject Create(string _FolderPath, string _PrefabName, Vector3 pV, bool _Is_Auto_Invoke)
    {
        GameObject temp = Create_Real(_FolderPath, _PrefabName, null, _Is_Auto_Invoke);
        temp.transform.localPosition = pV;

        return temp;
    }

    public static GameObject Create(string _FolderPath, string _PrefabName, Vector3 pV)
    {
        GameObject temp = Create_Real(_FolderPath, _PrefabName, null, true);
        temp.transform.localPosition = pV;

        return temp;
    }

    public static GameObject Create(string _FolderPath, string _PrefabName, Transform _Parent, bool _Is_Auto_Invoke)
    { return Create_Real(_FolderPath, _PrefabName, _Parent, _Is_Auto_Invoke); }

    public static GameObject Create(string _FolderPath, string _PrefabName, Transform _Parent)
    { return Create_Real(_FolderPath, _PrefabName, _Parent, true); }

    /// <summary>
    /// DestroyImmediate removes the object within the same call instead of at the end of the frame
    /// as Destroy would.
    /// </summary>
    public static void Destroy(GameObject _obj)
    {
        if (_obj == null)
        {
            return;
        }

        GameObject.DestroyImmediate(_obj);
        _obj = null;
    }

    /// <summary>
    /// GameObject.Find matches only active objects, so an inactive object with this name, such as
    /// one hidden through LAYER_NOT_RENDER, is not destroyed.
    /// </summary>
    public static void Destroy(string _PrefabName)
    {
        GameObject _obj = GameObject.Find(_PrefabName);
        if (_obj == null)
        {
            return;
        }

        Destroy(_obj);
    }

    public static void SetLayer_UI_PopUp(GameObject pParent)
    {
        if (pParent == null)
        {
            return;
        }

        SetLayer(pParent.transform, (int)eLAYER.LAYER_UI_POPUP);
    }

    public static void SetLayer_UI_ViewMode(GameObject pParent)
    {
        if (pParent == null)
        {
            return;
        }
        SetLayer(pParent.transform, (int)eLAYER.LAYER_VIEWMODE);
    }

    
    public static void SetLayer_UI(GameObject pParent)
    {
        if (pParent == null)
        {
            return;
        }

        if (m_IsLog) Util.Log("O ] = " + pParent.name);

        SetLayer(pParent.transform, (int)eLAYER.LAYER_UI);
    }
   
    public static void SetLayer_Not_Render(GameObject pParent)
    {
        if (pParent == null)
        {
            return;
        }

        if (m_IsLog) Util.Log("X ] = " + pParent.name);

        SetLayer(pParent.transform, (int)eLAYER.LAYER_NOT_RENDER);
    }

    public static void SetLayer(GameObject pParent, int nLayer)
    {
        if (pParent == null)
        {
            return;
        }

        SetLayer(pParent.transform, nLayer);
    }

    /// <summary>
    /// Sets this node's layer, activates or deactivates the node to match, then recurses into every
    /// child. Each node is toggled on its own, so children hidden through LAYER_NOT_RENDER stay
    /// inactive until a later call with another layer reactivates them.
    /// </summary>
    public static void SetLayer(Transform pParent, int nLayer)
    {
        if (pParent == null)
        {
            return;
        }

        GameObject pGo = pParent.gameObject;

        if (pGo.layer != nLayer)
        {
            pGo.layer = nLayer;
        }

        if (nLayer == (int)eLAYER.LAYER_NOT_RENDER)
        {            
            if (pGo.activeSelf)
            {
                NGUITools.SetActive(pGo, false);
            }
        }
        else
        {
            if (pGo.activeSelf == false)
            {
                NGUITools.SetActive(pGo, true);
            }
        }
        
        int _ChildCount = pParent.GetChildCount();

        for (int i = 0; i < _ChildCount; i++)
        {
            SetLayer(pParent.GetChild(i), nLayer);
        }
    }

    /// <summary>
    /// Visible means LAYER_UI with the whole hierarchy activated; hidden means LAYER_NOT_RENDER
    /// with every node deactivated.
    /// </summary>
    public static void Show_UI(GameObject _pGO, bool _Is)
    {
        if (_pGO == null)
        {
            return;
        }

        if (_Is)
        {
            SetLayer_UI(_pGO);
        }
        else
        {
            SetLayer_Not_Render(_pGO);
        }
    }

    public static void SetEnable(Transform _pTransform, bool _Is)
    {
        if (_pTransform == null)
        {
            Util.LogError("SetInvoke : _pTransform Is Null");
            return;
        }

        // 본인
        UIButton _pBtn = _pTransform.GetComponent<UIButton>();
        if (_pBtn != null)
        {
            _pBtn.isEnabled = _Is;
        }

        // 찾아서 모두 넣어줌
        Component[] tabBtns = _pTransform.GetComponentsInChildren(typeof(UIButton), true);
        if (tabBtns == null)
        {
            return;
        }

        // GetComponentsInChildren also returns the button on this transform itself, hence the
        // _pBtn skip. Each child call collects its own descendants again, so buttons nested under
        // other buttons are set more than once with the same value.
        foreach (UIButton tb in tabBtns)
        {
            if (_pBtn != tb)
            {
                SetEnable(tb.transform, _Is);
            }
        }
    }

    /// <summary>
    /// Only the single child found by Util.FindChild changes, without recursion; a missing child or
    /// one without a UIButton is ignored.
    /// </summary>
    public static void SetEnable(Transform _pParent, string _ID, bool _Is)
    {
        if (_pParent == null)
        {
            Util.LogError("SetInvoke : _pTransform Is Null");
            return;
        }

        Transform _FindObj = Util.FindChild(_pParent, _ID);
        if (_FindObj != null)
        {
            UIButton _pBtn = _FindObj.GetComponent<UIButton>();
            if (_pBtn != null)
            {
                _pBtn.isEnabled = _Is;
            }
        }
    }

    /// <summary>
    /// Points every UIButtonMessage in the hierarchy, inactive ones included, at the root object. A
    /// button with an empty functionName gets its GameObject name, so a button object named
    /// "OnClose" invokes OnClose on the root; names already set are kept.
    /// </summary>
    public static void SetInvoke(Transform _pTransform)
    {
        if (_pTransform == null)
        {
            Util.LogError("SetInvoke : _pTransform Is Null");
            return;
        }

        // 찾아서 모두 넣어줌
        Component[] tabBtns = _pTransform.GetComponentsInChildren(typeof(UIButtonMessage), true);

        foreach (UIButtonMessage tb in tabBtns)
        {
            UIButtonMessage _btnmsg = tb.GetComponent<UIButtonMessage>();
            _btnmsg.target = _pTransform.gameObject;

            if (string.IsNullOrEmpty(_btnmsg.functionName))
            {
                _btnmsg.functionName = tb.gameObject.name;
            }
        }
    }

    /// <summary>
    /// Same wiring with an explicit target; every unnamed button under _src is given the same
    /// _functionName.
    /// </summary>
    public static void SetInvoke(Transform _src, Transform _target, string _functionName)
    {
        if (_src == null || _target == null)
        {
            Util.Log("SetInvoke : null return  src=" + _src + ",Target=" + _target);
            return;
        }

        Component[] tabBtns = _src.GetComponentsInChildren(typeof(UIButtonMessage), true);

        foreach (UIButtonMessage tb in tabBtns)
        {
            UIButtonMessage _btnmsg = tb.GetComponent<UIButtonMessage>();
            _btnmsg.target = _target.gameObject;

            if (string.IsNullOrEmpty(_btnmsg.functionName))
            {
                _btnmsg.functionName = _functionName;
            }
        }
    }

    /// <summary>
    /// Empty function names fall back to each button's transform name, which is its GameObject
    /// name, as in the single-argument overload but with a separate target.
    /// </summary>
    public static void SetInvoke(Transform _src, Transform _target)
    {
        if (_src == null || _target == null)
        {
            Util.Log("SetInvoke : null return  src=" + _src + ",Target=" + _target);
            return;
        }

        // 찾아서 모두 넣어줌
        Component[] tabBtns = _src.GetComponentsInChildren(typeof(UIButtonMessage), true);

        foreach (UIButtonMessage tb in tabBtns)
        {
            UIButtonMessage _btnmsg = tb.GetComponent<UIButtonMessage>();
            _btnmsg.target = _target.gameObject;

            if (string.IsNullOrEmpty(_btnmsg.functionName))
            {
                _btnmsg.functionName = _btnmsg.transform.name;
            }
        }
    }
}
