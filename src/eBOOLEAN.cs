/// <summary>
/// Option flags as the server sends them.
/// </summary>
public enum eBOOLEAN
{
	FALSE = 0,
	TRUE = 1,
}
