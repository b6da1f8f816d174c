/*
 * Keeps loading-popup rows keyed by their Index column, each with a type, three string IDs and an
 * image name. SetData builds one record per call from the queued fields. GetData fetches a record
 * by key and logs and returns null on a miss, and GetCount reports how many records were loaded.
 */
using System;
using System.Collections.Generic;

public class D_loading_popup : csvLoadModule
{
    public class _Data
    {
        public byte Index;
        public byte Type;
        public int String_01;
        public int String_02;
        public int String_03;
        public string Img;
    }

    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_loading_popup(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Read once up front because every Dequeue reduces Count. Columns after the sixth are
        // consumed without being stored.
        int maxCount = _convertedString.Count;
        _Data data = new _Data();

        string tempString;
        for (int i = 0; i < maxCount; ++i)
        {
            tempString = _convertedString.Dequeue();
            switch (i)
            {
                case 0:
                    ParseV(ref data.Index, tempString);
                    break;
                case 1:
                    ParseV(ref data.Type, tempString);
                    break;
                case 2:
                    ParseV(ref data.String_01, tempString);
                    break;
                case 3:
                    ParseV(ref data.String_02, tempString);
                    break;
                case 4:
                    ParseV(ref data.String_03, tempString);
                    break;
                case 5:
                    ParseV(ref data.Img, tempString);
                    break;
            }
        }

        // The key is the byte Index widened to int, so at most 256 distinct keys (0 to 255) can
        // exist; a repeated key makes Add throw.
        m_mapStr.Add(data.Index, data);
    }

    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _ID.ToString());
            return null;
        }
        return m_mapStr[_ID];
    }

    public int GetCount()
    {
        return m_mapStr.Count;
    }
}
