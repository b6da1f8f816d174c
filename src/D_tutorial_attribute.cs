/*
 * Loads tutorial step rows and splits them, in file order, into two lists by their Tutorial_Type
 * column. Rows are then fetched by their position within one list, not by any ID column.
 */
using System.Collections.Generic;

public class D_tutorial_attribute : csvLoadModule
{
    private List<_Data> m_List_Normal = new List<_Data>();
    private List<_Data> m_List_Social = new List<_Data>();

    /// <summary>
    /// Sizes each row's String_ID array. SetData writes indexes 0 to 2 directly, so a value below 3
    /// makes those writes throw IndexOutOfRangeException.
    /// </summary>
    public static int m_StringMax = 3;

    public D_tutorial_attribute(string _filename)
        : base(_filename, false)
    {

    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int nQueueCount = _convertedString.Count;
        _Data cvt = new _Data();
        // Allocates a new array for each row, so rows never share their string IDs.
        cvt.String_ID = new int[m_StringMax];

        string _Temp;
        for (int i = 0; i < nQueueCount; ++i)
        {
            _Temp = _convertedString.Dequeue();
            switch (i)
            {
                case 0:
                    ParseV(out cvt.Tutorial_Type, _Temp);
                    break;

                case 1:
                    ParseV(out cvt.Tutorial_ID, _Temp);
                    break;

                case 2:
                    ParseV(out cvt.Must_Type, _Temp);
                    break;

                case 3:
                    ParseV(out cvt.String_ID[0], _Temp);
                    break;

                case 4:
                    ParseV(out cvt.String_ID[1], _Temp);
                    break;

                case 5:
                    ParseV(out cvt.String_ID[2], _Temp);
                    break;

                case 6:
                    ParseV(out cvt.Place_Type, _Temp);
                    break;
            }
        }


        // Type 0 goes to the normal list and every other value goes to the social list.
        if (cvt.Tutorial_Type == 0)
            m_List_Normal.Add(cvt);
        else
            m_List_Social.Add(cvt);
    }


    /// <summary>
    /// _ID is a list position. With rows of types 0, 1, 0, the normal list holds rows 1 and 3, so
    /// Get_Normal_Data(1) returns row 3. Only the upper bound is checked, so a negative _ID makes
    /// the indexer throw.
    /// </summary>
    public _Data Get_Normal_Data(int _ID)
    {

        if (_ID >= m_List_Normal.Count)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }

        return m_List_Normal[_ID];
    }


    public _Data Get_Social_Data(int _ID)
    {

        if (_ID >= m_List_Social.Count)
        {
            Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);
            return null;
        }

        return m_List_Social[_ID];
    }



    #region SUB_CLASS

    public class _Data
    {
        public byte Tutorial_Type;
        public byte Tutorial_ID;
        public byte Must_Type;

        public int[] String_ID;
        public byte Place_Type;
    }

    #endregion
}
