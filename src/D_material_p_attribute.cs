/*
 * Loads per-ID material tables. Each record pairs up to _Max_Material_Probability material IDs
 * with probability values and also keeps one separate value in Material_Probability_00. SetData
 * fills one record per call from interleaved columns and stores it by ID, and GetData reads the
 * map and logs and returns null on a miss. The const sizes both arrays, so the column layout in
 * SetData and the array lengths must change together.
 */
using System.Collections.Generic;

public class D_material_p_attribute : csvLoadModule
{
    public class _Data
    {
        public int ID;
        /// <summary>
        /// Filled from the last column (31), after all pairs. It is a separate field and is not
        /// slot 0 of Material_Probability.
        /// </summary>
        public short Material_Probability_00;

        /// <summary>
        /// Material_ID[k] and Material_Probability[k] belong together, and both arrays have
        /// _Max_Material_Probability entries.
        /// </summary>
        public int[] Material_ID = new int[_Max_Material_Probability];
        public short[] Material_Probability = new short[_Max_Material_Probability];
    }

    /// <summary>
    /// The nested _Data field initialisers use this value. C# allows the const to be declared after
    /// them. Fifteen pairs use columns 1 to 30.
    /// </summary>
    public const byte _Max_Material_Probability = 15;

    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_material_p_attribute(string _fillname) : base(_fillname, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Captured first because Dequeue lowers Count. Thirty-two columns are mapped, and any
        // further ones are dropped.
        int maxCount = _convertedString.Count;
        _Data data = new _Data();

        string tempString;
        for (int i = 0; i < maxCount; ++i)
        {
            tempString = _convertedString.Dequeue();
            switch (i)
            {
                // After the ID, the columns alternate: column 2k+1 is Material_ID[k] and column
                // 2k+2 is Material_Probability[k], for k from 0 to 14. For example, column 9 gives
                // k = 4, which is Material_ID[4], and column 30 gives k = 14, which is
                // Material_Probability[14].
                case 0:
                    ParseV(ref data.ID, tempString);
                    break;
                case 1:
                    ParseV(ref data.Material_ID[0], tempString);
                    break;
                case 2:
                    ParseV(ref data.Material_Probability[0], tempString);
                    break;
                case 3:
                    ParseV(ref data.Material_ID[1], tempString);
                    break;
                case 4:
                    ParseV(ref data.Material_Probability[1], tempString);
                    break;
                case 5:
                    ParseV(ref data.Material_ID[2], tempString);
                    break;
                case 6:
                    ParseV(ref data.Material_Probability[2], tempString);
                    break;
                case 7:
                    ParseV(ref data.Material_ID[3], tempString);
                    break;
                case 8:
                    ParseV(ref data.Material_Probability[3], tempString);
                    break;
                case 9:
                    ParseV(ref data.Material_ID[4], tempString);
                    break;
                case 10:
                    ParseV(ref data.Material_Probability[4], tempString);
                    break;
                case 11:
                    ParseV(ref data.Material_ID[5], tempString);
                    break;
                case 12:
                    ParseV(ref data.Material_Probability[5], tempString);
                    break;
                case 13:
                    ParseV(ref data.Material_ID[6], tempString);
                    break;
                case 14:
                    ParseV(ref data.Material_Probability[6], tempString);
                    break;
                case 15:
                    ParseV(ref data.Material_ID[7], tempString);
                    break;
                case 16:
                    ParseV(ref data.Material_Probability[7], tempString);
                    break;
                case 17:
                    ParseV(ref data.Material_ID[8], tempString);
                    break;
                case 18:
                    ParseV(ref data.Material_Probability[8], tempString);
                    break;
                case 19:
                    ParseV(ref data.Material_ID[9], tempString);
                    break;
                case 20:
                    ParseV(ref data.Material_Probability[9], tempString);
                    break;
                case 21:
                    ParseV(ref data.Material_ID[10], tempString);
                    break;
                case 22:
                    ParseV(ref data.Material_Probability[10], tempString);
                    break;
                case 23:
                    ParseV(ref data.Material_ID[11], tempString);
                    break;
                case 24:
                    ParseV(ref data.Material_Probability[11], tempString);
                    break;
                case 25:
                    ParseV(ref data.Material_ID[12], tempString);
                    break;
                case 26:
                    ParseV(ref data.Material_Probability[12], tempString);
                    break;
                case 27:
                    ParseV(ref data.Material_ID[13], tempString);
                    break;
                case 28:
                    ParseV(ref data.Material_Probability[13], tempString);
                    break;
                case 29:
                    ParseV(ref data.Material_ID[14], tempString);
                    break;
                case 30:
                    ParseV(ref data.Material_Probability[14], tempString);
                    break;
                // This column comes after the fifteen pairs, so a row shorter than 32 columns
                // leaves this value at 0.
                case 31:
                    ParseV(ref data.Material_Probability_00, tempString);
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
