/*
 * Loads rank-reward rows into records keyed by grade. Lookup is by grade, or by position through
 * GetByIndex. Each SetData call turns one queue of column strings into one record and adds it to
 * mDic.
 */
using System.Collections.Generic;
using UnityEngine;

public class D_rose_rank_attribute : csvLoadModule
{
    public Dictionary<int, _Data> mDic = new Dictionary<int, _Data>();

    public D_rose_rank_attribute(string _filename) : base(_filename, false)
    {
    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Columns are read by position: index 0 to 4 fill the five fields. Extra columns are
        // dequeued and ignored, and missing ones leave the fields at 0.
        int len = _convertedString.Count;
        _Data data = new _Data();
        string strTemp;

        for (int cnt = 0; cnt < len; ++cnt)
        {
            strTemp = _convertedString.Dequeue();

            switch (cnt)
            {
                case 0: ParseV(ref data.mGrade, strTemp); break;
                case 1: ParseV(ref data.mRankLow, strTemp); break;
                case 2: ParseV(ref data.mRankHigh, strTemp); break;
                case 3: ParseV(ref data.mRewardType, strTemp); break;
                case 4: ParseV(ref data.mRewardValue, strTemp); break;
            }
        }
        // Dictionary.Add throws ArgumentException when the grade is already present.
        mDic.Add(data.mGrade, data);
    }

    public int GetCount() { return mDic.Count; }
    /// <summary>
    /// Walks mDic in its enumeration order, and returns null when nIndex is negative or not below
    /// GetCount().
    /// </summary>
    public _Data GetByIndex(int nIndex)
    {
        int nCount = 0;

        foreach (var pData in mDic)
        {
            if (nCount++ == nIndex)
                return pData.Value;
        }
        return null;
    }

    public _Data GetData(int nGrade)
    {
        // The indexer throws KeyNotFoundException for an unknown grade rather than returning null.
        return mDic[nGrade];
    }

    public class _Data
    {
        public int mGrade;
        public int mRankLow;
        public int mRankHigh;
        public int mRewardType;
        public int mRewardValue;
    }
}
