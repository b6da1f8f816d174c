/*
 * Wraps the Facebook SDK in a single MonoBehaviour that handles initialization, login, friend
 * lists, screenshot uploads, feed posts and app invites. FBInit or FBlogin starts the SDK, and
 * SetInit and Authcallback then record the login state and set Global.m_Last_Connected_Account.
 * GetFriends parses the friend list into PhonePlugin.m_List_Friends_FB and then notifies
 * PhonePlugin. Share and CallFBFeed store a static result callback that Callback calls with true
 * or false once the SDK replies. Gameplay is paused through Time.timeScale while the SDK hides the
 * game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.MiniJSON;
using System.IO;

public class FBholder : MonoBehaviour
{
	private Dictionary<string, string> profile;
	
	protected string lastResponse = string.Empty;
	string sharemessage = string.Empty;
	
	private bool IsInit;
	
	/// <summary>
	/// Cached login flag that Get_FBUserId reads. It is refreshed only by SetInit, IsFBLoggedIn and
	/// a successful Authcallback.
	/// </summary>
	private bool IsLogin;
	
	private bool ShareImage;
	
	//Invite Friends
	public string FriendSelectorTitle = string.Empty;
	public string FriendSelectorMessage = "Derp";
	public string FriendSelectorFilters = "[\"all\",\"app_users\",\"app_non_users\"]";
	public string FriendSelectorData = "{}";
	public string FriendSelectorExcludeIds = string.Empty;
	public string FriendSelectorMax = string.Empty;
	
	
	string ApiQuery = string.Empty;
	
	int FriendFilterSelection = 0;
	
	Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	/// <summary>
	/// Filled lazily by GetInstance.
	/// </summary>
	private static FBholder _instance;
	
	Texture2D lastResponseTexture;
	public bool IncludeFeedProperties = false;
	
	/// <summary>
	/// Static, so only one posting callback is pending at a time; each Share or CallFBFeed call
	/// replaces the previous one.
	/// </summary>
	public static FBholder.On_Posting_Result mOn_Posting_Result;
	public delegate void On_Posting_Result(bool _IsSucceed);
	
	
	
	/// <summary>
	/// Creates a GameObject named FBholder with this component on first use. Later calls return
	/// that same component while it still exists.
	/// </summary>
	public static FBholder GetInstance()  
    {
        if (_instance == null)
		{
            GameObject go = new GameObject("FBholder"); 
            _instance = go.AddComponent<FBholder>();
        }
		
		
        return _instance;
    }  
	
	private void Awake()
	{
	
	
	}



	public void FBInit()
	{
		FB.Init(SetInit,OnHideUnity);
	}
	
	private void SetInit()
	{
		
		IsInit = true;
		if (FB.IsLoggedIn)
			IsLogin = true;
	}
	
	/// <summary>
	/// The SDK calls this with false when it hides the game, which stops gameplay time, and with
	/// true when the game is shown again, which resumes it.
	/// </summary>
	private void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// When the SDK is not yet initialized, this call only initializes it, so login needs a second
	/// call after init completes.
	/// </summary>
	public void FBlogin()
	{
		
		if (FB.IsInitialized == false)
			FB.Init(this.SetInit,this.OnHideUnity);

		else
			FB.Login("public_profile,email,user_friends,publish_actions", this.Authcallback);
		
	}
	
	
	/// <summary>
	/// Also copies the SDK state into IsLogin, so Get_FBUserId returns the real id from then on.
	/// </summary>
	public bool IsFBLoggedIn()
	{
		Debug.Log("IsInit : "+FB.IsLoggedIn);
		IsLogin = FB.IsLoggedIn;
		return FB.IsLoggedIn;
	}

   
	
	/// <summary>
	/// The account is marked logout first and switches to facebook only on success. A cancelled
	/// login runs FBInit again, which calls SetInit.
	/// </summary>
	private void Authcallback(FBResult result)
	{
		Global.m_Last_Connected_Account = eLCA.logout;
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn)
		{
			Global.m_Last_Connected_Account = eLCA.logout;
			lastResponse = "Login cancelled by Player";
			FBInit();
		}
		else
		{
			lastResponse = "Login was successful!";
			IsLogin = true;
			Global.m_Last_Connected_Account = eLCA.facebook;
		}
	}

	private void DealWithFBBenus(bool isLoggedIn)
	{
		if (isLoggedIn)
		{
			
		}
	}
	
	
	
	private void GetPicture()
	{
		FB.API(FacebookUtil.GetPictureURL("me", 128, 128), Facebook.HttpMethod.GET, this.DealWithProfilePicture);
	}
	
	private void GetUserName()
	{
		FB.API("/me?fields-id,first_name", Facebook.HttpMethod.GET, this.DealWithUserName);
	}
	
	public string Get_FBUserId()
	{
		// While IsLogin is false, callers get "1234" instead of FB.UserId. IsLogin is refreshed
		// by SetInit, IsFBLoggedIn and a successful login.
		if (IsLogin == true)
			return FB.UserId;
		else
			return "1234";
	}

	private void DealWithProfilePicture(FBResult result)
	{
		if (result.Error != null)
		{
			
			return;	
		}
	}
	
	/// <summary>
	/// On success the parsed profile replaces the profile field.
	/// </summary>
	private void DealWithUserName(FBResult result)
	{
		
		if (result.Error != null)
		{
			
			return;	
		}

		this.profile = FacebookUtil.DeserializeJSONProfile(result.Text);
		
		
	}
	
	
	public void GetFriends()
	{
		FB.API("/me/friends", Facebook.HttpMethod.GET, this.FriendsCallback);
	}

	/// <summary>
	/// Builds the friend list and then notifies PhonePlugin. FriendsCallback_Test builds the list
	/// without notifying.
	/// </summary>
	private void FriendsCallback(FBResult result)
	{
		if (result.Error != null)
		{
			return;
		}
		FriendsParsing(result.Text);
		
		PhonePlugin.mOnGetFriendInfo_by_FB();
	}
	
	public void GetFriends_Test()
	{
		FB.API("/me/friends", Facebook.HttpMethod.GET, this.FriendsCallback_Test);
	}

	private void FriendsCallback_Test(FBResult result)
	{
		if (result.Error != null)
		{
			return;
		}
		FriendsParsing(result.Text);
	}
	
	
	
	
	/// <summary>
	/// Expects an object whose "data" array holds entries with string "id" and "name". For example,
	/// {"data":[{"id":"10","name":"Ann"}]} appends one FB_User with mId "10" and mName "Ann". The
	/// shared list is never cleared, so repeated calls append again. If there is no "data" key,
	/// nothing is added. If the text is not a JSON object, json is null and TryGetValue throws.
	/// </summary>
	private void FriendsParsing(string text)
	{
		
		Dictionary<string, object> json = Json.Deserialize(text) as Dictionary<string, object>;
		object obj;
		
		
		List<object> objs = new List<object>();
		
		string strCtx;
		Dictionary<string, string> profile = new Dictionary<string, string>();
		
		if (json.TryGetValue("data", out obj))
		{
			objs = (List<object>)json["data"];
			if (objs.Count > 0)
			{
				for (int  i = 0; i < objs.Count; i ++)
				{
					 var entry = (Dictionary<string, object>) objs[i];
			         profile[(string) entry["id"]] = (string) entry["id"];
			         profile[(string) entry["name"]] = (string)entry["name"];
					
					FB_User _FB_User = new FB_User();
					
					_FB_User.mId = (string) entry["id"];
					_FB_User.mName = (string)entry["name"];
					
					PhonePlugin.m_List_Friends_FB.Add(_FB_User);
					
				}
			}
		}
		
	}


	public void FBLogout()
	{
		FB.Logout();
	}
	
	
	
	/// <summary>
	/// Saves the callback and message for ShareImageShot and Callback. The call is ignored while a
	/// capture is running.
	/// </summary>
	public void Share(string message, FBholder.On_Posting_Result _func, bool IsShareImageShot)
	{
		if (ShareImage == true)
			return;
		else
		{
				mOn_Posting_Result = _func;
				sharemessage = message;
				StartCoroutine(ShareImageShot());
				
		}
	}
		

	private IEnumerator ShareImageShot()
	{
		// Share returns at once while this flag is true, so only one capture coroutine runs at a time.
		ShareImage = true;
		// Waits until rendering finishes so that ReadPixels captures the complete frame.
		yield return new WaitForEndOfFrame();
		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(0,0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();

		
		byte[] dataToSave = screenTexture.EncodeToPNG();
		// Each capture overwrites the same file in persistent storage.
		string destination = Path.Combine(Application.persistentDataPath, "eeeeeeee");
		File.WriteAllBytes(destination, dataToSave);

        // Sends a multipart form with image and message fields to me/photos, and the reply goes to
        // Callback.
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", dataToSave, "InteractiveConsole.png");
        wwwForm.AddField("message", sharemessage);
        FB.API("me/photos", Facebook.HttpMethod.POST, this.Callback, wwwForm);
		ShareImage = false;
	}
	
	
	
	
	/// <summary>
	/// Shared by photo uploads and feed posts. An error reports false and anything else reports
	/// true. The texture is kept only when ApiQuery contains "/picture".
	/// </summary>
	private void Callback(FBResult result)
	{
	    lastResponseTexture = null;

	    if (result.Error != null)
	    {
	        lastResponse = "Error Response:\n" + result.Error;
			
	        mOn_Posting_Result(false);
	    }
	    else if (!ApiQuery.Contains("/picture"))
	    {
	        lastResponse = "Success Response:\n" + result.Text;
		
		 mOn_Posting_Result(true); 
	    }
	    else
	    {
	        lastResponseTexture = result.Texture;
	        lastResponse = "Success Response:\n";
			
		 mOn_Posting_Result(true);  
	    }
	}
	
	public void CallFBFeed(string _str, string _url, string _img_url, string _title, string _desc, FBholder.On_Posting_Result _func)
	{
		Dictionary<string,string[]> _FeedProperties = null;
		if (IncludeFeedProperties == true)
			_FeedProperties = FeedProperties;
	
		string _link_url = _url;
		
		FB.Feed(
			    string.Empty,
			    _link_url,
			    _str,
			    _title,
			    _desc,
			    _img_url,
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				_FeedProperties,
				this.Callback
			);
		
		
		// Stored after FB.Feed returns; Callback invokes it when the dialog result arrives.
		mOn_Posting_Result = _func;
	}
	
	
	
	
	
	/// <summary>
	/// Does nothing unless logged in. It sends an app request offered only to friends who don't use
	/// the app, with the other options left null, and InviteCallback ignores the result.
	/// </summary>
	public void InviteFriends(string message)
	{
		 if (FB.IsLoggedIn)
		 {
			string _msg = message;
			string[] _muti_friend = null;
			List<object> filters = new List<object>(){"app_non_users"};
			string[] _favorite_friends = null;
			int? _max_recipents = null;
			string _data = null;
			string _title = null;
			
			
			FB.AppRequest(_msg, _muti_friend, filters, _favorite_friends, _max_recipents, _data, _title, this.InviteCallback);
		 }
	}
	
	
	
	private void CallAppRequestAsFriendSelector()
	{
	}

	public void CallAppRequest()
	{
	}
	
	private void InviteCallback(FBResult response)
	{
		
	}
	
}
