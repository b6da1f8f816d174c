/*
 * Loads tutorial texts keyed by ID from a '#'-separated file and returns them through GetName.
 */
using System;
using System.Collections.Generic;

public class D_string_tutorial : csvLoadModule
{
    /// <summary>
    /// Filled by SetData during the base constructor. It is private, so reads go through GetData or
    /// GetName.
    /// </summary>
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_string_tutorial(string _filename)
        : base(_filename, false)
    {

    }

    protected override char GetReserveCharacter()
    {
        return '#';
    } 

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int nQueueCount = _convertedString.Count;
        _Data _tmp = new _Data();

        string _Temp;
        for (int i = 0; i < nQueueCount; ++i)
        {
            _Temp = _convertedString.Dequeue();
            switch (i)
            {
                case 0:
                    // Int32.Parse throws on an empty or non-numeric ID column.
                    _tmp.ID = System.Int32.Parse(_Temp);
                    break;

                case 1:
                    _tmp.Name = Parsing(_Temp);
                    break;
            }
        }

        // A repeated ID makes Add throw and stops the load.
        m_mapStr.Add(_tmp.ID, _tmp);
    }

    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(m_FileName + " <-- Not Found Code :: " + _ID);
            return null;
        }

        return m_mapStr[_ID];
    }

    /// <summary>
    /// An ID of 0 returns an empty string before any lookup, so it never logs. An unknown nonzero
    /// ID is logged and gives null.
    /// </summary>
    public String GetName(int _ID)
    {
        if (_ID == 0)
            return string.Empty;

        _Data tmp = GetData(_ID);
        if (tmp == null)
        {
            Util.LogError(m_FileName + " <-- Not Found Code :: " + _ID);
            return null;
        }

        return tmp.Name;
    }

    public class _Data
    {
        public int ID;
        public String Name;
    }
}
