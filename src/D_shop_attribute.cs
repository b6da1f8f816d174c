/*
 * Parses shop rows into records and stores each one in m_mapStr by ID. Each record takes its name
 * and description from csvLoader.m_string_item and, for most types, harvest and UI fields from
 * csvLoader.m_item_i_attribute. These lookups run inside SetData, so whatever those tables hold at
 * that moment is what gets copied. On-sale records are also copied into one or two per-category
 * lists, and changes to those copies never reach m_mapStr. BasicSort orders seven of the ten lists
 * by display number and numbers them from 10. LevelUpSort builds on that to move items unlocked at
 * a given level to the front.
 */
using System.Collections.Generic;
using UnityEngine;

public class D_shop_attribute : csvLoadModule
{
    /// <summary>
    /// Holds every parsed record, whether on sale or not, keyed by ID. GetData and
    /// GetData_byItemCode read only from here.
    /// </summary>
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    /// <summary>
    /// Category lists get copies of on-sale records during parsing. The special list takes rows
    /// with a nonzero Display_Special_No and a Type outside 10 to 12. The others are picked by
    /// Type: 0 Functional, 1 Deco, 2 Floor, 3 Sign, 4 Money, 5 Exterior, 10 SnowGlobe, 11
    /// BackGround, 12 Music.
    /// </summary>
    public List<_Data> m_SpecialItemList = new List<_Data>();
    public List<_Data> m_FunctionalList = new List<_Data>();
    public List<_Data> m_DecoList = new List<_Data>();
    public List<_Data> m_FloorList = new List<_Data>();
    public List<_Data> m_SignList = new List<_Data>();
    public List<_Data> m_MoneyList = new List<_Data>();
    public List<_Data> m_ExteriorList = new List<_Data>();
    public List<_Data> m_SnowGlobeList = new List<_Data>();
    public List<_Data> m_BackGroundList = new List<_Data>();
    public List<_Data> m_MusicList = new List<_Data>();

    /// <summary>
    /// The flag is passed straight to the base loader; the one-argument constructor below passes
    /// false instead.
    /// </summary>
    public D_shop_attribute(string _filename, bool _needCollect_AllCode) : base(_filename, _needCollect_AllCode)
    {
    }

    public D_shop_attribute(string _filename) : base(_filename, false)
    {
    }

