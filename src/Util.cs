using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Static helpers used everywhere: the game's log, child lookup by name, UI text set-up, debug keys,
/// the save file's cipher and a few small conversions.
/// </summary>
public static class Util
{
	// 로그 설정 ( LoginInfo / GameInfo 의 ______Log______ , _Log_Packet )
	static byte m_LogLevel = 0;
	static bool m_IsPacketLog = false;

	public static bool IsLoging
	{
		get { return m_LogLevel > 0; }
	}

	public static bool isEditor
	{
		get { return Application.isEditor; }
	}

	/// <summary>
	/// _LogLevel 0 turns the log off; _IsPacketLog adds one line per packet sent or received.
	/// </summary>
	public static void initialize(byte _LogLevel, bool _IsPacketLog)
	{
		m_LogLevel = _LogLevel;
		m_IsPacketLog = _IsPacketLog;
	}

	#region Log
	public static void Log(string _Desc)
	{
		if (IsLoging)
			Debug.Log(_Desc);
	}

	/// <summary>
	/// Errors are written whatever the log level.
	/// </summary>
	public static void LogError(string _Desc)
	{
		Debug.LogError(_Desc);
	}

	public static void LogP(string _Desc, Point _pt)
	{
		Log(_Desc + " (" + _pt.x + ", " + _pt.y + ")");
	}

	public static void LogV(string _Desc, Vector3 _v)
	{
		Log(_Desc + " (" + _v.x + ", " + _v.y + ", " + _v.z + ")");
	}

	public static void __Packet_Log(int _ptcl, bool _IsSend)
	{
		if (m_IsPacketLog)
			Log((_IsSend ? "[SEND] " : "[RECV] ") + _ptcl + " " + (eProtocol)_ptcl);
	}
	#endregion

	#region Debug Key
	// 에디터에서만 동작하는 테스트 키
	public static bool __DebugKey(KeyCode _Key)
	{
		return isEditor && Input.GetKey(_Key);
	}

	public static bool __DebugKeyUp(KeyCode _Key)
	{
		return isEditor && Input.GetKeyUp(_Key);
	}
	#endregion

	#region Find
	/// <summary>
	/// The first object named _Name under _Parent, depth first, inactive ones included. When no
	/// existing child has the name, Transform.Find is asked, which inside a placeholder prefab makes
	/// the child. A GameObject parent gives a GameObject, a Transform parent a Transform (ObjLoader
	/// and UI_TutorialTalkWindow keep the result as a Transform).
	/// </summary>
	public static GameObject FindChild(GameObject _Parent, string _Name)
	{
		if (_Parent == null)
			return null;
		Transform _Found = FindChild(_Parent.transform, _Name);
		return _Found != null ? _Found.gameObject : null;
	}

	public static Transform FindChild(Transform _Parent, string _Name)
	{
		if (_Parent == null)
			return null;

		Transform _Found = FindInChildren(_Parent, _Name);
		if (_Found == null)
			_Found = _Parent.Find(_Name);

		return _Found;
	}

	public static Transform FindChild(Transform _Parent, int _Index)
	{
		return _Parent.GetChild(_Index);
	}

	static Transform FindInChildren(Transform _Parent, string _Name)
	{
		for (int i = 0; i < _Parent.childCount; i++)
		{
			Transform _Child = _Parent.GetChild(i);
			if (_Child.name == _Name)
				return _Child;

			Transform _Found = FindInChildren(_Child, _Name);
			if (_Found != null)
				return _Found;
		}
		return null;
	}

	/// <summary>
	/// Puts the common string _StringNum on the UILabel of the child _ChildName.
	/// </summary>
	public static void Initialize_text(GameObject _Parent, string _ChildName, int _StringNum)
	{
		GameObject _Obj = FindChild(_Parent, _ChildName);
		if (_Obj == null)
			return;

		UILabel _Label = _Obj.GetComponent<UILabel>();
		if (_Label != null)
			_Label.text = csvLoader.m_string_common.GetName(_StringNum);
	}
	#endregion

