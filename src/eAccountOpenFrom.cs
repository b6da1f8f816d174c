/// <summary>
/// What opened the account-linking popup (UiMain.Open_AccountFrom).
/// </summary>
public enum eAccountOpenFrom
{
	LevelUp,
	BuyCandy,
	BuyGlobe,
}
