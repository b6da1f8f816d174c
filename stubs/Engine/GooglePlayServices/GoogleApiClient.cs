// Stand-in for com.google.android.gms.common.api.GoogleApiClient of the Google Play services bindings (type only).
namespace Com.Google.Android.Gms.Common.Api
{
	public class GoogleApiClient
	{
	}
}
