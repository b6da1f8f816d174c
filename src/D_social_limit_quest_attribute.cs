/*
 * Loads a quest table and indexes its rows by ID. The csvLoadModule base constructor reads the
 * file and calls SetData once per line with that line's comma-split fields, so the map is full
 * before the constructor returns. Afterwards GetData looks rows up by ID and GetDataIndex looks
 * them up by enumeration position.
 */
using System.Collections.Generic;
using UnityEngine;

public class D_social_limit_quest_attribute : csvLoadModule
{
    /// <summary>
    /// Created by its field initializer, which C# runs before the base constructor, so the map
    /// already exists when the base constructor calls SetData.
    /// </summary>
    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_social_limit_quest_attribute(string _filename)
        : base(_filename, false)
    {

    }

    /// <summary>
    /// Fields map to _Data by column position, from column 0 (ID) to column 17. Extra columns fall
    /// to the default case and are dropped, and missing columns leave their fields at 0.
    /// </summary>
    protected override void SetData(ref Queue<string> _convertedString)
    {
        int nQueueCount = _convertedString.Count;
        var data = new _Data();

        string dataTemp;
        for (int i = 0; i < nQueueCount; ++i)
        {
            dataTemp = _convertedString.Dequeue();
            switch (i)
            {
                // A parse failure, such as non-numeric text or a byte column above 255, throws out
                // of SetData. The base calls SetData outside its try block, so the exception
                // escapes.
                case 0: ParseV(out data.m_ID, dataTemp); break;
                case 1: ParseV(out data.m_Time, dataTemp); break;
                case 2: ParseV(out data.m_Start_Point, dataTemp); break;
                case 3: ParseV(out data.m_End_Point, dataTemp); break;
                case 4: ParseV(out data.m_Reward_Type_1, dataTemp); break;
                case 5: ParseV(out data.m_Reward_Value_1, dataTemp); break;
                case 6: ParseV(out data.m_Reward_Type_2, dataTemp); break;
                case 7: ParseV(out data.m_Reward_Value_2, dataTemp); break;
                case 8: ParseV(out data.m_Friend_Reward_Type, dataTemp); break;
                case 9: ParseV(out data.m_Friend_Reward_Value, dataTemp); break;
                case 10: ParseV(out data.m_Step_Start_String_ID_01, dataTemp); break;
                case 11: ParseV(out data.m_Step_Start_String_ID_02, dataTemp); break;
                case 12: ParseV(out data.m_Step_Start_String_ID_03, dataTemp); break;
                case 13: ParseV(out data.m_Step_Start_String_ID_04, dataTemp); break;
                case 14: ParseV(out data.m_Step_Start_String_ID_05, dataTemp); break;
                case 15: ParseV(out data.m_Step_Start_String_ID_06, dataTemp); break;
                case 16: ParseV(out data.m_Step_Ing_String_ID, dataTemp); break;
                case 17: ParseV(out data.m_Step_End_String_ID, dataTemp); break;
                
                default:
                    break;
            }
        }

        // Dictionary.Add throws ArgumentException if a later row repeats an ID.
        m_mapStr.Add(data.m_ID, data);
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

    /// <summary>
    /// Walks the map counting entries, so the lookup is linear. An Index that is negative or at
    /// least the entry count returns null without logging. Index 2 returns the third entry
    /// enumerated.
    /// </summary>
    public _Data GetDataIndex(int Index)
    {
        int Counter = 0;

        foreach (var i in m_mapStr)
        {
            if (Counter == Index)
                return i.Value;
            Counter++;
        }

        return null;
    }

    public class _Data
    {
        public int     m_ID;
        public long    m_Time;
        public  int    m_Start_Point;
        public  int      m_End_Point;
        /// <summary>
        /// Parsed as a byte, so the column must hold 0 to 255.
        /// </summary>
        public  byte  m_Reward_Type_1;
        public  int    m_Reward_Value_1;
        public  byte   m_Reward_Type_2;
        public  int    m_Reward_Value_2;
        public  byte    m_Friend_Reward_Type;
        public  int    m_Friend_Reward_Value;

        public  int   m_Step_Start_String_ID_01;
        public  int   m_Step_Start_String_ID_02;
        public  int   m_Step_Start_String_ID_03;
        public  int   m_Step_Start_String_ID_04;
        public  int   m_Step_Start_String_ID_05;
        public  int   m_Step_Start_String_ID_06;

        public  int   m_Step_Ing_String_ID;
        public  int   m_Step_End_String_ID;

    }
}
