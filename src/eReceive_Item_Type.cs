/// <summary>
/// Kind of prize a friend drew, as PK_MC_GOTCHA_ALARM reports it: the roulette pair's type.
/// </summary>
public enum eReceive_Item_Type
{
	CoinType = (int)D_item_roulette_attribute.eItem_Type.Coin,
	CandyType = (int)D_item_roulette_attribute.eItem_Type.Candy,
	HeartPointType = (int)D_item_roulette_attribute.eItem_Type.HeartPoint,
	ItemType = (int)D_item_roulette_attribute.eItem_Type.Item,
	PowdType = (int)D_item_roulette_attribute.eItem_Type.Powder,
}
