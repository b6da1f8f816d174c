using UnityEngine;

public abstract class Tap_
{
    protected GameObject    mParent;
    protected C_ui_social   mSocial;

    protected Tap_()
    {
    }
    /// <summary>
    /// Every Initialize, even after the first lookup, replaces the navigation list, discarding any
    /// back history.
    /// </summary>
    public virtual void Initialize()
    {
        if (null == mParent)
        {
            mParent     = GameObject.Find("ui_social");
            mSocial     = mParent.GetComponent<C_ui_social>();
        }

        TapNavigateMgr.Init();
    }

    public virtual void Close()
    {
    }

    public virtual void Update()
    {
    }

    public void Initialize_text(GameObject pParent, string strChild, int _stringNum)
    {
        Util.Initialize_text(pParent, strChild, _stringNum);
    }

    /// <summary>
    /// After _Removed left the list, numbers each row's buttons again by the row's place, so a
    /// later tap names the row it is on.
    /// </summary>
    protected static void Renumber_Rows(UIGrid _List, Transform _Removed)
    {
        int iindex = 0;
        foreach (Transform child in _List.transform)
        {
            if (child == _Removed)
                continue;
            foreach (var listener in child.GetComponentsInChildren<UIButtonMessage>())
                listener.functionParam = iindex.ToString();
            iindex++;
        }
    }

    public abstract void Open();

    public virtual void Open(int _Key)
    {
    }

    public abstract void TopLeftButtonEvent();
}
