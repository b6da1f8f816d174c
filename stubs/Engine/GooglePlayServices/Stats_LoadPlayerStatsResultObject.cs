// Stand-in for the binding object behind Stats.LoadPlayerStatsResult of the Google Play services bindings (type only).
namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject
	{
	}
}
