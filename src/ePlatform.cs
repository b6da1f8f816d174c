/// <summary>
/// OS type byte sent to the load-balancing server.
/// </summary>
public enum ePlatform
{
	Android,
	Ios,
}
