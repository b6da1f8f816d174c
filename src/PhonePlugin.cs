using System;
using System.Collections.Generic;
using Facebook.MiniJSON;

/// <summary>
/// The in-house phone bridge. Its native side is PhoneBridge (a stand-in, stubs/Engine/Phone), whose calls
/// PhonePlugin inherits; the calls that hand over the game's own types (GvGift, FB_User) are here, where
/// those types are seen.
/// </summary>
public class PhonePlugin : PhoneBridge
{
	public delegate void OnRequestGiftFunc(List<GvGift> pGifts, List<string> pGiftjsonDatas);

	/// <summary>
	/// Facebook friends, appended by FBholder.
	/// </summary>
	public static List<FB_User> m_List_Friends_FB = new List<FB_User>();

	/// <summary>
	/// Asks for the Facebook friends. Once FBholder has them (m_List_Friends_FB), they become the friends the
	/// login sends to the server (Global.m_FB_Friends, counted from 0), and the sign-in counts as a login
	/// from the web (there is no Facebook app on the phone), which makes the login send them.
	/// </summary>
	public static new void FB_GetFriend(Action _callback)
	{
		PhoneBridge.FB_GetFriend(delegate
		{
			Global.m_FB_Friends = new List<FB_User>(m_List_Friends_FB);
			Global.m_Sent_Count_FB_Friends = 0;
			Global.OnLoginFromWeb_FB();
			_callback();
		});
	}

	/// <summary>
	/// Answers with the gifts of the platform's record {"gifts":[{"name","value","sequence"}, ...]} and the
	/// record itself as the one JSON string; with no record both lists are empty.
	/// </summary>
	public static void RequestGift(OnRequestGiftFunc _func)
	{
		RequestGiftJson(delegate(string _json)
		{
			List<GvGift> gifts = new List<GvGift>();
			List<string> jsons = new List<string>();
			Dictionary<string, object> record = Json.Deserialize(_json) as Dictionary<string, object>;
			if (record != null)
			{
				foreach (Dictionary<string, object> entry in (List<object>)record["gifts"])
				{
					GvGift gift = new GvGift();
					gift.mName = (string)entry["name"];
					gift.mValue = (int)(long)entry["value"];
					gift.mSequence = (int)(long)entry["sequence"];
					gifts.Add(gift);
				}
				jsons.Add(_json);
			}
			_func(gifts, jsons);
		});
	}
}
