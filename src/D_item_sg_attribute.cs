/*
 * Builds an in-memory table of item records keyed by ID from field strings supplied through the
 * csvLoadModule base. Each SetData call turns one queue of fields into a _Data and stores it in
 * the map. GetData and GetExpandSize then read that map and answer null or 0 for an unknown ID
 * instead of throwing.
 */
using System;
using System.Collections.Generic;

public class D_item_sg_attribute : csvLoadModule
{
    public class _Data
    {
        public int ID;
        public byte Type;
        public short Sale_Coin_Value;
        public byte Expand_Size;
        public string UI_Route;
        public string UI_Icon_Name;
        public byte Expand_Scale;
        public int Coop_Count;
        public byte Building_Count;
    }

    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_item_sg_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode)
    { }

    public D_item_sg_attribute(string _filename)
        : base(_filename, false)
    { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // The count is captured before the loop because each Dequeue shrinks the queue; looping on
        // Count directly would stop after about half the fields. Fields past the ninth are
        // dequeued and ignored, and missing trailing fields keep their defaults of 0 or null.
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
                    ParseV(ref data.Sale_Coin_Value, tempString);
                    break;
                case 3:
                    ParseV(ref data.Expand_Size, tempString);
                    break;
                case 4:
                    // This column is stored as the raw string, unlike the icon name in the next
                    // column, which goes through ParseV.
                    data.UI_Route = tempString;
                    break;
                case 5:
                    ParseV(ref data.UI_Icon_Name, tempString);
                    break;
                case 6:
                    ParseV(ref data.Expand_Scale, tempString);
                    break;
                case 7:
                    ParseV(ref data.Coop_Count, tempString);
                    break;
                case 8:
                    ParseV(ref data.Building_Count, tempString);
                    break;
            }
        }

        // Dictionary.Add throws on an ID that is already loaded, so each ID may appear only once.
        m_mapStr.Add(data.ID, data);
    }

    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            // A missing ID is logged only when Util.IsLoging is set; otherwise the miss is silent.
            if (Util.IsLoging)
                Util.Log(GetType().ToString() + " <-- Not Found Code :: " + _ID.ToString());
            return null;
        }
        return m_mapStr[_ID];
    }

    public byte GetExpandSize(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            if (Util.IsLoging)
                Util.Log(GetType().ToString() + " <-- Not Found Code :: " + _ID.ToString());
            // 0 stands for an unknown ID, so a caller cannot tell it apart from a record whose
            // Expand_Size is 0.
            return 0;
        }
        return m_mapStr[_ID].Expand_Size;
    }
}
