/*
 * Loads quest description texts keyed by ID from a '#'-separated file, with '|' in the text turned
 * into line breaks.
 */
using System.Collections.Generic;
using System;

public class D_string_quest : csvLoadModule
{
    Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_string_quest(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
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
                    _tmp.ID = System.Int32.Parse(_Temp);
                    break;

                case 1:
                    // Only column 1 is kept as text; later columns are skipped.
                    _tmp.Desc = Parsing(_Temp);
                    break;
            }
        }

        // Logs the repeated ID first so its file line can be found. The Add below still throws
        // ArgumentException for it and ends the load.
        if (m_mapStr.ContainsKey(_tmp.ID))
        {
            Util.LogError("[ string_quest.cs ]!!!! Already Added ID ---> " + _tmp.ID);
        }

        m_mapStr.Add(_tmp.ID, _tmp);
    }

    /// <summary>
    /// On a miss, logs the file name and the ID and returns null.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(m_FileName + " <-- Not Found Code :: " + _ID);
            return null;
        }

        return m_mapStr[_ID];
    }


    public class _Data
    {
        public int ID;
        public string Desc;
    }
}
