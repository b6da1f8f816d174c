/// <summary>
/// What a pick-up effect shows flying to the UI (GetEffect).
/// </summary>
public enum eGetEffectType
{
	Heart,
	MP,
	MP_Bag,
	Coin,
	Candy,
	Exp,
	Rose_To_Friend,
	Rose_To_Me,
	Red_MP,
	Tool,
	Ingredient,
}
