/*
 * Maps cash ad product rows by shop code and lets callers find one by shop code, by payment string
 * or by position. SetData reads index, payment and shop code from three columns per call and
 * stores the record under m_ShopCode, not m_Index.
 */
using System;
using System.Collections.Generic;

public class D_item_cash_ad_attribute : csvLoadModule
{
    public class _Data
    {
        public int m_Index;
        public string m_Payment;
        public int m_ShopCode;
    };

    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_item_cash_ad_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int _Max = _convertedString.Count;
        _Data _tempData = new _Data();

        for (int i = 0; i < _Max; ++i)
        {
            string str = _convertedString.Dequeue();

            switch (i)
            {
                case 0:
                    ParseV(ref _tempData.m_Index, str);
                    break;
                case 1:                    
                    // The payment column goes through Parsing rather than ParseV, and the result
                    // is stored as is.
                    _tempData.m_Payment = Parsing(str);                    
                    break;
                case 2:
                    ParseV(ref _tempData.m_ShopCode, str);
                    break;                
            }
        }
        // A repeated shop code makes Add throw.
        m_mapStr.Add(_tempData.m_ShopCode, _tempData);
    }

    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[_ID];
    }

    public _Data GetDataPayment(string Payment)
    {
        // A linear scan with string equality: the first matching record in enumeration order wins,
        // and null is returned when none match.
        foreach (KeyValuePair<int, _Data> p in m_mapStr)
        {
            if (p.Value.m_Payment == Payment)
            {
                return p.Value;
            }
        }
        return null;
    }
    /// <summary>
    /// Position counts records in the dictionary's enumeration order. Negative or out-of-range
    /// positions return null.
    /// </summary>
    public _Data GetDataIndex(int Index)
    {
        int j = 0;
        foreach (KeyValuePair<int, _Data> p in m_mapStr)
        {
            if (j == Index)
            {
                return p.Value;
            }
            ++j;
        }
        return null;
    }
}
