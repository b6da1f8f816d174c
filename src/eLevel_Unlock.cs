/// <summary>
/// Level unlocks; CHEF_Max is the number of recipe chefs (the seven of Chef_State_Data_Table._CHEF_ID),
/// whose secret recipes are loaded one by one.
/// </summary>
public enum eLevel_Unlock
{
	CHEF_Max = 7,
}
