/*
 * Loads a two-column text table, an integer ID and its display text, and serves the text by ID
 * through GetName.
 */
using System;
using System.Collections.Generic;

public class D_string_common : csvLoadModule
{
    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_string_common(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    {

    }

    public D_string_common(string _filename)
        : base(_filename, false)
    {

    }

    /// <summary>
    /// Splits lines on '#' instead of ',' so commas inside the text stay part of the field.
    /// </summary>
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
                    // Int32.Parse throws on a non-numeric ID, which aborts loading.
                    _tmp.ID = System.Int32.Parse(_Temp);
                    break;

                case 1:
                    // Each '|' in the text becomes a line break.
                    _tmp.Name = Parsing(_Temp);
                    break;
            }
        }

        m_mapStr.Add(_tmp.ID, _tmp);
    }

    /// <summary>
    /// Private, so outside code reaches rows only through GetName.
    /// </summary>
    private _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(m_FileName + " <-- Not Found Code :: " + _ID);
            return null;
        }

        return m_mapStr[_ID];
    }

    /// <summary>
    /// Returns null for an unknown ID after GetData has logged it.
    /// </summary>
    public String GetName(int _ID)
    {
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
