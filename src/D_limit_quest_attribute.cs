/*
 * Holds limit-quest settings keyed by Quest_Type, filled one record per SetData call from a queue
 * of fields. GetData looks records up by type, while GetDataIndex walks the same public map by
 * position.
 */
using System;
using System.Collections.Generic;

public class D_limit_quest_attribute : csvLoadModule
{
    public class _Data
    {
        public int Quest_Type;
        public int Wait_Time;
        public int Pass_Value;
    }

    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_limit_quest_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int maxCount = _convertedString.Count;
        _Data data = new _Data();

        string tempString;
        for (int i = 0; i < maxCount; ++i)
        {
            tempString = _convertedString.Dequeue();
            switch (i)
            {
                case 0:
                    ParseV(ref data.Quest_Type, tempString);
                    break;
                case 1:
                    ParseV(ref data.Wait_Time, tempString);
                    break;
                case 2:
                    ParseV(ref data.Pass_Value, tempString);
                    break;
            }
        }

        // Add throws if the same Quest_Type is loaded twice.
        m_mapStr.Add(data.Quest_Type, data);
    }

    public _Data GetData(int Quest_Type)
    {
        if (!m_mapStr.ContainsKey(Quest_Type))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + Quest_Type.ToString());
            return null;
        }
        return m_mapStr[Quest_Type];
    }

    /// <summary>
    /// Returns the entry at position Index in the dictionary's enumeration, taking one step per
    /// earlier entry. A negative or too-large Index returns null. The Dictionary type does not
    /// promise that this order matches load order.
    /// </summary>
    public _Data GetDataIndex(int Index)
    {
        int i = 0;
        foreach (KeyValuePair<int, _Data> map in m_mapStr)
        {
            if (i == Index)
                return map.Value;
            i++;
        }

        return null;
    }

}
