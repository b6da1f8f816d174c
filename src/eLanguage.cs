/// <summary>
/// Language code sent to the server as a byte (user join, board comments); 255 is the all-languages board.
/// English is the fallback of every mapping, so it is 0.
/// </summary>
public enum eLanguage
{
	English = 0,
	Japanese,
	Spain,
	German,
	Portugal,
	Korea,
	Simplified_Chinese,
	Traditional_Chinese,
	Malaysia,
	Indonesia,
	Vietnam,
	Thailand,
	French,
	Russian,
}
