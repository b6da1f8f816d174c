/*
 * Saves game options plus popup and event state to a text file that is encrypted by default,
 * restores them on load, and keeps a separate first-run marker file. Initialize must run first: it
 * fills the paths through Util.SetFilePath and initializes StarPopupMgr, whose list both Save and
 * Load iterate. Save writes one "key = value" line per setting and puts the last account type and
 * game version in PlayerPrefs instead. Load splits the text into lines and tokens and assigns
 * matching keys back to the same globals.
 */
using UnityEngine;
using System.IO;// Binary writer을 사용하기 위해 추가

public static class SaveMgr
{
    public static string m_directoryPath = string.Empty;
    public static string m_filePath = string.Empty;
    /// <summary>
    /// Save, Load, IsExist and Delete all build the file path as m_filePath + m_fileName.
    /// </summary>
    const string m_fileName = "opt.ion3";
    public static  bool IsLoadSaveFile = false;
    /// <summary>
    /// Set by Load: true when a save file existed and was read, false when none was found.
    /// </summary>
    public static bool m_IsFirstRun = false; 

    static bool m_IsEncrypt = true;

    public static string m_Android_directoryPath = string.Empty;
    public static string m_Android_filePath = string.Empty;


    public static void Initialize()
    {
        Util.SetFilePath(ref m_directoryPath, ref m_filePath);
       
        StarPopupMgr.Initialize();
    }

    public static void Save()
    {
        var _dirInfo = new DirectoryInfo(m_directoryPath);
        if (!_dirInfo.Exists)
        {
            _dirInfo.Create();
        }

        // 스트림을 생성한다
        FileStream _file = new FileStream(m_filePath + m_fileName, FileMode.Create, FileAccess.Write);

        // 스트림을 이용하여 바이너리 라이터 생성
        BinaryWriter _write = new BinaryWriter(_file);

        // Each line must be "key = value" with single spaces, because Load splits on ' ' and reads
        // the key from token 0 and the value from token 2. For example, a popup with m_LimitLevel
        // 5 writes "5PopUp = True", so values cannot contain spaces.
        string _desc = string.Empty;
        _desc += "Bgm = " + Global.m_Option.BgmOn + "\n";
        _desc += "Sound = " + Global.m_Option.EffectSoundOn + "\n";
        foreach (StarPopup pStarPopup in StarPopupMgr.m_List)
        {
            _desc += pStarPopup.m_LimitLevel + "PopUp = " + pStarPopup.m_WasPop + "\n";
        }

        // PushNotification 
        for (int i = 0; i < (int)ePushType.Max; i++)
        {
            _desc += i + "Push = " + Global.m_Option._Push[i] + "\n";
        }

        _desc += "Is_NoMore_Today = " +         Global.m_Is_NoMore_Today             + "\n";
        _desc += "EventPopup = " +           Global.m_OpenEvent_Date             + "\n";
        _desc += "CountOfCashTable = " +    Global.m_CountOfCashTable            + "\n";
        _desc += "OpenDate_Table = " +      Global.m_OpenDate_Cash_Table         + "\n";
        _desc += "OpenDate_Interior = " +  Global.m_OpenDate_Cash_Interior      + "\n";
        _desc += "D = " +                  Global.m_OpenEventDay                + "\n";
        _desc += "DS = " + Global.m_OpenEventState + "\n";


        // last connected Account type
        save_p("LastConnectedAccount", (int)(Global.m_Last_Connected_Account));
         
        // The version and the last connected account go to PlayerPrefs, not to the file, so Delete
        // of the save file leaves them in place.
        PlayerPrefs.SetString("Version", Global.Get_GameVersion());
        Util.Log("+++++++++++++++++++++++++SAVE : " + Global.Get_GameVersion());

        // BinaryWriter.Write(string) writes a length prefix before the text, which
        // BinaryReader.ReadString in Load expects; FileMode.Create above replaces any earlier
        // file.
        if (m_IsEncrypt)
        {
            _write.Write(Util.Encrypt(_desc));  
        }
        else
        {
            _write.Write(_desc);
        }

        _write.Close();
        _file.Close();
    }

    /// <summary>
    /// Uses a separate data00.dat as a first-launch marker: returns false if the file exists,
    /// otherwise creates it holding the int 11 and returns true. On platforms that are neither the
    /// editor nor Android, the paths keep whatever value they already had.
    /// </summary>
    public static bool IsFirstRunAndroid()
    {
        if (Application.isEditor)
        {
            m_Android_directoryPath = Application.dataPath + "/MT";
            m_Android_filePath = Application.dataPath + "/MT/";
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)//UNITY_ANDROID == true
            {
                m_Android_directoryPath = Application.persistentDataPath;
                m_Android_filePath = Application.persistentDataPath + "/"; 
            }
        }


        string _FileName = "data00.dat";
        string _Path = string.Empty;
        _Path = m_Android_filePath + _FileName;

        FileInfo _Finfo = new FileInfo(_Path);
        if (_Finfo.Exists)
        {
            return false;
        }


        FileStream _File = new FileStream(_Path, FileMode.Create, FileAccess.Write);
        if (_File == null)
        {
            return true;
        }

        BinaryWriter _Writer = new BinaryWriter(_File);
        if (_Writer == null)
        {
            _File.Close();
            return true;
        }

        int count = 11;
        _Writer.Write(count);

