/*
 * Keeps a list of placed-tile records (item ID, position, direction, scale) and saves or loads it
 * as a text file per user key. Add_OD appends a new record built from a tile's fields, and Save_OD
 * writes the whole list. Load_OD clears the list and rebuilds it from the file in two passes over
 * its lines.
 */
using UnityEngine;
using System;
using System.IO;// Binary writer을 사용하기 위해 추가
using System.Collections.Generic;

public static class SaveMgr_OD
{
    public static string m_directoryPath = string.Empty;
    public static string m_filePath = string.Empty;

    public static List<OD> m_ListOD = new List<OD>();

    public static void Add_OD(int _UserKey, ref BaseTileInfo _pTileInfo, byte _Scale)
    {
        OD temp = new OD();
        temp._Info.m_Item_ID = _pTileInfo.m_Item_ID;
        temp._Info.m_sPosX = _pTileInfo.m_sPosX;
        temp._Info.m_sPosY = _pTileInfo.m_sPosY;
        temp._Info.m_byDir = _pTileInfo.m_byDir;
        temp._Scale = _Scale;
        
        m_ListOD.Add(temp);
    }

    /// <summary>
    /// The file name is the user key appended to m_filePath, e.g. key 1234 writes m_filePath +
    /// "1234", and FileMode.Create overwrites that key's earlier save.
    /// </summary>
    public static void Save_OD(int _UserKey)
    {
        var _dirInfo = new DirectoryInfo(m_directoryPath);
        if (!_dirInfo.Exists)
        {
            _dirInfo.Create();
        }

        // 스트림을 생성한다
        FileStream _file = new FileStream(m_filePath + _UserKey, FileMode.Create, FileAccess.Write);

        // 스트림을 이용하여 바이너리 라이터 생성
        BinaryWriter _write = new BinaryWriter(_file);

        // The text is "count = N" followed by five lines per entry prefixed with its index, e.g.
        // "0ID = 12", "0X = 3", "0Y = 4", "0D = 1", "0S = 2". The S line comes last because Load
        // moves to the next entry on it.
        string _desc = "count = " + m_ListOD.Count+ "\n";
        for (int i = 0; i < m_ListOD.Count; i++)
        {
            BaseTileInfo _pInfo = m_ListOD[i]._Info;
            _desc += i + "ID = " + _pInfo.m_Item_ID                + "\n";
            _desc += i + "X = " + _pInfo.m_sPosX                + "\n";
            _desc += i + "Y = " + _pInfo.m_sPosY                + "\n";
            _desc += i + "D = " + _pInfo.m_byDir                + "\n";
            _desc += i + "S = " + m_ListOD[i]._Scale + "\n";
        }
        

        Util.Log("Save File !!! \n" + _desc);

        _write.Write(_desc);
        _write.Close();
        _file.Close();
    }

    /// <summary>
    /// FileMode.Open throws FileNotFoundException when nothing was saved for this key.
    /// </summary>
    public static void Load_OD(int _UserKey)
    {
        // 스트림을 생성한다
        FileStream _file = new FileStream(m_filePath + _UserKey, FileMode.Open, FileAccess.Read);

        // 스트림을 이용하여 바이너리 라이터 생성
        BinaryReader _Reader = new BinaryReader(_file);


        string[] _Data = _Reader.ReadString().Split('\n');

        m_ListOD.Clear();
        // The first pass stops at the count line and creates that many empty entries, which the
        // second pass fills in order.
        int count = 0;
        foreach (string temp in _Data)
        {
            string[] _data = temp.Split(' ');

            if (_data[0].Equals("count"))
            {
                count = System.Convert.ToInt32(_data[2]);

                for (int i = 0; i < count; i++)
                {
                    OD pOD = new OD();
                    m_ListOD.Add(pOD);
                }

                break;
            }
        }
       
        // j is the entry being filled and advances only after its "jS" line, so each entry's other
        // lines must come before it. The count line and lines for other indices match nothing;
        // with count 0 the loop exits at once.
        int j = 0;
        foreach (string temp in _Data)
        {
            if (j >= count)
            {
                break;
            }

            string[] _data = temp.Split(' ');
            BaseTileInfo _pInfo = m_ListOD[j]._Info;

            if (_data[0].Equals(j + "ID"))
            {
                _pInfo.m_Item_ID = Convert.ToInt32(_data[2]);
                
            }

            if (_data[0].Equals(j + "X"))
            {
                _pInfo.m_sPosX = Convert.ToInt16(_data[2]);
            }

            if (_data[0].Equals(j + "Y"))
            {
                _pInfo.m_sPosY = Convert.ToInt16(_data[2]);
            }

            if (_data[0].Equals(j + "D"))
            {
                _pInfo.m_byDir = Convert.ToByte(_data[2]);
            }

            if (_data[0].Equals(j + "S"))
            {
                m_ListOD[j]._Scale = Convert.ToByte(_data[2]);
                j++;
            }
        }

        _Reader.Close();
        _file.Close();
    }

    public class OD 
    {
        public BaseTileInfo _Info = new BaseTileInfo();
        public byte _Scale = new byte();
    }
}
