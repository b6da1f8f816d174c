/*
 * Holds per-level progression data keyed by Level and answers level questions from it. Every
 * SetData call also writes its Level into CDefine.maxLevel, so after loading that shared value
 * holds the Level of the last record loaded. GetLevel_byExp and GetExp_forLevelUp use that value
 * as their ceiling. Several lookups scan the public map in enumeration order and so depend on rows
 * having been loaded by ascending level.
 */
using System.Collections.Generic;

public class D_maxgrade : csvLoadModule
{
    public class _Data
    {
        public int Level;
        public int MaxExp;
        public byte Get_Gold;
        public byte Buy_Floor_Count;
        public byte Buy_Table_Count;
        public byte Magic_Count;
        public byte Coop_Basic_Count;
        public int Podwer_Expand;
        public byte IsFullOfMepa;
        public byte __No_Using__;
        public byte Buy_Cash_Table_Count;
    }

    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_maxgrade(string _filename) : base(_filename, false) { }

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
                    ParseV(ref data.Level, tempString);
                    break;
                case 1:
                    ParseV(ref data.MaxExp, tempString);
                    break;
                case 2:
                    ParseV(ref data.Get_Gold, tempString);
                    break;
                case 3:
                    ParseV(ref data.Buy_Floor_Count, tempString);
                    break;
                case 4:
                    ParseV(ref data.Buy_Table_Count, tempString);
                    break;
                case 5:
                    ParseV(ref data.Magic_Count, tempString);
                    break;
                case 6:
                    ParseV(ref data.Coop_Basic_Count, tempString);
                    break;
                case 7:
                    ParseV(ref data.Podwer_Expand, tempString);
                    break;
                case 8:
                    ParseV(ref data.IsFullOfMepa, tempString);
                    break;
                case 9:
                    ParseV(ref data.__No_Using__, tempString);
                    break;
                case 10:
                    ParseV(ref data.Buy_Cash_Table_Count, tempString);
                    break;
            }
        }

        m_mapStr.Add(data.Level, data);
        // The value is overwritten on each record rather than compared, so the last record wins
        // even if an earlier one had a higher Level.
        CDefine.maxLevel = data.Level;
    }

    /// <summary>
    /// Finds the first level, scanning in enumeration order, whose Buy_Floor_Count exceeds the
    /// count at _level, and returns 0 when none does. _level must be loaded, because GetData
    /// returns null otherwise and reading its field then throws.
    /// </summary>
    public int GetFloorNextlevel(int _level)
    {
        D_maxgrade._Data data = GetData(_level);
        int floorNextlevel = data.Buy_Floor_Count;

        foreach (KeyValuePair<int, D_maxgrade._Data> map in m_mapStr)            
        {
            if (map.Value.Buy_Floor_Count > floorNextlevel)
            {
                return map.Value.Level;
            }
        }

        return 0;
    }

    public D_maxgrade._Data GetData(int _level)
    {
        if (!m_mapStr.ContainsKey(_level)) {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _level.ToString());
            return null;
        }
        return m_mapStr[_level];
    }

    public int GetLevel_byExp(int _exp)
    {
        int level = CDefine.maxLevel;
        // Returns one below the first level whose MaxExp exceeds _exp. For example, with MaxExp 0,
        // 100 and 250 for levels 1, 2 and 3, an _exp of 150 stops at level 3 and yields 2. An _exp
        // at or above every MaxExp keeps CDefine.maxLevel.
        foreach (KeyValuePair<int, _Data> map in m_mapStr)
        {
            if (_exp < map.Value.MaxExp)
            {
                level = map.Value.Level - 1;
                break;
            }
        }

        return level;
    }

    public int GetExp_forLevelUp(int _level)
    {
        // Clamping keeps the lookup of _level + 1 at or below CDefine.maxLevel. For example, with
        // maxLevel 30, a _level of 35 becomes 29 and reads level 30's MaxExp. A key that is not in
        // the map makes the indexer throw.
        if (_level > CDefine.maxLevel - 1)
            _level = CDefine.maxLevel - 1;
        return m_mapStr[_level + 1].MaxExp;
    }

    public byte GetBuy_Mepa_Count(int _level)
    {
        // Reads Buy_Table_Count. Like the floor getter below, it assumes _level is loaded, since
        // GetData returns null otherwise.
        return GetData(_level).Buy_Table_Count;
    }
    public byte GetBuy_Floor_Count(int _level)
    {
        return GetData(_level).Buy_Floor_Count;
    }
    public int GetBuy_Floor_Next_Level(int _level)
    {
        return GetFloorNextlevel(_level);
    }

}
