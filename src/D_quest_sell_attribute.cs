/*
 * Loads quest-sell rows keyed by ID, each listing two Sell_ID and Sell_Value pairs plus a reward
 * type and value. SetData fills one record per call from the queued fields. GetData reads the map
 * and logs an error and returns null on a miss.
 */
using System.Collections.Generic;

public class D_quest_sell_attribute : csvLoadModule
{
    public class _Data
    {
        public int ID;
        public byte Start_Lv;
        /// <summary>
        /// Sized by CDefine._Max_Sell_Etc, but SetData writes only slots 0 and 1. That constant
        /// must therefore be at least 2, or parsing throws IndexOutOfRangeException. Any further
        /// slots stay 0.
        /// </summary>
        public int[] Sell_ID = new int[CDefine._Max_Sell_Etc];
        public short[] Sell_Value = new short[CDefine._Max_Sell_Etc];
        public byte Reward_Type;
        public int Reward_Value;
    }

    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_quest_sell_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int maxCount = _convertedString.Count;
        _Data data = new _Data();

        string tempString;
        for (int i = 0; i < maxCount; i++)
        {
            tempString = _convertedString.Dequeue();
            switch (i)
            {
                // Columns 2 to 5 form two pairs: column 2 is Sell_ID[0], 3 is Sell_Value[0], 4 is
                // Sell_ID[1] and 5 is Sell_Value[1].
                case 0:
                    ParseV(ref data.ID, tempString);
                    break;
                case 1:
                    ParseV(ref data.Start_Lv, tempString);
                    break;
                case 2:
                    ParseV(ref data.Sell_ID[0], tempString);
                    break;
                case 3:
                    ParseV(ref data.Sell_Value[0], tempString);
                    break;
                case 4:
                    ParseV(ref data.Sell_ID[1], tempString);
                    break;
                case 5:
                    ParseV(ref data.Sell_Value[1], tempString);
                    break;
                case 6:
                    ParseV(ref data.Reward_Type, tempString);
                    break;
                case 7:
                    ParseV(ref data.Reward_Value, tempString);
                    break;
            }
        }

        // A repeated ID makes Add throw.
        m_mapStr.Add(data.ID, data);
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
}
