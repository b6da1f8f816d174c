/// <summary>
/// Rows of limit_quest_attribute; the pass price is row 0 (MainBtQuest reads GetData(0).Pass_Value).
/// </summary>
public enum LIMIT_QUEST_ATTRIBUTE
{
	PASSVALUE = 0,
}
