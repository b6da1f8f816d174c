/*
 * Stores login-event popup rows keyed by Day. Each row has three slots, and each slot holds a
 * start time, an end time, a type and a value. SetData fills one record per call from the queued
 * fields and adds it to the map that GetData reads, and GetData logs an error and returns null for
 * a day that was never loaded.
 */
using System.Collections.Generic;

public class D_login_event_popup_attribute : csvLoadModule
{
    public class _Data
    {
        /// <summary>
        /// Three parallel groups follow, suffixed 01 to 03, and each group takes four consecutive
        /// columns.
        /// </summary>
        public byte Day;
        public byte Start_Time_01;
        public byte End_Time_01;
        public byte Type_01;
        public int Value_01;
        public byte Start_Time_02;
        public byte End_Time_02;
        public byte Type_02;
        public int Value_02;
        public byte Start_Time_03;
        public byte End_Time_03;
        public byte Type_03;
        public int Value_03;
    }

    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_login_event_popup_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Taken before the loop because Dequeue shrinks the queue. A short row leaves the later
        // slots at 0.
        int maxCount = _convertedString.Count;
        _Data data = new _Data();

        string tempString;
        for (int i = 0; i < maxCount; ++i)
        {
            tempString = _convertedString.Dequeue();
            switch (i)
            {
                case 0:
                    ParseV(ref data.Day, tempString);
                    break;
                // Columns 1 to 4 fill slot 01, 5 to 8 fill slot 02 and 9 to 12 fill slot 03. For
                // column n, the slot is (n-1)/4+1 and the field is (n-1)%4 in the order start,
                // end, type, value. For example, column 7 gives slot 6/4+1 = 2 and field 6%4 = 2,
                // which is Type_02.
                case 1:
                    ParseV(ref data.Start_Time_01, tempString);
                    break;
                case 2:
                    ParseV(ref data.End_Time_01, tempString);
                    break;
                case 3:
                    ParseV(ref data.Type_01, tempString);
                    break;
                case 4:
                    ParseV(ref data.Value_01, tempString);
                    break;
                case 5:
                    ParseV(ref data.Start_Time_02, tempString);
                    break;
                case 6:
                    ParseV(ref data.End_Time_02, tempString);
                    break;
                case 7:
                    ParseV(ref data.Type_02, tempString);
                    break;
                case 8:
                    ParseV(ref data.Value_02, tempString);
                    break;
                case 9:
                    ParseV(ref data.Start_Time_03, tempString);
                    break;
                case 10:
                    ParseV(ref data.End_Time_03, tempString);
                    break;
                case 11:
                    ParseV(ref data.Type_03, tempString);
                    break;
                case 12:
                    ParseV(ref data.Value_03, tempString);
                    break;
            }
        }

        // Day is a byte widened to int, so keys range from 0 to 255; a repeated Day makes Add
        // throw.
        m_mapStr.Add(data.Day, data);
    }

    public _Data GetData(int _Day)
    {
        if (!m_mapStr.ContainsKey(_Day))
        {
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _Day.ToString());
            return null;
        }
        return m_mapStr[_Day];
    }

}
