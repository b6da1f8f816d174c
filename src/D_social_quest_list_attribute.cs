/*
 * Loads a quest-list table keyed by ID along the same path as the other csvLoadModule tables: the
 * base constructor splits each line on commas and passes the fields to SetData, which builds one
 * _Data per line.
 */
using System.Collections.Generic;
using UnityEngine;

public class D_social_quest_list_attribute : csvLoadModule
{
    public Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_social_quest_list_attribute(string _filename)
        : base(_filename, false)
    {

    }

    /// <summary>
    /// Reads sixteen columns in a fixed order, 0 through 15; any further columns fall to the
    /// default case.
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
                case 0: ParseV(out data.m_ID, dataTemp); break;
                case 1: ParseV(out data.m_Type, dataTemp); break;
                case 2: ParseV(out data.m_Start_Lv, dataTemp); break;
                case 3: ParseV(out data.m_Point, dataTemp); break;
                case 4: ParseV(out data.m_Misson_Type, dataTemp); break;
                case 5: ParseV(out data.m_Misson_ID, dataTemp); break;
                case 6: ParseV(out data.m_Misson_Value, dataTemp); break;
                case 7: ParseV(out data.m_Reward_Type_1, dataTemp); break;
                case 8: ParseV(out data.m_Reward_Value_1, dataTemp); break;
                case 9: ParseV(out data.m_Reward_Type_2, dataTemp); break;
                case 10:  ParseV(out data.m_Reward_Value_2, dataTemp); break;
                case 11:  ParseV(out data.m_Pass_Check, dataTemp); break;
                case 12:  ParseV(out data.m_Pass_Value, dataTemp); break;
                // The image column goes through Parsing rather than ParseV, so each '|' in it
                // becomes a newline; text without '|' is stored as it is.
                case 13:  data.m_Step_Img = base.Parsing(dataTemp); break;
                case 14:  ParseV(out data.m_Condition_Stirng_ID, dataTemp); break;
                case 15:  ParseV(out data.m_Step_End_String_ID, dataTemp); break;

                
                default:
                    break;
            }
        }

        // A repeated ID makes Add throw, which stops the load of the rest of the file.
        m_mapStr.Add(data.m_ID, data);
    }


    /// <summary>
    /// On a miss, logs the class name with the missing ID and returns null, so callers must check
    /// the result.
    /// </summary>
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
    /// Returns the Index-th entry in dictionary enumeration order, or null if Index is out of
    /// range.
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
        public int      m_ID;
        public int     m_Type;

        public int    m_Start_Lv;
        public int    m_Point;
        public int    m_Misson_Type;
        public int    m_Misson_ID;
        public int    m_Misson_Value;

        public  byte  m_Reward_Type_1;
        public  int    m_Reward_Value_1;
        public  byte   m_Reward_Type_2;
        public  int    m_Reward_Value_2;

        /// <summary>
        /// Parsed as a byte, so the column must hold 0 to 255.
        /// </summary>
        public byte  m_Pass_Check;
        public  int    m_Pass_Value;

        public string   m_Step_Img;

        public int   m_Condition_Stirng_ID;
        public int   m_Step_End_String_ID;
    }
}
