/*
 * Loads item names and descriptions keyed by ID from a '#'-separated file. Column 0 is the ID,
 * column 1 the name and column 2 the description, and both texts have '|' turned into line breaks.
 */
using System.Collections.Generic;

public class D_string_item : csvLoadModule
{
    Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_string_item(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    {

    }

    protected override char GetReserveCharacter()
    {
        return '#';
    }

    /// <summary>
    /// Columns past the third have no case and are skipped.
    /// </summary>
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
                    _tmp.Name = Parsing(_Temp);
                    break;

                case 2:
                    _tmp.Desc = Parsing(_Temp);
                    break;
            }
        }

        // A repeated ID makes Add throw ArgumentException.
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
    /// GetData returns null for an unknown ID, so this method and GetDesc log the miss and then
    /// throw NullReferenceException when reading the field.
    /// </summary>
    public string GetName(int _ID)
    {
        return GetData(_ID).Name;
    }

    public string GetDesc(int _ID)
    {
        return GetData(_ID).Desc;
    }

    public class _Data
    {
        public int ID;
        public string Name;
        public string Desc;
    }

}
