/// <summary>
/// Inventory tab, sent as a byte. The numbers are fixed by the callers that use them bare: production
/// buildings 0 and other objects 1 (Tap_Gift, BuildingType.Button_Inven), globes 2, music 3 and
/// backgrounds 4 (PK_MC_BUY_ETC_ITEM, ShopItemUiData).
/// </summary>
public enum eInvenType
{
	Building = 0,
	NONE = 1,
	Globe = 2,
	BGM = 3,
	BGI = 4,
}
