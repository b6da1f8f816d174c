// Stand-in for the Util helper of the Facebook SDK's sample game (picture URL, profile parsing).
using System.Collections.Generic;
using Facebook.MiniJSON;

public static class FacebookUtil
{
	public static string GetPictureURL(string _facebookID, int _width, int _height)
	{
		return "/" + _facebookID + "/picture?width=" + _width + "&height=" + _height;
	}

	/// <summary>
	/// The text values of a Graph API "/me" answer (id, name, first_name ...); null when it is not a JSON object.
	/// </summary>
	public static Dictionary<string, string> DeserializeJSONProfile(string _response)
	{
		Dictionary<string, object> json = Json.Deserialize(_response) as Dictionary<string, object>;
		if (json == null)
			return null;
		Dictionary<string, string> profile = new Dictionary<string, string>();
		foreach (KeyValuePair<string, object> pair in json)
		{
			if (pair.Value is string)
				profile[pair.Key] = (string)pair.Value;
		}
		return profile;
	}
}
