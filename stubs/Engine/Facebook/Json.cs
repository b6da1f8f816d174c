// Stand-in for Facebook.MiniJSON.Json shipped with the Facebook SDK for Unity; parsing is handed on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		/// <summary>
		/// Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, whole numbers long, other
		/// numbers double, then string, bool and null. Text that is not JSON gives null.
		/// </summary>
		public static object Deserialize(string _json)
		{
			if (_json == null)
				return null;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(_json))
				{
					return ToObject(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToObject(JsonElement _e)
		{
			switch (_e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JsonProperty p in _e.EnumerateObject())
						dict[p.Name] = ToObject(p.Value);
					return dict;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in _e.EnumerateArray())
						list.Add(ToObject(item));
					return list;
				case JsonValueKind.String:
					return _e.GetString();
				case JsonValueKind.Number:
					long l;
					if (_e.TryGetInt64(out l))
						return l;
					return _e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
