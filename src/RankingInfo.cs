/// <summary>
/// Which ranking the ranking window shows (its rose, exp and social-point tabs).
/// </summary>
public static class RankingInfo
{
	public enum eType
	{
		Rose,
		Exp,
		SP,
	}

	public static eType mCurType = eType.Rose;
}
