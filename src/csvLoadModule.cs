/*
 * Base class for the table loaders. Its constructor loads a text asset from the Attribute/
 * resource folder, splits each line on the separator returned by GetReserveCharacter and hands the
 * fields, in order, to the overridden SetData. Loading happens entirely inside the constructor, so
 * subclasses must have their storage ready through field initializers. Parsing and the ParseV
 * overloads are the helpers SetData uses to convert each field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using UnityEngine;

public class csvLoadModule : abstractSetData
{
    /// <summary>
    /// Prefix for every resource path; LoadResource prepends it to the file name.
    /// </summary>
    private string m_BasicPath = "Attribute/";

    /// <summary>
    /// 텍스트가 여러개.
    /// </summary>
    /// <param name="_Path"></param>
    /// <param name="_fileName"></param>
    public csvLoadModule(string _path, string _fileName)
    {
        LoadResource(_path, _fileName);
    }

    /// <summary>
    /// Set by LoadResource. Field initializers run before the constructor body, so this initial
    /// value cannot overwrite the name, and subclasses can use the name in log messages.
    /// </summary>
    protected string m_FileName = String.Empty;

    public csvLoadModule(string _fileName, bool _needCollect_AllCode)
    {
        LoadResource(m_BasicPath, _fileName);
    }




    ///
    /// Contents
    /// 
    protected virtual char GetReserveCharacter()
    {
        // Comma by default; the string tables return '#' so their text may hold commas.
        return ',';
    }

    /// <summary>
    /// Ignores the fields, so a subclass that does not override it loads nothing.
    /// </summary>
    protected override void SetData(ref Queue<string> _convertedString)
    {
        return;
    }

    // 리소스 로드
    private void LoadResource(string _Path, string _fileName)
    {
        /// 로드
        TextAsset _File = ObjLoader.LoadResource(m_BasicPath + _fileName) as TextAsset;
        // Recorded before the null check so the name is kept even when the asset is missing.
        m_FileName = _fileName;

        // A missing asset is logged and leaves the subclass's storage empty; no exception is
        // raised.
        if (_File == null)
        {
            Util.LogError("csvLoadModule File Load Error = [" + m_BasicPath + _fileName + "]");
            return;
        }

        /// 초기화.  
        StringReader _MemString = new StringReader(_File.text);
        string _LineString = _MemString.ReadLine();

        // 가변갯수의 문자열을 다루기 위해.
        Queue<string> _ConvertedString = new Queue<string>();

        bool _IsShowLog = false;

        // Whether to log each line is read from a scene object named csvOption, and only in the
        // editor.
        if (Application.isEditor)
        {
            GameObject obj = GameObject.Find("csvOption");
            if (obj)
            {
                csvOption opt = obj.GetComponent<csvOption>();
                _IsShowLog = opt.m_IsLog;
            }
        }

        /// <Log>
        if (_IsShowLog == true && Util.IsLoging)
        {
            Util.Log(" ------------------------------------------- [ " + _fileName + " ] ------------------------------------------- ");
        }
        /// </Log>

        while (_LineString != null)
        {
            /// 캐치
            {
                /// <Log>
                if (_IsShowLog == true && Util.IsLoging)
                {
                    Util.Log("[ O ] =" + _LineString);
                }
                /// </Log>
            }

            // One queue serves every line, and clearing it drops any fields a SetData override
            // left unread. After splitting, SetData is called outside the try, so its parse
            // exceptions escape the constructor.
            _ConvertedString.Clear();

            int _index = 0;

            try
            {
                _LineString = _LineString.Trim();            // 공백 지운다. 
                bool _IsEnd = true;

                while (_IsEnd)
                {
                    // Each pass cuts off one field. For example, "1,abc,,5" yields "1", "abc", ""
                    // and "5". A trailing separator yields a final empty field, and a blank line
                    // yields one empty field.
                    int _Count_1 = _LineString.IndexOf(this.GetReserveCharacter());     // 예약문자 , (잘림) 
                    if (_Count_1 < 0)   // 끝!
                    {
                        // 마지막 1회에만 들어옴.
                        _Count_1 = _LineString.Length;
                        _IsEnd = false;
                    }

                    string _SubLineString = _LineString.Substring(0, _Count_1);    // 중간자르기, 0, 

                    _ConvertedString.Enqueue(_SubLineString);

                    if (_Count_1 != _LineString.Length)            // 끝이 아니면 지운다. 
                    {
                        _LineString = _LineString.Remove(0, _Count_1 + 1);  // 인덱스 오버되서 자버림. +1
                    }

                    _index++;
                }
            }
            catch (Exception e)
            {
                // A split error is logged with the index of the field being cut, and the fields
                // queued so far still go to SetData.
                Util.LogError(e.Message + ", headerIndex : " + _index);
            }

            /// 완료!
            this.SetData(ref _ConvertedString);

            /// 다음줄 
            _LineString = _MemString.ReadLine();
        }
    }

    /// <summary>
    /// Turns each '|' into a newline, so "a|b|c" becomes a, b and c on three lines; text with no
    /// '|' comes back unchanged.
    /// </summary>
    protected string Parsing(string str)
    {
        string str2 = string.Empty;

        bool _IsEnd = true;
        while (_IsEnd)
        {
            int nIndex = str.IndexOf('|');
            if (nIndex < 0)   // 끝!
            {
                // 마지막 1회에만 들어옴.
                nIndex = str.Length;
                _IsEnd = false;

                str2 += str.Substring(0, nIndex);

                break;
            }

            str2 += str.Substring(0, nIndex);
            str2 += '\n';


            if (nIndex != str.Length)            // 끝이 아니면 지운다. 
            {
                str = str.Remove(0, nIndex + 1);  // 인덱스 오버되서 자버림. +1
            }
        }

        return str2;
    }

    /// 필수 Add Code
    /***************************************************************************************************************
     * 공통.
     ***************************************************************************************************************/
    protected void ParseV(out byte _value, String _str)
    {
        // The integer overloads use the current culture. They throw FormatException on empty or
        // non-numeric text and OverflowException outside the type's range, such as 300 for a byte.
        _value = byte.Parse(_str);
    }

    protected void ParseV(out short _value, String _str)
    {
        _value = short.Parse(_str);
    }

    protected void ParseV(out ushort _value, String _str)
    {
        _value = ushort.Parse(_str);
    }

    protected void ParseV(out int _value, String _str)
    {
        _value = int.Parse(_str);
    }

    protected void ParseV(out uint _value, String _str)
    {
        _value = uint.Parse(_str);
    }
    protected void ParseV(out long _value, String _str)
    {
        _value = long.Parse(_str);
    }
    protected void ParseV(out float _value, String _str)
    {
        // The invariant culture keeps '.' as the decimal separator on every device locale.
        _value = float.Parse(_str, CultureInfo.InvariantCulture);
    }

    


    protected void ParseV(out string _value, String _str)
    {
        _value = _str;
    }

    /// <summary>
    /// Most loaders pass their fields with ref; this takes those calls and parses through the out
    /// overload of the field's type above, so both spellings parse alike.
    /// </summary>
    protected void ParseV<T>(ref T _value, String _str)
    {
        // Any T not listed falls to the string branch. The cast then succeeds only when T is
        // string or object, and throws InvalidCastException otherwise.
        object v;
        if (typeof(T) == typeof(byte))          { byte b;   ParseV(out b, _str);  v = b; }
        else if (typeof(T) == typeof(short))    { short s;  ParseV(out s, _str);  v = s; }
        else if (typeof(T) == typeof(ushort))   { ushort u; ParseV(out u, _str);  v = u; }
        else if (typeof(T) == typeof(int))      { int i;    ParseV(out i, _str);  v = i; }
        else if (typeof(T) == typeof(uint))     { uint u;   ParseV(out u, _str);  v = u; }
        else if (typeof(T) == typeof(long))     { long l;   ParseV(out l, _str);  v = l; }
        else if (typeof(T) == typeof(float))    { float f;  ParseV(out f, _str);  v = f; }
        else                                    { string s; ParseV(out s, _str);  v = s; }
        _value = (T)v;
    }
}
