/*
 * Loads level-up popup rows keyed by level, each holding a string ID and up to Max_Count item IDs.
 * SetData fills one _Data per call from a queue of fields and stores it in the map. GetData reads
 * that map and logs an error and returns null for a level that was never loaded.
 */
using System;
using System.Collections.Generic;

public class D_levelup_popup : csvLoadModule
{
    /// <summary>
    /// Fixes the Buy_Item array length. Columns 2 through 9 fill slots 0 through 7, so raising this
    /// value also needs new cases in SetData.
    /// </summary>
    public const int Max_Count = 8;

    public class _Data
    {
        public byte Level;
        public int String;
        public int[] Buy_Item = new int[Max_Count];
    }

    /// <summary>
    /// Keys are long although Level is a byte; the byte widens implicitly when it is added.
    /// </summary>
    private Dictionary<long, _Data> m_mapStr = new Dictionary<long, _Data>();

    public D_levelup_popup(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Read once up front because Dequeue lowers Count. Columns past the tenth are consumed and
        // dropped.
        int maxCount = _convertedString.Count;
        _Data data = new _Data();

        string tempString;
        for (int i = 0; i < maxCount; ++i)
        {
            tempString = _convertedString.Dequeue();
            switch (i)
            {
                case 0:
                    ParseV(ref data.Level, tempString);
                    break;
                case 1:
                    ParseV(ref data.String, tempString);
                    break;
                case 2:
                    ParseV(ref data.Buy_Item[0], tempString);
                    break;
                case 3:
                    ParseV(ref data.Buy_Item[1], tempString);
                    break;
                case 4:
                    ParseV(ref data.Buy_Item[2], tempString);
                    break;
                case 5:
                    ParseV(ref data.Buy_Item[3], tempString);
                    break;
                case 6:
                    ParseV(ref data.Buy_Item[4], tempString);
                    break;
                case 7:
                    ParseV(ref data.Buy_Item[5], tempString);
                    break;
                case 8:
                    ParseV(ref data.Buy_Item[6], tempString);
                    break;
                case 9:
                    ParseV(ref data.Buy_Item[7], tempString);
                    break;
            }
        }

        // A repeated Level makes Add throw.
        m_mapStr.Add(data.Level, data);
    }

    public _Data GetData(long _level)
    {
        if (!m_mapStr.ContainsKey(_level))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _level.ToString());
            return null;
        }
        return m_mapStr[_level];
    }

}
