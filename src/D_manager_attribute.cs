/*
 * Loads manager records keyed by ID, each carrying type, grade, harvest and count timings, harvest
 * values and upgrade data. SetData turns one queue of fields into a record per call, and GetData
 * reads the resulting map. GetData logs an error and returns null for an unknown ID. The two
 * constructors differ only in whether _needCollect_AllCode is passed to the base or fixed to
 * false.
 */
using System;
using System.Collections.Generic;

public class D_manager_attribute : csvLoadModule
{
    public class _Data
    {
        public int ID;
        public byte Type;
        public byte Grade;
        public int Harvest_Time;
        public int Count_Time;
        public byte Harvest_Get_Exp;
        public byte Harvest_Get_Coin;
        public byte Is_Upgrade;
        public int Upgrade_Item_ID;
        public int DecoPointPocket;
    }

    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_manager_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    { }

    public D_manager_attribute(string _filename)
        : base(_filename, false)
    { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Fixed before the loop because each Dequeue lowers Count. Columns past the tenth are
        // discarded, and missing ones leave their fields at 0.
        int maxCount = _convertedString.Count;
        _Data data = new _Data();

        string tempString;
        for (int i = 0; i < maxCount; ++i)
        {
            tempString = _convertedString.Dequeue();
            switch (i)
            {
                case 0:
                    ParseV(ref data.ID, tempString);
                    break;
                case 1:
                    ParseV(ref data.Type, tempString);
                    break;
                case 2:
                    ParseV(ref data.Grade, tempString);
                    break;
                case 3:
                    ParseV(ref data.Harvest_Time, tempString);
                    break;
                case 4:
                    ParseV(ref data.Count_Time, tempString);
                    break;
                case 5:
                    ParseV(ref data.Harvest_Get_Exp, tempString);
                    break;
                case 6:
                    ParseV(ref data.Harvest_Get_Coin, tempString);
                    break;
                case 7:
                    ParseV(ref data.Is_Upgrade, tempString);
                    break;
                case 8:
                    ParseV(ref data.Upgrade_Item_ID, tempString);
                    break;
                case 9:
                    ParseV(ref data.DecoPointPocket, tempString);
                    break;
            }
        }

        // Add throws on a duplicate ID, so each ID may appear only once.
        m_mapStr.Add(data.ID, data);
    }

    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            // This table always logs the miss, unlike the item table, which logs only when
            // Util.IsLoging is set.
            Util.LogError(GetType().ToString() + " <-- Not Found Code :: " + _ID.ToString());
            return null;
        }
        return m_mapStr[_ID];
    }
}
