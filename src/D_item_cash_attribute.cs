/*
 * Stores cash shop rows keyed by shop code and remembers where the type-2 rows begin. SetData
 * reads index, payment, shop code and type on each call, and the first row of type 2 it sees sets
 * m_Table_Start_Index. Lookups go by shop code, by payment string, by enumeration position, or
 * through Get_TableData by an offset from that start index.
 */
using System;
using System.Collections.Generic;

public class D_item_cash_attribute : csvLoadModule
{
    public class _Data
    {
        public int m_Index;
        public string m_Payment;
        public int m_ShopCode;
        public byte m_Type;      
    };

    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
    /// <summary>
    /// Holds the m_Index of the first loaded row with m_Type 2. It stays -1 until such a row is
    /// loaded, and later type-2 rows do not change it.
    /// </summary>
    int m_Table_Start_Index = -1;
    public D_item_cash_attribute(string _filename) : base(_filename, false) { }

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
                    _tempData.m_Payment = Parsing(str);                    
                    break;
                case 2:
                    ParseV(ref _tempData.m_ShopCode, str);
                    break;
                case 3:
                    ParseV(ref _tempData.m_Type, str);
                    break;
            }
        }

        if (m_Table_Start_Index == -1 && _tempData.m_Type == 2)            
            m_Table_Start_Index = _tempData.m_Index;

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
        Util.Log("GetDataPayment :" + Payment);
        foreach (KeyValuePair<int, _Data> p in m_mapStr)
        {
            Util.Log("p.Value.m_Payment :" + p.Value.m_Payment);
            if (p.Value.m_Payment == Payment)
            {
                return p.Value;
            }
        }
        Util.Log("GetDataPayment : NULL");
        return null;
    }
    public _Data GetDataIndex(int Index)
    {
        int j = 0;
        foreach(KeyValuePair<int, _Data> p in m_mapStr)
        {
            if (j == Index)
            {
                return p.Value;
            }
            ++j;
        }
        return null;
    }

    public _Data Get_TableData(int _seq)
    {
        // The sequence number is an offset from the start index: with a start of 4, _seq 3 targets
        // m_Index 7.
        int _Target_Index = m_Table_Start_Index + _seq;
        // The target is checked against the record count, which treats m_Index as a position among
        // the loaded rows.
        if (_Target_Index >= m_mapStr.Count)
        {
            Util.LogError(this.GetType().ToString() + "] Get_TableData Index = " + _Target_Index);
            return null;
        }

        _Data _Temp = null;

        // There is no break, so every record is checked. If several share the target m_Index, the
        // last one enumerated is returned, and null is returned if none match.
        foreach (KeyValuePair<int, _Data> p in m_mapStr )
        {
            if (p.Value.m_Index == _Target_Index)
                _Temp = p.Value;
        }

        return _Temp;
    }
}
