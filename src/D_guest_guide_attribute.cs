/*
 * Loads guide rows and groups them by character so that one row can be drawn at random. Each
 * SetData call reads fourteen columns into one _Data and appends it to the list for its Cha_ID,
 * creating that list on first use. GetData_Random_bySort then picks one entry from a character's
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class D_guest_guide_attribute : csvLoadModule
{
    public class _Data
    {
        public byte                 Cha_ID;
        public short                Start_Lv;
        public short                End_Lv;
        public int                  Step_Ending_String_ID;
        public int[]                Step_Start_String_ID = new int[Max_String_Count];
        public string[]             Step_Start_Img = new string[Max_String_Count];
    }

    public const byte                       Max_String_Count = 5;

    /// <summary>
    /// There is one list per character ID, so Cha_ID must be 0 to 3. A slot stays null until a row
    /// with that ID is loaded.
    /// </summary>
    private List<_Data>[]                   m_List = new List<_Data>[4];


    public D_guest_guide_attribute( string _filename )
        : base( _filename, false )
    { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int _Max = _convertedString.Count;
        _Data _Data = new _Data();

        for (int i = 0; i < _Max; ++i)
        {
            string str = _convertedString.Dequeue();

            // Columns 1 to 10 alternate string ID and image for steps 0 to 4, so step k uses
            // columns 1+2k and 2+2k. For example, column 7 is step 3's string ID.
            switch (i)
            {
            case 0: ParseV(ref _Data.Cha_ID,str);break;

            case 1: ParseV(ref _Data.Step_Start_String_ID[0],str);break;
            case 2: ParseV(ref _Data.Step_Start_Img[0],str);break;

            case 3: ParseV(ref _Data.Step_Start_String_ID[1],str);break;
            case 4: ParseV(ref _Data.Step_Start_Img[1],str);break;

            case 5: ParseV(ref _Data.Step_Start_String_ID[2],str);break;
            case 6: ParseV(ref _Data.Step_Start_Img[2],str);break;

            case 7: ParseV(ref _Data.Step_Start_String_ID[3],str);break;
            case 8: ParseV(ref _Data.Step_Start_Img[3],str);break;

            case 9: ParseV(ref _Data.Step_Start_String_ID[4],str);break;
            case 10:ParseV(ref _Data.Step_Start_Img[4],str);break;

            case 11:ParseV(ref _Data.Start_Lv,str);break;
            case 12:ParseV(ref _Data.End_Lv,str);break;

            case 13:ParseV(ref _Data.Step_Ending_String_ID,str);break;
            }
        }

        if (m_List[_Data.Cha_ID] == null)
            m_List[_Data.Cha_ID] = new List<_Data>();

        m_List[_Data.Cha_ID].Add(_Data);
    }

    public _Data GetData_Random_bySort(int _ID)
    {
        // Returns null for a character with no rows. An _ID outside 0 to 3 throws instead.
        if (m_List[_ID] == null) return null;

        int _Max =  m_List[_ID].Count;
        // Random.Range with int bounds excludes the maximum, so with 3 rows the index is 0, 1 or
        // 2, each equally likely.
        int _Temp = UnityEngine.Random.Range( 0 , _Max );
            return m_List[_ID][_Temp];
    }
}