        _Writer.Close();
        _File.Close();
        return true;
    }

    public static void Load()
    {
        Util.Log("+++++++++++++++++++++++++Save Load()");

        // 저장 파일이 있으면 
        if (!IsExist())
        {
            m_IsFirstRun = false;
            return;
        }

        m_IsFirstRun = true;

        IsLoadSaveFile = true;

        // 스트림을 생성한다
        FileStream _file = new FileStream(m_filePath + m_fileName, FileMode.Open, FileAccess.Read);

        // 스트림을 이용하여 바이너리 라이터 생성
        BinaryReader _Reader = new BinaryReader(_file);

        string[] _Data;
        if (m_IsEncrypt)
        {
            // Util.Encrypt is applied to the stored text here, as in Save, before the text is
            // split into lines.
            _Data = Util.Encrypt(_Reader.ReadString()).Split('\n');
        }
        else
        {
            _Data = _Reader.ReadString().Split('\n');
        }

        foreach (string temp in _Data)
        {
            // The trailing newline leaves an empty last line whose single token matches no key, so
            // _data[2] is read only for matched keys.
            string[] _data = temp.Split(' ');

            if (_data[0].Equals("Bgm"))
            {
                Global.m_Option.BgmOn = System.Convert.ToBoolean(_data[2]);
            }
            if (_data[0].Equals("Sound"))
            {
                Global.m_Option.EffectSoundOn = System.Convert.ToBoolean(_data[2]);
            }

            foreach (StarPopup pStarPopup in StarPopupMgr.m_List)
            {
                string _str = pStarPopup.m_LimitLevel + "PopUp";
                if (_data[0].Equals(_str))
                {
                    var _Is = System.Convert.ToBoolean(_data[2]);
                    StarPopupMgr.Set(pStarPopup.m_LimitLevel, _Is);
                }
            }

            // PushNotification 
            for (int i = 0; i < (int)ePushType.Max; i++)
            {
                string _str = i + "Push";
                if (_data[0].Equals(_str))
                {
                    Global.m_Option._Push[i] = System.Convert.ToBoolean(_data[2]);
                }
            }


            if (_data[0].Equals("Is_NoMore_Today"))      { Global.m_Is_NoMore_Today = System.Convert.ToBoolean(_data[2]);    }
            if (_data[0].Equals("EventPopup"))           { Global.m_OpenEvent_Date = System.Convert.ToInt32(_data[2]);       }
            if (_data[0].Equals("CountOfCashTable"))     { Global.m_CountOfCashTable = System.Convert.ToByte(_data[2]);    }
            if (_data[0].Equals("OpenDate_Table"))       { Global.m_OpenDate_Cash_Table = System.Convert.ToInt32(_data[2]);  }
            if (_data[0].Equals("OpenDate_Interior"))    { Global.m_OpenDate_Cash_Interior = System.Convert.ToInt32(_data[2]); }
            if (_data[0].Equals("D"))                    { Global.m_OpenEventDay = System.Convert.ToInt32(_data[2]);         }
            if (_data[0].Equals("DS"))                   { Global.m_OpenEventState = System.Convert.ToInt32(_data[2]);       }

            // Runs once per line of the file; PlayerPrefs returns the stored account type, or the
            // default 1 when none was saved.
            int value = 1/*auto*/;
            load_p("LastConnectedAccount", ref value);
            Global.m_Last_Connected_Account = (eLCA)value;

            Util.Log("+++++++++++++++++++++++++Get_GameVersion :" + Global.m_Last_Connected_Account);

            Util.Log("+++++++++++++++++++++++++Get_GameVersion :" + Global.Get_GameVersion());
        }

        if (Util.IsLoging)
        {
            string _desc = "LOAD == \n";

            _desc += "LastConnectedAccount= " + Global.m_Last_Connected_Account + "\n";

            _desc += "Bgm = " + Global.m_Option.BgmOn + "\n";
            _desc += "Sound = " + Global.m_Option.EffectSoundOn + "\n";
            
            for (int i = 0; i < (int)ePushType.Max; i++)
            {
                _desc += (ePushType)i + ", Push: " + Global.m_Option._Push[i] + "\n";
            }

            Util.Log(_desc);
        }

        _Reader.Close();
        _file.Close();
    }

    static void save_p(string _desc, int _value)
    {
        PlayerPrefs.SetInt(_desc, _value);
    }

    /// <summary>
    /// returnValue is both the default passed to PlayerPrefs.GetInt and the output, so it keeps its
    /// old value when the key is absent.
    /// </summary>
    static void load_p(string _desc, ref int returnValue)
    {
        int temp = PlayerPrefs.GetInt(_desc, returnValue);
        returnValue = temp;
    }

    public static bool IsExist()
    {
        Util.Log("+++++++++++++++++++++++++IsExist");

        bool _Is = false;

        Util.Log("m_filePath + m_fileName : " + m_filePath + m_fileName);

        FileInfo daquestFile = new FileInfo(m_filePath + m_fileName);
        if (daquestFile.Exists)
        {
            _Is = true;
        }

        Util.Log("+++++++++++++++++++++++++_IsExist : " + _Is);

        return _Is;
    }

    /// <summary>
    /// Returns the full file path, directory plus file name, not only a directory.
    /// </summary>
    public static string GetSaveDirName()
    {
        return m_filePath + m_fileName;
    }

    /// <summary>
    /// File.Delete does not throw for a missing file; other failures, such as access errors, are
    /// logged and swallowed.
    /// </summary>
    public static void Delete()
    {
        string _str = GetSaveDirName();
        try
        {
            File.Delete(_str);
        }
        catch (System.Exception _e)
        {
            Util.Log("delete exception : " + _e.ToString());
        }
    }
}
