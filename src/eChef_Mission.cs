/// <summary>
/// Mission type of a chef (chef table Type); 0 is no mission.
/// </summary>
public enum eChef_Mission
{
	None = 0,
	Count_Of_Friend,
	Exist_Building,
	Expand_Size_Of_Globe,
	Max_Powder_Point,
}