	#region Moment
	/// <summary>
	/// Fixed ticks: GetMomment is true on the frames where its period has elapsed again.
	/// </summary>
	public enum eMoment
	{
		T_100ms,
		Max,
	}

	static readonly float[] m_MomentPeriod = { 0.1f };
	static float[] m_MomentTime = new float[(int)eMoment.Max];
	static bool[] m_MomentFlag = new bool[(int)eMoment.Max];

	public static void UpdateMomment(float _DeltaTime)
	{
		for (int i = 0; i < (int)eMoment.Max; i++)
		{
			m_MomentTime[i] += _DeltaTime;
			m_MomentFlag[i] = m_MomentTime[i] >= m_MomentPeriod[i];
			if (m_MomentFlag[i])
				m_MomentTime[i] %= m_MomentPeriod[i];
		}
	}

	public static bool GetMomment(eMoment _Moment)
	{
		return m_MomentFlag[(int)_Moment];
	}
	#endregion

	#region Etc
	/// <summary>
	/// Server times are seconds since 1970-01-01 (UTC); shown in local time.
	/// </summary>
	public static string TimeValueToTimeString(long _Time)
	{
		DateTime _Date = DateTimeOffset.FromUnixTimeSeconds(_Time).LocalDateTime;
		return _Date.ToString("yyyy.MM.dd HH:mm");
	}

	/// <summary>
	/// Shortens a long name for the small name labels: more than 8 characters become the first 7
	/// and "..".
	/// </summary>
	public static string ReductionString(string _Str)
	{
		if (_Str == null)
			return string.Empty;
		if (_Str.Length > 8)
			return _Str.Substring(0, 7) + "..";
		return _Str;
	}

	public static float Get_Distance(Vector3 _a, Vector3 _b)
	{
		return Vector3.Distance(_a, _b);
	}

	/// <summary>
	/// The numbers _Min .. _Max - 1 in random order.
	/// </summary>
	public static List<byte> Get_Random_Number_List(int _Min, int _Max)
	{
		List<byte> _List = new List<byte>();
		for (int i = _Min; i < _Max; i++)
			_List.Add((byte)i);

		for (int i = _List.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			byte _Temp = _List[i];
			_List[i] = _List[j];
			_List[j] = _Temp;
		}
		return _List;
	}

	/// <summary>
	/// Makes _List[_Index] hold _Value by swapping it with the slot that holds _Value now.
	/// </summary>
	public static void Swap_by_Value(ref List<byte> _List, int _Index, int _Value)
	{
		int _From = _List.IndexOf((byte)_Value);
		if (_From < 0 || _From == _Index)
			return;

		byte _Temp = _List[_Index];
		_List[_Index] = _List[_From];
		_List[_From] = _Temp;
	}

	/// <summary>
	/// Folder of the options file: persistentDataPath on a device, dataPath/MT in the editor (as
	/// SaveMgr.IsFirstRunAndroid does).
	/// </summary>
	public static void SetFilePath(ref string _DirectoryPath, ref string _FilePath)
	{
		if (Application.isEditor)
			_DirectoryPath = Application.dataPath + "/MT";
		else
			_DirectoryPath = Application.persistentDataPath;

		_FilePath = _DirectoryPath + "/";
	}

	// 저장 파일 암호화 : 같은 키로 다시 XOR 하면 원문이 된다.
	static readonly char[] m_EncryptKey = { (char)0x13, (char)0x5A, (char)0x27, (char)0x4C, (char)0x31 };

	/// <summary>
	/// XOR with a short fixed key, so it undoes itself. The key is below 0x80, so every character
	/// stays in its own 128-block (ASCII stays ASCII) and the BinaryWriter's UTF-8 round trip holds.
	/// </summary>
	public static string Encrypt(string _Str)
	{
		char[] _Chars = _Str.ToCharArray();
		for (int i = 0; i < _Chars.Length; i++)
			_Chars[i] = (char)(_Chars[i] ^ m_EncryptKey[i % m_EncryptKey.Length]);
		return new string(_Chars);
	}

	public static string Base64Encode(string _Str)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(_Str));
	}
	#endregion
}
