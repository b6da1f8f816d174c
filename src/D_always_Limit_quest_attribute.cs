/*
 * Loads the limited-quest table from a CSV source into m_mapStr, keyed by each row's ID. SetData
 * overrides the base loader's hook and turns one queue of field strings into a _Data by column
 * position. GetData finds a row by its ID, and GetDataIndex finds it by its position in the map's
 * enumeration. Each row holds a character, a time value, three point thresholds, two rewards, text
 * and image pairs for six start steps, an in-progress step and an end step, plus a start and an
 * end level.
 */
using UnityEngine;

public class D_always_Limit_quest_attribute : csvLoadModule
{
    public System.Collections.Generic.Dictionary<int, _Data> m_mapStr = new System.Collections.Generic.Dictionary<int, _Data>();
    #region skeleton
    /// <summary>
    /// Logs the type and the ID and returns null when the ID is absent, so callers must check for
    /// null.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (m_mapStr.ContainsKey(_ID) == false)
        {
            Util.LogError(this.GetType() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[_ID];
    }
    /// <summary>
    /// Counts entries in enumeration order until it reaches Index, so Index 0 returns the first
    /// entry enumerated. A negative or out-of-range Index returns null after a full pass over the
    /// map.
    /// </summary>
    public _Data GetDataIndex(int Index)
    {
        int iTemp = 0;
        foreach (var pair in m_mapStr)
        {
            if (iTemp == Index)
            {
                return pair.Value;
            }
            ++iTemp;
        }

        return null;
    }
    #endregion skeleton
    public D_always_Limit_quest_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref System.Collections.Generic.Queue<string> _convertedString)
    {
        // Read once up front because Dequeue shrinks the queue; a full row has 28 fields, indices
        // 0 to 27.
        int count = _convertedString.Count;

        _Data pData = new _Data();
        {
            string _str;
            for (int item_index = 0; item_index < count; ++item_index)
            {
                _str = _convertedString.Dequeue();
                // The column position fixes the field. From column 10 to 25, string IDs and image
                // names alternate, with the string ID first in each pair. Extra columns are
                // dequeued and ignored, and missing ones leave their fields at default values.
                switch (item_index)
                {
                    case 0: ParseV(ref pData.m_ID, _str); break;
                    case 1: ParseV(ref pData.m_Char_ID, _str); break;
                    // m_Time is the only long column in the row.
                    case 2: ParseV(ref pData.m_Time, _str); break;
                    case 3: ParseV(ref pData.m_PointA, _str); break;
                    case 4: ParseV(ref pData.m_PointB, _str); break;
                    case 5: ParseV(ref pData.m_PointC, _str); break;
                    case 6: ParseV(ref pData.m_Reward_Type_1, _str); break;
                    case 7: ParseV(ref pData.m_Reward_Value_1, _str); break;
                    case 8: ParseV(ref pData.m_Reward_Type_2, _str); break;
                    case 9: ParseV(ref pData.m_Reward_Value_2, _str); break;
                    case 10: ParseV(ref pData.m_Step_Start_String_ID_01, _str); break;
                    // Image columns are stored as strings through Parsing, unlike the numeric
                    // columns, which are read with ParseV.
                    case 11: pData.m_Step_Start_Img_01 = Parsing(_str); break;
                    case 12: ParseV(ref pData.m_Step_Start_String_ID_02, _str); break;
                    case 13: pData.m_Step_Start_Img_02 = Parsing(_str); break;
                    case 14: ParseV(ref pData.m_Step_Start_String_ID_03, _str); break;
                    case 15: pData.m_Step_Start_Img_03 = Parsing(_str); break;
                    case 16: ParseV(ref pData.m_Step_Start_String_ID_04, _str); break;
                    case 17: pData.m_Step_Start_Img_04 = Parsing(_str); break;
                    case 18: ParseV(ref pData.m_Step_Start_String_ID_05, _str); break;
                    case 19: pData.m_Step_Start_Img_05 = Parsing(_str); break;
                    case 20: ParseV(ref pData.m_Step_Start_String_ID_06, _str); break;
                    case 21: pData.m_Step_Start_Img_06 = Parsing(_str); break;
                    case 22: ParseV(ref pData.m_Step_Ing_String_ID, _str); break;
                    case 23: pData.m_Step_Ing_Img = Parsing(_str); break;
                    case 24: ParseV(ref pData.m_Step_End_String_ID, _str); break;
                    case 25: pData.m_Step_End_Img = Parsing(_str); break;
                    // The last two columns go into byte fields, the same as the reward types.
                    case 26: ParseV(ref pData.m_StartLevel, _str); break;
                    case 27: ParseV(ref pData.m_EndLevel, _str); break;
                }
            }
        }

        // Add throws on a duplicate ID, so each ID must appear only once in the source.
        m_mapStr.Add(pData.m_ID, pData);
    }

    public class _Data
    {
        public int m_ID; // key
        public int m_Char_ID; // 등장시키는 캐릭터
        public long m_Time; // 등장시간
        public int m_PointA; // 1성 필요 포인트
        public int m_PointB; // 2성 필요 포인트
        public int m_PointC; // 3성 필요 포인트
        public byte m_Reward_Type_1;
        public int m_Reward_Value_1;
        public byte m_Reward_Type_2;
        public int m_Reward_Value_2;
        public int m_Step_Start_String_ID_01;
        public string m_Step_Start_Img_01;
        public int m_Step_Start_String_ID_02;
        public string m_Step_Start_Img_02;
        public int m_Step_Start_String_ID_03;
        public string m_Step_Start_Img_03;
        public int m_Step_Start_String_ID_04;
        public string m_Step_Start_Img_04;
        public int m_Step_Start_String_ID_05;
        public string m_Step_Start_Img_05;
        public int m_Step_Start_String_ID_06;
        public string m_Step_Start_Img_06;
        public int m_Step_Ing_String_ID;
        public string m_Step_Ing_Img;
        public int m_Step_End_String_ID;
        public string m_Step_End_Img;
        public byte m_StartLevel;
        public byte m_EndLevel;
    }
}
