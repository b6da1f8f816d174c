/// <summary>
/// string_common IDs of the daily event and coop-buy windows, which the game's code does not number;
/// numbered after eString's block, and the string table must hold these rows.
/// </summary>
public enum eDefineUi_Text
{
	UI_COOP_BUY_Desc00 = 70000921,
	UI_DAILY_EVENT_TXT_OK,
	UI_DAILY_EVENT_TXT_REWARDTITLE,
	UI_DAILY_EVENT_TXT_TITLE,
	UI_DAILY_EVENT_TXT_REWARD,
	UI_DAILY_EVENT_TXT_DATA,
	UI_ANNOUNCE,
	UI_DAILY_EVENT_TXT_OK_20,
	POPUP_COIN,
	POPUP_CANDY,
	POPUP_MEPA,
	UI_DAILY_EVENT_ITEM_POPUP_TITLE,
}
