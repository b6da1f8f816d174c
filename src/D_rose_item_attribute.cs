/*
 * Loads rose shop items keyed by mId into the public mDic, turning the numeric buy-type column
 * into the BuyType enum. GetFree and GetByIndex scan the map in enumeration order and return the
 * first match or null.
 */
using System.Collections.Generic;

public class D_rose_item_attribute : csvLoadModule
{
    public enum BuyType
    {
        Free = 0,
        Coin = 1,
        Candy = 2,
        Cash = 3,
        Heart = 4,
        Cook = 5,
        /// <summary>
        /// Count equals the number of members before it, so it can bound loops over the real buy
        /// types.
        /// </summary>
        Count = 6,
    }

    public class _Data
    {
        public int mId;
        public BuyType mBuyType;
        public int mPrice;
        public int mGetRoseCount;
        public int mGiveRoseCount;
    }

    public Dictionary<int, _Data> mDic = new Dictionary<int, _Data>();

    public D_rose_item_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int maxCount = _convertedString.Count;

        _Data d = new _Data();

        string txt;
        for (int i = 0; i < maxCount; i++)
        {
            txt = _convertedString.Dequeue();

            // Reset to 0 on every column. Casting to BuyType keeps any integer, so a value outside
            // 0 to 6 becomes an unnamed enum value rather than an error.
            int buyType = 0;
            switch (i)
            {
                case 0:
                    ParseV(ref d.mId, txt);
                    break;
                case 1:                    
                    ParseV(ref buyType, txt);
                    d.mBuyType = (BuyType)buyType;
                    break;
                case 2:
                    ParseV(ref d.mPrice, txt);
                    break;
                case 3:
                    ParseV(ref d.mGetRoseCount, txt);
                    break;
                case 4:
                    ParseV(ref d.mGiveRoseCount, txt);
                    break;
            }
        }

        mDic.Add(d.mId, d);
    }

    public int GetCount()
    {
        return mDic.Count;
    }

    /// <summary>
    /// Returns the first Free item in enumeration order, or null when there is none.
    /// </summary>
    public _Data GetFree()
    {
        foreach (var m in mDic)
            if (m.Value.mBuyType == BuyType.Free)
                return m.Value;
        return null;
    }

    public _Data GetByIndex(int nIndex)
    {
        int i = 0;
        foreach (var m in mDic)
        {
            // The post-increment compares before counting up, so nIndex 0 returns the first entry.
            // Negative or out-of-range values return null.
            if (i++ == nIndex)
                return m.Value;
        }
        return null;
    }
}