    /// <summary>
    /// 최초로 Data 배열을 받아와서 저장하는것
    /// </summary>
    protected override void SetData(ref System.Collections.Generic.Queue<string> _convertedString)
    {
        // Columns 0 to 12 fill the fields in order. Extra columns are dequeued and dropped, and
        // missing ones leave fields at 0.
        int len = _convertedString.Count;

        _Data pData = new _Data();
        string strTemp;

        for (int cnt = 0; cnt < len; ++cnt)
        {
            strTemp = _convertedString.Dequeue();

            switch (cnt)
            {
                case 0: ParseV(ref pData.ID , strTemp); break;
                case 1: ParseV(ref pData.Type , strTemp); break;
                case 2: ParseV(ref pData.ItemID , strTemp); break;
                case 3: ParseV(ref pData.IsSale , strTemp); break;
                case 4: ParseV(ref pData.Buy_Limit_Type , strTemp); break;
                case 5: ParseV(ref pData.Buy_Limit_Value , strTemp); break;
                case 6: ParseV(ref pData.PayType , strTemp); break;
                case 7: ParseV(ref pData.Price , strTemp); break;
                case 8: ParseV(ref pData.IsPresent , strTemp); break;
                case 9: ParseV(ref pData.IsIcon , strTemp); break;
                case 10: ParseV(ref pData.DiscountRate , strTemp); break;
                case 11: ParseV(ref pData.Display_No , strTemp); break;
                case 12: ParseV(ref pData.Display_Special_No , strTemp); break;
            }
        }

        // Derived fields get fixed defaults before any lookup. Display_Level_No stays -1 in the
        // m_mapStr entry for good, because BasicSort only renumbers the list copies.
        pData.Display_Level_No = -1;       // 나중에 정렬을 위해 세팅함
        pData.Harvest_Get_Exp = 0;         // item_i_attribute 에서 값을 읽어옴
        pData.Harvest_Time = 0;
        pData.Harvest_Get_Coin = 0;
        pData.UI_Route = string.Empty;      // item_i_attribute 에서 값을 읽어옴
        pData.UI_Icon_Name = string.Empty;  // item_i_attribute 에서 값을 읽어옴
        pData.TempNewFlag = false;

        // Types 10, 11 and 12 take only name and description. They skip the item_i lookup, so
        // their harvest and UI fields stay 0 and empty. They never reach m_SpecialItemList,
        // whatever Display_Special_No holds.
        if (pData.Type == 11 || pData.Type == 12 || pData.Type == 10)
        {
            D_string_item._Data pStringBData = csvLoader.m_string_item.GetData(pData.ItemID);
            // Without a string entry, the name and description become empty strings rather than
            // null.
            if (pStringBData != null)
            {
                pData.ItemName = pStringBData.Name;
                pData.Description = pStringBData.Desc;
            }
            else
            {
                pData.ItemName = string.Empty;
                pData.Description = string.Empty;
            }

            // Add throws ArgumentException when an ID repeats. That happens before any list copy
            // is made, so a duplicate row reaches no list.
            m_mapStr.Add(pData.ID, pData);

            // Only an IsSale of exactly 1 puts a row into a list; any other value leaves it in the
            // map alone.
            if (pData.IsSale == 1)
            {
                // 스노우글로브
                if (pData.Type == 10)
                {
                    // A field-by-field copy, not the same object. TempNewFlag is not copied, so
                    // the copy starts false.
                    _Data pTemp1Data = new _Data();

                    pTemp1Data.ID = pData.ID;
                    pTemp1Data.Type = pData.Type;
                    pTemp1Data.ItemID = pData.ItemID;
                    pTemp1Data.IsSale = pData.IsSale;
                    pTemp1Data.Buy_Limit_Type = pData.Buy_Limit_Type;
                    pTemp1Data.Buy_Limit_Value = pData.Buy_Limit_Value;
                    pTemp1Data.PayType = pData.PayType;
                    pTemp1Data.Price = pData.Price;
                    pTemp1Data.IsPresent = pData.IsPresent;
                    pTemp1Data.IsIcon = pData.IsIcon;
                    pTemp1Data.DiscountRate = pData.DiscountRate;
                    pTemp1Data.Display_No = pData.Display_No;
                    pTemp1Data.Display_Special_No = pData.Display_Special_No;
                    pTemp1Data.Display_Level_No = pData.Display_Level_No;
                    pTemp1Data.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                    pTemp1Data.Harvest_Time = pData.Harvest_Time;
                    pTemp1Data.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                    pTemp1Data.UI_Route = pData.UI_Route;
                    pTemp1Data.UI_Icon_Name = pData.UI_Icon_Name;
                    pTemp1Data.ItemName = pData.ItemName;
                    pTemp1Data.Description = pData.Description;

                    // The snow globe, background and music lists are never sorted by BasicSort or
                    // LevelUpSort, so they keep parse order.
                    m_SnowGlobeList.Add(pTemp1Data);
                    pTemp1Data = null;
                }
                // 배경
                else if (pData.Type == 11)
                {
                    // Same copy as the type 10 branch, going to m_BackGroundList.
                    _Data pTemp2Data = new _Data();

                    pTemp2Data.ID = pData.ID;
                    pTemp2Data.Type = pData.Type;
                    pTemp2Data.ItemID = pData.ItemID;
                    pTemp2Data.IsSale = pData.IsSale;
                    pTemp2Data.Buy_Limit_Type = pData.Buy_Limit_Type;
                    pTemp2Data.Buy_Limit_Value = pData.Buy_Limit_Value;
                    pTemp2Data.PayType = pData.PayType;
                    pTemp2Data.Price = pData.Price;
                    pTemp2Data.IsPresent = pData.IsPresent;
                    pTemp2Data.IsIcon = pData.IsIcon;
                    pTemp2Data.DiscountRate = pData.DiscountRate;
                    pTemp2Data.Display_No = pData.Display_No;
                    pTemp2Data.Display_Special_No = pData.Display_Special_No;
                    pTemp2Data.Display_Level_No = pData.Display_Level_No;
                    pTemp2Data.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                    pTemp2Data.Harvest_Time = pData.Harvest_Time;
                    pTemp2Data.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                    pTemp2Data.UI_Route = pData.UI_Route;
                    pTemp2Data.UI_Icon_Name = pData.UI_Icon_Name;
                    pTemp2Data.ItemName = pData.ItemName;
                    pTemp2Data.Description = pData.Description;

                    m_BackGroundList.Add(pTemp2Data);
                    pTemp2Data = null;
                }
                // 교향곡
                else if (pData.Type == 12)
                {
                    // Same copy again, going to m_MusicList.
                    _Data pTemp3Data = new _Data();

                    pTemp3Data.ID = pData.ID;
                    pTemp3Data.Type = pData.Type;
                    pTemp3Data.ItemID = pData.ItemID;
                    pTemp3Data.IsSale = pData.IsSale;
                    pTemp3Data.Buy_Limit_Type = pData.Buy_Limit_Type;
                    pTemp3Data.Buy_Limit_Value = pData.Buy_Limit_Value;
                    pTemp3Data.PayType = pData.PayType;
                    pTemp3Data.Price = pData.Price;
                    pTemp3Data.IsPresent = pData.IsPresent;
                    pTemp3Data.IsIcon = pData.IsIcon;
                    pTemp3Data.DiscountRate = pData.DiscountRate;
                    pTemp3Data.Display_No = pData.Display_No;
                    pTemp3Data.Display_Special_No = pData.Display_Special_No;
                    pTemp3Data.Display_Level_No = pData.Display_Level_No;
                    pTemp3Data.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                    pTemp3Data.Harvest_Time = pData.Harvest_Time;
                    pTemp3Data.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                    pTemp3Data.UI_Route = pData.UI_Route;
                    pTemp3Data.UI_Icon_Name = pData.UI_Icon_Name;
                    pTemp3Data.ItemName = pData.ItemName;
                    pTemp3Data.Description = pData.Description;
                    m_MusicList.Add(pTemp3Data);
                    pTemp3Data = null;
                }
            }
        }
        else
        {
            // Type 이 4:재화 가 아니면 아이템 CSV에서 읽어옴
            if (pData.Type != 4)
            {
                // Type 4 rows skip this lookup and keep the harvest and UI defaults. An item
                // missing from the table leaves the same defaults.
                D_item_i_attribute._Data pItemData = csvLoader.m_item_i_attribute.GetData(pData.ItemID);
                if (pItemData != null)
                {
                    pData.Harvest_Get_Exp = pItemData.Harvest_Get_Exp;
                    pData.Harvest_Time = pItemData.Harvest_Time;
                    pData.Harvest_Get_Coin = pItemData.Harvest_Get_Coin;
                    pData.UI_Route = pItemData.UI_Route;
                    pData.UI_Icon_Name = pItemData.UI_Icon_Name;
                }
            }

            // Every type outside 10 to 12 takes its name and description from the string table by
            // ItemID, or empty strings if no entry exists.
            D_string_item._Data pStringData = csvLoader.m_string_item.GetData(pData.ItemID);
            if (pStringData != null)
            {
                pData.ItemName = pStringData.Name;
                pData.Description = pStringData.Desc;
            }
            else
            {
                pData.ItemName = string.Empty;
                pData.Description = string.Empty;
            }

            // Stored before any sale check, so rows that are not on sale are still found by
            // GetData.
            m_mapStr.Add(pData.ID, pData);

            // Trace output runs only when Util.IsLoging is set.
            if (Util.IsLoging)
            {
                Util.Log("pData.ID : " + pData.ID + " / IsSale : " + pData.IsSale + " / pData.Display_Special_No : " + pData.Display_Special_No);
            }

            // 판매 여부
            if (pData.IsSale == 1)
            {
                // Special 에 들어갈 항목들
                if (pData.Display_Special_No != 0 && pData.IsSale == 1)
                {
                    // A row with a nonzero Display_Special_No gets a copy here. If its Type is 0
                    // to 5, it gets a second, separate copy below, so one shop ID can sit in two
                    // lists as two objects.
                    _Data pSpecialData = new _Data();

                    pSpecialData.ID = pData.ID;
                    pSpecialData.Type = pData.Type;
                    pSpecialData.ItemID = pData.ItemID;
                    pSpecialData.IsSale = pData.IsSale;
                    pSpecialData.Buy_Limit_Type = pData.Buy_Limit_Type;
                    pSpecialData.Buy_Limit_Value = pData.Buy_Limit_Value;
                    pSpecialData.PayType = pData.PayType;
                    pSpecialData.Price = pData.Price;
                    pSpecialData.IsPresent = pData.IsPresent;
                    pSpecialData.IsIcon = pData.IsIcon;
                    pSpecialData.DiscountRate = pData.DiscountRate;
                    pSpecialData.Display_No = pData.Display_No;
                    pSpecialData.Display_Special_No = pData.Display_Special_No;
                    pSpecialData.Display_Level_No = pData.Display_Level_No;
                    pSpecialData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                    pSpecialData.Harvest_Time = pData.Harvest_Time;
                    pSpecialData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                    pSpecialData.UI_Route = pData.UI_Route;
                    pSpecialData.UI_Icon_Name = pData.UI_Icon_Name;
                    pSpecialData.ItemName = pData.ItemName;
                    pSpecialData.Description = pData.Description;

                    if (Util.IsLoging)
                    {
                        Util.Log("pSpecialData : " + pSpecialData.ID);
                    }

                    // The special list is later ordered by Display_Special_No, not Display_No.
                    m_SpecialItemList.Add(pSpecialData);
                    pSpecialData = null;
                }

                // 타입에 따른 분류 해줌
                if (pData.IsSale == 1)
                {
                    // 기능성
                    if (pData.Type == 0)
                    {
                        // Types 0 to 5 each map to exactly one list. Any other type outside 10 to
                        // 12 lands only in m_mapStr, plus the special list if Display_Special_No
                        // is nonzero.
                        _Data pFunctionalData = new _Data();

                        pFunctionalData.ID = pData.ID;
                        pFunctionalData.Type = pData.Type;
                        pFunctionalData.ItemID = pData.ItemID;
                        pFunctionalData.IsSale = pData.IsSale;
                        pFunctionalData.Buy_Limit_Type = pData.Buy_Limit_Type;
                        pFunctionalData.Buy_Limit_Value = pData.Buy_Limit_Value;
                        pFunctionalData.PayType = pData.PayType;
                        pFunctionalData.Price = pData.Price;
                        pFunctionalData.IsPresent = pData.IsPresent;
                        pFunctionalData.IsIcon = pData.IsIcon;
                        pFunctionalData.DiscountRate = pData.DiscountRate;
                        pFunctionalData.Display_No = pData.Display_No;
                        pFunctionalData.Display_Special_No = pData.Display_Special_No;
                        pFunctionalData.Display_Level_No = pData.Display_Level_No;
                        pFunctionalData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                        pFunctionalData.Harvest_Time = pData.Harvest_Time;
                        pFunctionalData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                        pFunctionalData.UI_Route = pData.UI_Route;
                        pFunctionalData.UI_Icon_Name = pData.UI_Icon_Name;
                        pFunctionalData.ItemName = pData.ItemName;
                        pFunctionalData.Description = pData.Description;

                        // The copy is appended in parse order; ordering is left to BasicSort.
                        m_FunctionalList.Add(pFunctionalData);
                        pFunctionalData = null;
                    }
                    // 장식
                    else if (pData.Type == 1)
                    {
                        _Data pDecoData = new _Data();

                        pDecoData.ID = pData.ID;
                        pDecoData.Type = pData.Type;
                        pDecoData.ItemID = pData.ItemID;
                        pDecoData.IsSale = pData.IsSale;
                        pDecoData.Buy_Limit_Type = pData.Buy_Limit_Type;
                        pDecoData.Buy_Limit_Value = pData.Buy_Limit_Value;
                        pDecoData.PayType = pData.PayType;
                        pDecoData.Price = pData.Price;
                        pDecoData.IsPresent = pData.IsPresent;
                        pDecoData.IsIcon = pData.IsIcon;
                        pDecoData.DiscountRate = pData.DiscountRate;
                        pDecoData.Display_No = pData.Display_No;
                        pDecoData.Display_Special_No = pData.Display_Special_No;
                        pDecoData.Display_Level_No = pData.Display_Level_No;
                        pDecoData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                        pDecoData.Harvest_Time = pData.Harvest_Time;
                        pDecoData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                        pDecoData.UI_Route = pData.UI_Route;
                        pDecoData.UI_Icon_Name = pData.UI_Icon_Name;
                        pDecoData.ItemName = pData.ItemName;
                        pDecoData.Description = pData.Description;

                        m_DecoList.Add(pDecoData);
                        pDecoData = null;
                    }
                    // 바닥
                    else if (pData.Type == 2)
                    {
                        _Data pFloorData = new _Data();

                        pFloorData.ID = pData.ID;
                        pFloorData.Type = pData.Type;
                        pFloorData.ItemID = pData.ItemID;
                        pFloorData.IsSale = pData.IsSale;
                        pFloorData.Buy_Limit_Type = pData.Buy_Limit_Type;
                        pFloorData.Buy_Limit_Value = pData.Buy_Limit_Value;
                        pFloorData.PayType = pData.PayType;
                        pFloorData.Price = pData.Price;
                        pFloorData.IsPresent = pData.IsPresent;
                        pFloorData.IsIcon = pData.IsIcon;
                        pFloorData.DiscountRate = pData.DiscountRate;
                        pFloorData.Display_No = pData.Display_No;
                        pFloorData.Display_Special_No = pData.Display_Special_No;
                        pFloorData.Display_Level_No = pData.Display_Level_No;
                        pFloorData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                        pFloorData.Harvest_Time = pData.Harvest_Time;
                        pFloorData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                        pFloorData.UI_Route = pData.UI_Route;
                        pFloorData.UI_Icon_Name = pData.UI_Icon_Name;
                        pFloorData.ItemName = pData.ItemName;
                        pFloorData.Description = pData.Description;

                        m_FloorList.Add(pFloorData);
                        pFloorData = null;
                    }
                    // 간판
                    else if (pData.Type == 3)
                    {
                        _Data pSignData = new _Data();

                        pSignData.ID = pData.ID;
                        pSignData.Type = pData.Type;
                        pSignData.ItemID = pData.ItemID;
                        pSignData.IsSale = pData.IsSale;
                        pSignData.Buy_Limit_Type = pData.Buy_Limit_Type;
                        pSignData.Buy_Limit_Value = pData.Buy_Limit_Value;
                        pSignData.PayType = pData.PayType;
                        pSignData.Price = pData.Price;
                        pSignData.IsPresent = pData.IsPresent;
                        pSignData.IsIcon = pData.IsIcon;
                        pSignData.DiscountRate = pData.DiscountRate;
                        pSignData.Display_No = pData.Display_No;
                        pSignData.Display_Special_No = pData.Display_Special_No;
                        pSignData.Display_Level_No = pData.Display_Level_No;
                        pSignData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                        pSignData.Harvest_Time = pData.Harvest_Time;
                        pSignData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                        pSignData.UI_Route = pData.UI_Route;
                        pSignData.UI_Icon_Name = pData.UI_Icon_Name;
                        pSignData.ItemName = pData.ItemName;
                        pSignData.Description = pData.Description;

                        m_SignList.Add(pSignData);
                        pSignData = null;
                    }
                    // 재화
                    else if (pData.Type == 4)
                    {
                        // Money rows reach this list with harvest and UI defaults, because the
                        // item_i lookup above skipped type 4.
                        _Data pMoneyData = new _Data();

                        pMoneyData.ID = pData.ID;
                        pMoneyData.Type = pData.Type;
                        pMoneyData.ItemID = pData.ItemID;
                        pMoneyData.IsSale = pData.IsSale;
                        pMoneyData.Buy_Limit_Type = pData.Buy_Limit_Type;
                        pMoneyData.Buy_Limit_Value = pData.Buy_Limit_Value;
                        pMoneyData.PayType = pData.PayType;
                        pMoneyData.Price = pData.Price;
                        pMoneyData.IsPresent = pData.IsPresent;
                        pMoneyData.IsIcon = pData.IsIcon;
                        pMoneyData.DiscountRate = pData.DiscountRate;
                        pMoneyData.Display_No = pData.Display_No;
                        pMoneyData.Display_Special_No = pData.Display_Special_No;
                        pMoneyData.Display_Level_No = pData.Display_Level_No;
                        pMoneyData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                        pMoneyData.Harvest_Time = pData.Harvest_Time;
                        pMoneyData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                        pMoneyData.UI_Route = pData.UI_Route;
                        pMoneyData.UI_Icon_Name = pData.UI_Icon_Name;
                        pMoneyData.ItemName = pData.ItemName;
                        pMoneyData.Description = pData.Description;

                        m_MoneyList.Add(pMoneyData);
                        pMoneyData = null;
                    }
                    // 방치형 외양
                    else if (pData.Type == 5)
                    {
                        // Exterior copies are handled like the other five categories and are
                        // sorted by BasicSort.
                        _Data pExteriorData = new _Data();

                        pExteriorData.ID = pData.ID;
                        pExteriorData.Type = pData.Type;
                        pExteriorData.ItemID = pData.ItemID;
                        pExteriorData.IsSale = pData.IsSale;
                        pExteriorData.Buy_Limit_Type = pData.Buy_Limit_Type;
                        pExteriorData.Buy_Limit_Value = pData.Buy_Limit_Value;
                        pExteriorData.PayType = pData.PayType;
                        pExteriorData.Price = pData.Price;
                        pExteriorData.IsPresent = pData.IsPresent;
                        pExteriorData.IsIcon = pData.IsIcon;
                        pExteriorData.DiscountRate = pData.DiscountRate;
                        pExteriorData.Display_No = pData.Display_No;
                        pExteriorData.Display_Special_No = pData.Display_Special_No;
                        pExteriorData.Display_Level_No = pData.Display_Level_No;
                        pExteriorData.Harvest_Get_Exp = pData.Harvest_Get_Exp;
                        pExteriorData.Harvest_Time = pData.Harvest_Time;
                        pExteriorData.Harvest_Get_Coin = pData.Harvest_Get_Coin;
                        pExteriorData.UI_Route = pData.UI_Route;
                        pExteriorData.UI_Icon_Name = pData.UI_Icon_Name;
                        pExteriorData.ItemName = pData.ItemName;
                        pExteriorData.Description = pData.Description;

                        m_ExteriorList.Add(pExteriorData);
                        pExteriorData = null;
                    }
                }
            }
        }


    }

