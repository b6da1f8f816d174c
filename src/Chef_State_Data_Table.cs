/// <summary>
/// Chef slots of the chef-state reply (byChefState[chef id]).
/// </summary>
public class Chef_State_Data_Table
{
	public enum _CHEF_ID
	{
		Mouse = 0,
		Toucan,
		Lion,
		Penguin,
		Rabbit,
		Owl,
		Cactus,
	}
}
