/// <summary>
/// Reward of an event guest; EG shows icon (value + 1).
/// </summary>
public enum eEG_Reward
{
	Coin,
	Candy,
	Heart,
}