    /// <summary>
    /// 컬럼값을 받아와 Return
    /// </summary>
    public _Data GetData(int _ID)
    {
        // An unknown ID is logged and yields null, so callers must check the result.
        if (m_mapStr.ContainsKey(_ID) == false)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[_ID];
    }


    /// <summary>
    /// 컬럼값을 받아와 Return
    /// </summary>
    public _Data GetData_byItemCode(int _Item)
    {
        // Linear scan in dictionary enumeration order. Several shop IDs can share an ItemID, and
        // only the first one met is returned; null means no record matched.
        foreach (var data in m_mapStr)
        {
            if (data.Value.ItemID == _Item)
            {
                return data.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Byte and short fields bound what a record can hold; for example, Price, Display_No and
    /// Buy_Limit_Value fit at most 32767.
    /// </summary>
    public class _Data
    {
        public int ID;
        public byte Type;
        public int ItemID;
        public byte IsSale;
        public byte Buy_Limit_Type;
        public short Buy_Limit_Value;
        public byte PayType;
        public short Price;
        public byte IsPresent;
        public byte IsIcon;
        public byte DiscountRate;
        public short Display_No;
        public short Display_Special_No;
        /// <summary>
        /// Holds -1 after parsing, 10 upward after BasicSort, and 1 for items LevelUpSort promotes.
        /// Only list copies ever change.
        /// </summary>
        public int Display_Level_No;
        public short Harvest_Get_Exp;
        public int Harvest_Time;
        public short Harvest_Get_Coin;
        public string UI_Route;
        public string UI_Icon_Name;
        public string ItemName;
        public string Description;
        /// <summary>
        /// Set true only by LevelUpSort on promoted list copies; BasicSort clears it on every
        /// sorted list.
        /// </summary>
        public bool TempNewFlag;
    }

    // 기본정렬 : 진열번호(관리자 설정 번호) 에 따라서 정렬 한다.
    public void BasicSort()
    {
        // The special list is ordered by Display_Special_No and the other six by Display_No.
        // List.Sort is not stable, so entries with equal numbers can come out in any order.
        m_SpecialItemList.Sort(new ComparerOfDataByDisplay_Special_No());
        m_FunctionalList.Sort(new ComparerOfDataByDisplay_No());
        m_DecoList.Sort(new ComparerOfDataByDisplay_No());
        m_FloorList.Sort(new ComparerOfDataByDisplay_No());
        m_SignList.Sort(new ComparerOfDataByDisplay_No());
        m_MoneyList.Sort(new ComparerOfDataByDisplay_No());
        m_ExteriorList.Sort(new ComparerOfDataByDisplay_No());

        // Each list is numbered in sorted order starting at 10, so a list of three gets 10, 11,
        // 12. Because numbering starts at 10, the value 1 set by LevelUpSort sorts ahead of every
        // renumbered item. Clearing TempNewFlag drops promotions from any earlier LevelUpSort
        // call.
        int TempLevel = 10;
        for (int i = 0; i < m_SpecialItemList.Count; i++)
        {
            m_SpecialItemList[i].Display_Level_No = TempLevel;
            m_SpecialItemList[i].TempNewFlag = false;
            TempLevel++;
        }

        TempLevel = 10;
        for (int i = 0; i < m_FunctionalList.Count; i++)
        {
            m_FunctionalList[i].Display_Level_No = TempLevel;
            m_FunctionalList[i].TempNewFlag = false;
            TempLevel++;
        }

        TempLevel = 10;
        for (int i = 0; i < m_DecoList.Count; i++)
        {
            m_DecoList[i].Display_Level_No = TempLevel;
            m_DecoList[i].TempNewFlag = false;
            TempLevel++;
        }

        TempLevel = 10;
        for (int i = 0; i < m_FloorList.Count; i++)
        {
            m_FloorList[i].Display_Level_No = TempLevel;
            m_FloorList[i].TempNewFlag = false;
            TempLevel++;
        }

        TempLevel = 10;
        for (int i = 0; i < m_SignList.Count; i++)
        {
            m_SignList[i].Display_Level_No = TempLevel;
            m_SignList[i].TempNewFlag = false;
            TempLevel++;
        }

        TempLevel = 10;
        for (int i = 0; i < m_MoneyList.Count; i++)
        {
            m_MoneyList[i].Display_Level_No = TempLevel;
            m_MoneyList[i].TempNewFlag = false;
            TempLevel++;
        }

        TempLevel = 10;
        for (int i = 0; i < m_ExteriorList.Count; i++)
        {
            m_ExteriorList[i].Display_Level_No = TempLevel;
            m_ExteriorList[i].TempNewFlag = false;
            TempLevel++;
        }

    }

    // 정렬 : 레벨제한검사해서 얻은 레벨 이라면 Display_Level_No 를 1로 변경해서 최상단으로 올림
    public void LevelUpSort(int NowLevel)
    {
        // BasicSort runs first, so numbering and flags restart from display order on every call
        // and earlier promotions do not pile up.
        BasicSort();

        // An item is promoted only when Buy_Limit_Type is 1 and Buy_Limit_Value equals NowLevel
        // exactly; items unlocked at lower levels are not. For example, with numbers 10, 11, 12
        // and NowLevel 5, the item at 11 with limit type 1 and value 5 becomes 1 and is flagged.
        for (int i = 0; i < m_SpecialItemList.Count; i++)
        {
            if (m_SpecialItemList[i].Buy_Limit_Type == 1 && m_SpecialItemList[i].Buy_Limit_Value == NowLevel)
            {
                m_SpecialItemList[i].Display_Level_No = 1;
                m_SpecialItemList[i].TempNewFlag = true;
            }
        }
        // Each list is checked the same way. The loops do not stop at the first match, so several
        // items in one list can be promoted together.
        for (int i = 0; i < m_FunctionalList.Count; i++)
        {
            if (m_FunctionalList[i].Buy_Limit_Type == 1 && m_FunctionalList[i].Buy_Limit_Value == NowLevel)
            {
                m_FunctionalList[i].Display_Level_No = 1;
                m_FunctionalList[i].TempNewFlag = true;
            }
        }
        for (int i = 0; i < m_DecoList.Count; i++)
        {
            if (m_DecoList[i].Buy_Limit_Type == 1 && m_DecoList[i].Buy_Limit_Value == NowLevel)
            {
                m_DecoList[i].Display_Level_No = 1;
                m_DecoList[i].TempNewFlag = true;
            }
        }
        for (int i = 0; i < m_FloorList.Count; i++)
        {
            if (m_FloorList[i].Buy_Limit_Type == 1 && m_FloorList[i].Buy_Limit_Value == NowLevel)
            {
                m_FloorList[i].Display_Level_No = 1;
                m_FloorList[i].TempNewFlag = true;
            }
        }
        for (int i = 0; i < m_SignList.Count; i++)
        {
            if (m_SignList[i].Buy_Limit_Type == 1 && m_SignList[i].Buy_Limit_Value == NowLevel)
            {
                m_SignList[i].Display_Level_No = 1;
                m_SignList[i].TempNewFlag = true;
            }
        }
        for (int i = 0; i < m_MoneyList.Count; i++)
        {
            if (m_MoneyList[i].Buy_Limit_Type == 1 && m_MoneyList[i].Buy_Limit_Value == NowLevel)
            {
                m_MoneyList[i].Display_Level_No = 1;
                m_MoneyList[i].TempNewFlag = true;
            }
        }
        for (int i = 0; i < m_ExteriorList.Count; i++)
        {
            if (m_ExteriorList[i].Buy_Limit_Type == 1 && m_ExteriorList[i].Buy_Limit_Value == NowLevel)
            {
                m_ExteriorList[i].Display_Level_No = 1;
                m_ExteriorList[i].TempNewFlag = true;
            }
        }

        // Re-sorting by Display_Level_No puts promoted items first; the example above ends as 1,
        // 10, 12. The rest keep their BasicSort order because their numbers are distinct. Promoted
        // items all share 1 and can land in any order among themselves.
        m_SpecialItemList.Sort(new ComparerOfDataByDisplay_Level_No());
        m_FunctionalList.Sort(new ComparerOfDataByDisplay_Level_No());
        m_DecoList.Sort(new ComparerOfDataByDisplay_Level_No());
        m_FloorList.Sort(new ComparerOfDataByDisplay_Level_No());
        m_SignList.Sort(new ComparerOfDataByDisplay_Level_No());
        m_MoneyList.Sort(new ComparerOfDataByDisplay_Level_No());
        m_ExteriorList.Sort(new ComparerOfDataByDisplay_Level_No());

    }

    /// <summary>
    /// Compares ascending by Display_No, returning -1, 0 or 1; equal numbers compare as 0.
    /// </summary>
    public class ComparerOfDataByDisplay_No : IComparer<_Data>
    {
        public int Compare(_Data x, _Data y)
        {
            if (x.Display_No < y.Display_No)
            {
                return -1;
            }
            return x.Display_No > y.Display_No ? 1 : 0;
        }
    }

    /// <summary>
    /// Same ascending comparison, used only for the special list, on Display_Special_No.
    /// </summary>
    public class ComparerOfDataByDisplay_Special_No : IComparer<_Data>
    {
        public int Compare(_Data x, _Data y)
        {
            if (x.Display_Special_No < y.Display_Special_No)
            {
                return -1;
            }
            return x.Display_Special_No > y.Display_Special_No ? 1 : 0;
        }
    }

    /// <summary>
    /// Same ascending comparison on Display_Level_No, so the value 1 set by LevelUpSort precedes
    /// the 10-upward numbers from BasicSort.
    /// </summary>
    public class ComparerOfDataByDisplay_Level_No : IComparer<_Data>
    {
        public int Compare(_Data x, _Data y)
        {
            if (x.Display_Level_No < y.Display_Level_No)
            {
                return -1;
            }
            return x.Display_Level_No > y.Display_Level_No ? 1 : 0;
        }
    }
}
