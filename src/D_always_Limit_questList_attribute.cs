/*
 * Loads one CSV table of limited-quest list rows into m_mapStr, keyed by each row's ID. SetData
 * overrides the base loader's hook and builds one _Data from a queue of field strings, matching
 * fields by column position. GetData looks a row up by ID, and GetDataIndex finds it by its
 * position in the map.
 */
using UnityEngine;

public class D_always_Limit_questList_attribute : csvLoadModule
{
    /// <summary>
    /// Filled only by SetData, with one entry per distinct m_ID, so each key equals the first
    /// column of its row.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, _Data> m_mapStr = new System.Collections.Generic.Dictionary<int, _Data>();
    #region skeleton
    /// <summary>
    /// When the ID is missing, it logs the type name and the ID and returns null, so callers must
    /// check for null instead of catching an exception.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (m_mapStr.ContainsKey(_ID) == false)
        {
            Util.LogError(this.GetType() + " <-- Not Found Code :: " + _ID);
            return null;
        }
        return m_mapStr[_ID];
    }
    /// <summary>
    /// Walks the dictionary in its enumeration order and counts entries until the count equals
    /// Index, so Index 2 returns the third entry enumerated. A negative or too-large Index falls
    /// through to null after a full pass.
    /// </summary>
    public _Data GetDataIndex(int Index)
    {
        int iTemp = 0;
        foreach (var pair in m_mapStr)
        {
            if (iTemp == Index)
            {
                return pair.Value;
            }
            ++iTemp;
        }

        return null;
    }
    #endregion skeleton
    public D_always_Limit_questList_attribute(string _filename) : base(_filename, false) { }

    protected override void SetData(ref System.Collections.Generic.Queue<string> _convertedString)
    {
        // Read before the loop because each Dequeue shrinks the queue; a full row of 17 fields is
        // read as items 0 to 16 and leaves the queue empty.
        int count = _convertedString.Count;

        _Data pData = new _Data();
        {
            string _str;
            for (int item_index = 0; item_index < count; ++item_index)
            {
                _str = _convertedString.Dequeue();
                // The column position decides the field, so the CSV column order must match these
                // cases. Columns past 16 are dequeued and dropped, and missing columns leave their
                // fields at default values.
                switch (item_index)
                {
                    case 0: ParseV(ref pData.m_ID, _str); break;
                    case 1: ParseV(ref pData.m_Type, _str); break;
                    case 2: ParseV(ref pData.m_Start_Lv, _str); break;
                    case 3: ParseV(ref pData.m_Point, _str); break;
                    case 4: ParseV(ref pData.m_Misson_Type, _str); break;
                    case 5: ParseV(ref pData.m_Misson_ID, _str); break;
                    case 6: ParseV(ref pData.m_Misson_Value, _str); break;
                    case 7: ParseV(ref pData.m_Reward_Type_1, _str); break;
                    case 8: ParseV(ref pData.m_Reward_Value_1, _str); break;
                    case 9: ParseV(ref pData.m_Reward_Type_2, _str); break;
                    case 10: ParseV(ref pData.m_Reward_Value_2, _str); break;
                    case 11: ParseV(ref pData.m_Pass_Check, _str); break;
                    case 12: ParseV(ref pData.m_Pass_Value, _str); break;
                    case 13: pData.m_Step_Img = Parsing(_str); break;
                    case 14: ParseV(ref pData.m_Condition_Stirng_ID, _str); break;
                    case 15: pData.m_Step_End_Img = Parsing(_str); break;
                    case 16: ParseV(ref pData.m_Step_End_String_ID, _str); break;
                }
            }
        }

        // Dictionary.Add throws when two rows share an ID, so each ID must appear only once in the
        // source.
        m_mapStr.Add(pData.m_ID, pData);
    }

    public class _Data
    {
        public int m_ID; // key
        public int m_Type; // 전체 0 개인 1 이벤트 2
        public int m_Start_Lv; // 시작 레벨 조건
        public int m_Point; // 포인트
        public int m_Misson_Type; // 보상지급할 미션 타입 0 : 아이템, 1 : 에피소드 완료, 2 : 레시피 잠금 해제, 3 : 레시피 완성
        public int m_Misson_ID; // 보상지급할 미션의 아이템 ID
        public int m_Misson_Value; // 보상지급할 미션이 개수
        public byte m_Reward_Type_1; // 보상 타입 1
        public int m_Reward_Value_1; // 보상 개수 1
        public byte m_Reward_Type_2; // 보상 타입 2
        public int m_Reward_Value_2; // 보상 개수 2
        public byte m_Pass_Check; // 패스 기능 ( 지나가면 보이지 않음 : 0,  미완료 : 1 )
        public int m_Pass_Value;
        public string m_Step_Img; // 시작 이미지
        public int m_Condition_Stirng_ID; // 시작조건 스트링 id
        public string m_Step_End_Img; // 엔딩 이미지
        public int m_Step_End_String_ID; // 엔딩 스트링 id
    }
}
