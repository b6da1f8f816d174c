// Stand-in for the Facebook SDK for Unity's FB API (init, sign-in, Graph API, feed, app requests); no Facebook service is reached.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Sign-in is not rebuilt: Login answers as the account of this machine named by TestAccountId and
/// TestAccountName, or as cancelled (with Error set) when none is set. The id must be a number: the game
/// converts it with Convert.ToInt64. Answers come on a later frame, as from the SDK.
/// </summary>
public static class FB
{
	/// <summary>
	/// The account Login signs in as (environment FB_TEST_ACCOUNT_ID, FB_TEST_ACCOUNT_NAME); null: cancelled.
	/// </summary>
	public static string TestAccountId = Environment.GetEnvironmentVariable("FB_TEST_ACCOUNT_ID");
	public static string TestAccountName = Environment.GetEnvironmentVariable("FB_TEST_ACCOUNT_NAME");
	/// <summary>
	/// The account's friends, "id:name" separated by commas (environment FB_TEST_FRIENDS); none by default.
	/// </summary>
	public static string TestFriends = Environment.GetEnvironmentVariable("FB_TEST_FRIENDS");

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = string.Empty;

	/// <summary>
	/// No SDK dialog ever hides the game, so _onHideUnity is never called.
	/// </summary>
	public static void Init(Action _onInitComplete, Action<bool> _onHideUnity)
	{
		NativeCallbacks.Post(delegate
		{
			IsInitialized = true;
			_onInitComplete();
		});
	}

	public static void Login(string _scope, Action<FBResult> _callback)
	{
		NativeCallbacks.Post(delegate
		{
			if (string.IsNullOrEmpty(TestAccountId))
			{
				_callback(new FBResult(null, "Login cancelled"));
				return;
			}
			IsLoggedIn = true;
			UserId = TestAccountId;
			_callback(new FBResult(Me(), null));
		});
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UserId = string.Empty;
	}

	/// <summary>
	/// GET "/me" answers the signed-in account and GET "/me/friends" its friends; anything else (pictures,
	/// posting photos) needs the Facebook service and answers an error.
	/// </summary>
	public static void API(string _query, Facebook.HttpMethod _method, Action<FBResult> _callback, WWWForm _form = null)
	{
		NativeCallbacks.Post(delegate
		{
			string path = _query.Split('?')[0].Trim('/');
			if (!IsLoggedIn)
			{
				_callback(new FBResult(null, "Not logged in"));
			}
			else if (_method == Facebook.HttpMethod.GET && path == "me")
			{
				_callback(new FBResult(Me(), null));
			}
			else if (_method == Facebook.HttpMethod.GET && path == "me/friends")
			{
				_callback(new FBResult(Friends(), null));
			}
			else
			{
				_callback(new FBResult(null, "No Facebook service for " + path));
			}
		});
	}

	/// <summary>
	/// The feed dialog is not shown: it answers as cancelled.
	/// </summary>
	public static void Feed(string _toId, string _link, string _linkName, string _linkCaption, string _linkDescription, string _picture,
		string _mediaSource, string _actionName, string _actionLink, string _reference, Dictionary<string, string[]> _properties, Action<FBResult> _callback)
	{
		NativeCallbacks.Post(delegate { _callback(new FBResult(null, "Feed cancelled")); });
	}

	/// <summary>
	/// The friend selector is not shown: it answers as cancelled.
	/// </summary>
	public static void AppRequest(string _message, string[] _to, List<object> _filters, string[] _excludeIds, int? _maxRecipients,
		string _data, string _title, Action<FBResult> _callback)
	{
		NativeCallbacks.Post(delegate { _callback(new FBResult(null, "Request cancelled")); });
	}

	static string Me()
	{
		string name = TestAccountName ?? TestAccountId;
		Dictionary<string, string> me = new Dictionary<string, string>();
		me["id"] = TestAccountId;
		me["name"] = name;
		me["first_name"] = name.Split(' ')[0];
		return JsonSerializer.Serialize(me);
	}

	static string Friends()
	{
		List<Dictionary<string, string>> data = new List<Dictionary<string, string>>();
		foreach (string entry in (TestFriends ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] idName = entry.Split(':', 2);
			Dictionary<string, string> friend = new Dictionary<string, string>();
			friend["id"] = idName[0].Trim();
			friend["name"] = idName.Length > 1 ? idName[1].Trim() : idName[0].Trim();
			data.Add(friend);
		}
		return JsonSerializer.Serialize(new Dictionary<string, object> { { "data", data } });
	}
}
