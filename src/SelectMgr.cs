/*
 * Every member of this static class has an empty body, so calling any of them has no effect.
 */
using UnityEngine;


public static class SelectMgr
{
    public static void Initialize()
    {
    }


    public static void SetWhose( BuildingData _pWhose )
    {
    }

    public static void Refresh(ref BuildingData _pWhose)
    {
    }

    static void Return_OriginalObj_Normal()
    {
    }
    #region Common position



    public static void Show(bool _Show)
    {
    }
    #endregion
}
