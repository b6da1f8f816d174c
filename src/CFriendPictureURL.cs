using System.Collections.Generic;

/// <summary>
/// Photo flags of the users the client has heard of, by user key, as the server sends them with
/// each user: whether the user uploaded a photo and whether it may be shown. GetPictureURL gives
/// the photo's URL only when both hold, so the others show the default picture.
/// </summary>
public class CFriendPictureURL
{
	/// <summary>
	/// 1 once the player's own photo is uploaded in this session (PK_MC_SET_MYPICTURE), so it
	/// shows before the server flags are read again.
	/// </summary>
	public int MyIsKeyView = 0;

	Dictionary<int, byte> m_PictureFlag = new Dictionary<int, byte>();	// 0: none, 1: uploaded
	Dictionary<int, int> m_ShowFlag = new Dictionary<int, int>();		// 0: default picture, 1: photo

	/// <summary>
	/// The player's own or the visited user's flags, which are always shown.
	/// </summary>
	public void Add(int _UKey, byte _PictureFlag)
	{
		Add(_UKey, _PictureFlag, 1);
	}

	/// <summary>
	/// A later Add for the same key replaces its flags.
	/// </summary>
	public void Add(int _UKey, byte _PictureFlag, int _ShowFlag)
	{
		m_PictureFlag[_UKey] = _PictureFlag;
		m_ShowFlag[_UKey] = _ShowFlag;
	}

	/// <summary>
	/// Photo URL of the user, or an empty string for the default picture (unknown user, no photo,
	/// or not shown).
	/// </summary>
	public string GetPictureURL(int _UKey)
	{
		bool _IsView = false;

		if (_UKey == Global.m_MyUserIndex.m_UKey && MyIsKeyView == 1)
		{
			_IsView = true;
		}
		else if (m_PictureFlag.ContainsKey(_UKey))
		{
			_IsView = m_PictureFlag[_UKey] == 1 && m_ShowFlag[_UKey] == 1;
		}

		if (_IsView == false)
		{
			return string.Empty;
		}
		return Global.Get_PhotoUrl(_UKey);
	}

	/// <summary>
	/// Forgets every user and the own-photo mark.
	/// </summary>
	public void Clear()
	{
		m_PictureFlag.Clear();
		m_ShowFlag.Clear();
		MyIsKeyView = 0;
	}

	/// <summary>
	/// Forgets the other users when a house is entered; the player's own flags stay.
	/// </summary>
	public void Reset()
	{
		int _MyKey = Global.m_MyUserIndex.m_UKey;
		bool _HasMine = m_PictureFlag.ContainsKey(_MyKey);
		byte _MyPicture = _HasMine ? m_PictureFlag[_MyKey] : (byte)0;
		int _MyShow = _HasMine ? m_ShowFlag[_MyKey] : 0;

		m_PictureFlag.Clear();
		m_ShowFlag.Clear();

		if (_HasMine)
		{
			Add(_MyKey, _MyPicture, _MyShow);
		}
	}
}
