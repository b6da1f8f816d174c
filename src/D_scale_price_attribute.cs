/*
 * Loads price steps into records keyed by step, each with a pay type and a value. GetData returns
 * them by step and logs any step it cannot find.
 */
using System.Collections.Generic;
using UnityEngine;


public class D_scale_price_attribute : csvLoadModule
{
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_scale_price_attribute(string _filename) : base(_filename, false)
    {
    }

    /// <summary>
    /// 최초로 Data 배열을 받아와서 저장하는것
    /// </summary>
    protected override void SetData(ref System.Collections.Generic.Queue<string> _convertedString)
    {
        // Columns 0 to 2 fill step, payType and value in order. Extra columns are dequeued and
        // dropped, and missing ones leave the fields at 0.
        int len = _convertedString.Count;

        _Data pData = new _Data();
        string strTemp;

        for (int cnt = 0; cnt < len; ++cnt)
        {
            strTemp = _convertedString.Dequeue();

            switch (cnt)
            {
                case 0: ParseV(ref pData.step, strTemp); break;
                case 1: ParseV(ref pData.payType, strTemp); break;
                case 2: ParseV(ref pData.value, strTemp); break;
            }
        }

        // A pay type of 0 forces value to 0, so such steps always carry value 0 whatever the
        // column held.
        if (pData.payType == 0)
        {
            pData.value = 0;
        }

        // Add throws when the step repeats. The key comes from a byte, so keys fall in 0 to 255.
        m_mapStr.Add(pData.step, pData);
    }

    /// <summary>
    /// 컬럼값을 받아와 Return
    /// </summary>
    public _Data GetData(int _ID)
    {
        // An unknown step is logged and yields null, so callers must check the result.
        if (m_mapStr.ContainsKey(_ID) == false)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[_ID];
    }

    public class _Data
    {
        public byte step;
        public byte payType;
        public short value;
    }
}
