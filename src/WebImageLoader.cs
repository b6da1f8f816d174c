using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Profile picture of a photo widget. It shows the default picture until the user's photo,
/// fetched from the photo server with WWW, has arrived; a user with no viewable photo keeps the
/// default. Downloaded photos are kept by URL, so the same user is fetched once.
/// </summary>
public class WebImageLoader : MonoBehaviour
{
	static Dictionary<string, Texture2D> m_Cache = new Dictionary<string, Texture2D>();

	public string m_Url = string.Empty;		// photo asked for last; empty for the default picture
	public Texture2D m_Texture = null;		// picture shown

	/// <summary>
	/// Photo of the user _UKey as CFriendPictureURL allows it; 0 is no user.
	/// </summary>
	public void SetImagePath(long _UKey)
	{
		string _Url = string.Empty;
		if (_UKey != 0)
		{
			_Url = Global.m_FriendPictureURLMgr.GetPictureURL((int)_UKey);
		}
		Load(_Url, false);
	}

	public void SetImagePath(string _Url)
	{
		Load(_Url, false);
	}

	/// <summary>
	/// Fetches the user's photo again whatever the flags and the kept copy say (after an upload).
	/// </summary>
	public void SetImagePath_Froce(long _UKey)
	{
		Load(Global.Get_PhotoUrl(_UKey), true);
	}

	public void SetImagePathForce(string _Url)
	{
		Load(_Url, true);
	}

	void Load(string _Url, bool _Force)
	{
		m_Url = _Url;

		if (string.IsNullOrEmpty(_Url))
		{
			m_Texture = Global.DefaultPicture;
			return;
		}

		Texture2D _Kept;
		if (_Force == false && m_Cache.TryGetValue(_Url, out _Kept))
		{
			m_Texture = _Kept;
			return;
		}

		m_Texture = Global.DefaultPicture;
		StartCoroutine(Download(_Url));
	}

	IEnumerator Download(string _Url)
	{
		WWW _www = new WWW(_Url);
		while (_www.isDone == false)
		{
			yield return null;
		}

		if (string.IsNullOrEmpty(_www.error) == false)
		{
			if (Util.IsLoging) Util.Log("WebImageLoader fail : " + _Url + " / " + _www.error);
			yield break;
		}

		Texture2D _Photo = _www.texture;
		if (Util.IsLoging) Util.Log("WebImageLoader : " + _Url + " / " + _Photo.width + "x" + _Photo.height);
		m_Cache[_Url] = _Photo;

		// A later request of this widget wins over an earlier download still on its way.
		if (m_Url == _Url)
		{
			m_Texture = _Photo;
		}
	}
}
