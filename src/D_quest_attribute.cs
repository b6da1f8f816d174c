/*
 * Loads quest definitions keyed by ID and, while loading, sorts each one into a public category
 * list. Each SetData call parses one queue of fields into a _Data, appends it to m_RepeatQuestList
 * or to one of five per-character lists, and then adds it to the ID map that GetData serves. The
 * lists and the map share the same _Data objects, so a change made to a record through one is seen
 * through the other.
 */
using System;
using System.Collections.Generic;

public class D_quest_attribute : csvLoadModule
{
    public class _Data
    {
        public int ID;
        public byte Type;
        public int Char_ID;
        public byte Start_Lv;
        public byte Misson_Type;
        public int Misson_ID;
        public int Misson_Value;
        public int Reward_Exp;
        public int Reward_Coin;
        public int Reward_Gold;
        public byte Reward_Upgrade;
        public byte Reward_Recipe;
        public short Pass_Check;
        public short Pass_Value;
        public int NextQuestID;
        public int Step_Start_String_ID_01;
        public string Step_Start_Img_01;
        public int Step_Start_String_ID_02;
        public string Step_Start_Img_02;
        public int Step_Start_String_ID_03;
        public string Step_Start_Img_03;
        public int Step_Start_String_ID_04;
        public string Step_Start_Img_04;
        public int Step_Start_String_ID_05;
        public string Step_Start_Img_05;
        public int Step_Start_String_ID_06;
        public string Step_Start_Img_06;
        public int Step_Ing_String_ID;
        public string Step_Ing_Img;
        public int Step_End_String_ID;
        public string Step_End_Img;
        public int Step_Guide_Img_01;
        public int Step_Ing_Target_ID;
        public byte Guide_Type;
        public int IsGoShop;
    }

    /// <summary>
    /// The map is private and read through GetData; the lists are public and are filled in load
    /// order.
    /// </summary>
    private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();
    /// <summary>
    /// Holds every record whose Type is not Utility.
    /// </summary>
    public List<_Data> m_RepeatQuestList = new List<_Data>();
    /// <summary>
    /// These five lists take Utility records only, chosen by Char_ID in SetData. A Utility record
    /// with any other Char_ID goes into none of them.
    /// </summary>
    public List<_Data> m_SageQuestList = new List<_Data>();
    public List<_Data> m_ThymeQuestList = new List<_Data>();
    public List<_Data> m_ChamoQuestList = new List<_Data>();
    public List<_Data> m_DarjeQuestList = new List<_Data>();
    public List<_Data> m_MateQuestList = new List<_Data>();

    public D_quest_attribute(string _filename, bool _needCollect_AllCode)
        : base(_filename, _needCollect_AllCode) { }

    public D_quest_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        // Captured before the loop because each Dequeue lowers Count. The 35 mapped columns run
        // from 0 to 34 and any further ones are dropped, while a short row leaves later fields at
        // 0 or null.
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
                    ParseV(ref data.Char_ID, tempString);
                    break;
                case 3:
                    ParseV(ref data.Start_Lv, tempString);
                    break;
                case 4:
                    ParseV(ref data.Misson_Type, tempString);
                    break;
                case 5:
                    ParseV(ref data.Misson_ID, tempString);
                    break;
                case 6:
                    ParseV(ref data.Misson_Value, tempString);
                    break;
                case 7:
                    ParseV(ref data.Reward_Exp, tempString);
                    break;
                case 8:
                    ParseV(ref data.Reward_Coin, tempString);
                    break;
                case 9:
                    ParseV(ref data.Reward_Gold, tempString);
                    break;
                case 10:
                    ParseV(ref data.Reward_Upgrade, tempString);
                    break;
                case 11:
                    ParseV(ref data.Reward_Recipe, tempString);
                    break;
                case 12:
                    ParseV(ref data.Pass_Check, tempString);
                    break;
                case 13:
                    ParseV(ref data.Pass_Value, tempString);
                    break;
                case 14:
                    ParseV(ref data.NextQuestID, tempString);
                    break;
                // Columns 15 to 26 alternate a string ID with an image name for six start steps.
                // Columns 27 to 28 and 29 to 30 do the same for the in-progress and end steps.
                // Image columns go through Parsing rather than ParseV, and its result is stored
                // directly. For example, column 22 is the image for the fourth start step,
                // Step_Start_Img_04.
                case 15:
                    ParseV(ref data.Step_Start_String_ID_01, tempString);
                    break;
                case 16:
                    data.Step_Start_Img_01 = Parsing(tempString);
                    break;
                case 17:
                    ParseV(ref data.Step_Start_String_ID_02, tempString);
                    break;
                case 18:
                    data.Step_Start_Img_02 = Parsing(tempString);
                    break;
                case 19:
                    ParseV(ref data.Step_Start_String_ID_03, tempString);
                    break;
                case 20:
                    data.Step_Start_Img_03 = Parsing(tempString);
                    break;
                case 21:
                    ParseV(ref data.Step_Start_String_ID_04, tempString);
                    break;
                case 22:
                    data.Step_Start_Img_04 = Parsing(tempString);
                    break;
                case 23:
                    ParseV(ref data.Step_Start_String_ID_05, tempString);
                    break;
                case 24:
                    data.Step_Start_Img_05 = Parsing(tempString);
                    break;
                case 25:
                    ParseV(ref data.Step_Start_String_ID_06, tempString);
                    break;
                case 26:
                    data.Step_Start_Img_06 = Parsing(tempString);
                    break;
                case 27:
                    ParseV(ref data.Step_Ing_String_ID, tempString);
                    break;
                case 28:
                    data.Step_Ing_Img = Parsing(tempString);
                    break;
                case 29:
                    ParseV(ref data.Step_End_String_ID, tempString);
                    break;
                case 30:
                    data.Step_End_Img = Parsing(tempString);
                    break;
                case 31:
                    ParseV(ref data.Step_Guide_Img_01, tempString);
                    break;
                case 32:
                    ParseV(ref data.Step_Ing_Target_ID, tempString);
                    break;
                case 33:
                    ParseV(ref data.Guide_Type, tempString);
                    break;
                case 34:
                    ParseV(ref data.IsGoShop, tempString);
                    break;
            }
        }

        // Sorting happens per record as it loads, so each list keeps the order in which rows
        // arrived.
        if(data.Type == (byte)CQuest.Quest_Type.Utility)
        {
            // Only the five Char_ID values below have lists; any other Utility record is stored in
            // the map alone.
            switch(data.Char_ID)
            {
                case 20000005:
                    m_ThymeQuestList.Add(data);
                    break;
                case 20000006:
                    m_ChamoQuestList.Add(data);
                    break;
                case 20000008:
                    m_DarjeQuestList.Add(data);
                    break;
                case 20000004:
                    m_MateQuestList.Add(data);
                    break;
                case 20000009:
                    m_SageQuestList.Add(data);
                    break;
            }
        }
        else
        {
            // Every Type other than Utility goes here, whatever its value.
            m_RepeatQuestList.Add(data);
        }

        // By this point the record is already in one of the lists. Add on the next line still
        // throws for the repeated ID after the error is logged.
        if (m_mapStr.ContainsKey(data.ID))
        {
            Util.LogError("[ quest_attribute.cs ] !!!! Already Added ID ---> " + data.ID);
        }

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
