/*
 * Loads notice texts from a '#'-separated file and keys each row by its byte Type, so there can be
 * at most 256 rows. Each row carries a title, a sender and three message variants, with '|' turned
 * into line breaks.
 */
using System;
using System.Collections.Generic;
public class D_string_notice : csvLoadModule
{
    Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>();

    public D_string_notice(string _filename)
        : base(_filename, false)
    {

    }

    protected override char GetReserveCharacter()
    {
        return '#';
    }

    protected void SetData_2(ref List<string> _convertedStringList)
    {

    }

    protected override void SetData(ref Queue<string> _convertedString)
    {
        int nQueueCount = _convertedString.Count;
        _Data _tmp = new _Data();

        string _Temp;
        for (int i = 0; i < nQueueCount; ++i)
        {
            _Temp = _convertedString.Dequeue();
            switch (i)
            {
                case 0:
                    // Type must parse as a value from 0 to 255; byte.Parse throws otherwise.
                    ParseV(out _tmp.Type, _Temp);
                    break;

                case 1:
                    _tmp.Title = Parsing(_Temp);
                    break;

                case 2:
                    _tmp.Sender = Parsing(_Temp);
                    break;

                case 3:
                    _tmp.Off_Message = Parsing(_Temp);
                    break;

                case 4:
                    _tmp.InGame_Message_Me = Parsing(_Temp);
                    break;

                case 5:
                    _tmp.InGame_Message_Other = Parsing(_Temp);
                    break;
            }
        }

        // The byte key widens to int so GetData can take an int. A repeated Type makes Add throw.
        m_mapStr.Add((int)_tmp.Type, _tmp);
    }

    /// <summary>
    /// Unlike the other tables, a miss returns null without logging, so callers get no trace of an
    /// absent Type.
    /// </summary>
    public _Data GetData(int _ID)
    {
        if (!m_mapStr.ContainsKey(_ID))
        {
            return null;
        }

        return m_mapStr[_ID];
    }

    public class _Data
    {
        public byte Type;
        public string Title;
        public string Sender;
        public string Off_Message;
        public string InGame_Message_Me;
        public string InGame_Message_Other;
    }
}
