/*
 * Loads rose-gift rows keyed by mIndex into the public mDic. Each row holds the values mGetLow and
 * mGetHigh and two give type and value pairs. GetCount and GetData read that map.
 */
using System.Collections.Generic;

public class D_rose_gift_attribute : csvLoadModule
{
    public class _Data
    {
        public int mIndex;
        public int mGetLow;
        public int mGetHigh;
        public int[] mGiveTypes = new int[2];
        public int[] mGiveValues = new int[2];
    }

    public Dictionary<int, _Data> mDic = new Dictionary<int, _Data>();

    public D_rose_gift_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int maxcount = _convertedString.Count;
        _Data d = new _Data();

        string txt;
        for (int i = 0; i < maxcount; i++)
        {
            txt = _convertedString.Dequeue();

            switch (i)
            {
                case 0:
                    ParseV(ref d.mIndex, txt);
                    break;
                case 1:
                    ParseV(ref d.mGetLow, txt);
                    break;
                case 2:
                    ParseV(ref d.mGetHigh, txt);
                    break;
                case 3:
                    // Columns 3 and 4 fill pair 0 and columns 5 and 6 fill pair 1, matching the
                    // fixed array length of 2.
                    ParseV(ref d.mGiveTypes[0], txt);
                    break;
                case 4:
                    ParseV(ref d.mGiveValues[0], txt);
                    break;
                case 5:
                    ParseV(ref d.mGiveTypes[1], txt);
                    break;
                case 6:
                    ParseV(ref d.mGiveValues[1], txt);
                    break;
            }
        }

        // A repeated mIndex makes Add throw.
        mDic.Add(d.mIndex, d);
    }

    public int GetCount()
    {
        return mDic.Count;
    }

    /// <summary>
    /// Uses the indexer directly, so an unloaded nIndex throws KeyNotFoundException instead of
    /// returning null. Stepping nIndex from 0 to GetCount() - 1 works only if the mIndex values are
    /// exactly those numbers.
    /// </summary>
    public _Data GetData(int nIndex)
    {
        return mDic[nIndex];
    }
}
