/// <summary>
/// string_common IDs used by C_ui_mainBt0. The game's code does not number them; they are numbered in a
/// block after the highest ID the code names (70000900), and the string table must hold these rows.
/// </summary>
public enum eString
{
	Camera_Base_Point = 70000901,
	Title_Of_GiftBox,
	Title_Of_Rose,
	Title_Of_Inventory,
	Title_Of_Material,
	Title_Of_Trade,
	Title_Of_Setting,
	Title_Of_Event,
	Title_Of_Invite,
	Title_Of_Shop,
	Title_Of_Fentemex_Cafe,
	Title_Of_Guestbook,
	Btn_Title_Brunch,
	Title_Of_Gotcha,
	Title_Of_Rank_Rose,
	Msg_Capture_Ok,
	Btn_Title_Inning,
	Url_RalratiaCafe,
	Url_Of_Event,
}
