// Stand-in for Facebook.HttpMethod of the Facebook SDK for Unity.
namespace Facebook
{
	public enum HttpMethod
	{
		GET,
		POST,
	}
}
