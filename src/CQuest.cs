/// <summary>
/// Quest codes of quest_attribute.
/// </summary>
public class CQuest
{
	// Type column: a Utility quest belongs to one character's story list; any other type repeats.
	public enum Quest_Type
	{
		Utility = 1,
	}
}
