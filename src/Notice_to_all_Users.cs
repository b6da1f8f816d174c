/*
 * Queues timed notice messages, broadcasts each one to all users when its countdown ends, and
 * draws the pending queue on screen. Reserve appends one entry per Msg_sec value, taking its text
 * from the common string table. Update counts down only the head entry, then sends and removes it
 * at zero. OnGUI lists the remaining entries over a button that empties the queue through
 * Cancel_All.
 */
using UnityEngine;
using System.Collections.Generic;

public class Notice_to_all_Users : MonoBehaviour
{
    public float[] Msg_sec;

    List<cData> m_List = new List<cData>();

    void Update()
    {
        if (m_List.Count < 1) 
        { return; }

        float m_sec = Time.deltaTime;

        // Only the head entry is decremented, so each Msg_sec value is a delay after the previous
        // send: {10, 5} sends at 10 s and then at 15 s.
        cData pData = m_List[0];
        pData._sec -= m_sec;

        if (pData._sec <= 0)
        {
            Send_Notice_To_AllUser(pData._str);
            m_List.RemoveAt(0);
        }
    }

    public void Reserve()
    {
        for (int i = 0; i < Msg_sec.Length; i++)
        {
            Util.Log(i + "]] Reserve   sec = " + Msg_sec[i]);

            cData m_Data = new cData();
            m_Data._sec = Msg_sec[i];
            m_Data._str = csvLoader.m_string_common.GetName(70000546 + i);

            m_List.Add(m_Data);
        }
    }

    public void Cancel_All()
    {
        m_List.Clear();
    }

    public void OnGUI()
    {
        if (m_List.Count < 1)
        {
            return;
        }

        int _x = 200;
        int _y = 200;
        int _Width = 400;
        int _Height = 30;

        {
            if (GUI.Button(new Rect(_x, _y, _Width, _Height * m_List.Count), "-"))
            {
                Cancel_All();
            }

            int y = _y;
            for (int i = 0; i < m_List.Count; i++)
            {
                string m_str = (int)m_List[i]._sec + " ] " +  m_List[i]._str;
                GUI.Label(new Rect(_x, y, _Width, _Height), m_str);

                y += _Height;
            }
        }
    }

    void Send_Notice_To_AllUser(string _str)
    {
        PK_CM_NOTICE_SEND_ALLUSER temp = new PK_CM_NOTICE_SEND_ALLUSER();
        temp.strNick = Global.m_MyNickName;
        temp.szNoticeMessage = _str;
        temp.Send();
        temp = null;
    }

    public class cData
    {
        public float _sec;
        public string _str;
    }
}
